/* Stand-in for the trial licence library dsslcw.dll, which the Express program (058) loads when the
 * full product is not installed and whose functions it takes by ordinal (through the kernel32
 * stand-in, which finds ordinal N as the export "ordinal_N"). A licence server can't be had here,
 * so it always refuses: no licence key is valid and the free trial is over.
 *   #35: hands out the licence key check, which finds every key invalid.
 *   #95: hands out the trial functions by number: 0, the free trial check, which answers that the
 *        trial is over (0x80040170); 9, the days left of the trial, none. There are no others.
 * Built by the build into bin/libdsslcw.so. */
#include <stddef.h>
#include <stdint.h>

#define FREE_TRIAL_OVER ((int32_t)0x80040170)

static int32_t CheckLicense(const uint8_t *key)
{
    return 0;
}

static int32_t FreeTrialCheck(void)
{
    return FREE_TRIAL_OVER;
}

static int32_t FreeTrialLastDate(int32_t *lastSpan)
{
    *lastSpan = 0;
    return 0;
}

int32_t ordinal_35(void **function)
{
    *function = (void *)CheckLicense;
    return 0;
}

int32_t ordinal_95(uint32_t number, void **function)
{
    switch (number) {
    case 0:
        *function = (void *)FreeTrialCheck;
        return 0;
    case 9:
        *function = (void *)FreeTrialLastDate;
        return 0;
    default:
        *function = NULL;
        return -1;
    }
}

/* Stand-in for Windows' kernel32.dll SetErrorMode, which the File Downloader calls at start: it keeps
 * the process's error mode (which system error boxes are not shown; there are none here) and
 * returns the one it had. */
#include <stdint.h>

static uint32_t errorMode;

uint32_t SetErrorMode(uint32_t mode)
{
    uint32_t previous = errorMode;
    errorMode = mode;
    return previous;
}

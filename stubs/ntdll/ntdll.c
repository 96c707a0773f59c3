/*
 * Stand-in for the one ntdll.dll call of the WCS settings tool (062 OSChecker), RtlGetVersion,
 * which the Port page asks whether the port may be changed (from Windows 8, 6.2, on). There is no
 * Windows here: it answers as Windows 10 (10.0, build 19045, a workstation). Built by the build
 * into bin/libntdll.so.
 */
#include <stdint.h>
#include <string.h>

typedef struct {
    uint32_t dwOSVersionInfoSize;
    uint32_t dwMajorVersion;
    uint32_t dwMinorVersion;
    uint32_t dwBuildNumber;
    uint32_t dwPlatformId;
    uint16_t szCSDVersion[128];
    uint16_t wServicePackMajor;
    uint16_t wServicePackMinor;
    uint16_t wSuiteMask;
    uint8_t wProductType;
    uint8_t wReserved;
} OSVERSIONINFOEXW;

int32_t RtlGetVersion(OSVERSIONINFOEXW *info)
{
    uint32_t size = info->dwOSVersionInfoSize;
    if (size > sizeof(OSVERSIONINFOEXW)) {
        size = sizeof(OSVERSIONINFOEXW);
    }
    memset((char *)info + sizeof(uint32_t), 0, size - sizeof(uint32_t));
    info->dwMajorVersion = 10;
    info->dwMinorVersion = 0;
    info->dwBuildNumber = 19045;
    info->dwPlatformId = 2;     /* VER_PLATFORM_WIN32_NT */
    if (size >= sizeof(OSVERSIONINFOEXW)) {
        info->wProductType = 1; /* VER_NT_WORKSTATION */
    }
    return 0;                   /* STATUS_SUCCESS */
}

/* Stand-in for Windows' kernel32.dll SetErrorMode, which the File Downloader calls at start: it keeps
 * the process's error mode (which system error boxes are not shown; there are none here) and
 * returns the one it had.
 * Also the volume calls with which 018's FileOperationDiskVolumeFlush flushes a recorder's drive
 * after writing to it: CreateFile opens a volume ("\\.\X:"; there are no drive letters here, so
 * every volume is the one file system tree), DeviceIoControl locks it, which writes out what the
 * system still holds (sync), and unlocks it, CloseHandle closes it; GetLastError gives the error of
 * the last of these calls that failed (ERROR_INVALID_HANDLE, ERROR_FILE_NOT_FOUND or
 * ERROR_INVALID_FUNCTION). */
#include <stdint.h>
#include <string.h>
#include <unistd.h>

#define FSCTL_LOCK_VOLUME 0x00090018
#define FSCTL_UNLOCK_VOLUME 0x0009001C
#define VOLUME_HANDLE 0x564F4C
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_FUNCTION 1

static uint32_t errorMode;
static int lastError;
static int openVolumes;

uint32_t SetErrorMode(uint32_t mode)
{
    uint32_t previous = errorMode;
    errorMode = mode;
    return previous;
}

int32_t CreateFile(const char *path, uint32_t access, uint32_t share, int32_t security, uint32_t disposition,
                   uint32_t attributes, int32_t templateFile)
{
    if (path == NULL || strncmp(path, "\\\\.\\", 4) != 0) {
        lastError = ERROR_FILE_NOT_FOUND;
        return -1;
    }
    openVolumes++;
    return VOLUME_HANDLE;
}

int32_t DeviceIoControl(int32_t device, uint32_t code, int32_t in, int32_t inSize, int32_t out, int32_t outSize,
                        int32_t *returned, int32_t overlapped)
{
    if (device != VOLUME_HANDLE || openVolumes == 0) {
        lastError = ERROR_INVALID_HANDLE;
        return 0;
    }
    if (code == FSCTL_LOCK_VOLUME) {
        sync();
    } else if (code != FSCTL_UNLOCK_VOLUME) {
        lastError = ERROR_INVALID_FUNCTION;
        return 0;
    }
    if (returned != NULL) {
        *returned = 0;
    }
    return 1;
}

int32_t CloseHandle(int32_t device)
{
    if (device != VOLUME_HANDLE || openVolumes == 0) {
        lastError = ERROR_INVALID_HANDLE;
        return 0;
    }
    openVolumes--;
    return 1;
}

int32_t GetLastError(void)
{
    return lastError;
}

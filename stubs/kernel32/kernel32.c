/* Stand-in for Windows' kernel32.dll SetErrorMode, which the File Downloader calls at start: it keeps
 * the process's error mode (which system error boxes are not shown; there are none here) and
 * returns the one it had.
 * Also the volume calls with which 018's FileOperationDiskVolumeFlush flushes a recorder's drive
 * after writing to it: CreateFile opens a volume ("\\.\X:"; there are no drive letters here, so
 * every volume is the one file system tree), DeviceIoControl locks it, which writes out what the
 * system still holds (sync), and unlocks it, CloseHandle closes it; GetLastError gives the error of
 * the last of these calls that failed (ERROR_INVALID_HANDLE, ERROR_FILE_NOT_FOUND or
 * ERROR_INVALID_FUNCTION); a failed volume call also leaves it in errno, which Mono saves for
 * Marshal.GetLastWin32Error when the import has SetLastError.
 * Also LoadLibrary, GetProcAddress and FreeLibrary, with which the Express program loads the trial
 * licence library dsslcw.dll and takes its functions by ordinal (bin/DORVETROExpress.exe.config maps
 * kernel32 to this library): a library "<name>.dll" is the stand-in lib<name>.so in the folder of
 * this library (bin/, the program's folder, where Windows looks first); the entry point of ordinal N
 * is its export "ordinal_N" (a C name can't be a number); a module is a small number, as the
 * program keeps it in an int. A library that isn't there gives ERROR_MOD_NOT_FOUND, an entry point
 * that isn't there (or asked by name) ERROR_PROC_NOT_FOUND. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define FSCTL_LOCK_VOLUME 0x00090018
#define FSCTL_UNLOCK_VOLUME 0x0009001C
#define VOLUME_HANDLE 0x564F4C
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_FUNCTION 1
#define ERROR_MOD_NOT_FOUND 126
#define ERROR_PROC_NOT_FOUND 127
#define MAX_MODULES 16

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
        errno = lastError = ERROR_FILE_NOT_FOUND;
        return -1;
    }
    openVolumes++;
    return VOLUME_HANDLE;
}

int32_t DeviceIoControl(int32_t device, uint32_t code, int32_t in, int32_t inSize, int32_t out, int32_t outSize,
                        int32_t *returned, int32_t overlapped)
{
    if (device != VOLUME_HANDLE || openVolumes == 0) {
        errno = lastError = ERROR_INVALID_HANDLE;
        return 0;
    }
    if (code == FSCTL_LOCK_VOLUME) {
        sync();
    } else if (code != FSCTL_UNLOCK_VOLUME) {
        errno = lastError = ERROR_INVALID_FUNCTION;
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

static void *modules[MAX_MODULES];

int32_t LoadLibrary(const char *name)
{
    Dl_info self;
    char path[4096];
    const char *base = name;
    const char *folderEnd;
    size_t length;
    void *library;
    int i;

    for (const char *c = name; *c; c++) {
        if (*c == '\\' || *c == '/') {
            base = c + 1;
        }
    }
    length = strlen(base);
    if (length > 4 && strcasecmp(base + length - 4, ".dll") == 0) {
        length -= 4;
    }
    folderEnd = dladdr((void *)LoadLibrary, &self) ? strrchr(self.dli_fname, '/') : NULL;
    if (folderEnd != NULL) {
        snprintf(path, sizeof path, "%.*s/lib%.*s.so", (int)(folderEnd - self.dli_fname), self.dli_fname, (int)length, base);
    } else {
        snprintf(path, sizeof path, "lib%.*s.so", (int)length, base);
    }
    library = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    if (library == NULL) {
        lastError = ERROR_MOD_NOT_FOUND;
        return 0;
    }
    for (i = 0; i < MAX_MODULES; i++) {
        if (modules[i] == NULL) {
            modules[i] = library;
            return i + 1;
        }
    }
    dlclose(library);
    lastError = ERROR_MOD_NOT_FOUND;
    return 0;
}

void *GetProcAddress(int32_t module, int32_t procName)
{
    char name[32];
    void *entry = NULL;
    if (module < 1 || module > MAX_MODULES || modules[module - 1] == NULL) {
        lastError = ERROR_INVALID_HANDLE;
        return NULL;
    }
    if (procName >= 0 && procName < 0x10000) {
        snprintf(name, sizeof name, "ordinal_%d", procName);
        entry = dlsym(modules[module - 1], name);
    }
    if (entry == NULL) {
        lastError = ERROR_PROC_NOT_FOUND;
    }
    return entry;
}

int32_t FreeLibrary(int32_t module)
{
    if (module < 1 || module > MAX_MODULES || modules[module - 1] == NULL) {
        lastError = ERROR_INVALID_HANDLE;
        return 0;
    }
    dlclose(modules[module - 1]);
    modules[module - 1] = NULL;
    return 1;
}

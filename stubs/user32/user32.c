/* Stand-in for the calls of Windows' user32.dll that the File Downloader makes to bring its dialogs
 * to the front (DSS.App.FileDownloader.Win32): there is no Windows window manager here, so no
 * window of another thread is in the foreground, it belongs to no thread, and no thread input is
 * attached (Mono's own windows come up in front by themselves). */
#include <stdint.h>

void *GetForegroundWindow(void) { return 0; }

int GetWindowThreadProcessId(void *window, uint32_t *processId)
{
    if (processId) *processId = 0;
    return 0;
}

int AttachThreadInput(uint32_t attach, uint32_t attachTo, int doAttach) { return 0; }

/*
 * Stand-in for Windows' Wtsapi32.dll (Remote Desktop Services), which 039's StorageDevice and
 * 051's terminal session helpers call. The program runs in the machine's own session, never a
 * remote one: WTSQuerySessionInformation answers for the current session its protocol (0, the
 * console) and its client name (the CLIENTNAME environment variable, as a remote session would
 * set it, else empty); other information classes fail. No virtual channel can be opened (there is
 * no remote client), so the channel calls fail. Built by the build into bin/libWtsapi32.so.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

enum { WTSSessionId = 4, WTSClientName = 10, WTSClientProtocolType = 16 };

int32_t WTSQuerySessionInformation(void *server, int32_t sessionId, int32_t infoClass, void **buffer, uint32_t *bytes)
{
    *buffer = NULL;
    *bytes = 0;
    if (infoClass == WTSClientProtocolType) {
        uint16_t *protocol = malloc(sizeof(uint16_t));
        *protocol = 0;
        *buffer = protocol;
        *bytes = sizeof(uint16_t);
        return 1;
    }
    if (infoClass == WTSSessionId) {
        uint32_t *id = malloc(sizeof(uint32_t));
        *id = 0;
        *buffer = id;
        *bytes = sizeof(uint32_t);
        return 1;
    }
    if (infoClass == WTSClientName) {
        const char *name = getenv("CLIENTNAME");
        if (!name)
            name = "";
        *buffer = strdup(name);
        *bytes = (uint32_t)strlen(name) + 1;
        return 1;
    }
    return 0;
}

void WTSFreeMemory(void *memory)
{
    free(memory);
}

void *WTSVirtualChannelOpen(void *server, int32_t sessionId, const char *name)
{
    return NULL;
}

void *WTSVirtualChannelOpenEx(int32_t sessionId, const char *name, int32_t flags)
{
    return NULL;
}

int32_t WTSVirtualChannelWrite(void *channel, const void *buffer, int32_t length, int32_t *written)
{
    *written = 0;
    return 0;
}

int32_t WTSVirtualChannelRead(void *channel, uint32_t timeout, void *buffer, uint32_t length, int32_t *read)
{
    *read = 0;
    return 0;
}

int32_t WTSVirtualChannelClose(void *channel)
{
    return 0;
}

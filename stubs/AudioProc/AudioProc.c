/*
 * Stand-in for AudioProc.dll, the native library that enumerates the PC's audio endpoints (039's
 * AudioProcWrapper imports AP_GetInstance by ordinal #1, mapped in Library.dll.config). The
 * endpoints here are those of the connected stand-in recorders (see stubs/RecorderSdk): each
 * subfolder of the folder RECORDERS_FOLDER names whose device.xml holds a <Microphone> or a
 * <Speaker> element adds that endpoint name, the recorders taken in the order of their folder
 * names. AP_GetInstance hands out a COM object with the IEnumAudioDevice members for the interface
 * asked for (the microphones for IEnumMicrophoneDevice, the speakers for IEnumSpeakerDevice),
 * holding the endpoints present when it is made. Built by the build into bin/libAudioProc.so.
 */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define S_OK 0
#define E_NOINTERFACE ((int32_t)0x80004002)
#define E_NOTIMPL ((int32_t)0x80004001)
#define E_INVALIDARG ((int32_t)0x80070057)

static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IEnumAudioDevice = { 0x1BBED02D, 0xF787, 0x46ED, { 0x83, 0xDF, 0xBB, 0x31, 0xE6, 0x42, 0x49, 0x1B } };
static const GUID IID_IEnumMicrophoneDevice = { 0xA06264DD, 0xC57D, 0x42BB, { 0x89, 0xC8, 0x54, 0xF0, 0xC0, 0xA4, 0x8B, 0x68 } };
static const GUID IID_IEnumSpeakerDevice = { 0x39BB9991, 0xE0FE, 0x4CDF, { 0x87, 0xD3, 0xBE, 0x98, 0xBB, 0xEA, 0x70, 0x51 } };

typedef struct Endpoints Endpoints;

typedef struct {
    int32_t (*QueryInterface)(Endpoints *self, const GUID *riid, void **object);
    uint32_t (*AddRef)(Endpoints *self);
    uint32_t (*Release)(Endpoints *self);
    int32_t (*GetCount)(Endpoints *self);
    int32_t (*GetDeviceName)(Endpoints *self, int32_t index, uint16_t **name);
    int32_t (*GetStandardDevice)(Endpoints *self);
    int32_t (*FindDeviceName)(Endpoints *self, const uint16_t *name);
    int32_t (*Compare)(Endpoints *self, Endpoints **target);
} EndpointsVtbl;

struct Endpoints {
    const EndpointsVtbl *vtbl;
    uint32_t references;
    const GUID *kind;
    int count;
    char **names;
};

static int same(const GUID *a, const GUID *b)
{
    return memcmp(a, b, sizeof(GUID)) == 0;
}

static int32_t QueryInterface(Endpoints *self, const GUID *riid, void **object)
{
    if (same(riid, &IID_IUnknown) || same(riid, &IID_IEnumAudioDevice) || same(riid, self->kind)) {
        *object = self;
        self->references++;
        return S_OK;
    }
    *object = NULL;
    return E_NOINTERFACE;
}

static uint32_t AddRef(Endpoints *self)
{
    return ++self->references;
}

static uint32_t Release(Endpoints *self)
{
    uint32_t left = --self->references;
    if (left == 0) {
        for (int i = 0; i < self->count; i++)
            free(self->names[i]);
        free(self->names);
        free(self);
    }
    return left;
}

static int32_t GetCount(Endpoints *self)
{
    return self->count;
}

/* The name as UTF-16, allocated for the caller, who frees it. */
static int32_t GetDeviceName(Endpoints *self, int32_t index, uint16_t **name)
{
    if (index < 0 || index >= self->count)
        return E_INVALIDARG;
    const unsigned char *s = (const unsigned char *)self->names[index];
    uint16_t *w = malloc((strlen((const char *)s) + 1) * sizeof(uint16_t));
    int n = 0;
    while (*s) {
        if (*s < 0x80) {
            w[n++] = *s++;
        } else if ((*s & 0xE0) == 0xC0 && s[1]) {
            w[n++] = (uint16_t)(((s[0] & 0x1F) << 6) | (s[1] & 0x3F));
            s += 2;
        } else if ((*s & 0xF0) == 0xE0 && s[1] && s[2]) {
            w[n++] = (uint16_t)(((s[0] & 0x0F) << 12) | ((s[1] & 0x3F) << 6) | (s[2] & 0x3F));
            s += 3;
        } else {
            s++;
        }
    }
    w[n] = 0;
    *name = w;
    return S_OK;
}

static int32_t GetStandardDevice(Endpoints *self)
{
    return self->count > 0 ? 0 : -1;
}

static int32_t FindDeviceName(Endpoints *self, const uint16_t *name)
{
    for (int i = 0; i < self->count; i++) {
        const char *s = self->names[i];
        int j = 0;
        while (s[j] && name[j] && (uint16_t)(unsigned char)s[j] == name[j])
            j++;
        if (!s[j] && !name[j])
            return i;
    }
    return -1;
}

static int32_t Compare(Endpoints *self, Endpoints **target)
{
    return E_NOTIMPL;
}

static const EndpointsVtbl vtbl = { QueryInterface, AddRef, Release, GetCount, GetDeviceName, GetStandardDevice, FindDeviceName, Compare };

static int byName(const struct dirent **a, const struct dirent **b)
{
    return strcmp((*a)->d_name, (*b)->d_name);
}

/* The text of the first <element>...</element> of a recorder's device file, or NULL. */
static char *elementText(const char *folder, const char *recorder, const char *element)
{
    char path[4096], open[64], close[64];
    snprintf(path, sizeof path, "%s/%s/device.xml", folder, recorder);
    FILE *f = fopen(path, "rb");
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(size + 1);
    size = (long)fread(text, 1, size, f);
    text[size] = 0;
    fclose(f);
    snprintf(open, sizeof open, "<%s>", element);
    snprintf(close, sizeof close, "</%s>", element);
    char *value = NULL, *start = strstr(text, open);
    if (start) {
        start += strlen(open);
        char *end = strstr(start, close);
        if (end && end > start) {
            value = malloc(end - start + 1);
            memcpy(value, start, end - start);
            value[end - start] = 0;
        }
    }
    free(text);
    return value;
}

int32_t AP_GetInstance(const GUID *riid, void **object)
{
    const char *element;
    const GUID *kind;
    if (same(riid, &IID_IEnumMicrophoneDevice)) {
        element = "Microphone";
        kind = &IID_IEnumMicrophoneDevice;
    } else if (same(riid, &IID_IEnumSpeakerDevice)) {
        element = "Speaker";
        kind = &IID_IEnumSpeakerDevice;
    } else {
        *object = NULL;
        return E_NOINTERFACE;
    }

    Endpoints *endpoints = calloc(1, sizeof(Endpoints));
    endpoints->vtbl = &vtbl;
    endpoints->references = 1;
    endpoints->kind = kind;

    const char *folder = getenv("RECORDERS_FOLDER");
    struct dirent **entries;
    int n = folder ? scandir(folder, &entries, NULL, byName) : -1;
    for (int i = 0; i < n; i++) {
        if (entries[i]->d_name[0] != '.') {
            char *name = elementText(folder, entries[i]->d_name, element);
            if (name) {
                endpoints->names = realloc(endpoints->names, (endpoints->count + 1) * sizeof(char *));
                endpoints->names[endpoints->count++] = name;
            }
        }
        free(entries[i]);
    }
    if (n >= 0)
        free(entries);

    *object = endpoints;
    return S_OK;
}

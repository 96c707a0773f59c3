/*
 * Stand-in for AudioProc.dll, the native library that enumerates the PC's audio endpoints (039's
 * AudioProcWrapper imports AP_GetInstance by ordinal #1, mapped in Library.dll.config). The
 * endpoints here are those of the connected stand-in recorders (see stubs/RecorderSdk): each
 * subfolder of the folder RECORDERS_FOLDER names whose device.xml holds a <Microphone> or a
 * <Speaker> element adds that endpoint name, the recorders taken in the order of their folder
 * names. AP_GetInstance hands out a COM object with the IEnumAudioDevice members for the interface
 * asked for (the microphones for IEnumMicrophoneDevice, the speakers for IEnumSpeakerDevice),
 * holding the endpoints present when it is made. Built by the build into bin/libAudioProc.so.
 *
 * For the File Downloader's format conversion (055's AudioProcFormatConverter) it hands out the
 * IFormatConvertControl and IAudioProcManager members it calls. A conversion can't decode DSS audio
 * (no codec is to be had here): it checks the password of an encrypted source (with the DssOperator
 * stand-in beside this library) and writes silence of the source's recording time, to a PCM format
 * as a WAV file at the rate, channels and sample size asked for, to DSS or DS2 in the DssOperator
 * stand-in's layout (the source's header with the target's format and quality, then the audio bytes
 * at the target's bit rate), to WMA through Debian's ffmpeg (its wmav2 encoder at the rate, channels
 * and bit rate asked for; a bit rate it does not take, below 24 kbps, fails the conversion); the
 * output is encrypted with its password (SetOutputPath) through DssOperator's DssEncryptW, which
 * encrypts a WAV or WMA whole. Start runs the conversion at once.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <dirent.h>
#include <spawn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>

extern char **environ;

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

static int32_t ConversionInstance(const GUID *riid, void **object);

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
        return ConversionInstance(riid, object);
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

/* ---- Format conversion (IFormatConvertControl) and the manager (IAudioProcManager) ---- */

static const GUID IID_IFormatConvertControl = { 0xAF703C24, 0xF600, 0x4826, { 0x98, 0xF4, 0xC6, 0x3E, 0xB9, 0xB9, 0x32, 0x80 } };
static const GUID IID_IAudioProcManager = { 0x74933957, 0xB5C5, 0x4DBA, { 0xA5, 0xDC, 0x88, 0x6F, 0x08, 0xCC, 0x2D, 0x8E } };

#define E_FAIL ((int32_t)0x80004005)
#define FILETYPE_DSS 1
#define FILETYPE_DS2 2
#define FILETYPE_WMA 3 /* the type of the WMA rows of 055's format table */
#define FILETYPE_WAV 7
enum { Unprocessing = 0, Processing = 1, Complete = 2, Interruption = 3 };

#pragma pack(push, 1)
typedef struct { uint8_t FileType, Quality, Encrypt; uint16_t Channels; uint32_t SamplesPerSec, BitsPerSec; uint16_t BitsPerSample; } AUDIOFORMAT;
#pragma pack(pop)

typedef struct Converter Converter;
typedef struct {
    int32_t (*QueryInterface)(Converter *self, const GUID *riid, void **object);
    uint32_t (*AddRef)(Converter *self);
    uint32_t (*Release)(Converter *self);
    int32_t (*Start)(Converter *self, int32_t sync);
    int32_t (*Stop)(Converter *self);
    int32_t (*GetProgress)(Converter *self, uint32_t *progress);
    int32_t (*GetState)(Converter *self, uint32_t *state);
    int32_t (*SetNotification)(Converter *self, void *callback);
    int32_t (*Prepare)(Converter *self, const uint16_t *dest, const uint16_t *src, const char *password, AUDIOFORMAT *format);
    int32_t (*GetOutputPath)(Converter *self, uint16_t **path);
    int32_t (*SetOutputPath)(Converter *self, const uint16_t *path, const char *password);
    int32_t (*SetEncryptVersion)(Converter *self, int32_t high);
    int32_t (*GetAudioFormat)(Converter *self, AUDIOFORMAT *format);
    int32_t (*SetAudioFormat)(Converter *self, AUDIOFORMAT *format);
    int32_t (*AddSelection)(Converter *self, uint32_t start, uint32_t end);
    int32_t (*GetSelectionCount)(Converter *self);
    int32_t (*GetSelection)(Converter *self, int32_t index, uint32_t *start, uint32_t *end);
    int32_t (*ClearSelection)(Converter *self);
    int32_t (*GetNoiseCancelValue)(Converter *self, int32_t *value);
    int32_t (*SetNoiseCancelValue)(Converter *self, int32_t value);
} ConverterVtbl;

struct Converter {
    const ConverterVtbl *vtbl;
    uint32_t references, state, progress;
    uint16_t *dest, *src, *password, *outputPassword;
    AUDIOFORMAT format;
};

/* A UTF-16 path as a file system path (UTF-8, "/" for "\"). */
static char *pathOf(const uint16_t *w)
{
    size_t n = 0;
    while (w[n]) n++;
    char *s = malloc(n * 3 + 1), *p = s;
    for (size_t i = 0; i < n; i++) {
        uint16_t c = w[i] == '\\' ? '/' : w[i];
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | (c >> 6)); *p++ = (char)(0x80 | (c & 0x3F)); }
        else { *p++ = (char)(0xE0 | (c >> 12)); *p++ = (char)(0x80 | ((c >> 6) & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F)); }
    }
    *p = 0;
    return s;
}

static uint16_t *copyWide(const uint16_t *w)
{
    size_t n = 0;
    while (w[n]) n++;
    uint16_t *c = malloc((n + 1) * sizeof(uint16_t));
    memcpy(c, w, (n + 1) * sizeof(uint16_t));
    return c;
}

static uint16_t *wideOf(const char *s)
{
    size_t n = strlen(s);
    uint16_t *w = malloc((n + 1) * sizeof(uint16_t));
    for (size_t i = 0; i <= n; i++) w[i] = (unsigned char)s[i];
    return w;
}

/* An entry point of the DssOperator stand-in, which lies beside this library. */
static void *dssOperator(const char *name)
{
    static void *lib;
    if (!lib) {
        Dl_info info;
        char path[4096];
        if (dladdr((void *)dssOperator, &info) && info.dli_fname) {
            snprintf(path, sizeof path, "%s", info.dli_fname);
            char *slash = strrchr(path, '/');
            if (slash) {
                snprintf(slash + 1, sizeof path - (slash + 1 - path), "libDssOperator.so");
                lib = dlopen(path, RTLD_NOW);
            }
        }
    }
    return lib ? dlsym(lib, name) : NULL;
}

static void putLE(FILE *f, uint32_t value, int bytes)
{
    for (int i = 0; i < bytes; i++) fputc((value >> (8 * i)) & 0xFF, f);
}

/* FILEHEADER of the DssOperator stand-in: where its format and its quality (DssQuality) are. */
#define FORMAT_OFFSET 8
#define QUALITY_OFFSET (8 + 4 + 4 + 16 + 16 + 32 + 222 + 17)

/* Encrypts the output with its password, when it has one. */
static int32_t Encrypt(Converter *self)
{
    int (*encrypt)(const uint16_t *, const uint16_t *, const uint16_t *, void *, int) = dssOperator("DssEncryptW");
    if (!self->outputPassword || !self->outputPassword[0]) return S_OK;
    return encrypt && encrypt(self->dest, self->dest, self->outputPassword, NULL, 0) == 0 ? S_OK : E_FAIL;
}

/* Gives the DSS or DS2 audio written to the output the source's header (DssNewHeaderW), tells the
   target's format and quality in it (QP at 16 kHz, LP at 8 kHz, else SP) and encrypts it with the
   output's password. */
static int32_t DssHeader(Converter *self)
{
    int (*open)(uint32_t *, const uint16_t *) = dssOperator("DssOpenFileW");
    int (*header)(uint32_t, const uint16_t *) = dssOperator("DssNewHeaderW");
    int (*close)(uint32_t) = dssOperator("DssCloseFile");
    uint32_t handle;
    if (!open || !header || !close || open(&handle, self->dest) != 0)
        return E_FAIL;
    int result = header(handle, self->src);
    close(handle);
    char *dest = pathOf(self->dest);
    FILE *f = result == 0 ? fopen(dest, "r+b") : NULL;
    free(dest);
    if (!f) return E_FAIL;
    uint32_t rate = self->format.SamplesPerSec;
    fseek(f, FORMAT_OFFSET, SEEK_SET); putLE(f, self->format.FileType, 4);
    fseek(f, QUALITY_OFFSET, SEEK_SET); putLE(f, rate == 16000 ? 5 : rate == 8000 ? 3 : 1, 4);
    if (fclose(f) != 0) return E_FAIL;
    return Encrypt(self);
}

/* Silence of the recording time (ms) encoded by Debian's ffmpeg as WMA at the format's rate,
   channels and bit rate. */
static int32_t Wma(Converter *self, uint32_t length)
{
    char source[32], channels[16], time[32], bitRate[32];
    snprintf(source, sizeof source, "anullsrc=r=%u", self->format.SamplesPerSec);
    snprintf(channels, sizeof channels, "%u", self->format.Channels);
    snprintf(time, sizeof time, "%ums", length);
    snprintf(bitRate, sizeof bitRate, "%u", self->format.BitsPerSec);
    char *dest = pathOf(self->dest);
    char *argv[] = { "ffmpeg", "-nostdin", "-v", "error", "-y", "-f", "lavfi", "-i", source, "-ac", channels, "-t", time,
        "-c:a", "wmav2", "-b:a", bitRate, "-f", "asf", dest, NULL };
    pid_t pid;
    int status = -1;
    if (posix_spawnp(&pid, "ffmpeg", NULL, NULL, argv, environ) == 0)
        waitpid(pid, &status, 0);
    free(dest);
    return status == 0 ? S_OK : E_FAIL;
}

static int32_t Convert(Converter *self)
{
    int (*open)(uint32_t *, const uint16_t *) = dssOperator("DssOpenFileW");
    int (*milliseconds)(uint32_t, uint32_t *) = dssOperator("DssGetRecTimeLength");
    int (*encrypted)(uint32_t, uint32_t *) = dssOperator("DssGetEncryptStatus");
    int (*close)(uint32_t) = dssOperator("DssCloseFile");
    int (*test)(const uint16_t *, const uint16_t *) = dssOperator("DssDecryptTestW");
    uint32_t handle, length = 0, isEncrypted = 0;
    if (!open || !milliseconds || !encrypted || !close || !test || open(&handle, self->src) != 0)
        return E_FAIL;
    int result = milliseconds(handle, &length);
    if (result == 0) result = encrypted(handle, &isEncrypted);
    close(handle);
    if (result != 0) return E_FAIL;
    if (isEncrypted && (!self->password || test(self->src, self->password) != 0))
        return E_FAIL;
    if (self->format.FileType == FILETYPE_WMA)
        return Wma(self, length) == S_OK ? Encrypt(self) : E_FAIL;

    char *dest = pathOf(self->dest);
    FILE *f = fopen(dest, "wb");
    free(dest);
    if (!f) return E_FAIL;
    uint32_t blockAlign = self->format.Channels * (self->format.BitsPerSample / 8);
    uint32_t dataSize = (uint64_t)self->format.BitsPerSec / 8 * length / 1000;
    if (self->format.FileType == FILETYPE_WAV) {
        dataSize = (uint64_t)self->format.SamplesPerSec * length / 1000 * blockAlign;
        fwrite("RIFF", 1, 4, f); putLE(f, 36 + dataSize, 4); fwrite("WAVEfmt ", 1, 8, f);
        putLE(f, 16, 4); putLE(f, 1, 2); putLE(f, self->format.Channels, 2); putLE(f, self->format.SamplesPerSec, 4);
        putLE(f, self->format.SamplesPerSec * blockAlign, 4); putLE(f, blockAlign, 2); putLE(f, self->format.BitsPerSample, 2);
        fwrite("data", 1, 4, f); putLE(f, dataSize, 4);
    }
    for (uint32_t i = 0; i < dataSize; i++) fputc(0, f);
    if (fclose(f) != 0) return E_FAIL;
    return self->format.FileType == FILETYPE_WAV ? Encrypt(self) : DssHeader(self);
}

static int32_t ConverterQueryInterface(Converter *self, const GUID *riid, void **object)
{
    if (same(riid, &IID_IUnknown) || same(riid, &IID_IFormatConvertControl)) {
        *object = self;
        self->references++;
        return S_OK;
    }
    *object = NULL;
    return E_NOINTERFACE;
}

static uint32_t ConverterAddRef(Converter *self) { return ++self->references; }

static uint32_t ConverterRelease(Converter *self)
{
    uint32_t left = --self->references;
    if (left == 0) {
        free(self->dest);
        free(self->src);
        free(self->password);
        free(self->outputPassword);
        free(self);
    }
    return left;
}

static int32_t Start(Converter *self, int32_t sync)
{
    if (!self->dest || !self->src) return E_FAIL;
    self->state = Processing;
    int32_t result = Convert(self);
    self->state = result == S_OK ? Complete : Interruption;
    self->progress = result == S_OK ? 100 : 0;
    return result;
}

static int32_t Stop(Converter *self)
{
    if (self->state == Processing) self->state = Interruption;
    return S_OK;
}

static int32_t GetProgress(Converter *self, uint32_t *progress) { *progress = self->progress; return S_OK; }
static int32_t GetState(Converter *self, uint32_t *state) { *state = self->state; return S_OK; }
static int32_t SetNotification(Converter *self, void *callback) { return E_NOTIMPL; }

static int32_t Prepare(Converter *self, const uint16_t *dest, const uint16_t *src, const char *password, AUDIOFORMAT *format)
{
    if (!dest || !src || !format) return E_INVALIDARG;
    if ((format->FileType != FILETYPE_WAV && format->FileType != FILETYPE_DSS && format->FileType != FILETYPE_DS2 && format->FileType != FILETYPE_WMA)
        || format->BitsPerSample == 0 || format->Channels == 0) return E_NOTIMPL;
    free(self->dest); free(self->src); free(self->password);
    self->dest = copyWide(dest);
    self->src = copyWide(src);
    self->password = password ? wideOf(password) : NULL;
    self->format = *format;
    self->state = Unprocessing;
    return S_OK;
}

static int32_t GetOutputPath(Converter *self, uint16_t **path) { return E_NOTIMPL; }
/* The output and its password. */
static int32_t SetOutputPath(Converter *self, const uint16_t *path, const char *password)
{
    if (!path) return E_INVALIDARG;
    free(self->dest); free(self->outputPassword);
    self->dest = copyWide(path);
    self->outputPassword = password ? wideOf(password) : NULL;
    return S_OK;
}

/* Both encryption versions are DssOperator's one encryption. */
static int32_t SetEncryptVersion(Converter *self, int32_t high) { return S_OK; }
static int32_t GetAudioFormat(Converter *self, AUDIOFORMAT *format) { *format = self->format; return S_OK; }
static int32_t SetAudioFormat(Converter *self, AUDIOFORMAT *format) { return E_NOTIMPL; }
static int32_t AddSelection(Converter *self, uint32_t start, uint32_t end) { return E_NOTIMPL; }
static int32_t GetSelectionCount(Converter *self) { return 0; }
static int32_t GetSelection(Converter *self, int32_t index, uint32_t *start, uint32_t *end) { return E_INVALIDARG; }
static int32_t ClearSelection(Converter *self) { return S_OK; }
static int32_t GetNoiseCancelValue(Converter *self, int32_t *value) { return E_NOTIMPL; }
static int32_t SetNoiseCancelValue(Converter *self, int32_t value) { return E_NOTIMPL; }

static const ConverterVtbl converterVtbl = {
    ConverterQueryInterface, ConverterAddRef, ConverterRelease, Start, Stop, GetProgress, GetState, SetNotification,
    Prepare, GetOutputPath, SetOutputPath, SetEncryptVersion, GetAudioFormat, SetAudioFormat, AddSelection,
    GetSelectionCount, GetSelection, ClearSelection, GetNoiseCancelValue, SetNoiseCancelValue
};

/* The manager: only its temporary folder is kept (the conversion here needs none). */
typedef struct Manager Manager;
typedef int32_t (*ManagerCall)(Manager *self);
typedef struct {
    int32_t (*QueryInterface)(Manager *self, const GUID *riid, void **object);
    uint32_t (*AddRef)(Manager *self);
    uint32_t (*Release)(Manager *self);
    ManagerCall GetDefaultSpeaker, SetDefaultSpeaker, GetDefaultMicrophone, SetDefaultMicrophone, GetDefaultVolume,
        SetDefaultVolume, GetDefaultMicrophoneLevel, SetDefaultMicrophoneLevel, GetTemporaryFolderPath;
    int32_t (*SetTemporaryFolderPath)(Manager *self, const uint16_t *folder);
    ManagerCall RegisterNotification, UnregisterNotification, AsyncRelease;
} ManagerVtbl;

struct Manager {
    const ManagerVtbl *vtbl;
    uint32_t references;
    char *temporaryFolder;
};

static int32_t ManagerQueryInterface(Manager *self, const GUID *riid, void **object)
{
    if (same(riid, &IID_IUnknown) || same(riid, &IID_IAudioProcManager)) {
        *object = self;
        self->references++;
        return S_OK;
    }
    *object = NULL;
    return E_NOINTERFACE;
}

static uint32_t ManagerAddRef(Manager *self) { return ++self->references; }

static uint32_t ManagerRelease(Manager *self)
{
    uint32_t left = --self->references;
    if (left == 0) {
        free(self->temporaryFolder);
        free(self);
    }
    return left;
}

static int32_t NotImplemented(Manager *self) { return E_NOTIMPL; }

static int32_t SetTemporaryFolderPath(Manager *self, const uint16_t *folder)
{
    if (!folder) return E_INVALIDARG;
    free(self->temporaryFolder);
    self->temporaryFolder = pathOf(folder);
    return S_OK;
}

static const ManagerVtbl managerVtbl = {
    ManagerQueryInterface, ManagerAddRef, ManagerRelease,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented, NotImplemented,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented,
    SetTemporaryFolderPath, NotImplemented, NotImplemented, NotImplemented
};

/* AP_GetInstance hands these out for their interfaces (called from AP_GetInstance above). */
static int32_t ConversionInstance(const GUID *riid, void **object)
{
    if (same(riid, &IID_IFormatConvertControl)) {
        Converter *converter = calloc(1, sizeof(Converter));
        converter->vtbl = &converterVtbl;
        converter->references = 1;
        *object = converter;
        return S_OK;
    }
    if (same(riid, &IID_IAudioProcManager)) {
        Manager *manager = calloc(1, sizeof(Manager));
        manager->vtbl = &managerVtbl;
        manager->references = 1;
        *object = manager;
        return S_OK;
    }
    *object = NULL;
    return E_NOINTERFACE;
}

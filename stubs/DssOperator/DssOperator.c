/*
 * Stand-in for the native DSS header library (DssOperator.dll, and DssFormat.dll / olycfasv.dll
 * as 018's DssFormatHiddenWrapper calls them), and for the rest of olycfasv.dll, the client file
 * access (FA_* functions of 018's CFAWrapperLib), over the files of this machine (see below). It is not the real library and does not read the
 * real DSS format: it keeps its own file layout, a fixed header block followed by the audio
 * bytes:
 *
 *   "DSSSTUB1" | format | encrypted | salt[16] | iv[16] | check[32] | DSSHEADERINFO (222 bytes)
 *   | DSSOPTIONALINFO (778 bytes) | auto voice recognition | audio ...
 *
 * Header fields are read from and written back to that block. A file without the block opens,
 * but has no header (ErrorNoHeader) until DssNewHeaderW gives it one. DssEncryptW encrypts the
 * audio with AES-256-CTR under a key derived from the password (PBKDF2-HMAC-SHA256, OpenSSL);
 * the derived check value lets DssDecryptW refuse any other password. A WAV or WMA file is
 * encrypted whole after a header block of its own (its format Wav or Wma, its encryption), which its
 * header calls read and its decryption drops again. Built by the build into
 * bin/libDssOperator.so; Library.dll.config maps the DLL names and the ordinal entry points.
 */
#include <dirent.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <utime.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <openssl/evp.h>
#include <openssl/rand.h>

/* DssHeaderResult (009 DssFormat.cs) */
enum {
    Success = 0, ErrorFail, ErrorInvalidAudio, ErrorInvalidParam, ErrorFileNotFound, ErrorFileBroken,
    ErrorFileOpenFailed, ErrorWriteFault, ErrorReadFault, ErrorReadOnly, ErrorLockedFile, ErrorNoDiskSpace,
    ErrorFileIO, ErrorNoHeader, ErrorNoOptionalHeader, ErrorOtherLicenseHeader, ErrorNoData, ErrorHeaderParam,
    ErrorNotInserted, ErrorNotDeleted, ErrorBufferOver, ErrorHasDRMWma, ErrorInvalidWmafile, ErrorNotSupport,
    ErrorEncrypted, ErrorDecrypt, ErrorInvalidPassword, ErrorMemAlloc
};

#define NONE 0xFFFFFFFFu
#define MARKS 32
#define ITEMS 10
#define COMMENTS 32
#define MAX_HANDLES 256
#define MAGIC "DSSSTUB1"

#pragma pack(push, 1)
typedef struct { uint16_t Year, Month, Day, Hour, Minute, Second; } DSSTIME;
typedef struct { char Name[17]; char Id[21]; } DSSOPTIONITEM;
typedef struct { uint32_t StartTime, EndTime; } DSSVERBALCOMMENT;
typedef struct { uint32_t Quality; uint16_t Channels; uint32_t SamplesPerSec, BitsPerSec; uint16_t BitsPerSample; } DSSQUALITYDETAIL;
typedef struct {
    uint32_t LicenseID;
    char AuthorID[17], TypistID[17];
    uint32_t JobNumber, ObjectWord, ProcessWord, StatusWord, PriorityLevel;
    DSSTIME RecStartDateTime, RecEndDateTime;
    uint32_t RecTimeLength, IndexMarkCapacity, IndexMarks[MARKS], AttributeFlag;
} DSSHEADERINFO;
typedef struct {
    char WorkTypeID[17];
    uint32_t Quality, DssStatus, PriorityStatus, PlaybackPosition;
    char Notes[101];
    uint32_t OptionItemCapacitiy;
    DSSOPTIONITEM OptionItems[ITEMS];
    uint32_t VerbalCommentCapacitiy;
    DSSVERBALCOMMENT VerbalComments[COMMENTS];
} DSSOPTIONALINFO;
typedef struct {
    char magic[8];
    uint32_t format, encrypted;
    unsigned char salt[16], iv[16], check[32];
    DSSHEADERINFO info;
    DSSOPTIONALINFO optional;
    uint32_t autoVoiceRecognition;
} FILEHEADER;
#pragma pack(pop)

typedef unsigned char (*DssProgressFunc)(int progress, int param);

typedef struct { int used, hasHeader; char *path; FILEHEADER header; } SLOT;
static SLOT slots[MAX_HANDLES];

/* UTF-16 text from the managed side, as UTF-8 (a path or a password). */
static char *utf8(const uint16_t *w)
{
    size_t n = 0, o = 0;
    char *s;
    if (w == NULL) return NULL;
    while (w[n]) n++;
    s = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) s[o++] = (char)c;
        else if (c < 0x800) { s[o++] = 0xC0 | (c >> 6); s[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { s[o++] = 0xE0 | (c >> 12); s[o++] = 0x80 | ((c >> 6) & 0x3F); s[o++] = 0x80 | (c & 0x3F); }
        else { s[o++] = 0xF0 | (c >> 18); s[o++] = 0x80 | ((c >> 12) & 0x3F); s[o++] = 0x80 | ((c >> 6) & 0x3F); s[o++] = 0x80 | (c & 0x3F); }
    }
    s[o] = 0;
    return s;
}

/* A path from the managed side, with the Windows separators the callers write ('\\') made '/'. */
static char *path8(const uint16_t *w)
{
    char *s = utf8(w);
    for (char *c = s; c != NULL && *c; c++) if (*c == '\\') *c = '/';
    return s;
}

static int readAll(const char *path, unsigned char **data, long *size)
{
    FILE *f = fopen(path, "rb");
    if (f == NULL) return errno == ENOENT ? ErrorFileNotFound : ErrorFileOpenFailed;
    fseek(f, 0, SEEK_END);
    *size = ftell(f);
    fseek(f, 0, SEEK_SET);
    *data = malloc(*size + 1);
    if (fread(*data, 1, *size, f) != (size_t)*size) { fclose(f); free(*data); return ErrorReadFault; }
    fclose(f);
    return Success;
}

static int writeAll(const char *path, const void *a, long na, const void *b, long nb)
{
    FILE *f = fopen(path, "wb");
    if (f == NULL) return errno == EACCES || errno == EROFS ? ErrorReadOnly : ErrorFileOpenFailed;
    int ok = fwrite(a, 1, na, f) == (size_t)na && fwrite(b, 1, nb, f) == (size_t)nb;
    return fclose(f) == 0 && ok ? Success : ErrorWriteFault;
}

static int isDss(const unsigned char *data, long size)
{
    return size >= (long)sizeof(FILEHEADER) && memcmp(data, MAGIC, 8) == 0;
}

/* The slot of an open handle with a header, or NULL with *result telling why not. */
static SLOT *headerOf(uint32_t handle, int *result)
{
    if (handle == 0 || handle > MAX_HANDLES || !slots[handle - 1].used) { *result = ErrorInvalidParam; return NULL; }
    if (!slots[handle - 1].hasHeader) { *result = ErrorNoHeader; return NULL; }
    *result = Success;
    return &slots[handle - 1];
}

/* Writes the header block of an open file back in place. */
static int save(SLOT *s)
{
    FILE *f = fopen(s->path, "r+b");
    if (f == NULL) return errno == ENOENT ? ErrorFileNotFound : errno == EACCES || errno == EROFS ? ErrorReadOnly : ErrorFileOpenFailed;
    int ok = fwrite(&s->header, 1, sizeof(FILEHEADER), f) == sizeof(FILEHEADER);
    return fclose(f) == 0 && ok ? Success : ErrorWriteFault;
}

static int setText(char *field, size_t size, const char *value)
{
    if (value == NULL) value = "";
    if (strlen(value) >= size) return ErrorHeaderParam;
    memset(field, 0, size);
    strcpy(field, value);
    return Success;
}

static void now(DSSTIME *t)
{
    time_t clock = time(NULL);
    struct tm *tm = localtime(&clock);
    t->Year = tm->tm_year + 1900; t->Month = tm->tm_mon + 1; t->Day = tm->tm_mday;
    t->Hour = tm->tm_hour; t->Minute = tm->tm_min; t->Second = tm->tm_sec;
}

int DssHeaderInitialize(void) { return Success; }

int DssHeaderFinalize(void)
{
    for (int i = 0; i < MAX_HANDLES; i++) {
        if (slots[i].used) { free(slots[i].path); slots[i].used = 0; }
    }
    return Success;
}

int DssOpenFileW(uint32_t *handle, const uint16_t *path)
{
    unsigned char *data;
    long size;
    int result, i;
    *handle = 0;
    if (path == NULL) return ErrorInvalidParam;
    char *p = path8(path);
    if ((result = readAll(p, &data, &size)) != Success) { free(p); return result; }
    for (i = 0; i < MAX_HANDLES && slots[i].used; i++) ;
    if (i == MAX_HANDLES) { free(p); free(data); return ErrorMemAlloc; }
    memset(&slots[i], 0, sizeof(SLOT));
    slots[i].used = 1;
    slots[i].path = p;
    slots[i].hasHeader = isDss(data, size);
    if (slots[i].hasHeader) memcpy(&slots[i].header, data, sizeof(FILEHEADER));
    free(data);
    *handle = i + 1;
    return Success;
}

int DssCloseFile(uint32_t handle)
{
    if (handle == 0 || handle > MAX_HANDLES || !slots[handle - 1].used) return ErrorInvalidParam;
    free(slots[handle - 1].path);
    slots[handle - 1].used = 0;
    return Success;
}

/* Gives the open file a new header: the one of the DSS file origin, or a fresh one when origin is
   NULL. The audio bytes of the file are kept after it. */
int DssNewHeaderW(uint32_t handle, const uint16_t *origin)
{
    unsigned char *data, *from;
    long size, fromSize;
    int result;
    if (handle == 0 || handle > MAX_HANDLES || !slots[handle - 1].used) return ErrorInvalidParam;
    SLOT *s = &slots[handle - 1];
    FILEHEADER h;
    memset(&h, 0, sizeof(h));
    if (origin != NULL) {
        char *o = path8(origin);
        result = readAll(o, &from, &fromSize);
        free(o);
        if (result != Success) return result;
        if (!isDss(from, fromSize)) { free(from); return ErrorNoHeader; }
        memcpy(&h, from, sizeof(FILEHEADER));
        free(from);
        h.encrypted = 0;
        memset(h.salt, 0, sizeof(h.salt) + sizeof(h.iv) + sizeof(h.check));
    } else {
        memcpy(h.magic, MAGIC, 8);
        h.format = 2;                       /* DssFileFormat.DssPro */
        h.info.LicenseID = 1;               /* DssLicenseID.Minoza */
        h.info.ObjectWord = 1;              /* DssObjectWord.Dictation */
        h.info.PriorityLevel = 7;           /* DssPriorityLevel.Default */
        now(&h.info.RecStartDateTime);
        h.info.RecEndDateTime = h.info.RecStartDateTime;
        h.info.IndexMarkCapacity = MARKS;
        memset(h.info.IndexMarks, 0xFF, sizeof(h.info.IndexMarks));
        h.optional.Quality = 1;             /* DssQuality.SP */
        h.optional.OptionItemCapacitiy = ITEMS;
        h.optional.VerbalCommentCapacitiy = COMMENTS;
        memset(h.optional.VerbalComments, 0xFF, sizeof(h.optional.VerbalComments));
    }
    if ((result = readAll(s->path, &data, &size)) != Success) return result;
    long skip = isDss(data, size) ? (long)sizeof(FILEHEADER) : 0;
    result = writeAll(s->path, &h, sizeof(h), data + skip, size - skip);
    free(data);
    if (result == Success) { s->header = h; s->hasHeader = 1; }
    return result;
}

int DssGetHeaderInfo(uint32_t handle, DSSHEADERINFO *info)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s) *info = s->header.info;
    return result;
}

int DssSetHeaderInfo(uint32_t handle, const DSSHEADERINFO *info)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    if (info->PriorityLevel > 15) return ErrorHeaderParam;
    DSSTIME start = s->header.info.RecStartDateTime;
    s->header.info = *info;
    s->header.info.RecStartDateTime = start;
    s->header.info.IndexMarkCapacity = MARKS;
    return save(s);
}

int DssGetOptionalHeaderInfo(uint32_t handle, DSSOPTIONALINFO *optional)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s) *optional = s->header.optional;
    return result;
}

int DssSetOptionalHeaderInfo(uint32_t handle, const DSSOPTIONALINFO *optional)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    uint32_t quality = s->header.optional.Quality;
    s->header.optional = *optional;
    s->header.optional.Quality = quality;
    s->header.optional.OptionItemCapacitiy = ITEMS;
    s->header.optional.VerbalCommentCapacitiy = COMMENTS;
    return save(s);
}

/* One getter and one setter for each plain number of the header. */
#define NUMBER(get, set, field) \
    int get(uint32_t handle, uint32_t *value) \
    { int result; SLOT *s = headerOf(handle, &result); if (s) *value = s->header.field; return result; } \
    int set(uint32_t handle, uint32_t value) \
    { int result; SLOT *s = headerOf(handle, &result); if (s == NULL) return result; s->header.field = value; return save(s); }
#define GETTER(get, field) \
    int get(uint32_t handle, uint32_t *value) \
    { int result; SLOT *s = headerOf(handle, &result); if (s) *value = s->header.field; return result; }

GETTER(DssGetFileFormat, format)
GETTER(DssGetEncryptStatus, encrypted)
GETTER(DssGetLicenseID, info.LicenseID)
NUMBER(DssGetJobNumber, DssSetJobNumber, info.JobNumber)
NUMBER(DssGetObjectWord, DssSetObjectWord, info.ObjectWord)
NUMBER(DssGetProcessWord, DssSetProcessWord, info.ProcessWord)
NUMBER(DssGetStatusWord, DssSetStatusWord, info.StatusWord)
GETTER(DssGetPriorityLevel, info.PriorityLevel)
NUMBER(DssGetRecTimeLength, DssSetRecTimeLength, info.RecTimeLength)
GETTER(DssGetIndexMarkCapacity, info.IndexMarkCapacity)
NUMBER(DssGetAttributeFlag, DssSetAttributeFlag, info.AttributeFlag)
GETTER(DssGetQuality, optional.Quality)
NUMBER(DssGetDssStatus, DssSetDssStatus, optional.DssStatus)
NUMBER(DssGetPriorityStatus, DssSetPriorityStatus, optional.PriorityStatus)
NUMBER(DssGetPlaybackPosition, DssSetPlaybackPosition, optional.PlaybackPosition)
GETTER(DssGetOptionItemCapacity, optional.OptionItemCapacitiy)
GETTER(DssGetVerbalCommentCapacity, optional.VerbalCommentCapacitiy)
GETTER(DssGetAutoVoiceRecognition, autoVoiceRecognition)

int DssSetPriorityLevel(uint32_t handle, uint32_t level)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    if (level > 15) return ErrorHeaderParam;
    s->header.info.PriorityLevel = level;
    return save(s);
}

/* One getter and one setter for each text of the header. */
#define TEXT(get, set, field) \
    int get(uint32_t handle, char *value) \
    { int result; SLOT *s = headerOf(handle, &result); if (s) strcpy(value, s->header.field); return result; } \
    int set(uint32_t handle, const char *value) \
    { int result; SLOT *s = headerOf(handle, &result); if (s == NULL) return result; \
      result = setText(s->header.field, sizeof(s->header.field), value); return result != Success ? result : save(s); }

TEXT(DssGetAuthorID, DssSetAuthorID, info.AuthorID)
TEXT(DssGetTypistID, DssSetTypistID, info.TypistID)
TEXT(DssGetWorkTypeID, DssSetWorkTypeID, optional.WorkTypeID)
TEXT(DssGetNotes, DssSetNotes, optional.Notes)

static int getTime(uint32_t handle, DSSTIME *time, int end)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s) *time = end ? s->header.info.RecEndDateTime : s->header.info.RecStartDateTime;
    return result;
}

static int setTime(uint32_t handle, const DSSTIME *time, int end)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    if (time->Month < 1 || time->Month > 12 || time->Day < 1 || time->Day > 31 || time->Hour > 23 || time->Minute > 59 || time->Second > 59) return ErrorHeaderParam;
    if (end) s->header.info.RecEndDateTime = *time; else s->header.info.RecStartDateTime = *time;
    return save(s);
}

int DssGetRecStartDateTime(uint32_t handle, DSSTIME *time) { return getTime(handle, time, 0); }
int DssSetRecStartDateTime(uint32_t handle, const DSSTIME *time) { return setTime(handle, time, 0); }
int DssGetRecEndDateTime(uint32_t handle, DSSTIME *time) { return getTime(handle, time, 1); }
int DssSetRecEndDateTime(uint32_t handle, const DSSTIME *time) { return setTime(handle, time, 1); }

/* Index marks: positions in ms, NONE ends the list. */
static int markCount(const uint32_t *marks)
{
    int n = 0;
    while (n < MARKS && marks[n] != NONE) n++;
    return n;
}

int DssGetIndexMarks(uint32_t handle, uint32_t *marks, uint32_t *count, uint32_t max)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    *count = 0;
    if (s == NULL) return result;
    uint32_t n = markCount(s->header.info.IndexMarks);
    if (n > max) return ErrorBufferOver;
    memcpy(marks, s->header.info.IndexMarks, n * sizeof(uint32_t));
    *count = n;
    return Success;
}

int DssSetIndexMarks(uint32_t handle, const uint32_t *marks, uint32_t count)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    if (count > MARKS) return ErrorBufferOver;
    memset(s->header.info.IndexMarks, 0xFF, sizeof(s->header.info.IndexMarks));
    memcpy(s->header.info.IndexMarks, marks, count * sizeof(uint32_t));
    return save(s);
}

int DssInsertIndexMark(uint32_t handle, uint32_t position)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    uint32_t *marks = s->header.info.IndexMarks;
    int n = markCount(marks), i = 0;
    while (i < n && marks[i] < position) i++;
    if (n == MARKS || position == NONE || (i < n && marks[i] == position)) return ErrorNotInserted;
    memmove(&marks[i + 1], &marks[i], (n - i) * sizeof(uint32_t));
    marks[i] = position;
    return save(s);
}

int DssDeleteIndexMark(uint32_t handle, uint32_t position)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    uint32_t *marks = s->header.info.IndexMarks;
    int n = markCount(marks), i = 0;
    while (i < n && marks[i] != position) i++;
    if (i == n) return ErrorNotDeleted;
    memmove(&marks[i], &marks[i + 1], (MARKS - i - 1) * sizeof(uint32_t));
    marks[MARKS - 1] = NONE;
    return save(s);
}

/* Option items: the filled ones come first. */
int DssGetOptionItems(uint32_t handle, DSSOPTIONITEM *items, uint32_t *count, uint32_t max)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    *count = 0;
    if (s == NULL) return result;
    uint32_t n = 0;
    while (n < ITEMS && (s->header.optional.OptionItems[n].Name[0] || s->header.optional.OptionItems[n].Id[0])) n++;
    if (n > max) return ErrorBufferOver;
    memcpy(items, s->header.optional.OptionItems, n * sizeof(DSSOPTIONITEM));
    *count = n;
    return Success;
}

int DssSetOptionItems(uint32_t handle, const DSSOPTIONITEM *items, uint32_t count)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    if (count > ITEMS) return ErrorBufferOver;
    memset(s->header.optional.OptionItems, 0, sizeof(s->header.optional.OptionItems));
    memcpy(s->header.optional.OptionItems, items, count * sizeof(DSSOPTIONITEM));
    return save(s);
}

/* Verbal comments: start and end in ms, a start of NONE ends the list. */
static int commentCount(const DSSVERBALCOMMENT *comments)
{
    int n = 0;
    while (n < COMMENTS && comments[n].StartTime != NONE) n++;
    return n;
}

int DssGetVerbalComments(uint32_t handle, DSSVERBALCOMMENT *comments, uint32_t *count, uint32_t max)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    *count = 0;
    if (s == NULL) return result;
    uint32_t n = commentCount(s->header.optional.VerbalComments);
    if (n > max) return ErrorBufferOver;
    memcpy(comments, s->header.optional.VerbalComments, n * sizeof(DSSVERBALCOMMENT));
    *count = n;
    return Success;
}

int DssSetVerbalComments(uint32_t handle, const DSSVERBALCOMMENT *comments, uint32_t count)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    if (count > COMMENTS) return ErrorBufferOver;
    memset(s->header.optional.VerbalComments, 0xFF, sizeof(s->header.optional.VerbalComments));
    memcpy(s->header.optional.VerbalComments, comments, count * sizeof(DSSVERBALCOMMENT));
    return save(s);
}

int DssInsertVerbalComment(uint32_t handle, const DSSVERBALCOMMENT *comment)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    DSSVERBALCOMMENT *c = s->header.optional.VerbalComments;
    int n = commentCount(c), i = 0;
    while (i < n && c[i].StartTime < comment->StartTime) i++;
    if (n == COMMENTS || comment->StartTime == NONE || comment->EndTime < comment->StartTime
        || (i > 0 && c[i - 1].EndTime > comment->StartTime) || (i < n && c[i].StartTime < comment->EndTime)) return ErrorNotInserted;
    memmove(&c[i + 1], &c[i], (n - i) * sizeof(DSSVERBALCOMMENT));
    c[i] = *comment;
    return save(s);
}

/* Deletes the comment that holds the position. */
int DssDeleteVerbalComment(uint32_t handle, uint32_t position)
{
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    DSSVERBALCOMMENT *c = s->header.optional.VerbalComments;
    int n = commentCount(c), i = 0;
    while (i < n && !(c[i].StartTime <= position && position <= c[i].EndTime)) i++;
    if (i == n) return ErrorNotDeleted;
    memmove(&c[i], &c[i + 1], (COMMENTS - i - 1) * sizeof(DSSVERBALCOMMENT));
    c[COMMENTS - 1].StartTime = c[COMMENTS - 1].EndTime = NONE;
    return save(s);
}

int DssGetQualityDetail(uint32_t handle, DSSQUALITYDETAIL *detail)
{
    /* DssQuality SP, LP, QP (with or without SCVA): sampling rate and bit rate */
    static const uint32_t rates[][2] = { { 0, 0 }, { 12000, 13700 }, { 8000, 6300 }, { 16000, 28000 } };
    int result;
    SLOT *s = headerOf(handle, &result);
    if (s == NULL) return result;
    uint32_t q = s->header.optional.Quality;
    memset(detail, 0, sizeof(*detail));
    detail->Quality = q;
    if (q >= 1 && q <= 6) {
        detail->Channels = 1;
        detail->SamplesPerSec = rates[(q + 1) / 2][0];
        detail->BitsPerSec = rates[(q + 1) / 2][1];
        detail->BitsPerSample = 16;
    }
    return Success;
}

/* Key (32 bytes) and password check (32 bytes) of a password and salt. */
static void derive(const char *password, const unsigned char *salt, unsigned char *key, unsigned char *check)
{
    unsigned char out[64];
    PKCS5_PBKDF2_HMAC(password, strlen(password), salt, 16, 10000, EVP_sha256(), sizeof(out), out);
    memcpy(key, out, 32);
    memcpy(check, out + 32, 32);
}

static void ctr(const unsigned char *key, const unsigned char *iv, unsigned char *data, long size)
{
    EVP_CIPHER_CTX *ctx = EVP_CIPHER_CTX_new();
    int n;
    EVP_EncryptInit_ex(ctx, EVP_aes_256_ctr(), NULL, key, iv);
    EVP_EncryptUpdate(ctx, data, &n, data, (int)size);
    EVP_CIPHER_CTX_free(ctx);
}

/* A WAV or WMA file is encrypted whole, after a header block of its own that holds only its
   format (DssFileFormat Wav 7, Wma 5) and the encryption; decrypted, it is the file again. */
static int isWhole(const FILEHEADER *h) { return h->format == 7 || h->format == 5; }

/* Reads a DSS file for encryption or decryption: its header, its audio and the password; a WAV or
   WMA file with a header block of its own before it. */
static int cryptSource(const uint16_t *src, const uint16_t *pwd, unsigned char **data, long *size, char **password)
{
    int result;
    if (src == NULL || pwd == NULL || pwd[0] == 0) return ErrorInvalidParam;
    char *p = path8(src);
    result = readAll(p, data, size);
    free(p);
    if (result != Success) return result;
    if (!isDss(*data, *size)) {
        int wav = *size >= 12 && memcmp(*data, "RIFF", 4) == 0 && memcmp(*data + 8, "WAVE", 4) == 0;
        if (!wav && (*size < 4 || memcmp(*data, "\x30\x26\xB2\x75", 4) != 0)) { free(*data); return ErrorNoHeader; }
        unsigned char *whole = calloc(1, sizeof(FILEHEADER) + *size);
        memcpy(whole, MAGIC, 8);
        ((FILEHEADER *)whole)->format = wav ? 7 : 5;
        memcpy(whole + sizeof(FILEHEADER), *data, *size);
        free(*data);
        *data = whole;
        *size += sizeof(FILEHEADER);
    }
    *password = utf8(pwd);
    return Success;
}

static int cryptDest(const uint16_t *dest, unsigned char *data, long size, DssProgressFunc callback, int param)
{
    char *d = path8(dest);
    long header = ((FILEHEADER *)data)->encrypted || !isWhole((FILEHEADER *)data) ? sizeof(FILEHEADER) : 0;
    int result = d ? writeAll(d, data, header, data + sizeof(FILEHEADER), size - sizeof(FILEHEADER)) : ErrorInvalidParam;
    free(d);
    if (result == Success && callback) callback(100, param);
    return result;
}

int DssEncryptW(const uint16_t *dest, const uint16_t *src, const uint16_t *pwd, DssProgressFunc callback, int param)
{
    unsigned char *data, key[32];
    long size;
    char *password;
    int result = cryptSource(src, pwd, &data, &size, &password);
    if (result != Success) return result;
    FILEHEADER *h = (FILEHEADER *)data;
    if (h->encrypted) result = ErrorEncrypted;
    else {
        RAND_bytes(h->salt, 16);
        RAND_bytes(h->iv, 16);
        derive(password, h->salt, key, h->check);
        ctr(key, h->iv, data + sizeof(FILEHEADER), size - sizeof(FILEHEADER));
        h->encrypted = 1;
        result = cryptDest(dest, data, size, callback, param);
    }
    free(password);
    free(data);
    return result;
}

int DssDecryptW(const uint16_t *dest, const uint16_t *src, const uint16_t *pwd, DssProgressFunc callback, int param)
{
    unsigned char *data, key[32], check[32];
    long size;
    char *password;
    int result = cryptSource(src, pwd, &data, &size, &password);
    if (result != Success) return result;
    FILEHEADER *h = (FILEHEADER *)data;
    if (!h->encrypted) result = ErrorDecrypt;
    else {
        derive(password, h->salt, key, check);
        if (memcmp(check, h->check, 32) != 0) result = ErrorInvalidPassword;
        else {
            ctr(key, h->iv, data + sizeof(FILEHEADER), size - sizeof(FILEHEADER));
            h->encrypted = 0;
            memset(h->salt, 0, sizeof(h->salt) + sizeof(h->iv) + sizeof(h->check));
            result = cryptDest(dest, data, size, callback, param);
        }
    }
    free(password);
    free(data);
    return result;
}

/* DssFormat.dll #83 (the File Downloader's Encrypter): encryption with a version (standard or high);
 * both versions are the same AES-256-CTR here. */
int DssEncryptMultiExW(const uint16_t *dest, const uint16_t *src, const uint16_t *pwd, DssProgressFunc callback, int param, uint32_t version)
{
    return DssEncryptW(dest, src, pwd, callback, param);
}

/* DssFormat.dll #71 (the File Downloader's Decrypter): whether the password decrypts the file,
 * writing nothing. */
int DssDecryptTestW(const uint16_t *src, const uint16_t *pwd)
{
    unsigned char *data, key[32], check[32];
    long size;
    char *password;
    int result = cryptSource(src, pwd, &data, &size, &password);
    if (result != Success) return result;
    FILEHEADER *h = (FILEHEADER *)data;
    if (!h->encrypted) result = ErrorDecrypt;
    else {
        derive(password, h->salt, key, check);
        if (memcmp(check, h->check, 32) != 0) result = ErrorInvalidPassword;
    }
    free(password);
    free(data);
    return result;
}

/*
 * olycfasv.dll's client file access (CFAWrapperLib's ClientFileAccesserWrapper): the files of the
 * client machine are the files of this machine. Paths come as UTF-16 text; results are FA_HRESULT
 * codes; a search, an open file, is a handle of its own.
 */
enum {
    FA_S_OK = 0, FA_E_NOT_EXISTS = 0x80040000u, FA_E_ALREADY_EXISTS, FA_E_NOMORE_DATA, FA_E_NOT_OPEN,
    FA_E_ACCESS, FA_E_LOST_PACKET, FA_E_INVALID_HANDLE, FA_E_VIRTUALCHANNEL_ACCESS, FA_E_VIRTUALCHANNEL_TIMEOUT,
    FA_E_STANDALONE_MODE, FA_E_VIRTUALCHANNEL_OPEN, FA_E_GET_MUTEX, FA_E_INVALID_ARGUMENT,
    FA_E_DEFICIENT_DISK_SPACE, FA_E_OPERATION_CANCELED, FA_E_DISACCORD_COMMAND_ID, FA_E_INSUFFICIENT_BUFFER,
    FA_E_WINDOWS_API, FA_E_FILE_OPEN
};
#define FA_SERCH_FOLDER 1u
#define FA_PROGRESS_CANCEL 1u
#define FA_GENERIC_WRITE 0x40000000u
#define FA_ATTRIBUTE_READONLY 0x1u
#define FA_ATTRIBUTE_HIDDEN 0x2u
#define FA_ATTRIBUTE_DIRECTORY 0x10u
#define FA_ATTRIBUTE_NORMAL 0x80u

typedef struct { uint16_t year, month, dayOfWeek, day, hour, minute, second, milliseconds; } FA_SYSTEMTIME;
typedef struct {
    FA_SYSTEMTIME creationTime, lastWriteTime, lastAccessTime;
    uint64_t fileSize, fileSizeOnDisk;
    uint32_t fileAttribute;
} FA_FILESTATUS;
typedef uint32_t (*FA_PROGRESSNOTIFYFUNC)(uint64_t totalFileSize, uint64_t totalBytesTransferred, uint32_t userParam);
typedef struct { DIR *dir; char *path; uint32_t folders; } FA_FINDER;

static uint32_t faError(void)
{
    switch (errno) {
    case ENOENT: case ENOTDIR: return FA_E_NOT_EXISTS;
    case EEXIST: return FA_E_ALREADY_EXISTS;
    case EACCES: case EPERM: case EROFS: return FA_E_ACCESS;
    case ENOSPC: return FA_E_DEFICIENT_DISK_SPACE;
    default: return FA_E_WINDOWS_API;
    }
}

/* UTF-8 text as UTF-16 into a buffer of max characters (with its terminating 0). */
static int utf16(const char *s, uint16_t *out, uint32_t max)
{
    uint32_t o = 0;
    for (const unsigned char *c = (const unsigned char *)s; *c; ) {
        uint32_t u;
        if (*c < 0x80) u = *c++;
        else if (*c < 0xE0) { u = (*c & 0x1F) << 6 | (c[1] & 0x3F); c += 2; }
        else if (*c < 0xF0) { u = (*c & 0x0F) << 12 | (c[1] & 0x3F) << 6 | (c[2] & 0x3F); c += 3; }
        else { u = (*c & 0x07) << 18 | (c[1] & 0x3F) << 12 | (c[2] & 0x3F) << 6 | (c[3] & 0x3F); c += 4; }
        if (u >= 0x10000) {
            if (o + 2 >= max) return -1;
            u -= 0x10000;
            out[o++] = 0xD800 + (u >> 10);
            out[o++] = 0xDC00 + (u & 0x3FF);
        } else {
            if (o + 1 >= max) return -1;
            out[o++] = (uint16_t)u;
        }
    }
    out[o] = 0;
    return 0;
}

static void toSystemTime(time_t t, long nsec, FA_SYSTEMTIME *st)
{
    struct tm tm;
    localtime_r(&t, &tm);
    st->year = tm.tm_year + 1900; st->month = tm.tm_mon + 1; st->dayOfWeek = tm.tm_wday; st->day = tm.tm_mday;
    st->hour = tm.tm_hour; st->minute = tm.tm_min; st->second = tm.tm_sec; st->milliseconds = nsec / 1000000;
}

uint32_t FA_FindFirstFile(void **handle, const uint16_t *searchPath, uint32_t searchFile)
{
    if (handle == NULL || searchPath == NULL) return FA_E_INVALID_ARGUMENT;
    *handle = NULL;
    char *path = path8(searchPath);
    DIR *dir = opendir(path);
    if (dir == NULL) { uint32_t r = faError(); free(path); return r; }
    FA_FINDER *f = malloc(sizeof(FA_FINDER));
    f->dir = dir; f->path = path; f->folders = searchFile == FA_SERCH_FOLDER;
    *handle = f;
    return FA_S_OK;
}

uint32_t FA_FindNextFile(void *handle, uint32_t maxLength, uint16_t *fileName)
{
    FA_FINDER *f = handle;
    struct dirent *e;
    if (f == NULL) return FA_E_INVALID_HANDLE;
    while ((e = readdir(f->dir)) != NULL) {
        if (strcmp(e->d_name, ".") == 0 || strcmp(e->d_name, "..") == 0) continue;
        char *full = malloc(strlen(f->path) + strlen(e->d_name) + 2);
        sprintf(full, "%s/%s", f->path, e->d_name);
        struct stat st;
        int isDir = stat(full, &st) == 0 && S_ISDIR(st.st_mode);
        free(full);
        if (isDir != (int)f->folders) continue;
        return utf16(e->d_name, fileName, maxLength) == 0 ? FA_S_OK : FA_E_INSUFFICIENT_BUFFER;
    }
    return FA_E_NOMORE_DATA;
}

uint32_t FA_FindClose(void *handle)
{
    FA_FINDER *f = handle;
    if (f == NULL) return FA_E_INVALID_HANDLE;
    closedir(f->dir);
    free(f->path);
    free(f);
    return FA_S_OK;
}

/* desiredAccess: the generic read/write bits; creationDisposition: 1 create new, 2 create always,
   3 open existing, 4 open always, 5 truncate existing. */
uint32_t FA_CreateFile(void **fileHandle, const uint16_t *fileName, uint32_t desiredAccess, uint32_t shareMode,
                       uint32_t creationDisposition, uint32_t flagsAndAttributes)
{
    if (fileHandle == NULL || fileName == NULL) return FA_E_INVALID_ARGUMENT;
    *fileHandle = NULL;
    char *path = path8(fileName);
    struct stat st;
    int exists = stat(path, &st) == 0;
    const char *mode;
    uint32_t result = FA_S_OK;
    if ((creationDisposition == 1 && exists)) result = FA_E_ALREADY_EXISTS;
    else if ((creationDisposition == 3 || creationDisposition == 5) && !exists) result = FA_E_NOT_EXISTS;
    else if (exists && S_ISDIR(st.st_mode)) result = FA_E_ACCESS;
    if (result == FA_S_OK) {
        if (creationDisposition == 2 || creationDisposition == 5 || (!exists && creationDisposition != 3)) mode = "w+b";
        else mode = (desiredAccess & FA_GENERIC_WRITE) ? "r+b" : "rb";
        FILE *f = fopen(path, mode);
        if (f == NULL) result = faError();
        else *fileHandle = f;
    }
    free(path);
    return result;
}

uint32_t FA_ReadFile(void *fileHandle, uint8_t *buffer, uint32_t bytesToRead, uint32_t *readLength)
{
    if (fileHandle == NULL) return FA_E_INVALID_HANDLE;
    if (buffer == NULL || readLength == NULL) return FA_E_INVALID_ARGUMENT;
    *readLength = fread(buffer, 1, bytesToRead, (FILE *)fileHandle);
    return ferror((FILE *)fileHandle) ? FA_E_WINDOWS_API : FA_S_OK;
}

uint32_t FA_CloseHandle(void *fileHandle)
{
    if (fileHandle == NULL) return FA_E_INVALID_HANDLE;
    return fclose((FILE *)fileHandle) == 0 ? FA_S_OK : FA_E_WINDOWS_API;
}

uint32_t FA_DeleteFile(const uint16_t *fileName)
{
    if (fileName == NULL) return FA_E_INVALID_ARGUMENT;
    char *path = path8(fileName);
    uint32_t result = unlink(path) == 0 ? FA_S_OK : faError();
    free(path);
    return result;
}

/* Copies src to dest, reporting the bytes copied after each block; the callback's
   FA_PROGRESS_CANCEL stops it and removes the partial copy. overwrite 0 refuses an existing dest. */
static uint32_t copyFile(const char *src, const char *dest, uint32_t overwrite, FA_PROGRESSNOTIFYFUNC progress, uint32_t userParam)
{
    struct stat st, dst;
    if (stat(src, &st) != 0) return faError();
    if (S_ISDIR(st.st_mode)) return FA_E_ACCESS;
    if (!overwrite && stat(dest, &dst) == 0) return FA_E_ALREADY_EXISTS;
    FILE *in = fopen(src, "rb");
    if (in == NULL) return faError();
    FILE *out = fopen(dest, "wb");
    if (out == NULL) { uint32_t r = faError(); fclose(in); return r; }
    uint32_t result = FA_S_OK;
    uint64_t done = 0;
    char block[65536];
    size_t n;
    while (result == FA_S_OK && (n = fread(block, 1, sizeof(block), in)) > 0) {
        if (fwrite(block, 1, n, out) != n) result = faError();
        done += n;
        if (result == FA_S_OK && progress != NULL && progress((uint64_t)st.st_size, done, userParam) == FA_PROGRESS_CANCEL)
            result = FA_E_OPERATION_CANCELED;
    }
    if (result == FA_S_OK && st.st_size == 0 && progress != NULL && progress(0, 0, userParam) == FA_PROGRESS_CANCEL)
        result = FA_E_OPERATION_CANCELED;
    fclose(in);
    if (fclose(out) != 0 && result == FA_S_OK) result = faError();
    if (result != FA_S_OK) unlink(dest);
    else { struct utimbuf times = { st.st_atime, st.st_mtime }; utime(dest, &times); }
    return result;
}

static uint32_t transfer(const uint16_t *existingFileName, const uint16_t *newFileName, uint32_t overwrite,
                         FA_PROGRESSNOTIFYFUNC progress, uint32_t userParam, int move)
{
    if (existingFileName == NULL || newFileName == NULL) return FA_E_INVALID_ARGUMENT;
    char *src = path8(existingFileName), *dest = path8(newFileName);
    struct stat st, dst;
    uint32_t result;
    if (stat(src, &st) != 0) result = faError();
    else if (!overwrite && stat(dest, &dst) == 0) result = FA_E_ALREADY_EXISTS;
    else if (move && rename(src, dest) == 0) {
        result = FA_S_OK;
        if (progress != NULL && progress((uint64_t)st.st_size, (uint64_t)st.st_size, userParam) == FA_PROGRESS_CANCEL) {
            rename(dest, src);
            result = FA_E_OPERATION_CANCELED;
        }
    }
    else {
        result = copyFile(src, dest, overwrite, progress, userParam);
        if (result == FA_S_OK && move && unlink(src) != 0) result = faError();
    }
    free(src);
    free(dest);
    return result;
}

uint32_t FA_MoveFile(const uint16_t *existingFileName, const uint16_t *newFileName, uint32_t failIfExists, FA_PROGRESSNOTIFYFUNC progress, uint32_t userParam)
{
    return transfer(existingFileName, newFileName, failIfExists, progress, userParam, 1);
}

uint32_t FA_CopyFile(const uint16_t *existingFileName, const uint16_t *newFileName, uint32_t failIfExists, FA_PROGRESSNOTIFYFUNC progress, uint32_t userParam)
{
    return transfer(existingFileName, newFileName, failIfExists, progress, userParam, 0);
}

uint32_t FA_DownloadFile(const uint16_t *existingFileName, const uint16_t *newFileName, uint32_t failIfExists, FA_PROGRESSNOTIFYFUNC progress, uint32_t userParam)
{
    return transfer(existingFileName, newFileName, failIfExists, progress, userParam, 0);
}

uint32_t FA_GetFileStatus(const uint16_t *fileName, FA_FILESTATUS *fileStatus)
{
    if (fileName == NULL || fileStatus == NULL) return FA_E_INVALID_ARGUMENT;
    char *path = path8(fileName);
    struct stat st;
    uint32_t result = FA_S_OK;
    memset(fileStatus, 0, sizeof(*fileStatus));
    if (stat(path, &st) != 0) result = faError();
    else {
        toSystemTime(st.st_ctim.tv_sec < st.st_mtim.tv_sec ? st.st_ctim.tv_sec : st.st_mtim.tv_sec, 0, &fileStatus->creationTime);
        toSystemTime(st.st_mtim.tv_sec, st.st_mtim.tv_nsec, &fileStatus->lastWriteTime);
        toSystemTime(st.st_atim.tv_sec, st.st_atim.tv_nsec, &fileStatus->lastAccessTime);
        fileStatus->fileSize = S_ISDIR(st.st_mode) ? 0 : (uint64_t)st.st_size;
        fileStatus->fileSizeOnDisk = (uint64_t)st.st_blocks * 512;
        const char *name = strrchr(path, '/');
        name = name != NULL ? name + 1 : path;
        if (S_ISDIR(st.st_mode)) fileStatus->fileAttribute |= FA_ATTRIBUTE_DIRECTORY;
        if (!(st.st_mode & S_IWUSR)) fileStatus->fileAttribute |= FA_ATTRIBUTE_READONLY;
        if (name[0] == '.') fileStatus->fileAttribute |= FA_ATTRIBUTE_HIDDEN;
        if (fileStatus->fileAttribute == 0) fileStatus->fileAttribute = FA_ATTRIBUTE_NORMAL;
    }
    free(path);
    return result;
}

/* Sets the read-only attribute (the owner's write permission) and, where given (a year), the last
   write and access times. */
uint32_t FA_SetFileStatus(const uint16_t *fileName, const FA_FILESTATUS *fileStatus)
{
    if (fileName == NULL || fileStatus == NULL) return FA_E_INVALID_ARGUMENT;
    char *path = path8(fileName);
    struct stat st;
    uint32_t result = FA_S_OK;
    if (stat(path, &st) != 0) result = faError();
    else {
        mode_t mode = (fileStatus->fileAttribute & FA_ATTRIBUTE_READONLY) ? (st.st_mode & ~(S_IWUSR | S_IWGRP | S_IWOTH)) : (st.st_mode | S_IWUSR);
        if (chmod(path, mode & 07777) != 0) result = faError();
        const FA_SYSTEMTIME *w = &fileStatus->lastWriteTime, *a = &fileStatus->lastAccessTime;
        if (result == FA_S_OK && (w->year != 0 || a->year != 0)) {
            struct tm tm = {0};
            struct utimbuf times = { st.st_atime, st.st_mtime };
            if (w->year != 0) {
                tm.tm_year = w->year - 1900; tm.tm_mon = w->month - 1; tm.tm_mday = w->day;
                tm.tm_hour = w->hour; tm.tm_min = w->minute; tm.tm_sec = w->second; tm.tm_isdst = -1;
                times.modtime = mktime(&tm);
            }
            if (a->year != 0) {
                memset(&tm, 0, sizeof(tm));
                tm.tm_year = a->year - 1900; tm.tm_mon = a->month - 1; tm.tm_mday = a->day;
                tm.tm_hour = a->hour; tm.tm_min = a->minute; tm.tm_sec = a->second; tm.tm_isdst = -1;
                times.actime = mktime(&tm);
            }
            if (utime(path, &times) != 0) result = faError();
        }
    }
    free(path);
    return result;
}

uint32_t FA_FileExists(const uint16_t *filePath)
{
    if (filePath == NULL) return FA_E_INVALID_ARGUMENT;
    char *path = path8(filePath);
    struct stat st;
    uint32_t result = stat(path, &st) == 0 ? FA_S_OK : faError();
    free(path);
    return result;
}

uint32_t FA_GetDiskFreeSpace(const uint16_t *folderPath, uint64_t *available, uint64_t *total, uint64_t *freeBytes)
{
    if (folderPath == NULL || available == NULL || total == NULL || freeBytes == NULL) return FA_E_INVALID_ARGUMENT;
    char *path = path8(folderPath);
    struct statvfs vfs;
    uint32_t result = FA_S_OK;
    if (statvfs(path, &vfs) != 0) result = faError();
    else {
        *available = (uint64_t)vfs.f_bavail * vfs.f_frsize;
        *total = (uint64_t)vfs.f_blocks * vfs.f_frsize;
        *freeBytes = (uint64_t)vfs.f_bfree * vfs.f_frsize;
    }
    free(path);
    return result;
}

/*
 * Stand-in for the kernel32.dll calls of Windows' named pipes and named events, which Mono does not
 * have between processes: CreateNamedPipe, ConnectNamedPipe, CreateFile (of \\.\pipe\<name>),
 * ReadFile, WriteFile, CloseHandle, GetLastError and Sleep as 049's NamedPipeMethod imports them,
 * and CreateEventW, SetEvent, ResetEvent, CreateMutexW, ReleaseMutex and WaitForSingleObject for
 * the named events and mutexes of EventWaitHandle.cs and Mutex.cs beside this file.
 * Library.dll.config maps just these entry points of "kernel32" to it; the build makes it
 * bin/libkernel32ipc.so.
 *
 * Named objects belong to a session, as on Windows: here the session is the home folder ($HOME).
 *
 * Pipes are byte streams in both directions. Each instance of a pipe is a Unix-domain socket that
 * listens on the abstract name "k32ipc:<session>:<pipe name>#<n>" (the session and the name
 * hashed), n the lowest number free, so instances of one pipe from several processes stand side by
 * side. A client (CreateFile) connects to the first instance that listens, and an instance stops
 * listening once it has its client: one instance serves one client. In PIPE_NOWAIT mode
 * ConnectNamedPipe and ReadFile answer at once (ERROR_PIPE_LISTENING, ERROR_PIPE_CONNECTED,
 * ERROR_NO_DATA); in PIPE_WAIT mode and on the client's side they block. When the other end is
 * closed, reading fails with ERROR_BROKEN_PIPE and writing with ERROR_NO_DATA.
 *
 * A named event is two files in $HOME/.kernel32ipc: <name>.set exists while the event is
 * signalled, and each open handle holds a shared lock on <name>.lock. So the event lasts while a
 * handle is open anywhere; the first handle opened after the last one was closed (or its process
 * ended) starts it afresh in its initial state. WaitForSingleObject looks every 10 ms; of the
 * waiters on an auto-reset event, the one that removes <name>.set takes it.
 *
 * A named mutex is the file <name>.mutex there: a handle owns the mutex while it holds the
 * exclusive lock on it, which ends with ReleaseMutex, CloseHandle or its process.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <stddef.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/file.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/un.h>
#include <time.h>
#include <unistd.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_PATH_NOT_FOUND 3
#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_BROKEN_PIPE 109
#define ERROR_INVALID_NAME 123
#define ERROR_ALREADY_EXISTS 183
#define ERROR_PIPE_BUSY 231
#define ERROR_NO_DATA 232
#define ERROR_PIPE_CONNECTED 535
#define ERROR_PIPE_LISTENING 536
#define ERROR_OPERATION_ABORTED 995

#define PIPE_NOWAIT 0x00000001
#define PIPE_UNLIMITED_INSTANCES 255
#define WAIT_OBJECT_0 0
#define ERROR_NOT_OWNER 288
#define WAIT_TIMEOUT 0x102
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu

#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)
#define HANDLE_BASE 0x1000
#define MAX_HANDLES 1024

enum kind { FREE, PIPE_SERVER, PIPE_CLIENT, EVENT, MUTEX };

struct handle {
    enum kind kind;
    int listen_fd; /* a pipe instance still waiting for its client */
    int fd;        /* the connection; the lock file of an event or mutex */
    int nowait;
    int manual;
    char set_path[PATH_MAX];
};

static struct handle handles[MAX_HANDLES];
static int next_slot;
static pthread_mutex_t table_lock = PTHREAD_MUTEX_INITIALIZER;
static __thread uint32_t last_error;

static uint64_t fnv(const char *s)
{
    uint64_t h = 1469598103934665603ULL;
    for (; *s; s++) h = (h ^ (unsigned char)*s) * 1099511628211ULL;
    return h;
}

static const char *session(void)
{
    const char *home = getenv("HOME");
    return home ? home : "";
}

static void *new_handle(enum kind kind, int listen_fd, int fd)
{
    void *result = NULL;
    pthread_mutex_lock(&table_lock);
    for (int i = 0; i < MAX_HANDLES; i++) {
        int slot = (next_slot + i) % MAX_HANDLES;
        if (handles[slot].kind == FREE) {
            memset(&handles[slot], 0, sizeof(handles[slot]));
            handles[slot].kind = kind;
            handles[slot].listen_fd = listen_fd;
            handles[slot].fd = fd;
            next_slot = slot + 1;
            result = (void *)(intptr_t)(HANDLE_BASE + slot);
            break;
        }
    }
    pthread_mutex_unlock(&table_lock);
    return result;
}

/* The handle's entry when it is one of the kinds asked for (0: any kind), else NULL. */
static struct handle *get(void *h, int kinds)
{
    intptr_t slot = (intptr_t)h - HANDLE_BASE;
    if (slot < 0 || slot >= MAX_HANDLES || handles[slot].kind == FREE
        || (kinds && !(kinds & (1 << handles[slot].kind)))) {
        last_error = ERROR_INVALID_HANDLE;
        return NULL;
    }
    return &handles[slot];
}

#define PIPES ((1 << PIPE_SERVER) | (1 << PIPE_CLIENT))

/* "\\.\pipe\<name>" gives the name, anything else NULL. */
static const char *pipe_name(const char *path)
{
    static const char prefix[] = "\\\\.\\pipe\\";
    if (!path || strncasecmp(path, prefix, sizeof(prefix) - 1) != 0) return NULL;
    return path + sizeof(prefix) - 1;
}

static socklen_t instance_address(struct sockaddr_un *address, const char *name, int n)
{
    memset(address, 0, sizeof(*address));
    address->sun_family = AF_UNIX;
    /* sun_path[0] stays 0: an abstract name, gone when its socket is closed */
    int length = snprintf(address->sun_path + 1, sizeof(address->sun_path) - 1, "k32ipc:%016llx:%016llx#%d",
                          (unsigned long long)fnv(session()), (unsigned long long)fnv(name), n);
    return (socklen_t)(offsetof(struct sockaddr_un, sun_path) + 1 + length);
}

void *CreateNamedPipe(const char *path, uint32_t openMode, uint32_t pipeMode, uint32_t maxInstances,
                      uint32_t outBufferSize, uint32_t inBufferSize, uint32_t defaultTimeOut, void *securityAttributes)
{
    const char *name = pipe_name(path);
    struct sockaddr_un address;
    (void)openMode; (void)outBufferSize; (void)inBufferSize; (void)defaultTimeOut; (void)securityAttributes;
    if (!name || !*name) {
        last_error = ERROR_INVALID_NAME;
        return INVALID_HANDLE_VALUE;
    }
    if (maxInstances == 0 || maxInstances > PIPE_UNLIMITED_INSTANCES) maxInstances = PIPE_UNLIMITED_INSTANCES;
    for (uint32_t n = 0; n < maxInstances; n++) {
        int fd = socket(AF_UNIX, SOCK_STREAM | SOCK_CLOEXEC | ((pipeMode & PIPE_NOWAIT) ? SOCK_NONBLOCK : 0), 0);
        if (fd < 0) break;
        if (bind(fd, (struct sockaddr *)&address, instance_address(&address, name, (int)n)) == 0 && listen(fd, 1) == 0) {
            void *h = new_handle(PIPE_SERVER, fd, -1);
            if (!h) {
                close(fd);
                last_error = ERROR_NOT_ENOUGH_MEMORY;
                return INVALID_HANDLE_VALUE;
            }
            get(h, 0)->nowait = (pipeMode & PIPE_NOWAIT) != 0;
            return h;
        }
        close(fd);
    }
    last_error = ERROR_PIPE_BUSY;
    return INVALID_HANDLE_VALUE;
}

int ConnectNamedPipe(void *h, void *overlapped)
{
    struct handle *pipe = get(h, 1 << PIPE_SERVER);
    (void)overlapped;
    if (!pipe) return 0;
    if (pipe->fd >= 0) {
        last_error = ERROR_PIPE_CONNECTED;
        return 0;
    }
    int listen_fd = pipe->listen_fd;
    int fd;
    do {
        fd = accept4(listen_fd, NULL, NULL, SOCK_CLOEXEC);
    } while (fd < 0 && errno == EINTR);
    if (fd < 0) {
        last_error = (errno == EAGAIN || errno == EWOULDBLOCK) ? ERROR_PIPE_LISTENING : ERROR_OPERATION_ABORTED;
        return 0;
    }
    pthread_mutex_lock(&table_lock);
    if (pipe->kind == PIPE_SERVER && pipe->listen_fd == listen_fd) {
        pipe->fd = fd;
        pipe->listen_fd = -1;
        close(listen_fd);
        fd = -1;
    }
    pthread_mutex_unlock(&table_lock);
    if (fd >= 0) {
        /* the handle was closed meanwhile */
        close(fd);
        last_error = ERROR_OPERATION_ABORTED;
        return 0;
    }
    if (pipe->nowait) {
        last_error = ERROR_PIPE_CONNECTED;
        return 0;
    }
    return 1;
}

void *CreateFile(const char *path, uint32_t desiredAccess, uint32_t shareMode, void *securityAttributes,
                 uint32_t creationDisposition, uint32_t flagsAndAttributes, void *templateFile)
{
    const char *name = pipe_name(path);
    struct sockaddr_un address;
    (void)desiredAccess; (void)shareMode; (void)securityAttributes; (void)creationDisposition;
    (void)flagsAndAttributes; (void)templateFile;
    if (!name) {
        last_error = ERROR_PATH_NOT_FOUND;
        return INVALID_HANDLE_VALUE;
    }
    for (int n = 0; n < PIPE_UNLIMITED_INSTANCES; n++) {
        int fd = socket(AF_UNIX, SOCK_STREAM | SOCK_CLOEXEC, 0);
        if (fd < 0) break;
        if (connect(fd, (struct sockaddr *)&address, instance_address(&address, name, n)) == 0) {
            void *h = new_handle(PIPE_CLIENT, -1, fd);
            if (!h) {
                close(fd);
                last_error = ERROR_NOT_ENOUGH_MEMORY;
                return INVALID_HANDLE_VALUE;
            }
            return h;
        }
        close(fd);
    }
    last_error = ERROR_FILE_NOT_FOUND;
    return INVALID_HANDLE_VALUE;
}

int ReadFile(void *h, void *buffer, uint32_t count, int32_t *read, void *overlapped)
{
    struct handle *pipe = get(h, PIPES);
    ssize_t r;
    (void)overlapped;
    if (read) *read = 0;
    if (!pipe) return 0;
    if (pipe->fd < 0) {
        last_error = ERROR_PIPE_LISTENING;
        return 0;
    }
    do {
        r = recv(pipe->fd, buffer, count, pipe->nowait ? MSG_DONTWAIT : 0);
    } while (r < 0 && errno == EINTR);
    if (r > 0) {
        if (read) *read = (int32_t)r;
        return 1;
    }
    last_error = (r < 0 && (errno == EAGAIN || errno == EWOULDBLOCK)) ? ERROR_NO_DATA : ERROR_BROKEN_PIPE;
    return 0;
}

int WriteFile(void *h, const void *buffer, uint32_t count, int32_t *written, void *overlapped)
{
    struct handle *pipe = get(h, PIPES);
    uint32_t done = 0;
    (void)overlapped;
    if (written) *written = 0;
    if (!pipe) return 0;
    if (pipe->fd < 0) {
        last_error = ERROR_PIPE_LISTENING;
        return 0;
    }
    while (done < count) {
        ssize_t r = send(pipe->fd, (const char *)buffer + done, count - done, MSG_NOSIGNAL | (pipe->nowait ? MSG_DONTWAIT : 0));
        if (r < 0 && errno == EINTR) continue;
        if (r < 0 && (errno == EAGAIN || errno == EWOULDBLOCK)) break; /* a full pipe in PIPE_NOWAIT mode takes what fits */
        if (r < 0) {
            last_error = ERROR_NO_DATA;
            return 0;
        }
        done += (uint32_t)r;
    }
    if (written) *written = (int32_t)done;
    return 1;
}

/* The name of an object as UTF-8 (an unnamed one gets a name of its own), with the characters a
 * file name can't hold replaced. */
static void object_name(char *name, size_t size, const uint16_t *wideName)
{
    static unsigned long unnamed;
    size_t n = 0;
    if (!wideName) {
        pthread_mutex_lock(&table_lock);
        snprintf(name, size, "unnamed-%d-%lu", (int)getpid(), ++unnamed);
        pthread_mutex_unlock(&table_lock);
        return;
    }
    for (; *wideName && n + 4 < size; wideName++) {
        uint32_t c = *wideName;
        if (c == '/' || c == '\\') c = '_';
        if (c < 0x80) name[n++] = (char)c;
        else if (c < 0x800) { name[n++] = (char)(0xC0 | (c >> 6)); name[n++] = (char)(0x80 | (c & 0x3F)); }
        else { name[n++] = (char)(0xE0 | (c >> 12)); name[n++] = (char)(0x80 | ((c >> 6) & 0x3F)); name[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    name[n] = 0;
}

/* The file of a named object in $HOME/.kernel32ipc. */
static int object_path(char *path, size_t size, const char *name, const char *extension)
{
    char dir[PATH_MAX];
    snprintf(dir, sizeof(dir), "%s/.kernel32ipc", session());
    mkdir(dir, 0700);
    int n = snprintf(path, size, "%s/%s%s", dir, name, extension);
    return n > 0 && (size_t)n < size;
}

void *CreateEventW(void *securityAttributes, int manualReset, int initialState, const uint16_t *wideName)
{
    char name[256], lock_path[PATH_MAX], set_path[PATH_MAX];
    (void)securityAttributes;
    object_name(name, sizeof(name), wideName);
    if (!object_path(lock_path, sizeof(lock_path), name, ".lock") || !object_path(set_path, sizeof(set_path), name, ".set")) {
        last_error = ERROR_INVALID_NAME;
        return NULL;
    }
    int fd = open(lock_path, O_RDWR | O_CREAT | O_CLOEXEC, 0600);
    if (fd < 0) {
        last_error = ERROR_PATH_NOT_FOUND;
        return NULL;
    }
    uint32_t error = ERROR_ALREADY_EXISTS;
    if (flock(fd, LOCK_EX | LOCK_NB) == 0) {
        /* no handle is open: the event starts afresh */
        if (initialState) close(open(set_path, O_WRONLY | O_CREAT | O_CLOEXEC, 0600));
        else unlink(set_path);
        error = 0;
    }
    while (flock(fd, LOCK_SH) != 0 && errno == EINTR) {
    }
    void *h = new_handle(EVENT, -1, fd);
    if (!h) {
        close(fd);
        last_error = ERROR_NOT_ENOUGH_MEMORY;
        return NULL;
    }
    struct handle *event = get(h, 0);
    event->manual = manualReset;
    strcpy(event->set_path, set_path);
    last_error = error;
    return h;
}

int SetEvent(void *h)
{
    struct handle *event = get(h, 1 << EVENT);
    if (!event) return 0;
    int fd = open(event->set_path, O_WRONLY | O_CREAT | O_CLOEXEC, 0600);
    if (fd < 0) return 0;
    close(fd);
    return 1;
}

int ResetEvent(void *h)
{
    struct handle *event = get(h, 1 << EVENT);
    if (!event) return 0;
    unlink(event->set_path);
    return 1;
}

void *CreateMutexW(void *securityAttributes, int initialOwner, const uint16_t *wideName)
{
    char name[256], path[PATH_MAX];
    (void)securityAttributes;
    object_name(name, sizeof(name), wideName);
    if (!object_path(path, sizeof(path), name, ".mutex")) {
        last_error = ERROR_INVALID_NAME;
        return NULL;
    }
    int fd = open(path, O_RDWR | O_CREAT | O_CLOEXEC, 0600);
    if (fd < 0) {
        last_error = ERROR_PATH_NOT_FOUND;
        return NULL;
    }
    void *h = new_handle(MUTEX, -1, fd);
    if (!h) {
        close(fd);
        last_error = ERROR_NOT_ENOUGH_MEMORY;
        return NULL;
    }
    /* a mutex another handle owns was there before: ERROR_ALREADY_EXISTS, as Windows says it */
    last_error = initialOwner && flock(fd, LOCK_EX | LOCK_NB) != 0 ? ERROR_ALREADY_EXISTS : 0;
    return h;
}

int ReleaseMutex(void *h)
{
    struct handle *mutex = get(h, 1 << MUTEX);
    if (!mutex) return 0;
    if (flock(mutex->fd, LOCK_UN) != 0) {
        last_error = ERROR_NOT_OWNER;
        return 0;
    }
    return 1;
}

static uint64_t now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (uint64_t)t.tv_sec * 1000 + (uint64_t)t.tv_nsec / 1000000;
}

uint32_t WaitForSingleObject(void *h, uint32_t milliseconds)
{
    struct handle *object = get(h, (1 << EVENT) | (1 << MUTEX));
    uint64_t start = now_ms();
    if (!object) return WAIT_FAILED;
    for (;;) {
        if (object->kind == MUTEX ? flock(object->fd, LOCK_EX | LOCK_NB) == 0
            : object->manual ? access(object->set_path, F_OK) == 0 : unlink(object->set_path) == 0) return WAIT_OBJECT_0;
        if (milliseconds != INFINITE && now_ms() - start >= milliseconds) return WAIT_TIMEOUT;
        usleep(10000);
    }
}

int CloseHandle(void *h)
{
    pthread_mutex_lock(&table_lock);
    struct handle *entry = get(h, 0);
    if (entry) {
        if (entry->listen_fd >= 0) {
            /* wakes a ConnectNamedPipe waiting in another thread */
            shutdown(entry->listen_fd, SHUT_RDWR);
            close(entry->listen_fd);
        }
        if (entry->fd >= 0) {
            if (entry->kind == PIPE_SERVER || entry->kind == PIPE_CLIENT) shutdown(entry->fd, SHUT_RDWR);
            close(entry->fd);
        }
        entry->kind = FREE;
    }
    pthread_mutex_unlock(&table_lock);
    return entry != NULL;
}

uint32_t GetLastError(void)
{
    return last_error;
}

void Sleep(uint32_t milliseconds)
{
    struct timespec t = { (time_t)(milliseconds / 1000), (long)(milliseconds % 1000) * 1000000L };
    while (nanosleep(&t, &t) != 0 && errno == EINTR) {
    }
}

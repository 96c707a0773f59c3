/*
 * Stand-in for csftpv10.dll, the FTP client library that DSS.FTP.FtpClient (033) calls through
 * P/Invoke. It is built by the build into bin/libcsftpv10.so, which Mono loads for csftpv10.dll.
 * It holds only the entry points that SOLLATRA.FTP.RalroVel calls and does plain FTP (RFC 959)
 * over sockets: log-in, passive or active data connections, binary transfers, directory listing
 * (parsed from the LIST reply in the Unix "ls -l" layout), rename and delete. Secure connections
 * (FTPS, SFTP) are not available here: asking for one fails with ftpErrorSecurity.
 * Integer calls return 0 (or a reply code) on success and -1 on failure; the reason is kept for
 * FtpGetLastError/FtpGetErrorStringA.
 */
#include <arpa/inet.h>
#include <netdb.h>
#include <netinet/in.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

#define INVALID_CLIENT 0xFFFFFFFFu
#define MAX_CLIENTS 64
#define REPLY_SIZE 4096

/* option bits of FtpConnectA (see FtpClient.ftpOption*) */
#define OPTION_PASSIVE 0x00000001u
#define OPTION_SECURE_MASK 0x00027000u

/* client status codes (see FtpClient.ftpStatus*) */
#define STATUS_IDLE 1
#define STATUS_DISCONNECT 5

/* the library's own error values */
enum {
    ftpErrorNone = 0,
    ftpErrorNotInitialized = 0x80040001,
    ftpErrorInvalidHandle,
    ftpErrorInvalidParameter,
    ftpErrorHostNotFound,
    ftpErrorConnectFailed,
    ftpErrorConnectionClosed,
    ftpErrorTimeout,
    ftpErrorLoginFailed,
    ftpErrorCommandFailed,
    ftpErrorDataConnection,
    ftpErrorLocalFile,
    ftpErrorSecurity,
    ftpErrorNoDirectory,
    ftpErrorOutOfMemory
};

/* layouts of FtpClient.SystemTime and FtpClient.FileStatus */
typedef struct {
    uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

typedef struct {
    char szFileName[512];
    char szFileOwner[64];
    char szFileGroup[64];
    int32_t bIsDirectory;
    uint32_t dwFileSize;
    uint32_t dwFileLinks;
    uint32_t dwFileVersion;
    uint32_t dwFilePerms;
    SYSTEMTIME stFileDate;
} FILESTATUS;

typedef struct {
    int used;
    int sock;
    int status;
    unsigned timeout;
    uint32_t options;
    char reply[REPLY_SIZE];     /* text of the last reply */
    char greeting[REPLY_SIZE];  /* the server's welcome */
    char *listing;              /* the LIST reply of an open directory */
    char *next_line;
} CLIENT;

static CLIENT clients[MAX_CLIENTS];
static uint32_t last_error;
static int initialized;

static int fail(uint32_t error)
{
    last_error = error;
    return -1;
}

static CLIENT *client_of(uint32_t hClient)
{
    if (hClient >= MAX_CLIENTS || !clients[hClient].used) {
        last_error = ftpErrorInvalidHandle;
        return NULL;
    }
    return &clients[hClient];
}

static void set_timeout(int sock, unsigned seconds)
{
    struct timeval tv = { (time_t)seconds, 0 };
    setsockopt(sock, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    setsockopt(sock, SOL_SOCKET, SO_SNDTIMEO, &tv, sizeof tv);
}

static int open_socket(const char *host, unsigned port, unsigned timeout)
{
    struct addrinfo hints, *list, *ai;
    char service[16];
    int sock = -1;

    memset(&hints, 0, sizeof hints);
    hints.ai_family = AF_UNSPEC;
    hints.ai_socktype = SOCK_STREAM;
    snprintf(service, sizeof service, "%u", port);
    if (getaddrinfo(host, service, &hints, &list) != 0) {
        last_error = ftpErrorHostNotFound;
        return -1;
    }
    for (ai = list; ai != NULL; ai = ai->ai_next) {
        sock = socket(ai->ai_family, ai->ai_socktype, ai->ai_protocol);
        if (sock < 0) {
            continue;
        }
        set_timeout(sock, timeout);
        if (connect(sock, ai->ai_addr, ai->ai_addrlen) == 0) {
            break;
        }
        close(sock);
        sock = -1;
    }
    freeaddrinfo(list);
    if (sock < 0) {
        last_error = ftpErrorConnectFailed;
    }
    return sock;
}

/* Reads one reply (all lines of a multi-line one) into c->reply; returns its code or -1. */
static int read_reply(CLIENT *c)
{
    size_t len = 0;
    int code = 0;
    char line[1024];
    size_t n = 0;
    char ch;

    c->reply[0] = '\0';
    for (;;) {
        ssize_t got = recv(c->sock, &ch, 1, 0);
        if (got <= 0) {
            c->status = STATUS_DISCONNECT;
            return fail(got == 0 ? ftpErrorConnectionClosed : ftpErrorTimeout);
        }
        if (ch != '\n') {
            if (n < sizeof line - 1 && ch != '\r') {
                line[n++] = ch;
            }
            continue;
        }
        line[n] = '\0';
        if (len + n + 2 < REPLY_SIZE) {
            memcpy(c->reply + len, line, n);
            len += n;
            c->reply[len++] = '\n';
            c->reply[len] = '\0';
        }
        /* "123-" opens a multi-line reply that ends with a line "123 " */
        if (n >= 3 && line[0] >= '1' && line[0] <= '5') {
            int this_code = atoi(line);
            if (code == 0) {
                code = this_code;
            }
            if (this_code == code && (n == 3 || line[3] == ' ')) {
                return code;
            }
        }
        n = 0;
    }
}

static int send_command(CLIENT *c, const char *command, const char *param)
{
    char text[1200];
    int len;

    if (param != NULL && param[0] != '\0') {
        len = snprintf(text, sizeof text, "%s %s\r\n", command, param);
    } else {
        len = snprintf(text, sizeof text, "%s\r\n", command);
    }
    if (len <= 0 || len >= (int)sizeof text) {
        return fail(ftpErrorInvalidParameter);
    }
    if (send(c->sock, text, (size_t)len, MSG_NOSIGNAL) != len) {
        c->status = STATUS_DISCONNECT;
        return fail(ftpErrorConnectionClosed);
    }
    return read_reply(c);
}

/* Sends a command and fails unless the reply is positive (1xx-3xx). */
static int command_ok(CLIENT *c, const char *command, const char *param)
{
    int code = send_command(c, command, param);
    if (code < 0) {
        return -1;
    }
    if (code >= 400) {
        return fail(ftpErrorCommandFailed);
    }
    return code;
}

/*
 * Opens the data connection for a transfer command: in passive mode it connects to the address
 * that PASV names; otherwise it listens and tells the server with PORT, then accepts after the
 * command. Returns the data socket, or -1.
 */
static int open_data(CLIENT *c, const char *command, const char *param)
{
    int data = -1, listener = -1, code;

    if (command_ok(c, "TYPE", "I") < 0) {
        return -1;
    }
    if (c->options & OPTION_PASSIVE) {
        unsigned h1, h2, h3, h4, p1, p2;
        char host[32];
        const char *open;

        if (command_ok(c, "PASV", NULL) < 0) {
            return -1;
        }
        open = strchr(c->reply, '(');
        if (open == NULL || sscanf(open, "(%u,%u,%u,%u,%u,%u", &h1, &h2, &h3, &h4, &p1, &p2) != 6) {
            return fail(ftpErrorDataConnection);
        }
        snprintf(host, sizeof host, "%u.%u.%u.%u", h1, h2, h3, h4);
        data = open_socket(host, p1 * 256 + p2, c->timeout);
        if (data < 0) {
            return fail(ftpErrorDataConnection);
        }
    } else {
        struct sockaddr_in local;
        socklen_t size = sizeof local;
        unsigned char *a, *p;
        char port[64];

        if (getsockname(c->sock, (struct sockaddr *)&local, &size) != 0 || local.sin_family != AF_INET) {
            return fail(ftpErrorDataConnection);
        }
        local.sin_port = 0;
        listener = socket(AF_INET, SOCK_STREAM, 0);
        if (listener < 0 || bind(listener, (struct sockaddr *)&local, sizeof local) != 0
            || listen(listener, 1) != 0 || getsockname(listener, (struct sockaddr *)&local, &size) != 0) {
            if (listener >= 0) {
                close(listener);
            }
            return fail(ftpErrorDataConnection);
        }
        a = (unsigned char *)&local.sin_addr;
        p = (unsigned char *)&local.sin_port;
        snprintf(port, sizeof port, "%u,%u,%u,%u,%u,%u", a[0], a[1], a[2], a[3], p[0], p[1]);
        if (command_ok(c, "PORT", port) < 0) {
            close(listener);
            return -1;
        }
    }
    code = send_command(c, command, param);
    if (code < 0 || code >= 400) {
        if (data >= 0) {
            close(data);
        }
        if (listener >= 0) {
            close(listener);
        }
        return code < 0 ? -1 : fail(ftpErrorCommandFailed);
    }
    if (listener >= 0) {
        set_timeout(listener, c->timeout);
        data = accept(listener, NULL, NULL);
        close(listener);
        if (data < 0) {
            return fail(ftpErrorDataConnection);
        }
        set_timeout(data, c->timeout);
    }
    return data;
}

/* Waits for the reply that closes a transfer. */
static int end_transfer(CLIENT *c, int data)
{
    int code;

    close(data);
    code = read_reply(c);
    if (code < 0) {
        return -1;
    }
    return code >= 400 ? fail(ftpErrorCommandFailed) : 0;
}

uint32_t FtpGetLastError(void)
{
    return last_error;
}

uint32_t FtpSetLastError(uint32_t dwError)
{
    last_error = dwError;
    return dwError;
}

int FtpGetErrorStringA(uint32_t dwError, char *lpszError, int cbError)
{
    const char *text;

    switch (dwError) {
    case ftpErrorNone: text = "No error"; break;
    case ftpErrorNotInitialized: text = "The library has not been initialized"; break;
    case ftpErrorInvalidHandle: text = "Invalid client handle"; break;
    case ftpErrorInvalidParameter: text = "Invalid parameter"; break;
    case ftpErrorHostNotFound: text = "The host name could not be resolved"; break;
    case ftpErrorConnectFailed: text = "The connection to the server was refused or failed"; break;
    case ftpErrorConnectionClosed: text = "The server closed the connection"; break;
    case ftpErrorTimeout: text = "The operation timed out"; break;
    case ftpErrorLoginFailed: text = "The server refused the user name or password"; break;
    case ftpErrorCommandFailed: text = "The server refused the command"; break;
    case ftpErrorDataConnection: text = "The data connection could not be opened"; break;
    case ftpErrorLocalFile: text = "The local file could not be opened"; break;
    case ftpErrorSecurity: text = "Secure connections are not available"; break;
    case ftpErrorNoDirectory: text = "No directory listing is open"; break;
    case ftpErrorOutOfMemory: text = "Out of memory"; break;
    default: text = "Unknown error"; break;
    }
    if (lpszError == NULL || cbError <= 0) {
        return 0;
    }
    snprintf(lpszError, (size_t)cbError, "%s", text);
    return (int)strlen(lpszError);
}

int FtpInitializeA(const char *lpszRuntimeKey, uint32_t dwReserved)
{
    (void)lpszRuntimeKey;
    (void)dwReserved;
    initialized = 1;
    return 1;
}

int FtpCreateSecurityCredentialsA(uint32_t dwProtocol, uint32_t dwOptions, const char *lpszUserName,
                                  const char *lpszPassword, const char *lpszCertStore,
                                  const char *lpszCertName, uint32_t lpvReserved, uint32_t *lppCredentials)
{
    (void)dwProtocol; (void)dwOptions; (void)lpszUserName; (void)lpszPassword;
    (void)lpszCertStore; (void)lpszCertName; (void)lpvReserved; (void)lppCredentials;
    return fail(ftpErrorSecurity);
}

uint32_t FtpConnectA(const char *lpszHostName, uint32_t nRemotePort, const char *lpszUserName,
                     const char *lpszPassword, uint32_t nTimeout, uint32_t dwOptions, uint32_t lpCredentials)
{
    CLIENT *c = NULL;
    uint32_t h;
    int code;

    (void)lpCredentials;
    if (!initialized) {
        fail(ftpErrorNotInitialized);
        return INVALID_CLIENT;
    }
    if (dwOptions & OPTION_SECURE_MASK) {
        fail(ftpErrorSecurity);
        return INVALID_CLIENT;
    }
    if (lpszHostName == NULL || lpszHostName[0] == '\0') {
        fail(ftpErrorInvalidParameter);
        return INVALID_CLIENT;
    }
    for (h = 0; h < MAX_CLIENTS; h++) {
        if (!clients[h].used) {
            c = &clients[h];
            break;
        }
    }
    if (c == NULL) {
        fail(ftpErrorOutOfMemory);
        return INVALID_CLIENT;
    }
    memset(c, 0, sizeof *c);
    c->timeout = nTimeout ? nTimeout : 60;
    c->options = dwOptions;
    c->sock = open_socket(lpszHostName, nRemotePort ? nRemotePort : 21, c->timeout);
    if (c->sock < 0) {
        return INVALID_CLIENT;
    }
    c->used = 1;
    c->status = STATUS_IDLE;
    code = read_reply(c);
    if (code >= 0) {
        memcpy(c->greeting, c->reply, sizeof c->greeting);
    }
    if (code >= 0 && code < 400 && lpszUserName != NULL && lpszUserName[0] != '\0') {
        code = send_command(c, "USER", lpszUserName);
        if (code == 331) {
            code = send_command(c, "PASS", lpszPassword != NULL ? lpszPassword : "");
        }
        if (code >= 400) {
            last_error = ftpErrorLoginFailed;
        }
    } else if (code >= 400) {
        last_error = ftpErrorConnectFailed;
    }
    if (code < 0 || code >= 400) {
        close(c->sock);
        c->used = 0;
        return INVALID_CLIENT;
    }
    return h;
}

int FtpCommandA(uint32_t hClient, const char *lpszCommand, const char *lpszParam)
{
    CLIENT *c = client_of(hClient);
    if (c == NULL) {
        return -1;
    }
    if (lpszCommand == NULL || lpszCommand[0] == '\0') {
        return fail(ftpErrorInvalidParameter);
    }
    return command_ok(c, lpszCommand, lpszParam);
}

int FtpIsConnected(uint32_t hClient)
{
    return hClient < MAX_CLIENTS && clients[hClient].used && clients[hClient].status != STATUS_DISCONNECT;
}

int FtpLogout(uint32_t hClient)
{
    CLIENT *c = client_of(hClient);
    if (c == NULL) {
        return -1;
    }
    return command_ok(c, "QUIT", NULL) < 0 ? -1 : 0;
}

int FtpDisconnect(uint32_t hClient)
{
    CLIENT *c = client_of(hClient);
    if (c == NULL) {
        return -1;
    }
    close(c->sock);
    free(c->listing);
    memset(c, 0, sizeof *c);
    return 0;
}

int FtpGetStatus(uint32_t hClient)
{
    CLIENT *c = client_of(hClient);
    return c == NULL ? -1 : c->status;
}

/* A local file by the path the callers write, with their Windows separators ('\\') made '/'. */
static FILE *open_local(const char *path, const char *mode)
{
    char *name = strdup(path);
    FILE *file;

    for (char *p = name; p != NULL && *p; p++) if (*p == '\\') *p = '/';
    file = name == NULL ? NULL : fopen(name, mode);
    free(name);
    return file;
}

int FtpPutFileA(uint32_t hClient, const char *lpszLocalFile, const char *lpszRemoteFile, uint32_t dwOptions,
                uint32_t dwReserved)
{
    CLIENT *c = client_of(hClient);
    FILE *file;
    char buffer[16384];
    size_t n;
    int data, ok = 1;

    (void)dwOptions; (void)dwReserved;
    if (c == NULL) {
        return -1;
    }
    if (lpszLocalFile == NULL || lpszRemoteFile == NULL) {
        return fail(ftpErrorInvalidParameter);
    }
    file = open_local(lpszLocalFile, "rb");
    if (file == NULL) {
        return fail(ftpErrorLocalFile);
    }
    data = open_data(c, "STOR", lpszRemoteFile);
    if (data < 0) {
        fclose(file);
        return -1;
    }
    while (ok && (n = fread(buffer, 1, sizeof buffer, file)) > 0) {
        ok = send(data, buffer, n, MSG_NOSIGNAL) == (ssize_t)n;
    }
    fclose(file);
    if (!ok) {
        close(data);
        read_reply(c);
        return fail(ftpErrorDataConnection);
    }
    return end_transfer(c, data);
}

int FtpGetFileA(uint32_t hClient, const char *lpszLocalFile, const char *lpszRemoteFile, uint32_t dwOptions,
                uint32_t dwOffset)
{
    CLIENT *c = client_of(hClient);
    FILE *file;
    char buffer[16384];
    ssize_t n;
    int data, ok = 1;

    (void)dwOptions; (void)dwOffset;
    if (c == NULL) {
        return -1;
    }
    if (lpszLocalFile == NULL || lpszRemoteFile == NULL) {
        return fail(ftpErrorInvalidParameter);
    }
    data = open_data(c, "RETR", lpszRemoteFile);
    if (data < 0) {
        return -1;
    }
    file = open_local(lpszLocalFile, "wb");
    if (file == NULL) {
        close(data);
        read_reply(c);
        return fail(ftpErrorLocalFile);
    }
    while ((n = recv(data, buffer, sizeof buffer, 0)) > 0) {
        if (fwrite(buffer, 1, (size_t)n, file) != (size_t)n) {
            ok = 0;
            break;
        }
    }
    if (fclose(file) != 0 || !ok) {
        close(data);
        read_reply(c);
        return fail(ftpErrorLocalFile);
    }
    if (n < 0) {
        close(data);
        read_reply(c);
        return fail(ftpErrorDataConnection);
    }
    return end_transfer(c, data);
}

int FtpDeleteFileA(uint32_t hClient, const char *lpszFileName)
{
    CLIENT *c = client_of(hClient);
    if (c == NULL) {
        return -1;
    }
    if (lpszFileName == NULL || lpszFileName[0] == '\0') {
        return fail(ftpErrorInvalidParameter);
    }
    return command_ok(c, "DELE", lpszFileName) < 0 ? -1 : 0;
}

int FtpRenameFileA(uint32_t hClient, const char *lpszOldFileName, const char *lpszNewFileName)
{
    CLIENT *c = client_of(hClient);
    if (c == NULL) {
        return -1;
    }
    if (lpszOldFileName == NULL || lpszNewFileName == NULL) {
        return fail(ftpErrorInvalidParameter);
    }
    if (command_ok(c, "RNFR", lpszOldFileName) < 0 || command_ok(c, "RNTO", lpszNewFileName) < 0) {
        return -1;
    }
    return 0;
}

int FtpChangeDirectoryA(uint32_t hClient, const char *lpszPathName)
{
    CLIENT *c = client_of(hClient);
    if (c == NULL) {
        return -1;
    }
    if (lpszPathName == NULL || lpszPathName[0] == '\0') {
        return fail(ftpErrorInvalidParameter);
    }
    return command_ok(c, "CWD", lpszPathName) < 0 ? -1 : 0;
}

int FtpOpenDirectoryA(uint32_t hClient, const char *lpszDirectory)
{
    CLIENT *c = client_of(hClient);
    size_t size = 0, capacity = 16384;
    ssize_t n;
    int data;

    if (c == NULL) {
        return -1;
    }
    free(c->listing);
    c->listing = c->next_line = NULL;
    data = open_data(c, "LIST", lpszDirectory);
    if (data < 0) {
        return -1;
    }
    c->listing = malloc(capacity);
    if (c->listing == NULL) {
        close(data);
        read_reply(c);
        return fail(ftpErrorOutOfMemory);
    }
    while ((n = recv(data, c->listing + size, capacity - size - 1, 0)) > 0) {
        size += (size_t)n;
        if (capacity - size < 1024) {
            char *bigger = realloc(c->listing, capacity * 2);
            if (bigger == NULL) {
                break;
            }
            c->listing = bigger;
            capacity *= 2;
        }
    }
    c->listing[size] = '\0';
    c->next_line = c->listing;
    return end_transfer(c, data);
}

int FtpCloseDirectory(uint32_t hClient)
{
    CLIENT *c = client_of(hClient);
    if (c == NULL) {
        return -1;
    }
    if (c->listing == NULL) {
        return fail(ftpErrorNoDirectory);
    }
    free(c->listing);
    c->listing = c->next_line = NULL;
    return 0;
}

static unsigned permissions_of(const char *mode)
{
    static const unsigned bits[9] = { 0x400, 0x200, 0x100, 0x40, 0x20, 0x10, 0x4, 0x2, 0x1 };
    unsigned perms = 0;
    int i;

    for (i = 0; i < 9 && mode[i + 1] != '\0'; i++) {
        char ch = mode[i + 1];
        if (ch != '-' && ch != 'S' && ch != 'T') {
            perms |= bits[i];
        }
    }
    if (mode[0] == 'l') {
        perms |= 0x1000;
    }
    return perms;
}

/*
 * Parses one "ls -l" line: mode, links, owner, group, size, month, day, year or time, name.
 * A date without a year is taken in the current year, or the last one if that lies ahead.
 */
static int parse_line(const char *line, FILESTATUS *status)
{
    static const char *months[12] = { "Jan", "Feb", "Mar", "Apr", "May", "Jun",
                                      "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
    char mode[16], owner[64], group[64], month[8], year_or_time[16];
    unsigned links, day, hour = 0, minute = 0;
    unsigned long long size;
    int consumed = 0, m, year;
    time_t now = time(NULL);
    struct tm today;

    if (sscanf(line, "%15s %u %63s %63s %llu %7s %u %15s %n", mode, &links, owner, group, &size, month, &day,
               year_or_time, &consumed) < 8 || consumed == 0) {
        return 0;
    }
    for (m = 0; m < 12 && strcasecmp(month, months[m]) != 0; m++) {
    }
    if (m == 12) {
        return 0;
    }
    gmtime_r(&now, &today);
    if (strchr(year_or_time, ':') != NULL) {
        sscanf(year_or_time, "%u:%u", &hour, &minute);
        year = today.tm_year + 1900;
        if (m > today.tm_mon + 1) {
            year--;
        }
    } else {
        year = atoi(year_or_time);
    }
    memset(status, 0, sizeof *status);
    snprintf(status->szFileName, sizeof status->szFileName, "%s", line + consumed);
    if (mode[0] == 'l') {
        char *arrow = strstr(status->szFileName, " -> ");
        if (arrow != NULL) {
            *arrow = '\0';
        }
    }
    snprintf(status->szFileOwner, sizeof status->szFileOwner, "%s", owner);
    snprintf(status->szFileGroup, sizeof status->szFileGroup, "%s", group);
    status->bIsDirectory = mode[0] == 'd';
    status->dwFileSize = (uint32_t)size;
    status->dwFileLinks = links;
    status->dwFilePerms = permissions_of(mode);
    status->stFileDate.wYear = (uint16_t)year;
    status->stFileDate.wMonth = (uint16_t)(m + 1);
    status->stFileDate.wDay = (uint16_t)day;
    status->stFileDate.wHour = (uint16_t)hour;
    status->stFileDate.wMinute = (uint16_t)minute;
    return 1;
}

/* Fills the next entry of the open listing; returns 1, or 0 when there is none. */
int FtpGetNextFileA(uint32_t hClient, FILESTATUS *lpFileStatus)
{
    CLIENT *c = client_of(hClient);

    if (c == NULL) {
        return 0;
    }
    if (c->listing == NULL || lpFileStatus == NULL) {
        fail(ftpErrorNoDirectory);
        return 0;
    }
    while (c->next_line != NULL && *c->next_line != '\0') {
        char *line = c->next_line;
        char *end = strchr(line, '\n');
        if (end != NULL) {
            *end = '\0';
            c->next_line = end + 1;
            if (end > line && end[-1] == '\r') {
                end[-1] = '\0';
            }
        } else {
            c->next_line = NULL;
        }
        if (parse_line(line, lpFileStatus)) {
            return 1;
        }
    }
    return 0;
}

int FtpGetFirstFileA(uint32_t hClient, FILESTATUS *lpFileStatus)
{
    CLIENT *c = client_of(hClient);

    if (c == NULL) {
        return 0;
    }
    if (c->listing == NULL) {
        fail(ftpErrorNoDirectory);
        return 0;
    }
    c->next_line = c->listing;
    return FtpGetNextFileA(hClient, lpFileStatus);
}

int FtpGetServerInformationA(uint32_t hClient, char *s, int nMaxCount)
{
    CLIENT *c = client_of(hClient);
    if (c == NULL) {
        return -1;
    }
    if (s == NULL || nMaxCount <= 0) {
        return fail(ftpErrorInvalidParameter);
    }
    snprintf(s, (size_t)nMaxCount, "%s", c->greeting);
    return (int)strlen(s);
}

int FtpGetResultStringA(uint32_t hClient, char *s, int nMaxCount)
{
    CLIENT *c = client_of(hClient);
    if (c == NULL) {
        return -1;
    }
    if (s == NULL || nMaxCount <= 0) {
        return fail(ftpErrorInvalidParameter);
    }
    snprintf(s, (size_t)nMaxCount, "%s", c->reply);
    return (int)strlen(s);
}

/*
 * Stand-in for the one shell32.dll call the option manager makes, SHGetSpecialFolderPath (017
 * IOptionManager, for the folder aliases such as [PersonalFolder]). It answers the folders of this
 * machine that Mono's Environment.GetFolderPath answers for the same folders (HOME and the XDG
 * folders), and FALSE for a folder that has none here. Built by the build into bin/libshell32.so.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_PATH 260

static const char *env_or(const char *name, const char *home, const char *rest, char *buf)
{
    const char *v = getenv(name);
    if (v && *v) return v;
    snprintf(buf, MAX_PATH, "%s%s", home, rest);
    return buf;
}

int SHGetSpecialFolderPath(void *hwndOwner, char *path, int folder, int create)
{
    char buf[MAX_PATH];
    const char *home = getenv("HOME");
    const char *result = NULL;
    (void)hwndOwner;
    (void)create;
    if (!home) home = "";
    switch (folder) {
    case 0x0005: /* CSIDL_PERSONAL */
    case 0x0028: /* CSIDL_PROFILE */
        result = home; break;
    case 0x0010: /* CSIDL_DESKTOPDIRECTORY */
        snprintf(buf, sizeof(buf), "%s/Desktop", home); result = buf; break;
    case 0x0015: /* CSIDL_TEMPLATES */
        snprintf(buf, sizeof(buf), "%s/Templates", home); result = buf; break;
    case 0x001a: /* CSIDL_APPDATA */
        result = env_or("XDG_CONFIG_HOME", home, "/.config", buf); break;
    case 0x001c: /* CSIDL_LOCAL_APPDATA */
        result = env_or("XDG_DATA_HOME", home, "/.local/share", buf); break;
    case 0x0023: /* CSIDL_COMMON_APPDATA */
        result = "/usr/share"; break;
    default:
        return 0;
    }
    if (!path || strlen(result) >= MAX_PATH) return 0;
    strcpy(path, result);
    return 1;
}

/*
 * Stand-in for GUIControlN.dll, the product's native folder choice for an export, of which 041's
 * FileEventOperation imports GetExportPath. It answers as a user who accepts the proposed folder:
 * the proposed path (UTF-16, as the import marshals it) is copied into the caller's buffer and the
 * choice is confirmed; a path that doesn't fit the buffer is refused. Built by the build into
 * bin/libGUIControlN.so, which Mono finds for GUIControlN.dll.
 */
#include <stddef.h>
#include <stdint.h>

unsigned char GetExportPath(const uint16_t *defPath, uint16_t *sb, int bufsize,
                            const uint16_t *title, const uint16_t *errMsg)
{
    int n = 0;
    (void)title;
    (void)errMsg;
    if (defPath == NULL || sb == NULL || bufsize <= 0) {
        return 0;
    }
    while (defPath[n] != 0) {
        if (n + 1 >= bufsize) {
            sb[0] = 0;
            return 0;
        }
        sb[n] = defPath[n];
        n++;
    }
    sb[n] = 0;
    return 1;
}

/* Stand-in for the two kernel32.dll calls that SierraVersionTool's ShortPaths makes. This file
   system has no short (8.3) names, so each call hands its input back: it copies the path into the
   caller's buffer and returns its length, or returns the size needed when the buffer is too small,
   as kernel32 does. App.config maps kernel32.dll to this library for Mono. */
#include <string.h>

static int copy_path(const char *path, char *buffer, int size)
{
    int length;

    if (path == NULL)
        return 0;

    length = (int)strlen(path);
    if (buffer == NULL || length >= size)
        return length + 1;

    memcpy(buffer, path, length + 1);
    return length;
}

int GetShortPathName(const char *longPath, char *shortPath, int size)
{
    return copy_path(longPath, shortPath, size);
}

int GetLongPathName(const char *shortPath, char *longPath, int size)
{
    return copy_path(shortPath, longPath, size);
}

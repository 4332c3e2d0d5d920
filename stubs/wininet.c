/*
 * Stand-in for WinINet's InternetSetCookie, which only Windows has. Mono loads it for
 * "wininet.dll" as libwininet.so. Each cookie is appended to a cookie-store file (the path in
 * WININET_COOKIES, else ~/.wininet_cookies) as a "url<TAB>name<TAB>data" line, which the
 * browser stand-in stubs/IEXPLORE.EXE reads.
 */
#include <stdio.h>
#include <stdlib.h>

int InternetSetCookie(const char *url, const char *name, const char *data)
{
    char buf[4096];
    const char *path = getenv("WININET_COOKIES");
    FILE *f;

    if (path == NULL) {
        snprintf(buf, sizeof buf, "%s/.wininet_cookies", getenv("HOME"));
        path = buf;
    }
    f = fopen(path, "a");
    if (f == NULL)
        return 0;
    fprintf(f, "%s\t%s\t%s\n", url, name, data);
    fclose(f);
    return 1;
}

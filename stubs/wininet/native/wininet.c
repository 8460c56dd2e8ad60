/*
 * Stand-in for the Windows wininet.dll cookie functions that Nokia.FiRe's HttpWebClient calls to
 * read and write the browser's cookie store (InternetGetCookie, InternetSetCookie). There is no
 * such store here: reading finds no cookie (the client then signs in through its own requests),
 * writing is accepted and dropped.
 */
#include <stddef.h>

int InternetGetCookie(const void *url, const void *name, void *data, int *dataSize)
{
    (void)url;
    (void)name;
    (void)data;
    if (dataSize != NULL)
    {
        *dataSize = 0;
    }
    return 0;
}

int InternetSetCookie(const void *url, const void *name, const void *data)
{
    (void)url;
    (void)name;
    (void)data;
    return 1;
}

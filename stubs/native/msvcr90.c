/* Stand-in for msvcr90.dll (built as libmsvcr90.so, found by Mono for DllImport("msvcr90.dll")): only the
 * C runtime functions that the parts reach. Strings are Windows wide strings (16-bit characters). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <time.h>
#include <unistd.h>

#define EINVAL 22
#define ERANGE 34
#define _TRUNCATE ((size_t)-1)

static uintptr_t cookie;

static uintptr_t get_cookie(void)
{
    if (!cookie) cookie = ((uintptr_t)time(NULL) << 20) ^ ((uintptr_t)getpid() << 4) ^ (uintptr_t)&cookie ^ 0x2B992DDFA232u;
    return cookie;
}

/* Pointers kept in the module's exit lists are stored encoded, so that a stray write cannot aim them. */
void *_encode_pointer(void *p)
{
    return (void *)((uintptr_t)p ^ get_cookie());
}

void *_decode_pointer(void *p)
{
    return (void *)((uintptr_t)p ^ get_cookie());
}

/* Ends the C runtime's part of the module without ending the process: its streams are flushed. */
void _cexit(void)
{
    fflush(NULL);
}

/* Copies at most count characters of src and a terminator into dest, which holds size characters.
 * A copy that does not fit leaves dest empty and answers ERANGE (unless count is _TRUNCATE). */
int wcsncpy_s(uint16_t *dest, size_t size, const uint16_t *src, size_t count)
{
    if (!dest || !size) return EINVAL;
    if (!src) { dest[0] = 0; return EINVAL; }
    size_t n = 0;
    while (n < count && src[n]) n++;
    if (n >= size) {
        if (count != _TRUNCATE) { dest[0] = 0; return ERANGE; }
        n = size - 1;
        for (size_t i = 0; i < n; i++) dest[i] = src[i];
        dest[n] = 0;
        return 80; /* STRUNCATE */
    }
    for (size_t i = 0; i < n; i++) dest[i] = src[i];
    dest[n] = 0;
    return 0;
}

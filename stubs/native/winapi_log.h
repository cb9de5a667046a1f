/*
 * Shared by the user32 and advapi32 stand-ins: records one call as a line "<lib>: <call>" on
 * stderr and appends it to winapi.log in the current folder. Define RECORD_LIB before including.
 */
#include <stdarg.h>
#include <stdio.h>

static void record(const char *fmt, ...)
{
    char line[256];
    va_list ap;
    FILE *f;
    va_start(ap, fmt);
    vsnprintf(line, sizeof line, fmt, ap);
    va_end(ap);
    fprintf(stderr, RECORD_LIB ": %s\n", line);
    if ((f = fopen("winapi.log", "a")) != NULL) {
        fprintf(f, RECORD_LIB ": %s\n", line);
        fclose(f);
    }
}

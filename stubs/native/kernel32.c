/*
 * Stand-in for kernel32.dll, the Windows system library, which this machine does not have.
 * Mono loads it as libkernel32.so for brilaRio's [DllImport("kernel32.dll")] calls; that needs
 * a dllmap of kernel32.dll to it (e.g. in brilaRio.exe.config), as Mono's own config otherwise
 * sends every kernel32.dll import to "__Internal".
 *
 * It does the ini-file work brilaRio needs: GetPrivateProfileString / GetPrivateProfileInt read
 * a key of a [section] of the file; WritePrivateProfileString replaces the value of a key or adds
 * the key (in a new section at the end if need be). Names match case-insensitively; whitespace
 * around names and values is ignored; lines starting with ';' are comments. Lines written use
 * the file's own line ends ("\r\n" for a new file). GetCurrentProcess returns the pseudo
 * handle (HANDLE)-1, as on Windows.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct {
    long sec_start;          /* start of the section's header line; -1: none */
    long ins_at;             /* end of the section's last non-blank line: where a new key goes */
    long key_start, name_end, key_end; /* the key's line start, end of its name, end of the line; key_start -1: none */
    long val_start, val_end; /* the key's value, trimmed */
} Hit;

static int blank(char c) { return c == ' ' || c == '\t' || c == '\r'; }

static void trim(const char *b, long *s, long *e)
{
    while (*s < *e && blank(b[*s])) (*s)++;
    while (*e > *s && blank(b[*e - 1])) (*e)--;
}

/* b[s..e) equals name, ignoring case and whitespace around name. */
static int same(const char *b, long s, long e, const char *name)
{
    long ns = 0, ne = (long)strlen(name);
    trim(name, &ns, &ne);
    return e - s == ne - ns && strncasecmp(b + s, name + ns, (size_t)(e - s)) == 0;
}

/* Finds the first [section] of the text and its first line "key=...". */
static void scan(const char *b, long n, const char *section, const char *key, Hit *h)
{
    long p = 0;
    int in = 0;
    h->sec_start = h->key_start = -1;
    while (p < n) {
        long ls = p, s = p, e = p, q;
        while (e < n && b[e] != '\n') e++;
        p = e < n ? e + 1 : n;
        trim(b, &s, &e);
        if (s < e && b[s] == '[') {
            if (in) return;
            for (q = ++s; q < e && b[q] != ']'; q++) ;
            e = q;
            trim(b, &s, &e);
            if (same(b, s, e, section)) { in = 1; h->sec_start = ls; h->ins_at = p; }
            continue;
        }
        if (!in || s == e) continue;
        h->ins_at = p;
        if (h->key_start >= 0 || b[s] == ';') continue;
        for (q = s; q < e && b[q] != '='; q++) ;
        if (q == e) continue;
        h->val_start = q + 1; h->val_end = e;
        e = q;
        trim(b, &s, &e);
        if (!same(b, s, e, key)) continue;
        trim(b, &h->val_start, &h->val_end);
        h->key_start = ls; h->name_end = e; h->key_end = p;
    }
}

/* The whole file, NUL-terminated, or NULL (errno set) when it cannot be read. */
static char *load(const char *file, long *n)
{
    FILE *f = fopen(file, "rb");
    char *b = NULL;
    *n = 0;
    if (!f) return NULL;
    if (fseek(f, 0, SEEK_END) == 0 && (*n = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0
        && (b = malloc((size_t)*n + 1)) != NULL && fread(b, 1, (size_t)*n, f) == (size_t)*n)
        b[*n] = '\0';
    else { free(b); b = NULL; errno = EIO; }
    fclose(f);
    return b;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buf, int size, const char *file)
{
    long n = 0, vs = 0, ve = 0;
    char *b = NULL;
    const char *src;
    Hit h;
    if (!buf || size <= 0) return 0;
    if (!def) def = "";
    src = def; ve = (long)strlen(def);
    if (section && key && file && (b = load(file, &n)) != NULL) {
        scan(b, n, section, key, &h);
        if (h.key_start >= 0) { src = b; vs = h.val_start; ve = h.val_end; }
    }
    if (ve - vs > size - 1) ve = vs + size - 1;
    memcpy(buf, src + vs, (size_t)(ve - vs));
    buf[ve - vs] = '\0';
    free(b);
    return (int)(ve - vs);
}

unsigned int GetPrivateProfileInt(const char *section, const char *key, int def, const char *file)
{
    char v[64], *p = v;
    int neg;
    unsigned long r = 0;
    if (GetPrivateProfileString(section, key, "", v, sizeof v, file) == 0) return (unsigned int)def;
    neg = *p == '-';
    if (*p == '-' || *p == '+') p++;
    for (; *p >= '0' && *p <= '9'; p++) r = r * 10 + (unsigned long)(*p - '0');
    return (unsigned int)(neg ? 0UL - r : r); /* wraps like Windows on overflow */
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    long n = 0, cut, resume; /* the text written is b[0..cut) + new text + b[resume..n) */
    char *b, *nl;
    const char *eol;
    FILE *f;
    Hit h;
    int ok;
    if (!section || !key || !value || !file) return 0;
    b = load(file, &n);
    if (!b && errno != ENOENT) return 0;
    if (!b) { b = calloc(1, 1); if (!b) return 0; }
    nl = strchr(b, '\n');
    eol = (nl && (nl == b || nl[-1] != '\r')) ? "\n" : "\r\n"; /* keep the file's line ends */
    scan(b, n, section, key, &h);
    if (h.key_start >= 0) { cut = h.name_end; resume = h.key_end; } /* replace the key's value */
    else cut = resume = h.sec_start >= 0 ? h.ins_at : n; /* a new key, in a new section at the end if need be */
    f = fopen(file, "wb");
    if (!f) { free(b); return 0; }
    fwrite(b, 1, (size_t)cut, f);
    if (h.key_start >= 0) fprintf(f, "=%s%s", value, eol);
    else {
        if (cut > 0 && b[cut - 1] != '\n') fputs(eol, f);
        if (h.sec_start < 0) fprintf(f, "[%s]%s", section, eol);
        fprintf(f, "%s=%s%s", key, value, eol);
    }
    fwrite(b + resume, 1, (size_t)(n - resume), f);
    ok = !ferror(f);
    ok = (fclose(f) == 0) && ok;
    free(b);
    return ok;
}

void *GetCurrentProcess(void)
{
    return (void *)(intptr_t)-1;
}

/*
 * Stand-in for the board's BIOS access library, biosdev.dll, which talks to a device (the BIOS
 * setup in CMOS/flash, its sensors and the memory SPD) that this machine does not have. Mono
 * loads it as libbiosdev.so for brilaRio's [DllImport("biosdev.dll")] calls.
 *
 * It keeps everything in a plain text file, biosdev.dat, in the current directory (its format
 * is described at the top of that file): the frames (pages) and items (settings) of the setup,
 * the readings of the sensors and CPU, the memory facts and the passwords.
 *   - Any call loads the file if no load was tried yet; pfInitLib reloads it from scratch and
 *     fails (tables empty, no password) when it is missing or unreadable.
 *   - pfSetItem and pfLoadDefault change values in memory only; pfSaveCMOS writes them to the
 *     file. pfSetPassword keeps the password in memory and writes it to the file at once, with
 *     the values last saved (not the unsaved ones). Writing replaces the value fields and the
 *     password lines and keeps every other line (comments too) as it is. Lines it does not
 *     understand are reported on stderr, ignored and kept.
 *   - pfGetInfo formats numeric readings with their unit ("1600 MHz"); a reading that is absent
 *     gives 0 ("0 MHz") or "" for text, so callers that parse a number never fail.
 * One mutex guards every call. Build: gcc -shared -fPIC -O2 -Wall -o libbiosdev.so biosdev.c
 */
#define _POSIX_C_SOURCE 200809L
#include <ctype.h>
#include <locale.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* These mirror Types.cs: the layouts of FRAMETABLE and ITEMTABLE (sequential, ANSI strings as
 * NUL-terminated byte arrays) and the numbers of ITEM_TYPE, INFO, MEMINFO, SPDINFO, USER_TYPE. */
typedef struct {
    uint16_t FrameId, Parent, PageNum, NumItem;
    char Desc[64];
} FRAMETABLE;
typedef struct {
    uint16_t ItemId, FrameId, Type, Link;
    int32_t Value, DefValue, Min, Max;
    char Desc[64];
    char Choices[256];
} ITEMTABLE;
_Static_assert(sizeof(FRAMETABLE) == 72, "FRAMETABLE must match Types.cs");
_Static_assert(sizeof(ITEMTABLE) == 344, "ITEMTABLE must match Types.cs");

enum ITEM_TYPE { Choice = 0, Number = 1, SubPage = 2, Reading = 3 };
enum INFO {
    BiosVer = 0, CpuBrand, CpuName, CpuId, UpdRev,
    BCLK, CpuFreq, rt_DramF, TurboFreq, NonTurboFreq,
    CpuTemp, CoreTemp, Vcore, DramV, SysTemp,
    CpuFan, PwrFan, SysFan1, SysFan2, SysFan3, INFO_COUNT
};
enum MEMINFO { DD_MEMVER_GET = 0, DD_GETCORENUM = 1 };
enum SPDINFO { DD_GET_SPDVER = 0, DD_GET_DIMMNUM = 1, DD_GET_DIMMSIZE = 2, DD_GET_SLOTNUM = 57 };
enum USER_TYPE { SYS = 0 };

#define DATFILE "biosdev.dat"
#define BUFLEN 256 /* the buffers of pfGBFunc and pfSPDFunc */
#define PWLEN 8
#define MAXFRAMES 256
#define MAXITEMS 4096
#define MAXRECS 256

/* How pfGetInfo formats a numeric reading; NULL: a text reading. */
static const char *const info_fmt[INFO_COUNT] = {
    [BCLK] = "%.2f MHz", [CpuFreq] = "%.0f MHz", [rt_DramF] = "%.0f MHz",
    [TurboFreq] = "%.0f MHz", [NonTurboFreq] = "%.0f MHz",
    [CpuTemp] = "%.0f", [CoreTemp] = "%.0f", [SysTemp] = "%.0f", /* the program adds " °C" */
    [Vcore] = "%.3f V", [DramV] = "%.3f V",
    [CpuFan] = "%.0f RPM", [PwrFan] = "%.0f RPM", [SysFan1] = "%.0f RPM",
    [SysFan2] = "%.0f RPM", [SysFan3] = "%.0f RPM",
};
enum { R_READING, R_GBFUNC, R_SPD, R_DIMM, R_COUNT };
static const char *const rec_names[R_COUNT] = { "reading", "gbfunc", "spd", "dimm" };
enum { L_RAW, L_ITEM, L_PASSWORD };

static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;
static int tried, loaded;                   /* a load was tried; it read the file */
static struct line { char *text; int kind, idx; } *lines; /* the file, line by line */
static int nlines, caplines;
static FRAMETABLE frames[MAXFRAMES];
static int nframes;
static ITEMTABLE items[MAXITEMS];
static int32_t saved[MAXITEMS];             /* the values the file holds */
static int nitems;
static struct rec { int kind; long code; char *text; } recs[MAXRECS]; /* reading, gbfunc, ... */
static int nrecs;
static unsigned char pw[PWLEN + 1];         /* the SYS password; "" is no password */

/* Copies src into dst of size bytes, NUL-terminated, cut at a UTF-8 character boundary. */
static void copy(char *dst, const char *src, size_t size)
{
    size_t n = strlen(src);
    if (size == 0) return;
    if (n >= size)
        for (n = size - 1; n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80; n--) ;
    memcpy(dst, src, n);
    dst[n] = 0;
}

/* Cuts s at its TABs into at most max fields; returns how many. */
static int split(char *s, char **f, int max)
{
    int n = 0;
    f[n++] = s;
    for (; *s && n < max; s++)
        if (*s == '\t') { *s = 0; f[n++] = s + 1; }
    return n;
}

/* A number that is hex with a 0x prefix, else in base (16 for the fields that are always hex). */
static long num(const char *s, int base)
{
    return strtol(s, NULL, s[0] == '0' && (s[1] == 'x' || s[1] == 'X') ? 16 : base);
}

static int find_name(const char *const *names, int n, const char *s)
{
    for (int i = 0; i < n; i++)
        if (!strcmp(names[i], s)) return i;
    return -1;
}

static const char *lookup(int kind, long code)
{
    for (int i = nrecs - 1; i >= 0; i--) /* the last record of a code wins */
        if (recs[i].kind == kind && recs[i].code == code) return recs[i].text;
    return NULL;
}

static int choice_count(const ITEMTABLE *it)
{
    int n = it->Choices[0] ? 1 : 0;
    for (const char *c = it->Choices; *c; c++) n += *c == '|';
    return n;
}

/* The password text of the file: \xHH stands for one byte. */
static void set_pw_text(const char *s)
{
    int n = 0;
    memset(pw, 0, sizeof pw);
    while (*s && n < PWLEN) {
        if (s[0] == '\\' && s[1] == 'x' && isxdigit((unsigned char)s[2]) &&
            isxdigit((unsigned char)s[3])) {
            char h[3] = { s[2], s[3], 0 };
            pw[n++] = (unsigned char)strtol(h, NULL, 16);
            s += 4;
        } else pw[n++] = (unsigned char)*s++;
    }
}

static void put_pw(FILE *fp)
{
    if (!pw[0]) return;
    fputs("password\tSYS\t", fp);
    for (const unsigned char *c = pw; *c; c++)
        if (*c < 0x20 || *c == 0x7F || *c == '\\') fprintf(fp, "\\x%02X", *c);
        else fputc(*c, fp);
    fputc('\n', fp);
}

static void reset(void)
{
    for (int i = 0; i < nlines; i++) free(lines[i].text);
    for (int i = 0; i < nrecs; i++) free(recs[i].text);
    nlines = nframes = nitems = nrecs = 0;
    memset(pw, 0, sizeof pw);
    loaded = 0;
}

/* Takes line no of the file into the tables and keeps the line to write it back. 0: no memory. */
static int add_line(const char *s, int no)
{
    char *c = strdup(s), *f[12];
    int kind = L_RAW, idx = 0, n, k;
    if (!c) return 0;
    if (*s && *s != '#') {
        n = split(c, f, 12);
        if (!strcmp(f[0], "frame") && n >= 5 && nframes < MAXFRAMES) {
            FRAMETABLE *fr = &frames[nframes++];
            memset(fr, 0, sizeof *fr);
            fr->FrameId = (uint16_t)num(f[1], 16), fr->Parent = (uint16_t)num(f[2], 16);
            fr->PageNum = (uint16_t)num(f[3], 10);
            copy(fr->Desc, f[4], sizeof fr->Desc);
        } else if (!strcmp(f[0], "item") && n >= 10 && nitems < MAXITEMS &&
                   (k = (int)num(f[3], 10)) >= Choice && k <= Reading) {
            ITEMTABLE *it = &items[nitems];
            memset(it, 0, sizeof *it);
            it->ItemId = (uint16_t)num(f[1], 10);
            it->FrameId = (uint16_t)num(f[2], 16);
            it->Type = (uint16_t)k;
            it->Link = (uint16_t)num(f[4], 10);
            saved[nitems] = it->Value = (int32_t)num(f[5], 10);
            it->DefValue = (int32_t)num(f[6], 10);
            it->Min = (int32_t)num(f[7], 10), it->Max = (int32_t)num(f[8], 10);
            copy(it->Desc, f[9], sizeof it->Desc);
            copy(it->Choices, n > 10 ? f[10] : "", sizeof it->Choices);
            kind = L_ITEM, idx = nitems++;
        } else if (!strcmp(f[0], "password") && n >= 3 && !strcmp(f[1], "SYS")) {
            set_pw_text(f[2]);
            kind = L_PASSWORD;
        } else if ((k = find_name(rec_names, R_COUNT, f[0])) >= 0 && n >= 3 && nrecs < MAXRECS) {
            if (!(recs[nrecs].text = strdup(f[2]))) { free(c); return 0; }
            recs[nrecs].kind = k;
            recs[nrecs++].code = num(f[1], 10);
        } else fprintf(stderr, "biosdev: %s line %d ignored: %s\n", DATFILE, no, s);
    }
    free(c);
    if (nlines == caplines) {
        struct line *l = realloc(lines, (caplines + 256) * sizeof *l);
        if (!l) return 0;
        lines = l, caplines += 256;
    }
    if (!(lines[nlines].text = strdup(s))) return 0;
    lines[nlines].kind = kind, lines[nlines++].idx = idx;
    return 1;
}

/* (Re)loads the file; 1 when it was read. */
static int load(void)
{
    FILE *fp;
    char *buf = NULL;
    size_t cap = 0;
    ssize_t len;
    int no = 0, ok = 1;
    reset(), tried = 1;
    if (!(fp = fopen(DATFILE, "r"))) return 0;
    while (ok && (len = getline(&buf, &cap, fp)) >= 0) {
        while (len > 0 && (buf[len - 1] == '\n' || buf[len - 1] == '\r'))
            buf[--len] = 0;
        ok = add_line(buf, ++no);
    }
    ok = ok && !ferror(fp);
    free(buf), fclose(fp);
    if (!ok) { reset(); return 0; }
    for (int i = 0; i < nitems; i++)
        for (int j = 0; j < nframes; j++)
            if (frames[j].FrameId == items[i].FrameId) frames[j].NumItem++;
    return loaded = 1;
}

/* Writes the file back: the lines as read, with the items' current values (current) or the
 * saved ones, and the passwords. 1 when written; the file is replaced only then. */
static int write_file(int current)
{
    FILE *fp;
    int done = 0, ok;
    if (!loaded || !(fp = fopen(DATFILE ".tmp", "w"))) return 0;
    for (int i = 0; i < nlines; i++) {
        const struct line *l = &lines[i];
        if (l->kind == L_ITEM) { /* the line with its 6th field, the value, replaced */
            const char *a = l->text, *b;
            for (int t = 0; t < 5; t++) a = strchr(a, '\t') + 1;
            b = strchr(a, '\t');
            fprintf(fp, "%.*s%d%s\n", (int)(a - l->text), l->text,
                    (int)(current ? items[l->idx].Value : saved[l->idx]), b);
        } else if (l->kind == L_PASSWORD) {
            if (!done++) put_pw(fp);
        } else fprintf(fp, "%s\n", l->text);
    }
    if (!done) put_pw(fp);
    ok = !ferror(fp);
    ok = fclose(fp) == 0 && ok && rename(DATFILE ".tmp", DATFILE) == 0;
    if (!ok) remove(DATFILE ".tmp");
    else if (current)
        for (int i = 0; i < nitems; i++) saved[i] = items[i].Value;
    return ok;
}

static void enter(void)
{
    pthread_mutex_lock(&mtx);
    if (!tried) load();
}

static void leave(void) { pthread_mutex_unlock(&mtx); }

/* ---- the exported functions ---- */

/* (Re)loads biosdev.dat from scratch: 1, or 0 when it is missing or unreadable (tables empty). */
int pfInitLib(void)
{
    int r;
    pthread_mutex_lock(&mtx), r = load(), leave();
    return r;
}

/* With f (i) NULL: *fl (*il) = the number of frames (items). Else copies at most *fl frames
 * (*il items), in file order, and sets *fl (*il) to the number copied. */
int pfGetAllData(uint32_t *fl, FRAMETABLE *f, uint32_t *il, ITEMTABLE *i)
{
    if (!fl || !il) return 0;
    enter();
    if (!f || *fl > (uint32_t)nframes) *fl = (uint32_t)nframes;
    if (!i || *il > (uint32_t)nitems) *il = (uint32_t)nitems;
    if (f) memcpy(f, frames, *fl * sizeof *f);
    if (i) memcpy(i, items, *il * sizeof *i);
    leave();
    return 1;
}

/* Choice: 0..count-1; Number: Min..Max. Other items and unknown ids: 0, nothing changed. */
int pfSetItem(uint16_t itemId, int32_t value)
{
    int ok = 0;
    enter();
    for (int k = 0; k < nitems; k++) {
        ITEMTABLE *it = &items[k];
        if (it->ItemId != itemId) continue;
        if (it->Type == Choice) ok = value >= 0 && value < choice_count(it);
        else if (it->Type == Number) ok = value >= it->Min && value <= it->Max;
        if (ok) it->Value = value;
        break;
    }
    leave();
    return ok;
}

int pfSaveCMOS(void)
{
    int r;
    enter(), r = write_file(1), leave();
    return r;
}

int pfLoadDefault(void)
{
    enter();
    for (int k = 0; k < nitems; k++) items[k].Value = items[k].DefValue;
    leave();
    return 1;
}

/* buf: 8 bytes, zero-filled after the password. 0 when there is none. */
int pfGetPassword(int user, unsigned char *buf)
{
    int r;
    if (!buf) return 0;
    memset(buf, 0, PWLEN);
    if (user != SYS) return 0;
    enter();
    memcpy(buf, pw, PWLEN), r = pw[0] != 0, leave();
    return r;
}

/* buf: 8 bytes, zero-terminated if shorter; empty removes the password. Kept in memory and
 * written to the file at once; 0 when the file could not be written. */
int pfSetPassword(int user, const unsigned char *buf)
{
    int r;
    if (!buf || user != SYS) return 0;
    enter();
    memset(pw, 0, sizeof pw);
    for (int k = 0; k < PWLEN && buf[k]; k++) pw[k] = buf[k];
    r = write_file(0), leave();
    return r;
}

/* 1 when the supervisor (SYS) password is set. */
int GetPwStatus(void)
{
    int r;
    enter(), r = pw[0] != 0, leave();
    return r;
}

/* The reading of an INFO code as text within size bytes; 0 (and "") for an unknown code. */
int pfGetInfo(int info, char *buf, int size)
{
    static locale_t c_locale; /* numbers with '.', whatever the process's locale */
    char t[64];
    const char *v;
    if (!buf || size <= 0) return 0;
    buf[0] = 0;
    if (info < 0 || info >= INFO_COUNT) return 0;
    enter();
    v = lookup(R_READING, info);
    if (info_fmt[info]) {
        locale_t old = 0;
        if (!c_locale) c_locale = newlocale(LC_ALL_MASK, "C", (locale_t)0);
        if (c_locale) old = uselocale(c_locale);
        snprintf(t, sizeof t, info_fmt[info], v ? strtod(v, NULL) : 0.0);
        if (c_locale) uselocale(old);
        v = t;
    }
    copy(buf, v ? v : "", (size_t)size);
    leave();
    return 1;
}

/* Puts a record's text (or "") or its decimal number (or "0") into a 256-byte buffer. */
static int answer(int kind, long code, int numeric, char *buf)
{
    const char *v;
    enter(), v = lookup(kind, code);
    if (numeric) snprintf(buf, BUFLEN, "%ld", v ? strtol(v, NULL, 10) : 0L);
    else copy(buf, v ? v : "", BUFLEN);
    leave();
    return 1;
}

int pfGBFunc(uint32_t func, uint32_t param, char *buf, void *p)
{
    (void)param, (void)p;
    if (!buf) return 0;
    if (func == DD_MEMVER_GET || func == DD_GETCORENUM)
        return answer(R_GBFUNC, func, func == DD_GETCORENUM, buf);
    buf[0] = 0;
    return 0;
}

/* DD_GET_DIMMSIZE takes the slot (from 0); a slot without a dimm record is empty: "0". */
int pfSPDFunc(uint32_t func, uint32_t param, char *buf, void *p)
{
    (void)p;
    if (!buf) return 0;
    if (func == DD_GET_SPDVER || func == DD_GET_DIMMNUM || func == DD_GET_SLOTNUM)
        return answer(R_SPD, func, func != DD_GET_SPDVER, buf);
    if (func == DD_GET_DIMMSIZE)
        return answer(R_DIMM, param, 1, buf);
    buf[0] = 0;
    return 0;
}

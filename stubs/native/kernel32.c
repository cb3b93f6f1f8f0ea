/* Stand-in for the Windows kernel32.dll functions the code imports: LoadLibrary / GetProcAddress / FreeLibrary
   (CryptHelper, MDaemonHelper, KeysHelper) over dlopen, with small integer module handles because KeysHelper keeps
   them in int (returned as intptr_t for the callers that keep them in IntPtr); GetPrivateProfileString / WritePrivateProfileString (IniFileHelper, UTF-16 strings) over plain INI files. */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAXLIB 64
static void *libs[MAXLIB + 1];

/* Windows path (backslashes) to a malloc'd POSIX path. */
static char *posix_path(const char *p)
{
    char *s = strdup(p), *c;
    for (c = s; *c; c++)
        if (*c == '\\') *c = '/';
    return s;
}

intptr_t LoadLibrary(const char *name)
{
    char *path = posix_path(name);
    void *h = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    int i;
    free(path);
    if (!h) return 0;
    for (i = 1; i <= MAXLIB; i++)
        if (!libs[i]) { libs[i] = h; return i; }
    dlclose(h);
    return 0;
}

void *GetProcAddress(int h, const char *name)
{
    return h > 0 && h <= MAXLIB && libs[h] ? dlsym(libs[h], name) : NULL;
}

int FreeLibrary(int h)
{
    if (h <= 0 || h > MAXLIB || !libs[h]) return 0;
    dlclose(libs[h]);
    libs[h] = NULL;
    return 1;
}

/* UTF-16 (as marshalled for CharSet.Unicode) to malloc'd UTF-8; NULL stays NULL. */
static char *utf8(const uint16_t *w)
{
    size_t n = 0, i;
    char *s, *o;
    if (!w) return NULL;
    while (w[n]) n++;
    o = s = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 0x3F); *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return s;
}

/* UTF-8 bytes s[0..len) (may hold NULs) to UTF-16 in out[0..max); returns the units written. */
static int utf16(const unsigned char *s, size_t len, uint16_t *out, int max)
{
    int n = 0;
    size_t i = 0;
    while (i < len && n < max) {
        uint32_t c = s[i++];
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- && i < len) c = c << 6 | (s[i++] & 0x3F);
        if (c >= 0x10000) {
            if (n + 2 > max) break;
            out[n++] = 0xD800 + ((c - 0x10000) >> 10);
            c = 0xDC00 + (c & 0x3FF);
        }
        out[n++] = c;
    }
    return n;
}

static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *s;
    long n;
    if (!f) return strdup("");
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    rewind(f);
    s = malloc(n + 1);
    s[fread(s, 1, n, f)] = 0;
    fclose(f);
    return s;
}

/* Next line of *p (CR/LF stripped, blanks trimmed) into line; 0 at the end. */
static int next_line(char **p, char *line, size_t size)
{
    char *e, *b = *p;
    size_t n;
    if (!*b) return 0;
    e = b + strcspn(b, "\n");
    *p = *e ? e + 1 : e;
    while (b < e && (*b == ' ' || *b == '\t')) b++;
    while (e > b && (e[-1] == '\r' || e[-1] == ' ' || e[-1] == '\t')) e--;
    n = (size_t)(e - b) < size - 1 ? (size_t)(e - b) : size - 1;
    memcpy(line, b, n);
    line[n] = 0;
    return 1;
}

/* "[name]" -> name in place; NULL when the line is no section header. */
static char *section_name(char *line)
{
    size_t n = strlen(line);
    if (n < 2 || line[0] != '[' || line[n - 1] != ']') return NULL;
    line[n - 1] = 0;
    return line + 1;
}

/* "key = value" -> key and value in place; NULL when the line holds no '='. */
static char *split_key(char *line, char **value)
{
    char *eq = strchr(line, '='), *e;
    if (!eq || line[0] == ';') return NULL;
    for (e = eq; e > line && (e[-1] == ' ' || e[-1] == '\t'); e--) ;
    *e = 0;
    for (eq++; *eq == ' ' || *eq == '\t'; eq++) ;
    *value = eq;
    return line;
}

int GetPrivateProfileString(const uint16_t *app, const uint16_t *key, const uint16_t *def, uint16_t *ret, int size, const uint16_t *file)
{
    char *a = utf8(app), *k = utf8(key), *d = utf8(def), *f = utf8(file), *path = posix_path(f);
    char *text = read_file(path), *p = text, line[4096], *sec = NULL, *name, *value;
    char cur[4096] = "", *list = malloc(strlen(text) + 2);
    size_t len = 0;
    int n, found = 0;
    while (next_line(&p, line, sizeof line)) {
        if ((name = section_name(line))) {
            strcpy(cur, name);
            sec = cur;
            if (!a) { strcpy(list + len, name); len += strlen(name) + 1; }
        }
        else if (a && sec && !strcasecmp(sec, a) && (name = split_key(line, &value))) {
            if (!k) { strcpy(list + len, name); len += strlen(name) + 1; }
            else if (!found && !strcasecmp(name, k)) { strcpy(list, value); len = strlen(value); found = 1; }
        }
    }
    if (a && k && !found) { strcpy(list, d ? d : ""); len = strlen(list); }
    if (size <= 0) n = 0;
    else if (a && k) { n = utf16((unsigned char *)list, len, ret, size - 1); ret[n] = 0; }
    else {
        /* names each ended by a NUL, then a second NUL */
        n = utf16((unsigned char *)list, len, ret, size > 1 ? size - 2 : 0);
        ret[n] = 0;
        if (n == 0 && size > 1) ret[1] = 0;
        if ((size_t)n < len) n = size - 2;
    }
    free(a); free(k); free(d); free(f); free(path); free(text); free(list);
    return n;
}

int WritePrivateProfileString(const uint16_t *app, const uint16_t *key, const uint16_t *str, const uint16_t *file)
{
    char *a = utf8(app), *k = utf8(key), *v = utf8(str), *f = utf8(file), *path = posix_path(f);
    char *text = read_file(path), *p = text, line[4096], copy[4096], *name, *value;
    int in = 0, seen = 0, done = 0;
    FILE *o;
    if (!a || !(o = fopen(path, "wb"))) { free(a); free(k); free(v); free(f); free(path); free(text); return 0; }
    while (next_line(&p, line, sizeof line)) {
        strcpy(copy, line);
        if ((name = section_name(copy))) {
            if (in && k && v && !done) { fprintf(o, "%s=%s\n", k, v); done = 1; }
            in = !strcasecmp(name, a);
            seen |= in;
            if (in && !k) continue;          /* key NULL: the section is deleted */
        }
        else if (in && (!k || ((name = split_key(copy, &value)) && !strcasecmp(name, k)))) {
            if (k && v && !done) { fprintf(o, "%s=%s\n", k, v); done = 1; }
            continue;                        /* the old line is replaced, or deleted when str is NULL */
        }
        fprintf(o, "%s\n", line);
    }
    if (k && v && !done) {
        if (!seen) fprintf(o, "[%s]\n", a);
        fprintf(o, "%s=%s\n", k, v);
    }
    fclose(o);
    free(a); free(k); free(v); free(f); free(path); free(text);
    return 1;
}

/*
 * Stand-in for the two INI calls that IniFile imports from Windows' kernel32, which Mono
 * lacks: GetPrivateProfileString and WritePrivateProfileString, built as libkernel32.so
 * beside the exe. They really read and write the INI file: [section] lines and key=value
 * lines, names compared without case, the default when a key is missing, the file, section
 * and key created when written. Backslashes in the path are taken as separators.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = 0;
    return s;
}

/* Reads the whole file; *len gets its size. Returns NULL when it cannot be read. */
static char *read_file(const char *path, long *len)
{
    FILE *f = fopen(path, "rb");
    char *buf;
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    *len = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(*len + 1);
    *len = (long)fread(buf, 1, *len, f);
    buf[*len] = 0;
    fclose(f);
    return buf;
}

/*
 * Walks the lines of text. Returns 1 when the key is in the section, with at and end around
 * its line; 0 when only the section is there, with at = end just after its last line; -1
 * when the section is missing.
 */
static int find(char *text, const char *section, const char *key, char **at, char **end, char **value)
{
    char *line = text, *insection = NULL;
    while (*line) {
        char *next = strchr(line, '\n'), saved, *s;
        next = next ? next + 1 : line + strlen(line);
        saved = *next;
        *next = 0;
        s = trim(strcpy(malloc(next - line + 1), line));
        *next = saved;
        if (*s == '[') {
            char *close = strchr(s, ']');
            if (insection)
                break;
            if (close) {
                *close = 0;
                if (strcasecmp(trim(s + 1), section) == 0)
                    insection = line, *at = *end = next;
            }
        } else if (insection && *s && *s != ';') {
            char *eq = strchr(s, '=');
            *at = *end = next;
            if (eq) {
                *eq = 0;
                if (strcasecmp(trim(s), key) == 0) {
                    *at = line;
                    if (value)
                        *value = strdup(trim(eq + 1));
                    free(s);
                    return 1;
                }
            }
        }
        free(s);
        line = next;
    }
    return insection ? 0 : -1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *file)
{
    char *path = unix_path(file), *at, *end, *value = NULL;
    long len;
    char *text = read_file(path, &len);
    const char *result = def ? def : "";
    if (text && find(text, section, key, &at, &end, &value) == 1)
        result = value;
    if (size > 0) {
        strncpy(ret, result, size - 1);
        ret[size - 1] = 0;
    }
    free(value);
    free(text);
    free(path);
    return size > 0 ? (int)strlen(ret) : 0;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    char *path = unix_path(file), *at = NULL, *end = NULL;
    long len = 0;
    char *text = read_file(path, &len);
    FILE *f;
    int found;
    if (!text)
        text = strdup("");
    found = find(text, section, key, &at, &end, NULL);
    f = fopen(path, "wb");
    if (!f) {
        free(text);
        free(path);
        return 0;
    }
    if (found < 0) {
        fputs(text, f);
        if (len > 0 && text[len - 1] != '\n')
            fputs("\n", f);
        fprintf(f, "[%s]\n%s=%s\n", section, key, val);
    } else {
        fwrite(text, 1, at - text, f);
        if (at > text && at[-1] != '\n')
            fputs("\n", f);
        fprintf(f, "%s=%s\n", key, val);
        fputs(found == 1 ? end : at, f);
    }
    fclose(f);
    free(text);
    free(path);
    return 1;
}

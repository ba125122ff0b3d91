/* STAND-IN (stubs/): GetPrivateProfileString of Windows' kernel32, which 001 calls through
 * [DllImport("kernel32")] to read info.txt (WritePrivateProfileString is imported but never
 * called). Built by gcc into libkernel32.so next to the exe, where Mono finds it. Reads INI files
 * for real: section and key names case-insensitive, '\' in the file path read as '/'. Returns the
 * number of characters copied, like the Windows function. */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static void unix_path(const char *in, char *out, size_t size)
{
    size_t i;
    for (i = 0; in[i] && i + 1 < size; i++)
        out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Finds key in section; copies its value to out. Returns 1 when found. */
static int ini_lookup(const char *file, const char *section, const char *key, char *out, size_t size)
{
    char line[4096], *s, *eq;
    int in_section = 0;
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        s = trim(line);
        if (*s == '[') {
            char *end = strchr(s, ']');
            if (end) *end = 0;
            in_section = strcasecmp(trim(s + 1), section) == 0;
        } else if (in_section && (eq = strchr(s, '=')) != NULL) {
            *eq = 0;
            if (strcasecmp(trim(s), key) == 0) {
                snprintf(out, size, "%s", trim(eq + 1));
                fclose(f);
                return 1;
            }
        }
    }
    fclose(f);
    return 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *result, int size, const char *fileName)
{
    char path[4096], value[4096];
    if (size <= 0 || result == NULL) return 0;
    unix_path(fileName ? fileName : "", path, sizeof path);
    if (!section || !key || !ini_lookup(path, section, key, value, sizeof value))
        snprintf(value, sizeof value, "%s", def ? def : "");
    snprintf(result, (size_t)size, "%s", value);
    return (int)strlen(result);
}

/*
 * 代替（スタブ）：KERNEL32 のプロファイル関数 GetPrivateProfileString と WritePrivateProfileString。
 * Mono にはないので、LibIniFile.IniFile の DllImport を OddsBoard.exe.config の dllmap でここへつなぐ。
 * Windows と同じく [section] と key=value の行を読み書きする（文字列は Mono では UTF-8）。
 * パスの \ はフォルダの区切りとして扱う。Windows では使わない。
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define LINE_MAX_LEN 4096

static void to_unix_path(const char *src, char *dst, size_t size)
{
    size_t i;
    for (i = 0; src[i] != '\0' && i + 1 < size; i++) {
        dst[i] = (src[i] == '\\') ? '/' : src[i];
    }
    dst[i] = '\0';
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) end--;
    *end = '\0';
    return s;
}

/* 行が [name] なら name を返す。そうでなければ NULL */
static char *section_name(char *line)
{
    char *s = trim(line);
    char *end;
    if (*s != '[') return NULL;
    end = strchr(s, ']');
    if (end == NULL) return NULL;
    *end = '\0';
    return trim(s + 1);
}

/* 行が key=value なら key を返し、*value に値を入れる。そうでなければ NULL */
static char *key_value(char *line, char **value)
{
    char *eq = strchr(line, '=');
    if (eq == NULL) return NULL;
    *eq = '\0';
    *value = trim(eq + 1);
    return trim(line);
}

unsigned int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpDefault,
                                     char *lpReturnedString, unsigned int nSize, const char *lpFileName)
{
    char path[LINE_MAX_LEN];
    char line[LINE_MAX_LEN];
    const char *found = lpDefault ? lpDefault : "";
    char value_buf[LINE_MAX_LEN];
    int in_section = 0;
    size_t len;
    FILE *fp;

    to_unix_path(lpFileName, path, sizeof(path));
    fp = fopen(path, "r");
    if (fp != NULL) {
        while (fgets(line, sizeof(line), fp) != NULL) {
            char *name, *key, *value;
            char work[LINE_MAX_LEN];
            strcpy(work, line);
            if ((name = section_name(work)) != NULL) {
                in_section = (strcasecmp(name, lpAppName) == 0);
                continue;
            }
            strcpy(work, line);
            if (in_section && (key = key_value(work, &value)) != NULL && strcasecmp(key, lpKeyName) == 0) {
                strcpy(value_buf, value);
                found = value_buf;
                break;
            }
        }
        fclose(fp);
    }

    if (nSize == 0) return 0;
    len = strlen(found);
    if (len > nSize - 1) len = nSize - 1;
    memcpy(lpReturnedString, found, len);
    lpReturnedString[len] = '\0';
    return (unsigned int)len;
}

unsigned int WritePrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpString,
                                       const char *lpFileName)
{
    char path[LINE_MAX_LEN];
    char line[LINE_MAX_LEN];
    char *out = NULL;
    size_t out_len = 0;
    size_t out_cap = 0;
    int in_section = 0, section_seen = 0, written = 0;
    FILE *fp;

    /* 出力を貯める */
#define APPEND(str) do { \
        size_t l_ = strlen(str); \
        if (out_len + l_ + 1 > out_cap) { \
            out_cap = (out_len + l_ + 1) * 2; \
            out = realloc(out, out_cap); \
        } \
        memcpy(out + out_len, str, l_ + 1); \
        out_len += l_; \
    } while (0)

    to_unix_path(lpFileName, path, sizeof(path));
    APPEND("");
    fp = fopen(path, "r");
    if (fp != NULL) {
        while (fgets(line, sizeof(line), fp) != NULL) {
            char work[LINE_MAX_LEN];
            char *name, *key, *value;
            strcpy(work, line);
            if ((name = section_name(work)) != NULL) {
                /* 対象のセクションが終わるところにキーがなければ足す */
                if (in_section && !written) {
                    APPEND(lpKeyName); APPEND("="); APPEND(lpString); APPEND("\n");
                    written = 1;
                }
                in_section = (strcasecmp(name, lpAppName) == 0);
                if (in_section) section_seen = 1;
                APPEND(line);
                continue;
            }
            strcpy(work, line);
            if (in_section && !written && (key = key_value(work, &value)) != NULL && strcasecmp(key, lpKeyName) == 0) {
                APPEND(lpKeyName); APPEND("="); APPEND(lpString); APPEND("\n");
                written = 1;
                continue;
            }
            APPEND(line);
            if (line[strlen(line) - 1] != '\n') APPEND("\n");
        }
        fclose(fp);
    }
    if (!written) {
        if (!section_seen) {
            APPEND("["); APPEND(lpAppName); APPEND("]\n");
        }
        APPEND(lpKeyName); APPEND("="); APPEND(lpString); APPEND("\n");
    }

    fp = fopen(path, "w");
    if (fp == NULL) {
        free(out);
        return 0;
    }
    fputs(out, fp);
    fclose(fp);
    free(out);
    return 1;
#undef APPEND
}

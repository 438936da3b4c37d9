/*
 * Stand-in for the Win32 libraries the code imports (user32, shell32, wininet, urlmon), which do not
 * exist under Mono on Linux. Built by gcc into each program's output folder as libuser32.so,
 * libshell32.so, libwininet.so and liburlmon.so (Directory.Build.targets). There are no native
 * windows here: window lookups find nothing, messages and hot keys are accepted and dropped, and
 * ShellExecute starts nothing. wininet's cookie store is kept in memory for the process, so cookies
 * set through InternetSetCookie are read back by InternetGetCookie; urlmon keeps the session's
 * User-Agent the same way.
 */
#include <pthread.h>
#include <stdlib.h>
#include <stdio.h>
#include <string.h>

typedef struct { int left, top, right, bottom; } RECT;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* user32 */
int SendMessage(void *hwnd, int msg, void *wparam, void *lparam) { return 0; }
int PostMessage(void *hwnd, int msg, void *wparam, void *lparam) { return 1; }
int FindWindow(const char *cls, const char *title) { return 0; }
int FindWindowEx(int parent, int after, const char *cls, const char *title) { return 0; }
int GetWindowRect(void *hwnd, RECT *rect) { if (rect) memset(rect, 0, sizeof(RECT)); return 0; }
int RegisterHotKey(void *hwnd, int id, unsigned modifiers, unsigned key) { return 1; }
int UnregisterHotKey(void *hwnd, int id) { return 1; }
int ReleaseCapture(void) { return 1; }
int GetClassLong(void *hwnd, int index) { return 0; }
int SetClassLong(void *hwnd, int index, int value) { return 0; }

/* shell32: 2 is ERROR_FILE_NOT_FOUND, as nothing can be started */
void *ShellExecute(void *hwnd, const char *op, const char *file, const char *params, const char *dir, int show) { return (void *)2; }

/* urlmon: the session's User-Agent */
static char agent[1024] = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1)";
int UrlMkSetSessionOption(int option, const char *buffer, int length, int reserved)
{
    if (option == 0x10000001 && buffer) {
        pthread_mutex_lock(&lock);
        snprintf(agent, sizeof agent, "%.*s", length, buffer);
        pthread_mutex_unlock(&lock);
    }
    return 0;
}
int ObtainUserAgentString(int option, char *out, int *size)
{
    int ok = -1;
    pthread_mutex_lock(&lock);
    if (out && size && *size > (int)strlen(agent)) {
        strcpy(out, agent);
        *size = (int)strlen(agent) + 1;
        ok = 0;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* wininet: cookies by host */
typedef struct cookie { char *host, *name, *value; struct cookie *next; } cookie;
static cookie *jar;

static char *host_of(const char *url)
{
    const char *p = strstr(url, "://");
    p = p ? p + 3 : url;
    size_t n = strcspn(p, "/:?#");
    char *host = malloc(n + 1);
    memcpy(host, p, n);
    host[n] = 0;
    return host;
}

static int set_cookie(const char *url, const char *name, const char *data)
{
    if (!url || !data) return 0;
    char *text = strdup(data);
    text[strcspn(text, ";")] = 0;               /* drop path=, expires=, domain= */
    char *value = text;
    char *given = NULL;
    if (!name || !*name) {                       /* "name=value" in data */
        char *eq = strchr(text, '=');
        if (!eq) { free(text); return 0; }
        *eq = 0;
        given = text;
        value = eq + 1;
    }
    char *host = host_of(url);
    const char *key = given ? given : name;
    pthread_mutex_lock(&lock);
    cookie *c = jar;
    while (c && !(strcmp(c->host, host) == 0 && strcmp(c->name, key) == 0)) c = c->next;
    if (!c) {
        c = calloc(1, sizeof(cookie));
        c->host = strdup(host);
        c->name = strdup(key);
        c->next = jar;
        jar = c;
    } else {
        free(c->value);
    }
    c->value = strdup(value);
    pthread_mutex_unlock(&lock);
    free(host);
    free(text);
    return 1;
}

int InternetSetCookie(const char *url, const char *name, const char *data) { return set_cookie(url, name, data); }
int InternetSetCookieEx(const char *url, const char *name, const char *data, int flags, int reserved) { return set_cookie(url, name, data); }
int InternetSetOption(void *handle, int option, void *buffer, int length) { return 1; }

/* "name=value; name2=value2" for the url's host, oldest first; size counts characters */
int InternetGetCookie(const char *url, const char *name, char *data, int *size)
{
    if (!url || !size) return 0;
    char *host = host_of(url);
    size_t len = 0;
    char *out = calloc(1, 1);
    pthread_mutex_lock(&lock);
    for (cookie *c = jar; c; c = c->next) {
        if (strcmp(c->host, host) != 0 || (name && *name && strcmp(c->name, name) != 0)) continue;
        size_t add = strlen(c->name) + strlen(c->value) + 3;
        char *next = malloc(len + add + 1);
        sprintf(next, "%s=%s%s%s", c->name, c->value, len ? "; " : "", out);
        free(out);
        out = next;
        len = strlen(out);
    }
    pthread_mutex_unlock(&lock);
    free(host);
    int ok = 0;
    if (len > 0) {
        if (data && *size > (int)len) {
            strcpy(data, out);
            *size = (int)len;
            ok = 1;
        } else {
            *size = (int)len + 1;
        }
    }
    free(out);
    return ok;
}

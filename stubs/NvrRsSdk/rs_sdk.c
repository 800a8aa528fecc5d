/*
 * Stand-in for the native NVR device SDK that NvrRsSdk.PInvoke.RsPInvoke declares (librs_sdk.so).
 * No device is reached: a device search answers from the list file named by NVRRS_DEVICE_LIST,
 * record searches from the list file named by NVRRS_RECORDINGS_LIST.
 *   device list line:     mac;ip;netmask;gateway;port;device_type;channel_num
 *   recordings list line: channel;stream_type;begin;end   (stream_type "main stream" / "sub stream",
 *                                                          times "yyyy-MM-dd HH:mm:ss")
 * Requests come as JSON; each answer is one JSON object per callback, and a search ends with a
 * NULL callback argument. Searches run on their own thread, as the device replies would arrive.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef void (*rs_callback)(const char *param, void *user_param);

/* Same values as RsPInvoke.rs_error_code. */
enum { rs_success = 0, rs_fail, rs_invalid_param, rs_not_initialized };
enum { SEARCH_DEVICES, SEARCH_MULTI, SEARCH_MONTH, SEARCH_DAY };

struct search {
    intptr_t id;
    int kind;
    volatile int stop;
    rs_callback cb;
    void *user;
    char request[1024];
    int days[32];
    pthread_t thread;
    struct search *next;
};

static int initialized;
static intptr_t next_id = 1;
static struct search *sessions;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Copies the value of "key" of a flat JSON object (a string or a number) into out. */
static int json_get(const char *json, const char *key, char *out, size_t size)
{
    char pattern[64];
    snprintf(pattern, sizeof pattern, "\"%s\"", key);
    const char *p = json ? strstr(json, pattern) : NULL;
    size_t n = 0;
    out[0] = 0;
    if (!p)
        return 0;
    for (p += strlen(pattern); *p == ' ' || *p == ':'; p++)
        ;
    int quoted = *p == '"';
    if (quoted)
        p++;
    while (*p && n + 1 < size && (quoted ? *p != '"' : (*p != ',' && *p != '}' && *p != ' ')))
        out[n++] = *p++;
    out[n] = 0;
    return 1;
}

static FILE *open_list(const char *variable, const char *mode)
{
    const char *path = getenv(variable);
    return path && *path ? fopen(path, mode) : NULL;
}

static void strip(char *line)
{
    line[strcspn(line, "\r\n")] = 0;
}

struct device {
    char mac[64], ip[64], netmask[64], gateway[64], type[128];
    int port, channels;
};

static int parse_device(const char *line, struct device *d)
{
    return sscanf(line, "%63[^;];%63[^;];%63[^;];%63[^;];%d;%127[^;];%d", d->mac, d->ip, d->netmask,
                  d->gateway, &d->port, d->type, &d->channels) == 7;
}

static void report_devices(struct search *s)
{
    char line[512], json[768];
    struct device d;
    FILE *f = open_list("NVRRS_DEVICE_LIST", "r");
    while (f && !s->stop && fgets(line, sizeof line, f)) {
        strip(line);
        if (!parse_device(line, &d))
            continue;
        snprintf(json, sizeof json,
                 "{\"mac\":\"%s\",\"ip\":\"%s\",\"netmask\":\"%s\",\"gateway\":\"%s\",\"port\":%d,"
                 "\"device_type\":\"%s\",\"channel_num\":%d}",
                 d.mac, d.ip, d.netmask, d.gateway, d.port, d.type, d.channels);
        s->cb(json, s->user);
    }
    if (f)
        fclose(f);
}

/* Calls fn(s, channel, stream, begin, end) for each line of the recordings list. */
static void each_recording(struct search *s, void (*fn)(struct search *, const char *, const char *, const char *, const char *))
{
    char line[512], channel[32], stream[64], begin[32], end[32];
    FILE *f = open_list("NVRRS_RECORDINGS_LIST", "r");
    while (f && !s->stop && fgets(line, sizeof line, f)) {
        strip(line);
        if (sscanf(line, "%31[^;];%63[^;];%31[^;];%31[^;]", channel, stream, begin, end) == 4)
            fn(s, channel, stream, begin, end);
    }
    if (f)
        fclose(f);
}

/* A day of the month is reported when a recording of the channel and stream begins on it. */
static void mark_day(struct search *s, const char *channel, const char *stream, const char *begin, const char *end)
{
    char want_channel[32], want_stream[64], month[32];
    json_get(s->request, "channel", want_channel, sizeof want_channel);
    json_get(s->request, "stream_type", want_stream, sizeof want_stream);
    json_get(s->request, "time", month, sizeof month);
    int day = strlen(begin) >= 10 ? atoi(begin + 8) : 0;
    if (!strcmp(channel, want_channel) && !strcmp(stream, want_stream) && !strncmp(begin, month, 7) && day > 0 && day < 32)
        s->days[day] = 1;
}

/* A recording is reported when it begins inside the searched time span. */
static void report_detail(struct search *s, const char *channel, const char *stream, const char *begin, const char *end)
{
    char want_channel[32], want_stream[64], from[32], to[32], json[128];
    json_get(s->request, "channel", want_channel, sizeof want_channel);
    json_get(s->request, "stream_type", want_stream, sizeof want_stream);
    json_get(s->request, "begin_time", from, sizeof from);
    json_get(s->request, "end_time", to, sizeof to);
    if (strcmp(channel, want_channel) || strcmp(stream, want_stream) || strcmp(begin, from) < 0 || strcmp(begin, to) > 0)
        return;
    snprintf(json, sizeof json, "{\"time\":\"%s - %s\"}", begin, end);
    s->cb(json, s->user);
}

static void *run_search(void *arg)
{
    struct search *s = arg;
    char json[32];
    switch (s->kind) {
    case SEARCH_DEVICES:
        report_devices(s);
        s->cb(NULL, s->user);
        free(s);
        return NULL;
    case SEARCH_MULTI:
        /* Searches again every second until stopped; each round ends with NULL. */
        while (!s->stop) {
            report_devices(s);
            s->cb(NULL, s->user);
            for (int i = 0; i < 20 && !s->stop; i++)
                usleep(50000);
        }
        return NULL;
    case SEARCH_MONTH:
        each_recording(s, mark_day);
        for (int day = 1; day < 32 && !s->stop; day++)
            if (s->days[day]) {
                snprintf(json, sizeof json, "{\"day\":%d}", day);
                s->cb(json, s->user);
            }
        break;
    case SEARCH_DAY:
        each_recording(s, report_detail);
        break;
    }
    if (!s->stop)
        s->cb(NULL, s->user);
    return NULL;
}

/* Starts a search thread; a search with a session is joined and freed by the stop call. */
static struct search *start(int kind, const char *json, rs_callback cb, void *user)
{
    struct search *s;
    pthread_t thread;
    if (!initialized || !cb || !(s = calloc(1, sizeof *s)))
        return NULL;
    s->kind = kind;
    s->cb = cb;
    s->user = user;
    snprintf(s->request, sizeof s->request, "%s", json ? json : "");
    pthread_mutex_lock(&lock);
    s->id = next_id++;
    if (pthread_create(&thread, NULL, run_search, s) != 0) {
        pthread_mutex_unlock(&lock);
        free(s);
        return NULL;
    }
    if (kind == SEARCH_DEVICES) /* it frees itself when done */
        pthread_detach(thread);
    else {
        s->thread = thread;
        s->next = sessions;
        sessions = s;
    }
    pthread_mutex_unlock(&lock);
    return s;
}

static void *session(int kind, const char *json, rs_callback cb, void *user)
{
    struct search *s = start(kind, json, cb, user);
    return s ? (void *)s->id : NULL;
}

/* Stopping a session that has already been stopped succeeds; an unknown handle does not. */
static int stop(void *handle)
{
    intptr_t id = (intptr_t)handle;
    struct search **p, *s = NULL;
    pthread_mutex_lock(&lock);
    for (p = &sessions; *p; p = &(*p)->next)
        if ((*p)->id == id) {
            s = *p;
            *p = s->next;
            break;
        }
    int issued = id > 0 && id < next_id;
    pthread_mutex_unlock(&lock);
    if (!s)
        return issued ? rs_success : rs_invalid_param;
    s->stop = 1;
    pthread_join(s->thread, NULL);
    free(s);
    return rs_success;
}

int rs_init(void)
{
    initialized = 1;
    return rs_success;
}

int rs_search_device(const char *json, rs_callback cb, void *user)
{
    if (!initialized)
        return rs_not_initialized;
    return start(SEARCH_DEVICES, json, cb, user) ? rs_success : rs_fail;
}

void *rs_start_multi_search(const char *json, rs_callback cb, void *user)
{
    return session(SEARCH_MULTI, json, cb, user);
}

int rs_stop_multi_search(void *handle)
{
    return stop(handle);
}

/* Gives the device of the list line with the same MAC the new network settings. */
int rs_modify_device(const char *json)
{
    char mac[64], ip[64], netmask[64], gateway[64], port[16], line[512], tmp[4096];
    struct device d;
    int found = 0;
    if (!initialized)
        return rs_not_initialized;
    if (!json_get(json, "mac", mac, sizeof mac) || !json_get(json, "ip", ip, sizeof ip) ||
        !json_get(json, "netmask", netmask, sizeof netmask) || !json_get(json, "gateway", gateway, sizeof gateway) ||
        !json_get(json, "port", port, sizeof port))
        return rs_invalid_param;
    pthread_mutex_lock(&lock);
    FILE *in = open_list("NVRRS_DEVICE_LIST", "r");
    snprintf(tmp, sizeof tmp, "%s.tmp", getenv("NVRRS_DEVICE_LIST"));
    FILE *out = in ? fopen(tmp, "w") : NULL;
    while (out && fgets(line, sizeof line, in)) {
        strip(line);
        if (parse_device(line, &d) && !strcmp(d.mac, mac)) {
            fprintf(out, "%s;%s;%s;%s;%s;%s;%d\n", mac, ip, netmask, gateway, port, d.type, d.channels);
            found = 1;
        } else
            fprintf(out, "%s\n", line);
    }
    if (in)
        fclose(in);
    if (out) {
        fclose(out);
        if (found)
            rename(tmp, getenv("NVRRS_DEVICE_LIST"));
        else
            remove(tmp);
    }
    pthread_mutex_unlock(&lock);
    return found ? rs_success : rs_fail;
}

void *rs_search_record_by_month(void *device, const char *json, rs_callback cb, void *user)
{
    return session(SEARCH_MONTH, json, cb, user);
}

void *rs_search_record_by_day(void *device, const char *json, rs_callback cb, void *user)
{
    return session(SEARCH_DAY, json, cb, user);
}

int rs_stop_search_record(void *handle)
{
    return stop(handle);
}

/*
 * Stand-in for user32 (Windows): the window functions the server console and the player call
 * through DllImport - RegisterWindowMessage, PostMessage, ShowWindow and SetForegroundWindow.
 *
 * Built as libuser32.so beside the program (Native.targets); Mono resolves DllImport("user32")
 * and DllImport("user32.dll") to it there. Window handles are those of Mono's Windows Forms:
 * messages and window states are handed to its XplatUI layer through the Mono runtime API of the
 * running program. HWND_BROADCAST reaches the open forms of this process and of every other
 * process that loaded this library (each listens on an abstract Unix datagram socket named
 * quasaren-user32.<pid>). What cannot be delivered is reported on stderr.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/un.h>
#include <unistd.h>

#define HWND_BROADCAST ((void *)0xffff)
#define SW_SHOWNORMAL 1
#define SW_MAXIMIZE 3
#define SW_RESTORE 9
#define SOCKET_PREFIX "quasaren-user32."

typedef struct _Mono Mono;

/* The few Mono runtime API functions used, looked up in the running program. */
static struct {
    Mono *(*get_root_domain)(void);
    Mono *(*thread_attach)(Mono *domain);
    void (*thread_detach)(Mono *thread);
    Mono *(*image_loaded)(const char *name);
    Mono *(*class_from_name)(Mono *image, const char *name_space, const char *name);
    Mono *(*class_get_method_from_name)(Mono *klass, const char *name, int param_count);
    Mono *(*class_get_parent)(Mono *klass);
    Mono *(*object_get_class)(Mono *obj);
    Mono *(*runtime_invoke)(Mono *method, void *obj, void **params, Mono **exc);
    void *(*object_unbox)(Mono *obj);
} mono;

static pthread_once_t mono_once = PTHREAD_ONCE_INIT;
static int mono_found;

static void find_mono(void)
{
    void *self = dlopen(NULL, RTLD_NOW);
#define LOOKUP(field, name) mono.field = dlsym(self, name); if (!mono.field) return;
    LOOKUP(get_root_domain, "mono_get_root_domain")
    LOOKUP(thread_attach, "mono_thread_attach")
    LOOKUP(thread_detach, "mono_thread_detach")
    LOOKUP(image_loaded, "mono_image_loaded")
    LOOKUP(class_from_name, "mono_class_from_name")
    LOOKUP(class_get_method_from_name, "mono_class_get_method_from_name")
    LOOKUP(class_get_parent, "mono_class_get_parent")
    LOOKUP(object_get_class, "mono_object_get_class")
    LOOKUP(runtime_invoke, "mono_runtime_invoke")
    LOOKUP(object_unbox, "mono_object_unbox")
#undef LOOKUP
    mono_found = 1;
}

/* A method of the class or of one of its bases. */
static Mono *method_of(Mono *klass, const char *name, int param_count)
{
    for (; klass; klass = mono.class_get_parent(klass)) {
        Mono *method = mono.class_get_method_from_name(klass, name, param_count);
        if (method)
            return method;
    }
    return NULL;
}

/* A static method of a System.Windows.Forms class, NULL when Windows Forms is not loaded. */
static Mono *forms_method(const char *class_name, const char *name, int param_count)
{
    pthread_once(&mono_once, find_mono);
    if (!mono_found)
        return NULL;
    Mono *image = mono.image_loaded("System.Windows.Forms");
    if (!image)
        return NULL;
    Mono *klass = mono.class_from_name(image, "System.Windows.Forms", class_name);
    return klass ? method_of(klass, name, param_count) : NULL;
}

/* Calls the method; NULL result when it threw. */
static Mono *invoke(Mono *method, void *obj, void **params, int *ok)
{
    Mono *exc = NULL;
    *ok = 0;
    if (!method)
        return NULL;
    Mono *result = mono.runtime_invoke(method, obj, params, &exc);
    *ok = !exc;
    return exc ? NULL : result;
}

/* True when hwnd is a window of this process. */
static int own_window(void *hwnd)
{
    Mono *from_handle = forms_method("Hwnd", "ObjectFromHandle", 1);
    int ok;
    return from_handle && invoke(from_handle, NULL, (void *[]){ &hwnd }, &ok) != NULL && ok;
}

/* Queues the message for a window of this process. */
static int post_own(void *hwnd, int32_t msg, void *wparam, void *lparam)
{
    Mono *post = forms_method("XplatUI", "PostMessage", 4);
    if (!post || !own_window(hwnd))
        return 0;
    int ok;
    Mono *result = invoke(post, NULL, (void *[]){ &hwnd, &msg, &wparam, &lparam }, &ok);
    return ok && result && *(uint8_t *)mono.object_unbox(result);
}

/* Posts the message to every open form of this process whose window exists; returns how many. */
static int post_open_forms(int32_t msg, void *wparam, void *lparam)
{
    Mono *open_forms = forms_method("Application", "get_OpenForms", 0);
    int ok, delivered = 0;
    Mono *forms = open_forms ? invoke(open_forms, NULL, NULL, &ok) : NULL;
    if (!forms)
        return 0;
    Mono *klass = mono.object_get_class(forms);
    Mono *count_method = method_of(klass, "get_Count", 0);
    Mono *item_method = method_of(klass, "get_Item", 1);
    Mono *count = count_method ? invoke(count_method, forms, NULL, &ok) : NULL;
    for (int32_t i = 0; count && item_method && i < *(int32_t *)mono.object_unbox(count); i++) {
        Mono *form = invoke(item_method, forms, (void *[]){ &i }, &ok);
        if (!form)
            continue;
        Mono *form_class = mono.object_get_class(form);
        Mono *created = invoke(method_of(form_class, "get_IsHandleCreated", 0), form, NULL, &ok);
        if (!created || !*(uint8_t *)mono.object_unbox(created))
            continue;
        Mono *handle = invoke(method_of(form_class, "get_Handle", 0), form, NULL, &ok);
        if (handle && post_own(*(void **)mono.object_unbox(handle), msg, wparam, lparam))
            delivered++;
    }
    return delivered;
}

struct packet {
    int32_t msg;
    int64_t wparam;
    int64_t lparam;
};

static void socket_address(pid_t pid, struct sockaddr_un *address, socklen_t *length)
{
    memset(address, 0, sizeof *address);
    address->sun_family = AF_UNIX;
    int n = snprintf(address->sun_path + 1, sizeof address->sun_path - 1, SOCKET_PREFIX "%d", (int)pid);
    *length = (socklen_t)(offsetof(struct sockaddr_un, sun_path) + 1 + n);
}

/* Sends the message to the other processes listening; returns how many took it. */
static int post_other_processes(int32_t msg, void *wparam, void *lparam)
{
    FILE *sockets = fopen("/proc/net/unix", "r");
    if (!sockets)
        return 0;
    int fd = socket(AF_UNIX, SOCK_DGRAM, 0);
    struct packet packet = { msg, (int64_t)(intptr_t)wparam, (int64_t)(intptr_t)lparam };
    char line[512];
    int sent = 0;
    while (fd >= 0 && fgets(line, sizeof line, sockets)) {
        char *name = strstr(line, "@" SOCKET_PREFIX);
        int pid;
        if (!name || sscanf(name + 1 + strlen(SOCKET_PREFIX), "%d", &pid) != 1 || pid == getpid())
            continue;
        struct sockaddr_un address;
        socklen_t length;
        socket_address(pid, &address, &length);
        if (sendto(fd, &packet, sizeof packet, 0, (struct sockaddr *)&address, length) == sizeof packet)
            sent++;
    }
    if (fd >= 0)
        close(fd);
    fclose(sockets);
    return sent;
}

/* Receives broadcasts from other processes and posts them to this process's open forms. */
static void *listen_for_broadcasts(void *arg)
{
    int fd = (int)(intptr_t)arg;
    struct packet packet;
    for (;;) {
        ssize_t n = recv(fd, &packet, sizeof packet, 0);
        if (n < 0 && errno == EINTR)
            continue;
        if (n < 0)
            return NULL;
        if (n != sizeof packet)
            continue;
        pthread_once(&mono_once, find_mono);
        if (!mono_found)
            continue;
        Mono *thread = mono.thread_attach(mono.get_root_domain());
        if (post_open_forms(packet.msg, (void *)(intptr_t)packet.wparam, (void *)(intptr_t)packet.lparam) == 0)
            fprintf(stderr, "user32 stand-in: broadcast message 0x%x from another process found no open window\n", (unsigned)packet.msg);
        mono.thread_detach(thread);
    }
}

__attribute__((constructor)) static void start_listening(void)
{
    int fd = socket(AF_UNIX, SOCK_DGRAM | SOCK_CLOEXEC, 0);
    struct sockaddr_un address;
    socklen_t length;
    socket_address(getpid(), &address, &length);
    pthread_t thread;
    if (fd < 0 || bind(fd, (struct sockaddr *)&address, length) != 0
        || pthread_create(&thread, NULL, listen_for_broadcasts, (void *)(intptr_t)fd) != 0) {
        fprintf(stderr, "user32 stand-in: cannot receive broadcasts from other processes: %s\n", strerror(errno));
        if (fd >= 0)
            close(fd);
        return;
    }
    pthread_detach(thread);
}

/* Same name, same identifier in every process: FNV-1a of the name in 0xC000..0xFFFF, as Windows numbers them. */
int RegisterWindowMessage(const char *message)
{
    uint32_t hash = 2166136261u;
    for (const unsigned char *c = (const unsigned char *)message; *c; c++)
        hash = (hash ^ *c) * 16777619u;
    return 0xC000 + (int)(hash % 0x4000);
}

/* Queues the message for the window, or for every open window of every listening process with HWND_BROADCAST. */
int PostMessage(void *hwnd, int32_t msg, void *wparam, void *lparam)
{
    if (hwnd == HWND_BROADCAST) {
        int local = post_open_forms(msg, wparam, lparam);
        int remote = post_other_processes(msg, wparam, lparam);
        if (local + remote == 0)
            fprintf(stderr, "user32 stand-in: broadcast message 0x%x reached no window\n", (unsigned)msg);
        return 1;
    }
    if (post_own(hwnd, msg, wparam, lparam))
        return 1;
    fprintf(stderr, "user32 stand-in: message 0x%x for window %p not delivered (not a window of this process)\n", (unsigned)msg, hwnd);
    return 0;
}

/* Restores or maximizes a window of this process; answers that it was visible. */
int ShowWindow(void *hwnd, int cmd_show)
{
    int32_t state;
    switch (cmd_show) {
    case SW_SHOWNORMAL:
    case SW_RESTORE:
        state = 0; /* FormWindowState.Normal */
        break;
    case SW_MAXIMIZE:
        state = 2; /* FormWindowState.Maximized */
        break;
    default:
        fprintf(stderr, "user32 stand-in: ShowWindow command %d left as it is\n", cmd_show);
        return 1;
    }
    Mono *set_state = forms_method("XplatUI", "SetWindowState", 2);
    int ok;
    if (!set_state || !own_window(hwnd) || (invoke(set_state, NULL, (void *[]){ &hwnd, &state }, &ok), !ok))
        fprintf(stderr, "user32 stand-in: ShowWindow(%p, %d) not applied (not a window of this process)\n", hwnd, cmd_show);
    return 1;
}

/* Raises and activates a window of this process; false for any other window. */
int SetForegroundWindow(void *hwnd)
{
    Mono *activate = forms_method("XplatUI", "Activate", 1);
    int ok;
    if (activate && own_window(hwnd)) {
        invoke(activate, NULL, (void *[]){ &hwnd }, &ok);
        if (ok)
            return 1;
    }
    fprintf(stderr, "user32 stand-in: SetForegroundWindow(%p) not applied (not a window of this process)\n", hwnd);
    return 0;
}

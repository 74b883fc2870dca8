/*
 * Stand-in for the native sound SDK ChirpSDK.dll, which can't be had here: it is not the
 * real SDK and plays or hears no sound. Built as libChirpSDK.so, which Mono loads for
 * DllImport("ChirpSDK.dll").
 *
 * The "air" is a file in the temp folder that every running copy of the program shares.
 * Send writes "<pid> <time> <id>" into it; every other started copy that finds a new line
 * there hears the id. Messages reach the listener window through Mono's own message queue
 * (System.Windows.Forms.XplatUI.PostMessage), called through the Mono runtime.
 */
#include <dlfcn.h>
#include <math.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define WM_CHIRP_SENDSUCCESS (32768 + 1)
#define WM_CHIRP_RECVSUCCESS (32768 + 2)

static void *listener;
static volatile int listening;
static pthread_t listen_thread;
static char heard[512];
static volatile double tone_until;
static short wave[256];

static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

static const char *air_path(void)
{
    static char path[1024];
    const char *tmp = getenv("TMPDIR");
    snprintf(path, sizeof path, "%s/chirp-air", tmp && *tmp ? tmp : "/tmp");
    return path;
}

static void read_air(char *buf, size_t size)
{
    FILE *f = fopen(air_path(), "r");
    size_t n = f ? fread(buf, 1, size - 1, f) : 0;
    buf[n] = 0;
    if (f)
        fclose(f);
}

static void *mono(const char *name)
{
    return dlsym(RTLD_DEFAULT, name);
}

/* Posts msg to the listener window from a thread that Mono knows; wparam must stay valid
 * until the window reads it. */
static void post(int msg, const char *wparam)
{
    void *(*image_loaded)(const char *) = mono("mono_image_loaded");
    void *(*class_from_name)(void *, const char *, const char *) = mono("mono_class_from_name");
    void *(*method_from_name)(void *, const char *, int) = mono("mono_class_get_method_from_name");
    void *(*runtime_invoke)(void *, void *, void **, void **) = mono("mono_runtime_invoke");
    void *hwnd = listener, *lparam = NULL, *wp = (void *)wparam;
    void *args[4] = { &hwnd, &msg, &wp, &lparam };
    void *klass = class_from_name(image_loaded("System.Windows.Forms"), "System.Windows.Forms", "XplatUI");

    runtime_invoke(method_from_name(klass, "PostMessage", 4), NULL, args, NULL);
}

/* Posts a heard id from a thread of its own that ends there: a thread that stays known to
 * Mono while it waits outside the runtime holds up every later garbage collection. */
static void *post_heard(void *id)
{
    void *(*root_domain)(void) = mono("mono_get_root_domain");
    void *(*thread_attach)(void *) = mono("mono_thread_attach");
    void (*thread_detach)(void *) = mono("mono_thread_detach");
    void *thread = thread_attach(root_domain());

    post(WM_CHIRP_RECVSUCCESS, id);
    thread_detach(thread);
    return NULL;
}

static void *listen_air(void *arg)
{
    char air[512];

    (void)arg;
    while (listening) {
        read_air(air, sizeof air);
        if (strcmp(air, heard) != 0) {
            int pid = 0;
            char id[256];
            strcpy(heard, air);
            if (sscanf(air, "%d %*s %255s", &pid, id) == 2 && pid != getpid()) {
                pthread_t poster;
                tone_until = now() + 1;
                pthread_create(&poster, NULL, post_heard, strdup(id));
                pthread_detach(poster);
            }
        }
        usleep(50000);
    }
    return NULL;
}

void Start(void *window)
{
    if (listening)
        return;
    listener = window;
    read_air(heard, sizeof heard);
    listening = 1;
    pthread_create(&listen_thread, NULL, listen_air, NULL);
}

void Stop(void)
{
    if (!listening)
        return;
    listening = 0;
    pthread_join(listen_thread, NULL);
    listener = NULL;
}

void Send(const char *dataId)
{
    char tmp[1100];
    struct timespec t;
    FILE *f;

    clock_gettime(CLOCK_REALTIME, &t);
    snprintf(tmp, sizeof tmp, "%s.%d", air_path(), getpid());
    f = fopen(tmp, "w");
    if (!f)
        return;
    fprintf(f, "%d %ld.%09ld %s\n", getpid(), (long)t.tv_sec, t.tv_nsec, dataId);
    fclose(f);
    rename(tmp, air_path());
    tone_until = now() + 1;
    post(WM_CHIRP_SENDSUCCESS, NULL);
}

/* 256 samples: a tone for about a second after a chirp is sent or heard, else silence. */
short *GetWaweData(void)
{
    int i;
    if (!listener)
        return NULL;
    for (i = 0; i < 256; ++i)
        wave[i] = now() < tone_until ? (short)(12000 * sin(i * M_PI / 8)) : 0;
    return wave;
}

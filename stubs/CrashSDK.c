/* Stand-in for CrashSDK.dll: dumps /proc/self/maps on an unhandled exception under Mono. */
#include <dlfcn.h>
#include <stdio.h>
#include <unistd.h>

typedef int (*DumpCallback)(const unsigned short *filename);

static DumpCallback callback;

static void OnException(void *exception, void *data)
{
    char name[32];
    unsigned short wide[32];
    int i = 0;
    int c;
    FILE *maps = fopen("/proc/self/maps", "r");
    FILE *dump;

    sprintf(name, "crash-%d.dmp", getpid());
    dump = fopen(name, "w");
    while ((c = fgetc(maps)) != EOF)
    {
        fputc(c, dump);
    }
    fclose(maps);
    fclose(dump);
    do
    {
        wide[i] = name[i];
    }
    while (name[i++]);
    callback(wide);
    _exit(1);
}

int InitSDK(DumpCallback cb)
{
    void (*install)(void (*)(void *, void *), void *) = dlsym(RTLD_DEFAULT, "mono_install_unhandled_exception_hook");

    callback = cb;
    install(OnException, NULL);
    return 1;
}

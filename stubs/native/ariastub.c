/*
 * Stand-in for the native sync core (ariacoredll.dll) and for user32's device notification calls.
 * Each export hands its call to a static method of AriaStubs.Exports in AriaStubs.dll, loaded into
 * the calling thread's domain through Mono's embedding API. The Mono runtime symbols come from the
 * running mono process, so this library is built without linking libmonosgen.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <pthread.h>
#include <mono/jit/jit.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/object.h>
#include <mono/metadata/appdomain.h>

#ifndef STUBS_DLL
#error "STUBS_DLL must name the path of AriaStubs.dll"
#endif

typedef uint16_t wchar16;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static MonoDomain *cached_domain;
static MonoClass *cached_class;

static MonoClass *exports_class(void)
{
    MonoDomain *domain = mono_domain_get();
    MonoClass *klass;

    pthread_mutex_lock(&lock);
    if (cached_domain != domain || cached_class == NULL) {
        MonoAssembly *assembly = mono_domain_assembly_open(domain, STUBS_DLL);
        cached_class = assembly ? mono_class_from_name(mono_assembly_get_image(assembly), "AriaStubs", "Exports") : NULL;
        cached_domain = domain;
        if (cached_class == NULL)
            fprintf(stderr, "ariastub: cannot load AriaStubs.Exports from %s\n", STUBS_DLL);
    }
    klass = cached_class;
    pthread_mutex_unlock(&lock);
    return klass;
}

static MonoObject *call(const char *name, int count, void **args)
{
    MonoClass *klass = exports_class();
    MonoMethod *method = klass ? mono_class_get_method_from_name(klass, name, count) : NULL;
    MonoObject *error = NULL;
    MonoObject *result;

    if (method == NULL) {
        fprintf(stderr, "ariastub: no method %s\n", name);
        return NULL;
    }
    result = mono_runtime_invoke(method, NULL, args, &error);
    if (error != NULL) {
        mono_print_unhandled_exception(error);
        return NULL;
    }
    return result;
}

static MonoString *in_string(const wchar16 *text)
{
    if (text == NULL)
        return NULL;
    return mono_string_from_utf16((mono_unichar2 *)text);
}

static wchar16 *out_string(MonoObject *result)
{
    return result ? (wchar16 *)mono_string_to_utf16((MonoString *)result) : NULL;
}

static void *out_pointer(MonoObject *result)
{
    return result ? *(void **)mono_object_unbox(result) : NULL;
}

static int out_bool(MonoObject *result)
{
    return result ? *(MonoBoolean *)mono_object_unbox(result) != 0 : 0;
}

/* one argument, the core handle */
#define CORE_CALL(name) \
    void *args[] = { &core }; \
    MonoObject *result = call(name, 1, args)

void *AriaCore_Init(void *window, const wchar16 *version)
{
    void *args[] = { &window, in_string(version) };
    return out_pointer(call("Init", 2, args));
}

void AriaCore_Cleanup(void *core) { CORE_CALL("Cleanup"); (void)result; }
int AriaCore_StartDispatchThread(void *core) { CORE_CALL("StartDispatchThread"); return out_bool(result); }
void AriaCore_StopDispatchThread(void *core) { CORE_CALL("StopDispatchThread"); (void)result; }
int AriaCore_StartScanThread(void *core) { CORE_CALL("StartScanThread"); return out_bool(result); }
void AriaCore_StopScanThread(void *core) { CORE_CALL("StopScanThread"); (void)result; }
void AriaCore_DoFullScan(void *core) { CORE_CALL("DoFullScan"); (void)result; }
int AriaCore_StartMonitor(void *core) { CORE_CALL("StartMonitor"); return out_bool(result); }
void AriaCore_StopMonitor(void *core) { CORE_CALL("StopMonitor"); (void)result; }
void AriaCore_ResetUserInfo(void *core) { CORE_CALL("ResetUserInfo"); (void)result; }
void AriaCore_ResetSongs(void *core) { CORE_CALL("ResetSongs"); (void)result; }
void AriaCore_OnVolumeAdded(void *core) { CORE_CALL("OnVolumeAdded"); (void)result; }
void AriaCore_OnVolumeRemoved(void *core) { CORE_CALL("OnVolumeRemoved"); (void)result; }
void AriaCore_DoCableSync(void *core) { CORE_CALL("DoCableSync"); (void)result; }
wchar16 *AriaCore_GetUpgradeUrl(void *core) { CORE_CALL("GetUpgradeUrl"); return out_string(result); }
wchar16 *AriaCore_GetSessionToken(void *core) { CORE_CALL("GetSessionToken"); return out_string(result); }

void AriaCore_AsyncSignInRequest(void *core, const wchar16 *user, const wchar16 *password, int force, void *window)
{
    void *args[] = { &core, in_string(user), in_string(password), &force, &window };
    call("AsyncSignInRequest", 5, args);
}

void AriaCore_AsyncRegisterRequest(void *core, const wchar16 *user, const wchar16 *password, void *window)
{
    void *args[] = { &core, in_string(user), in_string(password), &window };
    call("AsyncRegisterRequest", 4, args);
}

void AriaCore_SetCallbackHandle(void *core, void *window)
{
    void *args[] = { &core, &window };
    call("SetCallbackHandle", 2, args);
}

void AriaCore_AsyncUpgradeCheck(void *core, void *window)
{
    void *args[] = { &core, &window };
    call("AsyncUpgradeCheck", 2, args);
}

void AriaCore_AsyncSessionTokenRequest(void *core, void *window)
{
    void *args[] = { &core, &window };
    call("AsyncSessionTokenRequest", 2, args);
}

wchar16 *AriaCore_GetMessageText(void *core, int id)
{
    void *args[] = { &core, &id };
    return out_string(call("GetMessageText", 2, args));
}

wchar16 *AriaCore_GetMessageTitle(void *core, int id)
{
    void *args[] = { &core, &id };
    return out_string(call("GetMessageTitle", 2, args));
}

/* user32: the notification filter arrives by pointer, laid out as the packed managed struct */
#pragma pack(push, 1)
typedef struct {
    int32_t size;
    int32_t device_type;
    int32_t reserved;
    uint8_t class_guid[16];
    wchar16 name[256];
} DeviceBroadcastInterface;
#pragma pack(pop)

void *RegisterDeviceNotification(void *window, DeviceBroadcastInterface *filter, uint32_t flags)
{
    void *args[] = { &window, &filter->device_type };
    (void)flags;
    return out_pointer(call("RegisterDeviceNotification", 2, args));
}

int UnregisterDeviceNotification(void *handle)
{
    void *args[] = { &handle };
    return out_bool(call("UnregisterDeviceNotification", 1, args));
}

// Stand-in for the three kernel32 calls of Talrenix.Cfm.Library.NativeMethods (LoadLibrary,
// GetProcAddress, FreeLibrary) on Linux: thin wrappers over dlopen, dlsym and dlclose. Mono reaches it
// through the dllmap in ForceView's .config. Like Windows, a bare library name is looked for in the
// program's folder (where this library lies) first; a library that is not there gives a null handle.
#include <dlfcn.h>
#include <string>

static std::string Folder()
{
    Dl_info info;
    if (dladdr(reinterpret_cast<void*>(&Folder), &info) == 0 || info.dli_fname == nullptr)
        return std::string();
    std::string path = info.dli_fname;
    std::string::size_type slash = path.rfind('/');
    return slash == std::string::npos ? std::string() : path.substr(0, slash + 1);
}

extern "C" void* LoadLibrary(const char* name)
{
    if (name == nullptr)
        return nullptr;
    std::string path = name;
    if (path.find('/') == std::string::npos)
    {
        void* handle = dlopen((Folder() + path).c_str(), RTLD_NOW | RTLD_LOCAL);
        if (handle != nullptr)
            return handle;
    }
    return dlopen(path.c_str(), RTLD_NOW | RTLD_LOCAL);
}

extern "C" void* GetProcAddress(void* module, const char* name)
{
    return module == nullptr || name == nullptr ? nullptr : dlsym(module, name);
}

extern "C" int FreeLibrary(void* module)
{
    return module != nullptr && dlclose(module) == 0;
}

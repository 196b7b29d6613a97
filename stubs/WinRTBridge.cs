// Stand-in for the engine's WinRT bridge runtime, which no registry serves: the proxies' base type and
// the table of GC handles through which the engine's native side holds managed objects.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine.Internal.Types
{
    public abstract class ProxyTypeBase
    {
        // Reference types reach the bridge as handles from their own code; only value types have factories.
        public virtual object CreateInstance() => null;
    }
}

namespace WinRTBridge
{
    public static class GCHandledObjects
    {
        public static long ObjectToGCHandle(object obj) => obj == null ? 0 : (long)GCHandle.ToIntPtr(GCHandle.Alloc(obj));

        public static object GCHandleToObject(long handle) => handle == 0 ? null : GCHandle.FromIntPtr(new IntPtr(handle)).Target;
    }
}

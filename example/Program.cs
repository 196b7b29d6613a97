// Plays the engine's native side: objects are held as GC handles, arguments go in blocks of 8-byte slots.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Parse;
using Parse.Internal;
using UnityEngine.Internal.Types;
using static System.Runtime.InteropServices.Marshal;
using static UnityEngine.Internal.Types.ParseAuthenticationProviderProxy;
using static UnityEngine.Internal.Types.ParseFieldOperationProxy;
using static UnityEngine.Internal.Types.ParsePlatformHooksProxy;
using static WinRTBridge.GCHandledObjects;

string Show(long handle)
{
    object value = GCHandleToObject(handle) is Task task ? ((dynamic)task).Result : GCHandleToObject(handle);
    return value is ParseFile.State state ? $"{state.Url}" : value is IEnumerable list && !(value is string) ? string.Join(", ", list.Cast<object>()) : $"{value}";
}

unsafe
{
    long* slots = stackalloc long[6];
    foreach (ProxyTypeBase factory in new ProxyTypeBase[] { new ParseGeoPointFactory(), new ParseGeoDistanceFactory(), new CancellationTokenFactory(), new CancellationTokenRegistrationFactory() })
        Console.WriteLine(Show(ObjectToGCHandle(factory.CreateInstance())));
    long token = slots[0] = ObjectToGCHandle(new CancellationTokenFactory().CreateInstance());
    long auth = ObjectToGCHandle(new AnonymousAuthenticationProvider());
    Console.WriteLine($"auth: {Show(GetAuthType(auth, slots))}; {Show(AuthenticateAsync2(auth, slots))}; {Deauthenticate2(auth, slots)}");
    slots[0] = ObjectToGCHandle(new Dictionary<string, object> { ["id"] = "example" });
    Console.WriteLine("restored: " + Show(RestoreAuthentication2(auth, slots)));

    long increment = ObjectToGCHandle(new ParseIncrementOperation(2));
    slots[0] = ObjectToGCHandle(40.0);
    slots[1] = ObjectToGCHandle(new ParseObject());
    slots[2] = (long)StringToHGlobalUni("score");
    Console.WriteLine($"increment: {Show(Apply2(increment, slots))}; {Show(Encode2(increment, slots))}");
    slots[0] = increment;
    Console.WriteLine("merged: " + Show(Encode2(MergeWithPrevious2(increment, slots), slots)));

    slots[1] = ObjectToGCHandle(new MemoryStream(new byte[] { 104, 105 }));
    slots[0] = ObjectToGCHandle(new ParseFile.State { Name = "hello.txt" });
    slots[3] = ObjectToGCHandle(new Progress<ParseUploadProgressEventArgs>());
    slots[4] = token;
    Console.WriteLine("saved: " + Show(ParseFileControllerProxy.SaveAsync2(ObjectToGCHandle(new ParseFileController(Path.GetTempPath())), slots)));

    long hooks = ObjectToGCHandle(new PlatformHooks());
    Console.WriteLine($"hooks: {Initialize2(hooks, slots)}; {GetApplicationSettings(hooks, slots) != 0}; {Show(GetSDKName(hooks, slots))}; {Show(GetOSVersion(hooks, slots))}; {Show(GetAppBuildVersion(hooks, slots))}; {Show(GetAppDisplayVersion(hooks, slots))}");
    if (args.Length > 0)
    {
        long headers = ObjectToGCHandle(new List<KeyValuePair<string, string>> { new("X-Parse-Application-Id", "example") });
        slots[0] = ObjectToGCHandle(new Uri(args[0]));
        slots[1] = (long)StringToHGlobalUni("GET");
        slots[2] = headers;
        slots[3] = slots[4] = 0;
        slots[5] = token;
        Console.WriteLine("request: " + Show(RequestAsync2(hooks, slots)));
        slots[1] = headers;
        slots[2] = ObjectToGCHandle(new MemoryStream(new byte[] { 104, 105 }));
        slots[3] = 0;
        slots[4] = token;
        Console.WriteLine("upload: " + Show(UploadAsync2(hooks, slots)));
    }
}

/*
 * Drives the bridge proxies the way the engine's native side would. Each Parse object goes in as a
 * GC handle, arguments are written into a block of slots (handles, or unmanaged pointers for
 * strings), and results come back as handles. Async results come back as tasks whose Result is
 * read. The tests cover the value-type factories, the anonymous sign-in cycle, increment apply and
 * merge, saving a file, and the platform hooks, including two real HTTP round trips against a
 * local HttpListener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Parse;
using Parse.Internal;
using UnityEngine.Internal.Types;
using Xunit;
using static System.Runtime.InteropServices.Marshal;
using static UnityEngine.Internal.Types.ParseAuthenticationProviderProxy;
using static UnityEngine.Internal.Types.ParseFieldOperationProxy;
using static UnityEngine.Internal.Types.ParsePlatformHooksProxy;
using static WinRTBridge.GCHandledObjects;

public unsafe class BridgeTests
{
    /// <summary>
    /// Blocks on a returned task's Result through dynamic, so the helper works for whichever
    /// Task&lt;T&gt; a proxy gives.
    /// </summary>
    static object Result(long handle) => ((dynamic)GCHandleToObject(handle)).Result;

    /// <summary>
    /// Progress&lt;T&gt; posts its callback asynchronously, so tests wait on the source instead of
    /// checking right after the call.
    /// </summary>
    static long Progress(TaskCompletionSource<double> reported) => ObjectToGCHandle(new Progress<ParseUploadProgressEventArgs>(e => reported.TrySetResult(e.Progress)));

    static long Stream(string text) => ObjectToGCHandle(new MemoryStream(Encoding.UTF8.GetBytes(text)));

    [Fact]
    public void FactoriesGiveBoxedDefaults()
    {
        // The boxed default survives a round trip through a handle unchanged.
        Assert.Equal(default(ParseGeoPoint), GCHandleToObject(ObjectToGCHandle(new ParseGeoPointFactory().CreateInstance())));
        Assert.Equal(default(ParseGeoDistance), new ParseGeoDistanceFactory().CreateInstance());
        // CancellationToken.None equals the default token.
        Assert.Equal(CancellationToken.None, new CancellationTokenFactory().CreateInstance());
        Assert.Equal(default(CancellationTokenRegistration), new CancellationTokenRegistrationFactory().CreateInstance());
    }

    [Fact]
    public void AuthenticationProviderSignsInOutAndRestores()
    {
        long* slots = stackalloc long[1];
        long auth = ObjectToGCHandle(new AnonymousAuthenticationProvider());
        slots[0] = ObjectToGCHandle(CancellationToken.None);
        Assert.Equal("anonymous", GCHandleToObject(GetAuthType(auth, slots)));
        Assert.True(Guid.TryParse((string)((IDictionary<string, object>)Result(AuthenticateAsync2(auth, slots)))["id"], out _));
        // The void Deauthenticate comes back as -1, as Initialize2 does below.
        Assert.Equal(-1, Deauthenticate2(auth, slots));
        slots[0] = ObjectToGCHandle(new Dictionary<string, object> { ["id"] = "x" });
        Assert.Equal(true, GCHandleToObject(RestoreAuthentication2(auth, slots)));
        slots[0] = 0;
        // A zero slot is a null handle. The exception is expected from the call itself, not from a
        // faulted task.
        Assert.Throws<NullReferenceException>(() => AuthenticateAsync2(auth, slots));
    }

    [Fact]
    public void FieldOperationAppliesEncodesAndMerges()
    {
        long* slots = stackalloc long[3];
        long increment = ObjectToGCHandle(new ParseIncrementOperation(2));
        slots[0] = ObjectToGCHandle(40);
        slots[1] = ObjectToGCHandle(new ParseObject());
        slots[2] = (long)StringToHGlobalUni("score");
        Assert.Equal(42.0, GCHandleToObject(Apply2(increment, slots)));
        // With itself as the previous operation, the increment merges to 2 + 2 = 4.0.
        slots[0] = increment;
        var encoded = (IDictionary<string, object>)GCHandleToObject(Encode2(MergeWithPrevious2(increment, slots), slots));
        Assert.Equal("Increment", encoded["__op"]);
        Assert.Equal(4.0, encoded["amount"]);
    }

    [Fact]
    public void FileControllerSavesTheStream()
    {
        long* slots = stackalloc long[5];
        var reported = new TaskCompletionSource<double>();
        slots[0] = ObjectToGCHandle(new ParseFile.State { Name = "a.txt" });
        slots[1] = Stream("hi");
        slots[2] = (long)StringToHGlobalUni("text/plain");
        slots[3] = Progress(reported);
        slots[4] = ObjectToGCHandle(CancellationToken.None);
        var saved = (ParseFile.State)Result(ParseFileControllerProxy.SaveAsync2(ObjectToGCHandle(new ParseFileController(Path.GetTempPath())), slots));
        // The saved name is a GUID prefix plus the original name, so only the end is checked.
        Assert.EndsWith("a.txt", saved.Name);
        Assert.Equal("hi", File.ReadAllText(saved.Url.LocalPath));
        File.Delete(saved.Url.LocalPath);
        // Waits up to five seconds for the asynchronously posted progress value.
        Assert.Equal(1.0, reported.Task.WaitAsync(TimeSpan.FromSeconds(5)).Result);
    }

    [Fact]
    public void PlatformHooksDescribeAndInitialize()
    {
        long hooks = ObjectToGCHandle(new PlatformHooks());
        // These getters take no arguments, so the slot block is null. ApplicationSettings is null
        // before Initialize, and ObjectToGCHandle maps null to 0.
        Assert.Equal(0, GetApplicationSettings(hooks, null));
        Assert.Equal(-1, Initialize2(hooks, null));
        Assert.NotNull(GCHandleToObject(GetApplicationSettings(hooks, null)));
        Assert.Equal("net", GCHandleToObject(GetSDKName(hooks, null)));
        Assert.Equal(Environment.OSVersion.ToString(), GCHandleToObject(GetOSVersion(hooks, null)));
        Assert.NotNull(GCHandleToObject(GetAppBuildVersion(hooks, null)));
        Assert.NotNull(GCHandleToObject(GetAppDisplayVersion(hooks, null)));
    }

    [Fact]
    public void PlatformHooksRequestAndUpload()
    {
        // A throwaway listener gets a free loopback port from the OS and is stopped so that
        // HttpListener can bind that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        // The server answers with what reached it.
        Task server = Task.Run(() =>
        {
            // Exactly two requests are served: the PUT and then the POST.
            for (int i = 0; i < 2; i++)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerRequest request = context.Request;
                context.Response.StatusCode = 201;
                // The reply joins the method, the X-Id header, the content type and the body with
                // '|'. A missing value leaves an empty field.
                context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(string.Join("|", request.HttpMethod, request.Headers["X-Id"], request.ContentType, new StreamReader(request.InputStream).ReadToEnd())));
                context.Response.Close();
            }
        });
        long* slots = stackalloc long[6];
        long hooks = ObjectToGCHandle(new PlatformHooks());
        long headers = ObjectToGCHandle(new List<KeyValuePair<string, string>> { new("X-Id", "app") });
        long token = ObjectToGCHandle(CancellationToken.None);
        slots[0] = ObjectToGCHandle(new Uri(url));
        slots[1] = (long)StringToHGlobalUni("PUT");
        // One headers handle serves both calls; it sits in slot 2 here and in slot 1 for the
        // upload, which has no method.
        slots[2] = headers;
        slots[3] = Stream("{}");
        slots[4] = (long)StringToHGlobalUni("application/json");
        slots[5] = token;
        // Status 201 arrives as HttpStatusCode.Created.
        Assert.Equal(Tuple.Create(HttpStatusCode.Created, "PUT|app|application/json|{}"), Result(RequestAsync2(hooks, slots)));
        var reported = new TaskCompletionSource<double>();
        slots[1] = headers;
        slots[2] = Stream("file");
        slots[3] = Progress(reported);
        slots[4] = token;
        // The upload is sent as a POST with no content type, hence the empty third field.
        Assert.Equal(Tuple.Create(HttpStatusCode.Created, "POST|app||file"), Result(UploadAsync2(hooks, slots)));
        Assert.Equal(1.0, reported.Task.WaitAsync(TimeSpan.FromSeconds(5)).Result);
        // The server loop ends after its two requests, and waiting on it raises any error it hit.
        server.Wait();
        listener.Stop();
    }
}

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
using static WinRTBridge.GCHandledObjects;

public unsafe class BridgeTests
{
    static T Result<T>(long handle) => ((Task<T>)GCHandleToObject(handle)).Result;

    [Fact]
    public void FactoriesGiveBoxedDefaults()
    {
        Assert.Equal(default(ParseGeoPoint), GCHandleToObject(ObjectToGCHandle(new ParseGeoPointFactory().CreateInstance())));
        Assert.Equal(default(ParseGeoDistance), new ParseGeoDistanceFactory().CreateInstance());
        Assert.Equal(CancellationToken.None, new CancellationTokenFactory().CreateInstance());
        Assert.Equal(default(CancellationTokenRegistration), new CancellationTokenRegistrationFactory().CreateInstance());
    }

    [Fact]
    public void AuthenticationProviderSignsInOutAndRestores()
    {
        long* slots = stackalloc long[1];
        long auth = ObjectToGCHandle(new AnonymousAuthenticationProvider());
        slots[0] = ObjectToGCHandle(CancellationToken.None);
        Assert.Equal("anonymous", GCHandleToObject(ParseAuthenticationProviderProxy.GetAuthType(auth, slots)));
        Assert.True(Guid.TryParse((string)Result<IDictionary<string, object>>(ParseAuthenticationProviderProxy.AuthenticateAsync2(auth, slots))["id"], out _));
        Assert.Equal(-1, ParseAuthenticationProviderProxy.Deauthenticate2(auth, slots));
        slots[0] = ObjectToGCHandle(new Dictionary<string, object> { ["id"] = "x" });
        Assert.Equal(true, GCHandleToObject(ParseAuthenticationProviderProxy.RestoreAuthentication2(auth, slots)));
    }

    [Fact]
    public void ZeroTokenHandleThrowsNullReference()
    {
        long* slots = stackalloc long[1];
        slots[0] = 0;
        Assert.Throws<NullReferenceException>(() => ParseAuthenticationProviderProxy.AuthenticateAsync2(ObjectToGCHandle(new AnonymousAuthenticationProvider()), slots));
    }

    [Fact]
    public void FieldOperationAppliesEncodesAndMerges()
    {
        long* slots = stackalloc long[3];
        long increment = ObjectToGCHandle(new ParseIncrementOperation(2));
        slots[0] = ObjectToGCHandle(40);
        slots[1] = ObjectToGCHandle(new ParseObject());
        slots[2] = (long)StringToHGlobalUni("score");
        Assert.Equal(42.0, GCHandleToObject(ParseFieldOperationProxy.Apply2(increment, slots)));
        slots[0] = increment;
        var encoded = (IDictionary<string, object>)GCHandleToObject(ParseFieldOperationProxy.Encode2(ParseFieldOperationProxy.MergeWithPrevious2(increment, slots), slots));
        Assert.Equal("Increment", encoded["__op"]);
        Assert.Equal(4.0, encoded["amount"]);
    }

    [Fact]
    public void FileControllerSavesTheStream()
    {
        long* slots = stackalloc long[5];
        var progress = new TaskCompletionSource<double>();
        slots[0] = ObjectToGCHandle(new ParseFile.State { Name = "a.txt" });
        slots[1] = ObjectToGCHandle(new MemoryStream(Encoding.UTF8.GetBytes("hi")));
        slots[2] = (long)StringToHGlobalUni("text/plain");
        slots[3] = ObjectToGCHandle(new Progress<ParseUploadProgressEventArgs>(e => progress.TrySetResult(e.Progress)));
        slots[4] = ObjectToGCHandle(CancellationToken.None);
        ParseFile.State saved = Result<ParseFile.State>(ParseFileControllerProxy.SaveAsync2(ObjectToGCHandle(new ParseFileController(Path.GetTempPath())), slots));
        Assert.EndsWith("a.txt", saved.Name);
        Assert.Equal("hi", File.ReadAllText(saved.Url.LocalPath));
        Assert.True(progress.Task.Wait(5000));
        Assert.Equal(1.0, progress.Task.Result);
        File.Delete(saved.Url.LocalPath);
    }

    [Fact]
    public void PlatformHooksDescribeAndInitialize()
    {
        long hooks = ObjectToGCHandle(new PlatformHooks());
        Assert.Equal(0, ParsePlatformHooksProxy.GetApplicationSettings(hooks, null));
        Assert.Equal(-1, ParsePlatformHooksProxy.Initialize2(hooks, null));
        Assert.IsType<Dictionary<string, object>>(GCHandleToObject(ParsePlatformHooksProxy.GetApplicationSettings(hooks, null)));
        Assert.Equal("net", GCHandleToObject(ParsePlatformHooksProxy.GetSDKName(hooks, null)));
        Assert.Equal(Environment.OSVersion.ToString(), GCHandleToObject(ParsePlatformHooksProxy.GetOSVersion(hooks, null)));
        Assert.NotNull(GCHandleToObject(ParsePlatformHooksProxy.GetAppBuildVersion(hooks, null)));
        Assert.NotNull(GCHandleToObject(ParsePlatformHooksProxy.GetAppDisplayVersion(hooks, null)));
    }

    [Fact]
    public void PlatformHooksRequestAndUpload()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        Task server = Task.Run(() =>
        {
            for (int i = 0; i < 2; i++)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerRequest request = context.Request;
                byte[] reply = Encoding.UTF8.GetBytes(string.Join("|", request.HttpMethod, request.Headers["X-Parse-Application-Id"], request.ContentType, new StreamReader(request.InputStream).ReadToEnd()));
                context.Response.StatusCode = 201;
                context.Response.OutputStream.Write(reply);
                context.Response.Close();
            }
        });
        long* slots = stackalloc long[6];
        long hooks = ObjectToGCHandle(new PlatformHooks());
        long headers = ObjectToGCHandle(new List<KeyValuePair<string, string>> { new("X-Parse-Application-Id", "app") });
        long token = ObjectToGCHandle(CancellationToken.None);
        slots[0] = ObjectToGCHandle(new Uri(url));
        slots[1] = (long)StringToHGlobalUni("PUT");
        slots[2] = headers;
        slots[3] = ObjectToGCHandle(new MemoryStream(Encoding.UTF8.GetBytes("{}")));
        slots[4] = (long)StringToHGlobalUni("application/json");
        slots[5] = token;
        Assert.Equal(Tuple.Create(HttpStatusCode.Created, "PUT|app|application/json|{}"), Result<Tuple<HttpStatusCode, string>>(ParsePlatformHooksProxy.RequestAsync2(hooks, slots)));
        var progress = new TaskCompletionSource<double>();
        slots[1] = headers;
        slots[2] = ObjectToGCHandle(new MemoryStream(Encoding.UTF8.GetBytes("file")));
        slots[3] = ObjectToGCHandle(new Progress<ParseUploadProgressEventArgs>(e => progress.TrySetResult(e.Progress)));
        slots[4] = token;
        Assert.Equal(Tuple.Create(HttpStatusCode.Created, "POST|app||file"), Result<Tuple<HttpStatusCode, string>>(ParsePlatformHooksProxy.UploadAsync2(hooks, slots)));
        Assert.True(progress.Task.Wait(5000));
        Assert.Equal(1.0, progress.Task.Result);
        server.Wait();
        listener.Stop();
    }
}

// Stand-in for the Parse SDK, which no registry serves: what the bridge proxies call, and a small working
// class for each interface (ParseFileController stands in for the server's file store, and
// AnonymousAuthenticationProvider for a sign-in service).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Parse
{
    /// <summary>
    /// This struct is empty in this stub, while Parse's ParseGeoPoint carries a latitude and a
    /// longitude.
    /// </summary>
    public struct ParseGeoPoint { }

    public struct ParseGeoDistance { }

    /// <summary>
    /// This class holds nothing here, unlike Parse's ParseObject, which stores keyed values under a
    /// class name.
    /// </summary>
    public class ParseObject { }

    public class ParseFile
    {
        public class State
        {
            public string Name;
            public Uri Url;
        }
    }

    public class ParseUploadProgressEventArgs : EventArgs
    {
        public double Progress;
    }
}

namespace Parse.Internal
{
    public interface IParseAuthenticationProvider
    {
        Task<IDictionary<string, object>> AuthenticateAsync(CancellationToken cancellationToken);
        void Deauthenticate();
        string AuthType { get; }
        bool RestoreAuthentication(IDictionary<string, object> authData);
    }

    public interface IParseFieldOperation
    {
        object Apply(object oldValue, ParseObject obj, string key);
        object Encode();
        IParseFieldOperation MergeWithPrevious(IParseFieldOperation previous);
    }

    public interface IParseFileController
    {
        Task<ParseFile.State> SaveAsync(ParseFile.State state, Stream dataStream, string contentType, IProgress<ParseUploadProgressEventArgs> progress, CancellationToken cancellationToken);
    }

    public interface IPlatformHooks
    {
        string AppBuildVersion { get; }
        string AppDisplayVersion { get; }
        string OSVersion { get; }
        string SDKName { get; }
        IDictionary<string, object> ApplicationSettings { get; }
        void Initialize();
        Task<Tuple<HttpStatusCode, string>> RequestAsync(Uri uri, string method, IList<KeyValuePair<string, string>> headers, Stream data, string contentType, CancellationToken cancellationToken);
        Task<Tuple<HttpStatusCode, string>> UploadAsync(Uri uri, IList<KeyValuePair<string, string>> headers, Stream data, IProgress<ParseUploadProgressEventArgs> progress, CancellationToken cancellationToken);
    }

    public class ParseIncrementOperation : IParseFieldOperation
    {
        readonly double amount;

        public ParseIncrementOperation(double amount) => this.amount = amount;

        public object Apply(object oldValue, ParseObject obj, string key) => Convert.ToDouble(oldValue ?? 0) + amount;

        public object Encode() => new Dictionary<string, object> { { "__op", "Increment" }, { "amount", amount } };

        public IParseFieldOperation MergeWithPrevious(IParseFieldOperation previous)
        {
            if (previous == null)
                return this;
            var increment = previous as ParseIncrementOperation;
            if (increment == null)
                throw new InvalidOperationException("Only an increment can be merged with an increment.");
            return new ParseIncrementOperation(increment.amount + amount);
        }
    }

    public class AnonymousAuthenticationProvider : IParseAuthenticationProvider
    {
        IDictionary<string, object> authData;

        public string AuthType => "anonymous";

        public Task<IDictionary<string, object>> AuthenticateAsync(CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
                return Task.FromCanceled<IDictionary<string, object>>(cancellationToken);
            authData = new Dictionary<string, object> { { "id", Guid.NewGuid().ToString() } };
            return Task.FromResult(authData);
        }

        public void Deauthenticate() => authData = null;

        public bool RestoreAuthentication(IDictionary<string, object> authData)
        {
            this.authData = authData;
            return authData != null && authData.ContainsKey("id");
        }
    }

    public class ParseFileController : IParseFileController
    {
        readonly string folder;

        public ParseFileController(string folder) => this.folder = folder;

        public async Task<ParseFile.State> SaveAsync(ParseFile.State state, Stream dataStream, string contentType, IProgress<ParseUploadProgressEventArgs> progress, CancellationToken cancellationToken)
        {
            string path = Path.Combine(folder, Guid.NewGuid().ToString("N") + "_" + state.Name);
            using (FileStream file = File.Create(path))
                await dataStream.CopyToAsync(file, cancellationToken);
            if (progress != null)
                progress.Report(new ParseUploadProgressEventArgs { Progress = 1.0 });
            return new ParseFile.State { Name = Path.GetFileName(path), Url = new Uri(path) };
        }
    }

    public class PlatformHooks : IPlatformHooks
    {
        static readonly HttpClient client = new HttpClient();

        public string AppBuildVersion => Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
        public string AppDisplayVersion => AppBuildVersion;
        public string OSVersion => Environment.OSVersion.ToString();
        public string SDKName => "net";
        public IDictionary<string, object> ApplicationSettings { get; private set; }

        public void Initialize() => ApplicationSettings = new Dictionary<string, object>();

        public async Task<Tuple<HttpStatusCode, string>> RequestAsync(Uri uri, string method, IList<KeyValuePair<string, string>> headers, Stream data, string contentType, CancellationToken cancellationToken)
        {
            var request = new HttpRequestMessage(new HttpMethod(method), uri);
            if (data != null)
            {
                request.Content = new StreamContent(data);
                if (contentType != null)
                    request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(contentType);
            }
            if (headers != null)
                foreach (KeyValuePair<string, string> header in headers)
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            using (HttpResponseMessage response = await client.SendAsync(request, cancellationToken))
                return Tuple.Create(response.StatusCode, await response.Content.ReadAsStringAsync(cancellationToken));
        }

        public async Task<Tuple<HttpStatusCode, string>> UploadAsync(Uri uri, IList<KeyValuePair<string, string>> headers, Stream data, IProgress<ParseUploadProgressEventArgs> progress, CancellationToken cancellationToken)
        {
            Tuple<HttpStatusCode, string> result = await RequestAsync(uri, "POST", headers, data, null, cancellationToken);
            if (progress != null)
                progress.Report(new ParseUploadProgressEventArgs { Progress = 1.0 });
            return result;
        }
    }
}

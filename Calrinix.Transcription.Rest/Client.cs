/*
 * Sends asynchronous HTTP requests for transcription to a base URL plus a parameter string, with
 * an optional Basic Authorization header, reporting body progress through an IOperationProgress.
 * Execute builds the request and a RequestState. Requests without a body go straight to
 * ReadCallback; requests with one pass through WriteCallback first. ReadCallback reads JSON into a
 * string, or saves an attachment under the temp folder through AttachmentPath, and every path ends
 * in one RequestState.Complete call, with an exception context on failure.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Calrinix.Cloud.Rest;

namespace Calrinix.Transcription.Rest
{
    public sealed class Client
    {
        private readonly string _url;
        /// <summary>
        /// Base64 of "user:password"; null with the URL-only constructor, so no Authorization
        /// header is sent.
        /// </summary>
        private readonly string _authInfo;

        public Client(string url)
        {
            this._url = url;
        }

        public Client(string url, string userName, string userPassword) : this(url)
        {
            var auth = userName + ":" + userPassword;
            // E.g. "ab" and "cd" become "ab:cd", encoded with Encoding.Default and sent as "Basic
            // YWI6Y2Q=".
            this._authInfo = Convert.ToBase64String(Encoding.Default.GetBytes(auth));
        }

        public void Cleanup()
        {

        }

        /// <summary>
        /// Returns once the asynchronous step has started. A null or empty method or parameters
        /// throws ArgumentNullException.
        /// </summary>
        internal void Execute(string method, string parameters, IContentFormatter contentFormatter, Action<ResponseContext, object> completionAction, IOperationProgress progress, object cookie)
        {
            if (String.IsNullOrEmpty(method) || String.IsNullOrEmpty(parameters))
            {
                throw new ArgumentNullException();
            }

            // Process-wide ServicePointManager settings, set again on each call.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.ServerCertificateValidationCallback = RemoteCertificateValidation;
            // _url and parameters are joined as they are, so the separator between them must be in
            // one of them.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url + parameters);
            if (contentFormatter != null)
            {
                // Without buffering, ContentLength must be set before the stream opens and must
                // match what the formatter writes.
                request.AllowWriteStreamBuffering = false;
                request.ContentLength = contentFormatter.ContentLength;
                request.ContentType = contentFormatter.ContentType;
            }
            request.CookieContainer = new CookieContainer();
            request.Credentials = CredentialCache.DefaultCredentials;
            ServicePointManager.CheckCertificateRevocationList = true;

            var state = new RequestState { Method = method, Request = request, Formatter = contentFormatter, Cookie = cookie, Progress = progress, 
                                           CompletionAction = completionAction };

            request.Method = method;

            if (!String.IsNullOrEmpty(_authInfo))
            {
                request.Headers["Authorization"] = "Basic " + _authInfo;
            }

            // Without a formatter there is no body, so the response is requested directly.
            if (contentFormatter == null)
            {
                request.BeginGetResponse(ReadCallback, state);
            }
            else
            {
                request.BeginGetRequestStream(WriteCallback, state);
            }
        }

        /// <summary>
        /// Only a certificate with no SSL policy errors is accepted.
        /// </summary>
        private static bool RemoteCertificateValidation(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslpolicyerrors)
        {
            return sslpolicyerrors == SslPolicyErrors.None;
        }

        public void Post(string parameters, IContentFormatter request, Action<ResponseContext, object> completionAction, IOperationProgress progress, object cookie = null)
        {
            Execute(Method.Post, parameters, request, completionAction, progress, cookie);
        }

        /// <summary>
        /// GET and HEAD pass a null formatter, so no body is written.
        /// </summary>
        public void Get(string parameters, Action<ResponseContext, object> completionAction, IOperationProgress progress, object cookie = null)
        {
            Execute(Method.Get, parameters, null, completionAction, progress, cookie);
        }

        public void Head(string parameters, Action<ResponseContext, object> completionAction, IOperationProgress progress, object cookie = null)
        {
            Execute(Method.Head, parameters, null, completionAction, progress, cookie);
        }

        /// <summary>
        /// The request stream is closed by the using block before the response is requested.
        /// Failures while opening or writing end in Complete with the exception, so the completion
        /// action still runs.
        /// </summary>
        private void WriteCallback(IAsyncResult asyncResult)
        {
            var state = (RequestState)asyncResult.AsyncState;
            WebRequest request = state.Request;
            IContentFormatter formatter = state.Formatter;
            try
            {
                request.ContentType = formatter.ContentType;
                using (Stream postStream = request.EndGetRequestStream(asyncResult))
                {
                    formatter.Write(postStream, state.Progress);
                }
                request.BeginGetResponse(ReadCallback, state);
            }
            catch(Exception ex)
            {
                state.Complete(new ResponseContext(ex));
            }
         }

        /// <summary>
        /// Places a server-given file name in the temp folder, or falls back to a new temp file.
        /// With temp "C:\Temp\", "dir\report.pdf" becomes "C:\Temp\report.pdf", whose directory
        /// matches and is returned. ".." resolves to "C:\", whose directory is not the temp folder,
        /// so GetTempFileName is used.
        /// </summary>
        private static string AttachmentPath(string fileName)
        {
            string name = String.IsNullOrEmpty(fileName) ? null : Path.GetFileName(fileName);
            if (String.IsNullOrEmpty(name))
                return Path.GetTempFileName();
            // The trailing separator is trimmed because GetDirectoryName returns a folder without
            // one, and the two are compared as strings.
            string tempFolder = Path.GetFullPath(Path.GetTempPath()).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(Path.Combine(tempFolder, name));
            // Any resolved path whose parent is not exactly the temp folder falls back to a new
            // temp file.
            if (!String.Equals(Path.GetDirectoryName(fullPath), tempFolder, StringComparison.OrdinalIgnoreCase))
                return Path.GetTempFileName();
            return fullPath;
        }

        /// <summary>
        /// Copies in 8192-byte chunks until Read returns 0.
        /// </summary>
        private static void CopyStream(Stream input, Stream output)
        {
            int count;
            var buffer = new byte[8192];
            while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                output.Write(buffer, 0, count);

        }

        private static void ReadCallback(IAsyncResult asyncResult)
        {
            var state = (RequestState)asyncResult.AsyncState;
            WebRequest request = state.Request;
            try
            {
                // Error status codes make EndGetResponse throw a WebException, which ends in the
                // catch.
                using (var response = (HttpWebResponse)request.EndGetResponse(asyncResult))
                {
                    var responseContext = new ResponseContext(response);
                    // HEAD responses have no body to read.
                    if (state.Method != Method.Head)
                    {
                        using (Stream stream = response.GetResponseStream())
                        {
                            if (stream != null)
                            {
                                string contentType = responseContext.ContentType;
                                // Exact comparison: only that exact content type is read as text.
                                if (contentType == "application/json")
                                {
                                    using (var reader = new StreamReader(stream))
                                    {
                                        responseContext.AsString = reader.ReadToEnd();
                                    }
                                }
                                else if (responseContext.HasAttachment)
                                {
                                    string responseFile = AttachmentPath(responseContext.FileName);
                                    // File.Create overwrites a file of the same name left by an
                                    // earlier download.
                                    using (FileStream output = File.Create(responseFile))
                                        CopyStream(stream, output);
                                    // The caller gets the saved file's path in AsString, not its
                                    // contents.
                                    responseContext.AsString = responseFile;
                                }
                            }
                        }
                    }
                    state.Complete(responseContext);
                }

            }
            catch(Exception ex)
            {
                state.Complete(new ResponseContext(ex));
            }
        }

    }
}

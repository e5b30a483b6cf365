/*
 * Sends HTTP requests asynchronously to a base URL plus a parameter string, with an optional Basic
 * Authorization header. Execute builds an HttpWebRequest and packs it, the body formatter, the
 * progress callback, the cookie and the completion action into a RequestState. A request without a
 * body goes straight to BeginGetResponse; one with a body goes through BeginGetRequestStream to
 * WriteCallback, which writes the body and chains into ReadCallback. ReadCallback reads JSON
 * bodies into a string or saves attachments to the temp folder, and every path, success or
 * exception, ends in one RequestState.Complete call.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Net.Security;

using System.Web.Script.Serialization;

namespace Calrinix.Cloud.Rest {
    public sealed class Client {
        private readonly string _url;
        /// <summary>
        /// Base64 of "user:password" from the three-argument constructor; null with the URL-only
        /// constructor, which leaves the Authorization header off.
        /// </summary>
        private readonly string _authInfo;
        public Client(string url) {
            _url = url;
        }
        public Client(string url, string userName, string userPassword)
            : this(url) {
            var authString = userName + ":" + userPassword;
            // Bytes come from Encoding.Default, so non-ASCII characters depend on that encoding;
            // e.g. "ab" and "cd" give "ab:cd", sent as "Basic YWI6Y2Q=".
            _authInfo = Convert.ToBase64String(Encoding.Default.GetBytes(authString));
        }
        public void Cleanup() {
        }

        /// <summary>
        /// Returns as soon as the asynchronous operation has started; the result arrives later
        /// through the callbacks and RequestState.Complete. Null or empty method or parameters
        /// throws ArgumentNullException before anything is sent.
        /// </summary>
        internal void Execute(string method, string parameters, IContentFormatter contentFormatter, Action<ResponseContext, object> completionAction, Action<long> written, object cookie) {
            if (string.IsNullOrEmpty(method) ||
                string.IsNullOrEmpty(parameters)) {
                throw new ArgumentNullException();
            }
            // These ServicePointManager settings are static and affect every request in the
            // process, and they are set again on each call.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(
                RemoteCertificateValidation);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url + parameters);
            if (contentFormatter != null) {
                // With write buffering off the length must be known before the stream is opened,
                // so ContentLength must equal the bytes the formatter's Write produces.
                request.AllowWriteStreamBuffering = false;
                request.ContentLength = contentFormatter.ContentLength;
                request.ContentType = contentFormatter.ContentType;
            }
            request.CookieContainer = new CookieContainer();
            request.Credentials = CredentialCache.DefaultCredentials;

            ServicePointManager.CheckCertificateRevocationList = true;
            var requestState = new RequestState()
                                    {
                                         Method = method,
                                         Request = request,
                                         Formatter = contentFormatter,
                                         Cookie = cookie,
                                         Progress = written,
                                         CompletionAction = completionAction
                                     };
            request.Method = method;
            if (!string.IsNullOrEmpty(_authInfo)) {
                request.Headers["Authorization"] = "Basic " + _authInfo;
            }
            // The body decides the route: without a formatter there is nothing to write, so the
            // response is requested at once.
            if (contentFormatter == null) {
                request.BeginGetResponse(ReadCallback, requestState);
            } else {
                request.BeginGetRequestStream(WriteCallback, requestState);
            }
        }
        /// <summary>
        /// Accepts the server certificate only when the chain and name checks report no SSL policy
        /// errors.
        /// </summary>
        private static bool RemoteCertificateValidation(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslpolicyerrors) {
            return sslpolicyerrors == SslPolicyErrors.None;
        }
        /// <summary>
        /// Passing a null formatter here takes the no-body route in Execute.
        /// </summary>
        public void Post(string parameters, IContentFormatter request, Action<ResponseContext, object> completionAction, Action<long> written, object cookie = null) {
            Execute(Method.Post, parameters, request, completionAction, written, cookie);
        }
        public void Put(string parameters, IContentFormatter request, Action<ResponseContext, object> completionAction, Action<long> written, object cookie = null) {
            Execute(Method.Put, parameters, request, completionAction, written, cookie);
        }
        /// <summary>
        /// GET and HEAD always pass a null formatter, so no body is ever written for them.
        /// </summary>
        public void Get(string parameters, Action<ResponseContext, object> completionAction, Action<long> written, object cookie = null) {
            Execute(Method.Get, parameters, null, completionAction, written, cookie);
        }
        public void Head(string parameters, Action<ResponseContext, object> completionAction, Action<long> written, object cookie = null) {
            Execute(Method.Head, parameters, null, completionAction, written, cookie);
        }
        /// <summary>
        /// Runs when the request stream is ready. The stream is disposed before BeginGetResponse,
        /// since the body must be closed before the response can be read. Any exception, from
        /// opening the stream or from Write, completes the request with an error context, so the
        /// completion action still runs once.
        /// </summary>
        private void WriteCallback(IAsyncResult asyncResult) {
            RequestState requestState = (RequestState)asyncResult.AsyncState;
            WebRequest webRequest = requestState.Request;
            IContentFormatter contentFormatter = requestState.Formatter;
            try {
                webRequest.ContentType = contentFormatter.ContentType;
                using (Stream postStream = webRequest.EndGetRequestStream(asyncResult)) {
                    contentFormatter.Write(postStream, requestState.Progress);
                }
                webRequest.BeginGetResponse(ReadCallback, requestState);
            } catch (Exception ex) {
                requestState.Complete(new ResponseContext(ex));
            }
        }

        /// <summary>
        /// Copies in 8192-byte chunks until Read returns 0; a 20000-byte body takes reads of 8192,
        /// 8192 and 3616 bytes.
        /// </summary>
        private static void CopyStream(Stream input, Stream output) {
            int count;
            var buffer = new byte[8192];
            while ((count = input.Read(buffer, 0, buffer.Length)) > 0) {
                output.Write(buffer, 0, count);
            }
        }

        /// <summary>
        /// EndGetResponse throws a WebException for failed connections and for error status codes,
        /// and those end in the catch with an error context.
        /// </summary>
        private static void ReadCallback(IAsyncResult asyncResult) {
            RequestState requestState = (RequestState)asyncResult.AsyncState;
            WebRequest webRequest = requestState.Request;

            try {
                using (var httpWebResponse = (HttpWebResponse)webRequest.EndGetResponse(asyncResult)) {
                    ResponseContext responseContext = new ResponseContext(httpWebResponse);
                    // HEAD responses carry no body, so only the status and headers reach the
                    // context.
                    if (requestState.Method != Method.Head) {
                        using (Stream responseStream = httpWebResponse.GetResponseStream()) {
                            if (responseStream != null) {
                                string type = responseContext.ContentType;
                                // The content type is compared exactly, so only that exact string
                                // is read as text; other types without an attachment leave
                                // AsString unset.
                                if (type == "application/json") {
                                    using (var reader = new StreamReader(responseStream)) {
                                        responseContext.AsString = reader.ReadToEnd();
                                    }
                                } else if (responseContext.HasAttachment) {
                                    var fileName = responseContext.FileName;
                                    if (!string.IsNullOrEmpty(fileName)) {
                                        // Keeps only the last segment of the server's name, e.g.
                                        // "dir/report.pdf" becomes "report.pdf".
                                        fileName = Path.GetFileName(fileName);
                                    }
                                    // With no usable name, GetTempFileName creates a unique empty
                                    // file; otherwise File.Create below overwrites any file of
                                    // that name in the temp folder.
                                    fileName = string.IsNullOrEmpty(fileName) ?
                                                        Path.GetTempFileName() : Path.Combine(Path.GetTempPath(), fileName);
                                    using (var fileStream = File.Create(fileName)) {
                                        CopyStream(responseStream, fileStream);
                                    }
                                    // For attachments AsString holds the saved file's path, not
                                    // its contents.
                                    responseContext.AsString = fileName;
                                }
                            }
                        }
                    }
                    requestState.Complete(responseContext);
                }
            } catch (Exception ex) {
                requestState.Complete(new ResponseContext(ex));
            }
        }
    }
}

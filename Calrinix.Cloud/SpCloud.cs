/*
 * Implements ICloudStore over a REST client. BeginUpload posts a multipart body with the record's
 * fields and its file to "records". BeginUpdate sends a url-encoded note with PUT to
 * "records/{id}". Each Begin call creates an Operation, hands it to the client as the cookie and
 * returns it. The matching completion handler then reads the reply, sets the result and completes
 * the operation, which wakes End and runs the caller's callback. The End methods return the record
 * id or true, or throw.
 */
using Calrinix.Cloud.Rest;
using System;
using System.Globalization;
using System.Net;
using System.Web.Script.Serialization;

namespace Calrinix.Cloud
{
    public class SpCloud : ICloudStore
    {
        /// <summary>
        /// Uses the built-in service address. Both tokens go into every request body.
        /// </summary>
        public SpCloud(string partnerToken, string clientToken)
            : this(partnerToken, clientToken, "https://api.upload-service.example/")
        {
        }

        /// <summary>
        /// The service at the given base address (ending in '/').
        /// </summary>
        public SpCloud(string partnerToken, string clientToken, string url)
        {
            _client = new Client(url);
            _partnerToken = partnerToken;
            _clientToken = clientToken;
        }

        #region ICloudStore Members

        /// <summary>
        /// This is the JSON reply's data object, and JavaScriptSerializer fills it by field name.
        /// On success, id is read. On failure, status, name and message build the exception.
        /// </summary>
        [Serializable]
        internal class SpResponseData
        {
            public string name;
            public string message;
            public int status;
            public string id;
        }

        /// <summary>
        /// This is the top-level reply. A missing data object is treated as an empty response.
        /// </summary>
        [Serializable]
        internal class SpResponse
        {
            public bool success;
            public SpResponseData data;
        }

        public IAsyncResult BeginUpload(ref RecordItem item, AsyncCallback callback, IProgress progress)
        {
            var result = new Operation<string>(callback);

            // Fixed 24-hour format, Gregorian with ':' whatever the current culture.
            string startTime = item.StartTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            //select[@fields]	required	- supported fields "partner", "user", "source", "channel","start", "duration", "call_dir", "phonefrom", "phoneto", "namefrom", "nameto","rec_byoper", "note"
            var formatter = new MultipartFormDataFormatter();
            // Tokens, the start time and the direction are sent whole. Text fields are passed
            // through Truncate at 64, and the note at 1024. Parts go out in this Add order, with
            // the file last.
            formatter.Add(new MultipartFormData("partner", _partnerToken, int.MaxValue));
            formatter.Add(new MultipartFormData("user", _clientToken, int.MaxValue));
            formatter.Add(new MultipartFormData("source", item.Source, 64));
            formatter.Add(new MultipartFormData("channel", item.Channel, 64));
            formatter.Add(new MultipartFormData("start", startTime, int.MaxValue));
            formatter.Add(new MultipartFormData("duration", item.Duration));
            formatter.Add(new MultipartFormData("call_dir", item.Direction.GetString(), int.MaxValue));
            formatter.Add(new MultipartFormData("phonefrom", item.PhoneFrom, 64));
            formatter.Add(new MultipartFormData("phoneto", item.PhoneTo, 64));
            formatter.Add(new MultipartFormData("namefrom", item.NameFrom, 64));
            formatter.Add(new MultipartFormData("nameto", item.NameTo, 64));
            // The flag goes out as the integer 1 or 0.
            formatter.Add(new MultipartFormData("rec_byoper", item.RecordByOperator ? 1 : 0));
            formatter.Add(new MultipartFormData("note", item.Note, 1024));
            // The file's size is read here, so a missing file throws from BeginUpload itself
            // before anything is posted.
            formatter.Add(new MultipartFile(item.FileName, "file"));

            long bytesWritten = 0;
            // The total is taken once, before sending, as the fixed denominator for progress.
            var _len  = formatter.ContentLength;
            _client.Post("records", formatter, InternalUploadCompleted,
                updated =>
                {
                    bytesWritten += updated;
                    // The fraction is scaled twice. For 50,000 of 200,000 bytes, 0.25 × 100 gives
                    // 25, and × 100 gives 2500. Full upload therefore gives 10000.
                    int p = ((int)(((double)bytesWritten / (double)_len) * 100)) * 100;
                    progress.Step(p);
                },
                result);

            return result;
        }

        /// <summary>
        /// This receives the operation back as its cookie and always sets a result before
        /// completing it.
        /// </summary>
        void InternalUploadCompleted(ResponseContext response, object cookie)
        {
            IAsyncOperation<string> result = cookie as IAsyncOperation<string>;

            // If either argument is missing, no operation is completed here.
            if (result == null || response == null) return;
            // The null default is what End returns on paths that complete without an exception or
            // an id.
            result.SetResult(null);

            WebException webException = response.Exception as WebException;
            // An HTTP error status arrives as a WebException with ProtocolError and carries the
            // server's response.
            if (webException != null && webException.Status == WebExceptionStatus.ProtocolError)
            {
                var r = webException.Response as HttpWebResponse;
                if (r != null)
                {
                    var code = r.StatusCode;
                    // For 401 and 403, the operation completes without an exception, so EndUpload
                    // returns null instead of throwing.
                    if (code == HttpStatusCode.Unauthorized || code == HttpStatusCode.Forbidden)
                    {
                        result.Complete(null);
                        return;
                    }
                }

                // Other HTTP errors are rethrown unchanged by End, because Operation maps no
                // ProtocolError.
                result.Complete(webException);
                return;
            }

            // A failed request, or a reply that is no JSON, has no body to parse.
            if (response.Exception != null || response.AsString == null)
            {
                // A transport error is passed through for Operation to map. A missing body becomes
                // an "Empty response" CloudException.
                result.Complete(response.Exception ?? new CloudException("Empty response"));
                return;
            }
            var jsresult = new JavaScriptSerializer().Deserialize<SpResponse>(response.AsString);

            // An unparseable-to-object reply and a reply without data are both reported as empty.
            if (jsresult == null || (jsresult != null && jsresult.data == null))
            {
                result.Complete(new CloudException("Empty response"));
                return;
            }

            // After this Complete, the code falls through. SetResult still runs, but the second
            // Complete returns false and changes nothing, so End throws this CloudException.
            if (!jsresult.success)
            {
                var data = jsresult.data;
                result.Complete(new CloudException(data.status, string.Format("{0}: {1}", data.name, data.message)));
            }

            result.SetResult(jsresult.data != null ? jsresult.data.id : null);
            // response.Exception is null on this path, so End returns the id.
            result.Complete(response.Exception);
        }

        public string EndUpload(IAsyncResult asyncResult)
        {
            var r = asyncResult as IAsyncOperation<string>;
            // The interface check gives an ArgumentException early, and End itself requires the
            // concrete AsyncOperation<string>.
            if (!(asyncResult is IAsyncOperation<string>)) throw new ArgumentException();

            return r.End(asyncResult);
        }

        //"PUT /records/id 
        //string	id	required	-
        //string	partner	required	-
        //string	user	required	-
        //string	note	required	-"
        public IAsyncResult BeginUpdate(string id, ref RecordItem item, AsyncCallback callback)
        {
            // The result is true only once the service reports success.
            var result = new Operation<bool>(callback);

            // The update body carries both tokens whole and the note cut at 1024.
            var formatter = new UrlencodedDataFormatter();
            formatter.Add("partner", _partnerToken);
            formatter.Add("user", _clientToken);
            formatter.Add("note", item.Note, 1024);
           
            // The id is appended unescaped. The progress action does nothing, and this formatter
            // reports no bytes anyway.
            _client.Put("records/" + id, formatter, InternalUpdateCompleted,
                updated =>
                {
                },
                result);

            return result;

        }

        void InternalUpdateCompleted(ResponseContext response, object cookie)
        {
            IAsyncOperation<bool> result = cookie as IAsyncOperation<bool>;

            if (result == null || response == null) return;
            // The false default is what EndUpdate returns for 401 and 403.
            result.SetResult(false);

            WebException webException= response.Exception as WebException;
            if (webException != null && webException.Status == WebExceptionStatus.ProtocolError)
            {
                var r = webException.Response as HttpWebResponse;
                if (r != null)
                {
                    var code = r.StatusCode;
                    // Here, End yields false without an exception.
                    if (code == HttpStatusCode.Unauthorized || code == HttpStatusCode.Forbidden)
                    {
                        result.Complete(null);
                        return;
                    }
                }
            }

            // Other failures, and a reply that is no JSON, complete with the error: there is no
            // body to parse.
            if (response.Exception != null || response.AsString == null)
            {
                // HTTP errors other than 401 and 403 fall through to this branch and complete with
                // their WebException.
                result.Complete(response.Exception ?? new CloudException("Empty response"));
                return;
            }
            var jsresult = new JavaScriptSerializer().Deserialize<SpResponse>(response.AsString);

            if (jsresult == null || (jsresult != null && jsresult.data == null))
            {
                result.Complete(new CloudException("Empty response"));
                return;
            }

            // As in the upload handler, the later SetResult and Complete cannot override this
            // failure, so End throws the CloudException.
            if (!jsresult.success)
            {
                var data = jsresult.data;
                result.Complete(new CloudException(data.status, string.Format("{0}: {1}", data.name, data.message)));
            }

            result.SetResult(true);
            result.Complete(response.Exception);
        }

        public bool EndUpdate(IAsyncResult asyncResult)
        {
            var r = asyncResult as IAsyncOperation<bool>;
            // Only IAsyncOperation<bool> results, such as those from BeginUpdate, are accepted.
            if (!(asyncResult is IAsyncOperation<bool>)) throw new ArgumentException();

            return r.End(asyncResult);
        }

        #endregion

        private Client _client;
        private string _partnerToken;
        private string _clientToken;
    }
}

/*
 * Wraps the outcome of one HTTP exchange. It holds either a response's content type, raw charset
 * part and headers, with any attachment name, or the exception that ended the request. AsString is
 * left for the caller to fill.
 */
using System;
using System.Linq;
using System.Net;

namespace Calrinix.Cloud.Rest
{
    public class ResponseContext
    {
        public ResponseContext(HttpWebResponse response)
        {
            var contentParts = response.ContentType.Split(';');

            ContentType = contentParts.Length == 0 ? string.Empty : contentParts[0];
            // The second part is kept raw. For example, "application/json; charset=utf-8" gives
            // ContentType "application/json" and Encoding " charset=utf-8", with the leading space
            // and key.
            Encoding = contentParts.Length > 1 ? contentParts[1] : string.Empty;
            ParseHeaders(response.Headers);
        }
        
        /// <summary>
        /// Built this way, every property except Exception stays null or false.
        /// </summary>
        public ResponseContext(Exception exception)
        {
            Exception = exception;
        }
        
        public string ContentType { get; set; }
        public string Encoding { get; set; }
        public WebHeaderCollection Headers { get; set; }
        public string AsString { get; set; }
        public Exception Exception { get; private set; }
        public bool HasAttachment { get; private set; }
        public string FileName { get; private set; }
        
        private void ParseHeaders(WebHeaderCollection headers)
        {
            Headers = headers;

            var contentDispositionHeader = headers["Content-Disposition"];

            if (!string.IsNullOrEmpty(contentDispositionHeader))
            {
                var parts = contentDispositionHeader.Split(';');

                // The first part is compared exactly, ignoring case, without trimming.
                HasAttachment = string.Equals("attachment", parts[0], StringComparison.OrdinalIgnoreCase);

                if (parts.Length > 1 && !string.IsNullOrEmpty(parts[1]))
                {
                    string name = null;

                    // Each parameter after the first ';' is split at its first '='; the value of the
                    // filename parameter, wherever it stands, is the name.
                    name = parts.Skip(1).Select(value => value.Split(new[] { '=' }, 2))
                        .Where(pair => pair.Length == 2 && pair[0].Trim() == "filename").Select(pair => pair[1].Trim()).FirstOrDefault();
                    if (!string.IsNullOrEmpty(name))
                    {
                        // For example, "attachment; filename=\"rec.wav\"" gives HasAttachment true
                        // and FileName rec.wav, with the quotes removed.
                        FileName = name.Replace("\"", "");
                    }
                }
            }
        }
    }
}

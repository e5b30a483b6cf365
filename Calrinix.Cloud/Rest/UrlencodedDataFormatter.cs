/*
 * Builds an application/x-www-form-urlencoded body by joining name=value pairs with '&' and
 * percent-escaping each value. At least one Add must precede ContentLength or Write, since both
 * encode the accumulated string.
 */
using System;
using System.IO;
using System.Text;

namespace Calrinix.Cloud.Rest
{
    public class UrlencodedDataFormatter : IContentFormatter
    {
        private string _content = null;
        
        public long ContentLength
        {
            get
            {
                // This counts UTF-8 bytes after escaping, so it matches what Write sends.
                return Encoding.UTF8.GetBytes(_content).Length;
            }
        }

        public string ContentType
        {
            get
            {
                return "application/x-www-form-urlencoded";
            }
        }

        public void Write(Stream stream, Action<long> bytesWritten)
        {
            byte[] buf = Encoding.UTF8.GetBytes(_content);
            // Unlike the multipart formatter, this never calls bytesWritten.
            stream.Write(buf, 0, buf.Length);
        }

        public void Add(string name, string value, int truncateAt = int.MaxValue)
        {
            // The first pair gets no separator, so the result is, for example, "a=1&b=2".
            if (_content != null)
                _content += "&";

            _content += name + "=" + Uri.EscapeDataString(value.Truncate(truncateAt));
        }
    }
}

/*
 * Assembles a multipart/form-data body. Each added part, in order, is preceded by a boundary line,
 * and a closing boundary ends the body. ContentLength repeats that layout arithmetically, so it
 * equals the bytes Write emits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Calrinix.Cloud.Rest
{
    public class MultipartFormDataFormatter : IContentFormatter
    {
        public string ContentType { get; private set; }
        public long ContentLength
        {
            get
            {
                // For a boundary of B characters, the header is B+6 bytes and the trailer B+8. Two
                // parts of 10 and 20 bytes therefore give (B+8) + 2(B+6) + 30.
                long length = _trailer.Length;
                foreach (var item in _items)
                {
                    length += _header.Length + item.ContentLength;
                }

                return length;
            }
        }

        public List<IMultipartItem> _items = new List<IMultipartItem>();

        private readonly byte[] _header;
        private readonly byte[] _trailer;

        public MultipartFormDataFormatter()
        {
            // The boundary is thirty dashes followed by the current tick count in hex. One value
            // is used for the header, for both separators and for the trailer.
            var boundary = "------------------------------" + DateTime.Now.Ticks.ToString("x");
            ContentType = "multipart/form-data; boundary=" + boundary;
            _header = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
            _trailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
        }

        public void Add(IMultipartItem item)
        {
            _items.Add(item);
        }

        public void Write(Stream stream, Action<long> bytesWritten)
        {
            foreach (var item in _items)
            {
                stream.Write(_header, 0, _header.Length);
                bytesWritten(_header.Length);

                item.Write(stream, bytesWritten);
            }

            stream.Write(_trailer, 0, _trailer.Length);
            bytesWritten(_trailer.Length);
        }
    }
}

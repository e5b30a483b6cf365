/*
 * Builds the parts of a multipart/form-data body. A file part writes an ASCII header with the
 * field name and bare file name, then streams the file in 64 KiB chunks. A text part writes its
 * header and value as one UTF-8 block. Each part knows its byte length up front, which
 * MultipartFormDataFormatter sums into the body length.
 */
using System;
using System.IO;
using System.Text;

namespace Calrinix.Cloud.Rest
{
    public class MultipartFile : IMultipartItem
    {
        public long ContentLength
        {
            get { return _contentLength;}
        }

        public MultipartFile(string filePath, string partName)
        {
            _filePath = filePath;
            _partName = partName;

            string filePathWithoutDirectories = Path.GetFileName(filePath);
            FileInfo fi = new FileInfo(filePath);
            // Encoding.ASCII turns non-ASCII characters of the file name into '?', so such names
            // reach the server altered.
            _contentDisposition = Encoding.ASCII.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", partName, filePathWithoutDirectories));
            // The file size is read here, so the file must exist now and must not change size
            // before Write. Otherwise the stated length and the bytes written differ.
            _contentLength = _contentDisposition.Length + fi.Length;
        }

        public void Write(Stream stream, Action<long> bytesWritten)
        {
            stream.Write(_contentDisposition, 0, _contentDisposition.Length);
            bytesWritten(_contentDisposition.Length);
            // Progress is reported once for the header and then once per chunk read, so the
            // reports add up to ContentLength.
            using (FileStream fileStream = new FileStream(_filePath, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[65536];

                int read;
                while ((read = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    stream.Write(buffer, 0, read);
                    bytesWritten(read);
                }
            }
        }

        private string _filePath;
        private string _partName;
        private byte[] _contentDisposition;
        private long _contentLength;
    }

    public class MultipartFormData : IMultipartItem
    {
        private long _contentLength;

        public long ContentLength
        {
            get { return _contentLength; }
        }

        /// <summary>
        /// The integer is turned into text with ToString and is passed no limit.
        /// </summary>
        public MultipartFormData(string name, int value) : this(name, value.ToString(), int.MaxValue) { }

        public MultipartFormData(string name, string value, int truncateAt = int.MaxValue)
        {
            // The length is counted in UTF-8 bytes after Truncate, so a 3-character Cyrillic value
            // adds 6 bytes.
            _data = Encoding.UTF8.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", name, value.Truncate(truncateAt)));
            _contentLength = _data.Length;
        }

        public void Write(Stream stream, Action<long> bytesWritten)
        {
            stream.Write(_data, 0, _data.Length);
            bytesWritten(_data.Length);
        }

        private byte[] _data;
    }
}

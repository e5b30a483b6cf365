/*
 * Body writers push bytes to a stream and report each chunk's size through the callback. A
 * formatter also states its content type and total length.
 */
using System;
using System.IO;

namespace Calrinix.Cloud.Rest
{
    public interface IContentFormatter
    {
        void Write(Stream stream, Action<long> bytesWritten);

        string ContentType { get; }
        long ContentLength { get; }
    }

    public interface IMultipartItem
    {
        long ContentLength { get; }
        void Write(Stream stream, Action<long> bytesWritten);
    }
}

/*
 * Describes content written to a stream with a progress object, plus its type and length.
 */
using System.IO;

namespace Calrinix.Transcription.Rest
{
	public interface IContentFormatter
	{
		void Write ( Stream stream, IOperationProgress progress );
		string ContentType { get; }
		long ContentLength { get; }
	}
}

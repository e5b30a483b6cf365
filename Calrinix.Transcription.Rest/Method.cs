/*
 * Holds four HTTP method names as uppercase string constants, spelled as they are sent.
 */
namespace Calrinix.Transcription.Rest
{
	// Some constants
	public static class Method
	{
		public const string Post		= "POST";
		public const string Get			= "GET";
		public const string Head		= "HEAD";
		public const string Delete		= "DELETE";
	}
}

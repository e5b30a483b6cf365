namespace Calrinix.Transcription.Rest
{
	/// <summary>
	/// Progress sink that a request body reports its writing to.
	/// </summary>
	public interface IOperationProgress
	{
		/// <summary>Told each time more of the body was written: the bytes written since the last call.</summary>
		void Step(long bytesWritten);
	}
}

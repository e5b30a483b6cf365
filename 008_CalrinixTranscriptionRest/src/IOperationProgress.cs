namespace Calrinix.Transcription.Rest
{
	/// <summary>
	/// Progress sink that a request body reports its writing to.
	/// </summary>
	public interface IOperationProgress
	{
	}
}

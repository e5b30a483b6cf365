using System.Runtime.CompilerServices;

// The transcription provider cancels orders with the client's DELETE requests.
[assembly: InternalsVisibleTo("SkypeRecorder.Core")]

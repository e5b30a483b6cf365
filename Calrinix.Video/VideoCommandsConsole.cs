namespace Calrinix.Video
{
    /// <summary>
    /// The words the video recorder (LanteNor) and its host say to each other over its standard
    /// input and output: the commands it takes and the answers it gives, one a line.
    /// </summary>
    public static class VideoCommandsConsole
    {
        public const string CommandGetState = "GetState";
        public const string CommandStartTask = "StartTask";
        public const string CommandStopRecording = "StopRecording";
        public const string CommandGetStartVideoTime = "GetStartVideoTime";
        public const string CommandExit = "Exit";

        public const string AnswerStateReady = "STATE: READY";
        public const string AnswerStateRecordingNow = "STATE: RECORDING";
        /// <summary>Ends the session; no other answer equals it.</summary>
        public const string AnswerExit = "BYE";
        public const string AnswerCommandUnknown = "UNKNOWN COMMAND";
        /// <summary>Followed directly by the start time as DateTime.ToBinary().</summary>
        public const string AnswerStartVideoTime = "START VIDEO TIME: ";
        public const string AnswerGetLogMessages = "LOG MESSAGES:";
        public const string AnswerEndOfLogMessages = "END OF LOG MESSAGES";
        public const string AnswerException = "EXCEPTION:";
    }
}

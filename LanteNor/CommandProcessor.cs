/*
 * Reads text commands from standard input line by line, runs each through DoCommand against
 * VideoRecorder and writes the answer back, keeping a transcript of both. DoCommand splits a line
 * with ParseInputCommand, maps the name case-insensitively through CommandDictionary, then
 * dispatches on it. The loop ends when an answer equals AnswerExit, which Exit returns after
 * stopping any recording, or when a command throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Calrinix.Video;
using Calrinix.Video.DrShow;

namespace LanteNor
{
    public static class CommandProcessor
    {
        /// <summary>
        /// Maps upper-cased names to their canonical spelling so getstate, GETSTATE and GetState
        /// reach the same case. StartTask and GetLogMessages are not listed, so they match only
        /// with exact case.
        /// </summary>
        private static readonly Dictionary<string, string> CommandDictionary;
        /// <summary>
        /// Input lines and answers are appended back to back with no separator, and nothing here
        /// clears it.
        /// </summary>
        private static readonly StringBuilder ConsoleOutput;

        static CommandProcessor()
        {
            CommandDictionary = new Dictionary<string, string>();
            ConsoleOutput = new StringBuilder();

            CommandDictionary.Add("GetState".ToUpper(CultureInfo.InvariantCulture), "GetState");
            CommandDictionary.Add("Exit".ToUpper(CultureInfo.InvariantCulture), "Exit");
            CommandDictionary.Add("StartToFile".ToUpper(CultureInfo.InvariantCulture), "StartToFile");
            CommandDictionary.Add("StopRecording".ToUpper(CultureInfo.InvariantCulture), "StopRecording");
            CommandDictionary.Add("GetStartVideoTime".ToUpper(CultureInfo.InvariantCulture), "GetStartVideoTime");
        }

        public static string ConsoleOutputString
        {
            get { return ConsoleOutput.ToString(); }
        }

        public static void StartProcessor()
        {
            bool exit = false;
            while (!exit)
            {
                // ReadLine returns null once standard input closes; that is taken as Exit, so a
                // running recording is stopped and the loop ends.
                string inputCommand = Console.ReadLine() ?? "Exit";
                ConsoleOutput.Append(inputCommand);

                string outputString = DoCommand(inputCommand);
                // An answer can span several lines, as GetLogMessages does; writing each piece
                // with WriteLine gives every line the console's own line ending.
                string[] lines = outputString.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                foreach (var line in lines)
                {
                    Console.WriteLine(line);
                }
                ConsoleOutput.Append(outputString);
                
                // An exception thrown by DoCommand, such as StartToFile with no file name, is not
                // caught here and also ends the loop, reaching whoever invoked it.
                if (outputString == VideoCommandsConsole.AnswerExit)
                {
                    exit = true;
                }
            }
        }

        public static string DoCommand(string commandString)
        {
            string result;

            // Parsing command string
            string command = ParseInputCommand(commandString, out string commandParams);

            // Preparing command for API
            if (CommandDictionary.ContainsKey(command.ToUpper(CultureInfo.InvariantCulture)))
            {
                // For example, "stoprecording" upper-cases to STOPRECORDING and becomes
                // StopRecording. Names not found pass unchanged to the switch.
                command = CommandDictionary[command.ToUpper(CultureInfo.InvariantCulture)];
            }

            switch (command)
            {
                case "GetState":
                    {
                        result = VideoRecorder.StateString;
                        break;
                    }
                case "GetStartVideoTime":
                    {
                        // ToBinary packs the ticks and Kind into one Int64, written in invariant
                        // culture after the prefix, so the reader can restore it with
                        // DateTime.FromBinary.
                        result = VideoCommandsConsole.AnswerStartVideoTime + VideoRecorder.StartVideoTime.ToBinary().ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case "Exit":
                    {
                        VideoRecorder.StopRecording();
                        result = VideoCommandsConsole.AnswerExit;
                        break;
                    }
                case "StartToFile":
                    {
                        // The whole rest of the line is the path, so spaces in it survive. An
                        // empty parameter makes StartRecording throw after any current recording
                        // is stopped.
                        VideoRecorder.TargetMp4File = commandParams;
                        VideoRecorder.StartRecording();
                        result = VideoRecorder.StateString;
                        break;
                    }
                case "StartTask":
                    {
                        if (commandParams.Contains("%LOCALAPPDATA%"))
                            commandParams = commandParams.ToUpper(CultureInfo.InvariantCulture).Replace("%LOCALAPPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).ToUpper(CultureInfo.InvariantCulture));
                        if (commandParams.Contains("%APPDATA%"))
                            commandParams = commandParams.ToUpper(CultureInfo.InvariantCulture).Replace("%APPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).ToUpper(CultureInfo.InvariantCulture));
                        // The parameter is used as a file: it is deserialized, recording starts
                        // from it, and the file is then deleted.
                        VideoRecorder.StartRecording(VideoRecordingTask.Deserialize(commandParams));
                        File.Delete(commandParams);
                        result = VideoRecorder.StateString;
                        break;
                    }
                case "StopRecording":
                    {
                        VideoRecorder.StopRecording();
                        result = VideoRecorder.StateString;
                        break;
                    }
                case "GetLogMessages":
                    {
                        result = VideoCommandsConsole.AnswerGetLogMessages + Environment.NewLine +
                                 GetLog() + Environment.NewLine +
                                 VideoCommandsConsole.AnswerEndOfLogMessages;
                        break;
                    }
                default:
                    {
                        result = VideoCommandsConsole.AnswerCommandUnknown;
                        break;
                    }
            }

            return result;
        }

        public static string GetLog()
        {
            return VideoRecorder.GetLog();
        }

        public static void ClearLog()
        {
            VideoRecorder.ClearLog();
        }

        /// <summary>
        /// Returns the first space-separated word as the name and the trimmed rest as parameters.
        /// Example: "  StartToFile  C:\a b.mp4 " gives name "StartToFile" and parameters "C:\a
        /// b.mp4". Empty or blank input gives an empty name, which DoCommand answers as unknown.
        /// </summary>
        private static string ParseInputCommand(string command, out string commandParams)
        {
            command = command.Trim();
            commandParams = string.Empty;

            string commandName = string.Empty;
            if (!string.IsNullOrEmpty(command))
            {
                // Parsing command string
                string[] commandPair = command.Split(' ');
                if (commandPair.Length > 0)
                {
                    commandName = commandPair[0];
                    if (commandPair.Length > 1)
                    {
                        // Taking the text after the name, not the second split piece, keeps spaces
                        // inside the parameters.
                        commandParams = command.Substring(commandName.Length);
                    }

                    commandName = commandName.Trim();
                    commandParams = commandParams.Trim();
                }
            }

            return commandName;
        }
    }
}

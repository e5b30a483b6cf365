// Stand-in for the call app's COM API (Skype4COM), which this machine lacks: the object that its
// ProgId names. SendMessage writes each chat message as a line "user<TAB>text" to the file that
// STUB_SKYPE_MESSAGES names (else skype-stand-in-messages.txt in the temporary folder), where a
// test or a user reads it; the call app stand-in shows it with its "messages" command. It is
// compiled into SkypeRecorder.Core, the one assembly that sees the interop interfaces.
using System;
using System.IO;
using System.Runtime.InteropServices;
using SKYPE4COMLib;

namespace Stubs.Skype4Com
{
    [ProgId("Skype4COM.Skype")]
    public class SkypeStandIn : ISkype
    {
        public static string MessagesFile =>
            Environment.GetEnvironmentVariable("STUB_SKYPE_MESSAGES") ?? Path.Combine(Path.GetTempPath(), "skype-stand-in-messages.txt");

        public ChatMessage SendMessage(string Username, string Text)
        {
            File.AppendAllText(MessagesFile, Username + "\t" + Text + Environment.NewLine);
            return null;
        }

        public TAttachmentStatus AttachmentStatus => TAttachmentStatus.apiAttachSuccess;

        public void Attach(int Protocol = 5, bool Wait = true)
        {
        }

        public User CurrentUser => throw new NotSupportedException("Not part of the stand-in.");
        public UserCollection Friends => throw new NotSupportedException("Not part of the stand-in.");
        public UserCollection SearchForUsers(string Target) => throw new NotSupportedException("Not part of the stand-in.");
        public CallCollection ActiveCalls => throw new NotSupportedException("Not part of the stand-in.");
        public Settings Settings => throw new NotSupportedException("Not part of the stand-in.");
        public Client Client => throw new NotSupportedException("Not part of the stand-in.");
    }
}

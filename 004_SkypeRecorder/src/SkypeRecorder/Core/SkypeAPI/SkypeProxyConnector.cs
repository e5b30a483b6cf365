using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Calrinix.Cloud;

namespace SkypeRecorder.Core.SkypeAPI
{
    /// <summary>
    /// A call of a call app: its direction and its participants, by contact id with their names.
    /// </summary>
    public class CallEventArgs : EventArgs
    {
        public CallEventArgs(string source, CallDirection callType, Dictionary<string, string> participants)
        {
            Source = source;
            CallType = callType;
            Participants = participants;
        }

        /// <summary>The call app.</summary>
        public string Source { get; }
        public CallDirection CallType { get; }
        public Dictionary<string, string> Participants { get; }
    }

    /// <summary>
    /// A call whose rule asks the user what to do; the answer is written back into Action.
    /// </summary>
    public class SkypeCallEventArgs : EventArgs
    {
        public SkypeCallEventArgs(CallEventArgs call)
        {
            Call = call;
        }

        public CallEventArgs Call { get; }
        public RuleForRecording Action { get; set; } = RuleForRecording.DoNothing;
    }

    /// <summary>
    /// The connector to the supported call apps: finds their processes and tells when their calls
    /// start and end.
    /// </summary>
    public class SkypeProxyConnector
    {
        private static readonly SkypeProxyConnector Instance = new SkypeProxyConnector();

        public static SkypeProxyConnector GetInstance() => Instance;

        /// <summary>The window the connector's events are raised on.</summary>
        public ISynchronizeInvoke Invoker { get; set; }

        public event ThreadExceptionEventHandler ThreadException;
        public event EventHandler<CallEventArgs> CallFinished;

        public string CurrentSkypeState => "No supported call application is running";
        public bool InACall => false;
        public bool IsSkypeProcessRunning => false;
        public bool IsSkypeAttached => false;
    }
}

/*
 * Drives the connector and the recording model with made-up call-log text. A call's start and end
 * entries go through SkypeProxyConnector.ProcessLogText, which raises CallStarted and
 * CallFinished; depending on the recording rules, this moves RecordingModel between
 * WaitingStartEvent and Recording and leaves a history record. The tests share the history file
 * and LocalSettings.Default, so the constructor resets them each time. Further tests cover how a
 * contact's own rule outranks the defaults, how entries written while the app process was not seen
 * are ignored, and how profile folder patterns are resolved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Calrinix.Cloud;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Data;
using SkypeRecorder.Core.Models;
using SkypeRecorder.Core.SkypeAPI;
using SkypeRecorder.Core.SkypeAPI.SerializeTypes;
using SkypeRecorder.Core.WinAPI;
using Xunit;

namespace CallRecorder.Tests
{
    public class CallRecordingTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this reset runs before every test: a fresh
        /// history file, recording for incoming calls, nothing for outgoing calls, and an output
        /// folder under the test root.
        /// </summary>
        public CallRecordingTests()
        {
            TestFolders.Use();
            File.Delete(HistoryDataSet.FilePath);
            HistoryDataSet.Initialize();
            LocalSettings.Default.ActionForIncomingCall = RuleForRecording.RecordEverything;
            LocalSettings.Default.ActionForOutgoingCall = RuleForRecording.DoNothing;
            LocalSettings.Default.Mp3Folder = Path.Combine(TestFolders.Root, "calls");
            LocalSettings.Default.TempFolderForMediaFiles = LocalSettings.TempFolderForMediaFilesDefault;
            RecordingModel.MinimumFreeSpace = 1;
        }

        /// <summary>A call-log entry as the call app's log holds it, read the way the connector reads it.</summary>
        private static string Log(string callId, string direction, bool ended, params string[] others)
        {
            // The own account "8:live:me" is always the first participant, and each extra
            // "id=name" string is split into an id and a name.
            var people = new[] { "8:live:me=Me" }.Concat(others).Select(p => p.Split('=')).ToList();
            // When ended is false, endTime is an empty string; the first test shows that the
            // connector then treats the call as still going.
            string json = "{\"callId\":\"" + callId + "\",\"startTime\":\"2026-01-02T10:00:00Z\",\"endTime\":\"" + (ended ? "2026-01-02T10:05:00Z" : "") +
                          "\",\"callDirection\":\"" + direction + "\",\"userParticipantId\":\"8:live:me\",\"participantList\":[" +
                          string.Join(",", people.Select(p => "{\"id\":\"" + p[0] + "\",\"displayName\":\"" + p[1] + "\"}")) + "]}";
            // The JSON's length goes in as one character ahead of it, and framing characters go
            // before and after, before the bytes are read back the same way the connector reads
            // them.
            var bytes = Encoding.UTF8.GetBytes("\u00ff\u000fo\"\u0008call-log\"" + (char)json.Length + json + "{\u0001");
            return Serialize.GetLogMessageForEncoding(new MemoryStream(bytes), Encoding.UTF8);
        }

        [Fact]
        public void AnIncomingCallIsRecordedWithItsParticipantsUntilItEnds()
        {
            var connector = SkypeProxyConnector.GetInstance();
            var model = RecordingModel.GetRecordingModel();
            var finished = new List<CallEventArgs>();
            // The handler hands the finished call to SetInSkypeCallState and then calls
            // StopRecording; the later checks on the model's state and the history record depend
            // on this stop having run.
            EventHandler<CallEventArgs> onFinished = (s, e) =>
            {
                finished.Add(e);
                model.SetInSkypeCallState(e);
                model.StopRecording();
            };
            connector.CallFinished += onFinished;
            try
            {
                // A start entry with no end time: under the incoming rule RecordEverything,
                // recording starts and InACall becomes true.
                connector.ProcessLogText("Skype", Log("c-1", "incoming", false, "8:live:alice=Alice", "8:live:bob=Bob"));
                Assert.Equal(RecordingState.Recording, model.RecordingState);
                Assert.True(connector.InACall);

                // The same call id, now with an end time, finishes the call and raises
                // CallFinished.
                connector.ProcessLogText("Skype", Log("c-1", "incoming", true, "8:live:alice=Alice", "8:live:bob=Bob"));
            }
            finally
            {
                // Unsubscribed in finally so that later tests using the connector from GetInstance
                // do not run this handler.
                connector.CallFinished -= onFinished;
            }

            var call = Assert.Single(finished);
            Assert.Equal(CallDirection.In, call.CallType);
            // MyAccount and the participant keys lose their "8:" prefix, and the own account is
            // not among the participants.
            Assert.Equal("live:me", call.MyAccount);
            Assert.Equal(new[] { "live:alice", "live:bob" }, call.Participants.Keys);
            Assert.Equal(RecordingState.WaitingStartEvent, model.RecordingState);
            var record = HistoryDataSet.GetInstance().Records.Single();
            // The record's Account joins the display names, while the file name holds the ids with
            // colons turned into underscores and the participants joined by commas.
            Assert.Equal("Alice, Bob", record.Account);
            Assert.Contains("live_me", Path.GetFileName(record.FullFileName));
            Assert.Contains("live_alice,live_bob", Path.GetFileName(record.FullFileName));
        }

        [Fact]
        public void CallsAreMatchedByIdAndEndOnce()
        {
            var connector = SkypeProxyConnector.GetInstance();
            var started = new List<CallEventArgs>();
            var finished = new List<CallEventArgs>();
            EventHandler<CallEventArgs> onStarted = (s, e) => started.Add(e), onFinished = (s, e) => finished.Add(e);
            // Outgoing calls are set to DoNothing, so events are still raised but the model is
            // expected to stay in WaitingStartEvent.
            LocalSettings.Default.ActionForOutgoingCall = RuleForRecording.DoNothing;
            connector.CallStarted += onStarted;
            connector.CallFinished += onFinished;
            try
            {
                // c-2 arrives already ended with no start seen before, and it raises neither
                // event.
                connector.ProcessLogText("Skype", Log("c-2", "outgoing", true, "8:live:carol=Carol"));
                connector.ProcessLogText("Skype", Log("c-3", "outgoing", false, "8:live:carol=Carol"));
                connector.ProcessLogText("Skype", Log("c-3", "outgoing", true, "8:live:carol=Carol"));
                // A second end entry for c-3 is ignored, so CallFinished fires only once.
                connector.ProcessLogText("Skype", Log("c-3", "outgoing", true, "8:live:carol=Carol"));
            }
            finally
            {
                connector.CallStarted -= onStarted;
                connector.CallFinished -= onFinished;
            }

            Assert.Equal("c-3", Assert.Single(started).CallId);
            Assert.Equal(CallDirection.Out, started[0].CallType);
            Assert.Equal("c-3", Assert.Single(finished).CallId);
            Assert.Equal(RecordingState.WaitingStartEvent, RecordingModel.GetRecordingModel().RecordingState);
        }

        [Fact]
        public void AContactsOwnRuleWinsOverTheDefaultForTheCallsDirection()
        {
            // Only the second contact has its own rule, and that rule is set for incoming calls
            // only.
            var participants = new Dictionary<string, string> { { "live:alice", "Alice" }, { "live:bob", "Bob" } };
            var rule = HistoryDataSet.GetInstance().RecordingRules.NewRecordingRulesRow();
            rule.ContactId = "live:bob";
            rule.RuleForIncoming = RuleForRecording.DoNothing;
            HistoryDataSet.GetInstance().RecordingRules.AddRecordingRulesRow(rule);

            Assert.Equal(RuleForRecording.DoNothing, RecordingModel.RuleFor(new CallEventArgs("Skype", "c", CallDirection.In, "me", participants)));
            // The contact's rule gives DoNothing for an outgoing call too, and the outgoing
            // default is DoNothing as well.
            Assert.Equal(RuleForRecording.DoNothing, RecordingModel.RuleFor(new CallEventArgs("Skype", "c", CallDirection.Out, "me", participants)));
            LocalSettings.Default.ActionForOutgoingCall = RuleForRecording.AskMe;
            // Once the outgoing default is changed, AskMe comes back, so the contact's
            // incoming-only rule does not decide outgoing calls.
            Assert.Equal(RuleForRecording.AskMe, RecordingModel.RuleFor(new CallEventArgs("Skype", "c", CallDirection.Out, "me", participants)));
            participants.Remove("live:bob");
            // With that contact removed, a call of Unknown direction gets RecordEverything, the
            // incoming default set in the constructor.
            Assert.Equal(RuleForRecording.RecordEverything, RecordingModel.RuleFor(new CallEventArgs("Skype", "c", CallDirection.Unknown, "me", participants)));
        }

        [Fact]
        public void CallsWhileTheAppWasSwitchedOffAreNotTakenForLiveOnes()
        {
            // An empty log file under the roaming application data folder, where the connector
            // looks for the call app's log.
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Skype for Desktop", "IndexedDB", "db", "000003.log");
            Directory.CreateDirectory(Path.GetDirectoryName(log));
            File.WriteAllText(log, string.Empty);
            Action<string> append = text => File.AppendAllText(log, text, new UTF8Encoding(false));
            // The call app: a process of its name.
            string app = Path.Combine(TestFolders.Root, "app", "Skype");
            Directory.CreateDirectory(Path.GetDirectoryName(app));
            // A copy of /bin/sleep under the app's name gives a running process with that name;
            // this needs a system that has /bin/sleep.
            File.Copy("/bin/sleep", app, true);
            var connector = SkypeProxyConnector.GetInstance();
            var started = new List<string>();
            EventHandler<CallEventArgs> onStarted = (s, e) => started.Add(e.CallId);
            ProcessMonitor.StartMonitoring(true);
            connector.CallStarted += onStarted;
            LocalSettings.Default.ActionForIncomingCall = RuleForRecording.DoNothing;
            try
            {
                using (var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(app, "60") { UseShellExecute = false }))
                {
                    Func<bool> seen = () => connector.IsSkypeProcessRunning;
                    OnlineServicesTests.WaitFor(seen);
                    System.Threading.Thread.Sleep(1500);
                    // Setting IsSupportedSkype to false makes the connector stop seeing the
                    // process, and c-7 is started and ended in the log while it is not seen.
                    LocalSettings.Default.IsSupportedSkype = false;
                    OnlineServicesTests.WaitFor(() => !seen());
                    append(Log("c-7", "incoming", false, "8:live:dan=Dan") + Log("c-7", "incoming", true, "8:live:dan=Dan"));
                    // After the process is seen again, only c-8's entries are new; started must
                    // end up holding c-8 alone, so c-7 is not replayed as a live call.
                    LocalSettings.Default.IsSupportedSkype = true;
                    OnlineServicesTests.WaitFor(seen);
                    System.Threading.Thread.Sleep(1500);
                    append(Log("c-8", "incoming", false, "8:live:dan=Dan"));
                    OnlineServicesTests.WaitFor(() => started.Count > 0);
                    append(Log("c-8", "incoming", true, "8:live:dan=Dan"));
                    OnlineServicesTests.WaitFor(() => !connector.InACall);
                    // The process would sleep for 60 seconds, so it is killed once the call has
                    // ended.
                    process.Kill();
                }
            }
            finally
            {
                connector.CallStarted -= onStarted;
                // Monitoring stops in finally so it cannot outlive a failed test.
                ProcessMonitor.StopMonitoring();
            }
            Assert.Equal(new[] { "c-8" }, started);
        }

        [Fact]
        public void AppFoldersFollowJsonSettingsPatterns()
        {
            string root = Path.Combine(TestFolders.Root, "profiles");
            Directory.CreateDirectory(Path.Combine(root, "Packages", "MSTeams_8wekyb3d8bbwe"));

            // A component holding "*" is matched against existing folder names, and the backslash
            // in the last component becomes a path separator here.
            Assert.Equal(Path.Combine(root, "Packages", "MSTeams_8wekyb3d8bbwe", "LocalCache", "Microsoft"),
                SkypeProxyConnector.ProfileFolder(root, "Packages", "MSTeams_*", "LocalCache\\Microsoft"));
            // When nothing matches the pattern, the result is null.
            Assert.Null(SkypeProxyConnector.ProfileFolder(root, "Packages", "Other_*", "x"));
            // A root of "%APPDATA%" is expanded to the roaming application data folder.
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Skype for Desktop", "IndexedDB"),
                SkypeProxyConnector.ProfileFolder("%APPDATA%", "Microsoft", "Skype for Desktop", "IndexedDB"));
        }
    }
}

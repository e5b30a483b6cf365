/*
 * Checks the parsers that pull call-log JSON, conversation JSON and participant-list XML out of
 * text read from raw log bytes, and the participant lookups that AggregatedCall builds on them.
 * The parser tests pass a string through ReadLog first, so the parsers see the text that
 * Serialize.GetLogMessageForEncoding produces from UTF-8 bytes. They then check which entries
 * survive: whole ones are kept, and ones that are cut short or lack fields are dropped. The last
 * tests skip the byte step and load entries straight into an AggregatedCall to check how names and
 * ids are shown.
 */
using System.IO;
using System.Linq;
using System.Text;
using SkypeRecorder.Core.SkypeAPI.SerializeTypes;
using Xunit;

namespace CallRecorder.Tests
{
    public class CallLogParserTests
    {
        // Log bytes as the call apps' IndexedDB files hold them, read the way the connector reads them.
        private static string ReadLog(string raw) =>
            Serialize.GetLogMessageForEncoding(new MemoryStream(Encoding.UTF8.GetBytes(raw)), Encoding.UTF8);

        /// <summary>
        /// One whole call entry with two participants, one id starting "8:" and one starting "4:";
        /// its end time is five minutes after its start, and later tests reuse it.
        /// </summary>
        private const string CallJson =
            "{\"callId\":\"c-1\",\"startTime\":\"2026-01-02T10:00:00Z\",\"endTime\":\"2026-01-02T10:05:00Z\",\"callDirection\":\"incoming\"," +
            "\"messageId\":\"42\",\"participantList\":[{\"id\":\"8:live:alice\",\"displayName\":\"Alice\"},{\"id\":\"4:+15550100\",\"displayName\":\"Bob\"}]}";

        [Fact]
        public void CallLogEntriesAreReadFromLogBytes()
        {
            // Junk comes before the first marker, then one whole entry, then a marked entry whose
            // JSON is not valid; only one call is expected back, so a broken entry is skipped and
            // does not fail the whole extraction.
            string message = ReadLog("junk\"\u0008call-log\"\u007f" + CallJson + "\u0001\"\u0008call-log\"{\"callId\":broken}");

            var calls = JsonCall.ExtractRawCallLogFromString(message);

            var call = Assert.Single(calls).Value;
            Assert.Equal("c-1", call.CallId);
            Assert.Equal("incoming", call.CallDirection);
            // The JSON holds MessageId as the string "42", and it comes back as the long 42.
            Assert.Equal(42L, call.MessageId);
            Assert.Equal(5, (call.EndTime.Value - call.StartTime.Value).TotalMinutes);
            Assert.Equal(2, call.ParticipantList.Count);
        }

        [Fact]
        public void CallLogNeedsAllItsMarkers()
        {
            // An entry with its marker but only callId and startTime gives no calls, so the parser
            // needs more fields than these two.
            string message = ReadLog("\"\u0008call-log\"{\"callId\":\"c-1\",\"startTime\":\"2026-01-02T10:00:00Z\"}");

            Assert.Empty(JsonCall.ExtractRawCallLogFromString(message));
        }

        [Fact]
        public void ConversationsWithoutUrlAreDropped()
        {
            // Two conversation objects separated by a null character; the second has an empty
            // conversationUrl and is the one expected to be dropped.
            string message = ReadLog("x{\"conversationUrl\":\"https://conv/1\",\"groupCallInitiator\":\"8:live:carol\",\"meetingInfo\":{\"organizerId\":\"8:dave\"}}\u0000" +
                                     "{\"conversationUrl\":\"\",\"groupCallInitiator\":\"8:eve\"}");

            var conversation = Assert.Single(JsonConversation.ExtractRawConversationLogFromString(message)).Value;
            Assert.Equal("8:live:carol", conversation.GroupCallInitiator);
            Assert.Equal("8:dave", conversation.MeetingInfo.OrganizerId);
        }

        [Fact]
        public void PartListGivesContactsWithIdsAndNames()
        {
            // The third part has no identity attribute, and only two contacts are expected, so
            // parts without an identity are skipped.
            string message = ReadLog("\u0002<partlist type=\"started\"><part identity=\"8:live:alice\"><name>Alice</name></part>" +
                                     "<part identity=\"4:+15550100\"><name>Bob</name></part><part><name>nobody</name></part></partlist>\u0003");

            var contacts = Assert.Single(XmlContact.ExtractRawPartListFromString(message, "Skype")).Value;

            // Ids lose their leading number and colon: "8:live:alice" becomes "live:alice" and
            // "4:+15550100" becomes "+15550100".
            Assert.Equal(new[] { "live:alice", "+15550100" }, contacts.Select(c => c.GetId()));
            // A contact whose id starts with "4:" shows its number in parentheses after its name.
            Assert.Equal(new[] { "Alice", "Bob (+15550100)" }, contacts.Select(c => c.GetDisplayName()));
        }

        [Fact]
        public void ParticipantsOfAnEndedCallLeaveOutMyAccount()
        {
            var call = new AggregatedCall("c-1", "Skype");
            call.RawXmlEndedPartList.Add("<partlist type=\"ended\"><part identity=\"8:live:me\"><name>Me</name></part>" +
                                         "<part identity=\"8:live:alice\"><name>Alice</name></part></partlist>");

            // The own account id is passed with its prefix and that part is left out; the keys are
            // the ids without the prefix and the values are the names.
            var participants = call.GetParticipantList("8:live:me");

            Assert.Equal("Alice", Assert.Single(participants).Value);
            Assert.Equal("live:alice", participants.Keys.Single());
        }

        [Fact]
        public void ParticipantsOfAJsonCallComeFromItsParticipantList()
        {
            var call = new AggregatedCall("c-1", "Skype");
            call.JsonCallList.Add(JsonCall.FromJson(CallJson));

            // Names are joined with ", " in participant-list order, and the "4:" contact keeps its
            // number in parentheses.
            Assert.Equal("Alice, Bob (+15550100)", call.GetParticipants("me"));
        }

        [Fact]
        public void EscapedTextAndNamelessContactsOfAJsonCallAreKept()
        {
            var call = new AggregatedCall("c-1", "Skype");
            // The Replace puts JSON-escaped quotes and a backslash into the first name, and the
            // expected output has them unescaped.
            call.JsonCallList.Add(JsonCall.FromJson(CallJson.Replace("\"Alice\"", "\"Alice \\\"Al\\\" \\\\ Smith\"")));
            Assert.Equal("Alice \"Al\" \\ Smith, Bob (+15550100)", call.GetParticipants("me"));

            // With no participant list, a contact without a display name is shown by its id.
            var plain = new AggregatedCall("c-2", "Skype");
            plain.JsonCallList.Add(JsonCall.FromJson("{\"callId\":\"c-2\",\"originatorParticipant\":{\"id\":\"4:+15550100\"}," +
                                                     "\"targetParticipant\":{\"id\":\"8:live:alice\",\"displayName\":\"Alice\"}}"));
            // Originator comes before target, and the nameless "4:" contact shows only its number
            // without the prefix, with no parentheses.
            Assert.Equal("+15550100, Alice", plain.GetParticipants("me"));
        }
    }
}

/*
 * Maps a call-log JSON record onto JsonCall and pulls such records out of a larger block of text.
 * ExtractRawCallLogFromString splits the text on a marker and hands each piece to
 * Serialize.ExtractJsonListFromStr, which returns candidate JSON strings. It then parses each
 * candidate with FromJson. FromJson first rewrites invalid backslash escapes through
 * ParseStringConverter.RemoveBadEscapeFrom and then deserializes with Converter.Settings. Each
 * result pairs the candidate text with its parsed object, and candidates that throw are dropped
 * silently.
 */
namespace SkypeRecorder.Core.SkypeAPI.SerializeTypes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class JsonCall
    {
       
        /// <summary>
        /// The extractor requires all three markers to be present; if any one is missing it returns
        /// an empty list. Only CallLogMarker is used to split the text.
        /// </summary>
        private const string CallLogMarker = "8call-log\""; // don't change it
        private const string EndTimeMarker = "\"endTime\":\"";
        private const string CallIdMarker = "\"callId\":\"";

        /// <summary>
        /// These DateTimeOffset values are filled by the IsoDateTimeConverter in
        /// Converter.Settings, so a timestamp without an offset is taken as UTC.
        /// </summary>
        [JsonProperty("startTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? StartTime { get; set; }

        [JsonProperty("connectTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? ConnectTime { get; set; }

        [JsonProperty("endTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? EndTime { get; set; }

        [JsonProperty("callDirection", NullValueHandling = NullValueHandling.Ignore)]
        public string CallDirection { get; set; }

        [JsonProperty("callType", NullValueHandling = NullValueHandling.Ignore)]
        public string CallType { get; set; }

        [JsonProperty("callState", NullValueHandling = NullValueHandling.Ignore)]
        public string CallState { get; set; }

        [JsonProperty("userParticipantId", NullValueHandling = NullValueHandling.Ignore)]
        public string UserParticipantId { get; set; }

        [JsonProperty("originator", NullValueHandling = NullValueHandling.Ignore)]
        public string Originator { get; set; }

        [JsonProperty("target", NullValueHandling = NullValueHandling.Ignore)]
        public string Target { get; set; }

        [JsonProperty("originatorParticipant", NullValueHandling = NullValueHandling.Ignore)]
        public JsonParticipant OriginatorParticipant { get; set; }

        [JsonProperty("targetParticipant", NullValueHandling = NullValueHandling.Ignore)]
        public JsonParticipant TargetParticipant { get; set; }

        [JsonProperty("callId", NullValueHandling = NullValueHandling.Ignore)]
        public string CallId { get; set; }

        /// <summary>
        /// This property has no NullValueHandling, so a null value is still written on
        /// serialization. Its content is kept untyped, exactly as Json.NET reads it.
        /// </summary>
        [JsonProperty("callAttributes")]
        public object CallAttributes { get; set; }

        [JsonProperty("forwardingInfo")]
        public object ForwardingInfo { get; set; }

        [JsonProperty("transferInfo")]
        public object TransferInfo { get; set; }

        [JsonProperty("participants", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Participants { get; set; }

        [JsonProperty("participantList", NullValueHandling = NullValueHandling.Ignore)]
        public List<JsonParticipant> ParticipantList { get; set; }

        [JsonProperty("threadId", NullValueHandling = NullValueHandling.Ignore)]
        public string ThreadId { get; set; }

        [JsonProperty("sessionType", NullValueHandling = NullValueHandling.Ignore)]
        public string SessionType { get; set; }

        [JsonProperty("sharedCorrelationId", NullValueHandling = NullValueHandling.Ignore)]
        public string SharedCorrelationId { get; set; }

        /// <summary>
        /// ParseStringConverter reads the value as a string and parses it with Int64.TryParse, so
        /// "1234" becomes 1234 and null stays null. Text that won't parse throws, which makes the
        /// extractor drop the whole record. On write, the value goes back out as a string.
        /// </summary>
        [JsonProperty("messageId", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ParseStringConverter))]
        public long? MessageId { get; set; }

        [JsonProperty("conversationSource", NullValueHandling = NullValueHandling.Ignore)]
        public string ConversationSource { get; set; }

		/// <summary>
		/// Escapes are cleaned before parsing: a backslash that starts a valid JSON escape such as
		/// \" or \\ is kept, but any other backslash becomes "/", so "a\qb" turns into "a/qb".
		/// Malformed JSON throws.
		/// </summary>
		public static JsonCall FromJson(string json) => JsonConvert.DeserializeObject<JsonCall>(ParseStringConverter.RemoveBadEscapeFrom(json), SkypeRecorder.Core.SkypeAPI.SerializeTypes.Converter.Settings);
       
        /// <summary>
        /// The message must not be null. The returned list is empty, never null, when nothing is
        /// found.
        /// </summary>
        public static List<KeyValuePair<string, JsonCall>> ExtractRawCallLogFromString(string message)
        {
            // list of call: raw data and object
            List<KeyValuePair<string, JsonCall>> listKeyValueCallLog = new List<KeyValuePair<string, JsonCall>>();

            if (message.Contains(CallLogMarker) && message.Contains(EndTimeMarker) && message.Contains(CallIdMarker))
            {
                string[] delimiters = { CallLogMarker };
                // StringSplitOptions.None keeps empty pieces. For example,
                // "x8call-log\"{A}8call-log\"{B}" splits into "x", "{A}" and "{B}", so index 0 is
                // always the text before the first marker.
                string[] splitSource = message.Split(delimiters, StringSplitOptions.None);

                // start from index 1, other index don't contain call
                for (int indexSplit = 1; indexSplit < splitSource.Length; indexSplit++)
                {
                    // A piece can yield zero, one or several candidate JSON strings.
                    List<string> ListJsonStr = Serialize.ExtractJsonListFromStr(splitSource[indexSplit]);
                    if (ListJsonStr.Count > 0)
                    {
                        foreach (string jsonStr in ListJsonStr)
                        {
                            // Any exception, including the one ParseStringConverter throws for a
                            // bad messageId, only skips this candidate.
                            try
                            {
                                JsonCall callLog = FromJson(jsonStr);
                                if (callLog != null)
                                {
                                    // The key is the candidate text as extracted, before escape
                                    // cleanup. JsonConversation instead keys on a re-serialized
                                    // object.
                                    KeyValuePair<string, JsonCall> keyValuePair = new KeyValuePair<string, JsonCall>(jsonStr, callLog);
                                    listKeyValueCallLog.Add(keyValuePair);
                                }
                            }
                            catch
                            {
                                // do nothing
                            }
                        }
                    }
                }
            }

            return listKeyValueCallLog;
        }
    }
}

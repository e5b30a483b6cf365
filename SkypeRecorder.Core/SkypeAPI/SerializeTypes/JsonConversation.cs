/*
 * Maps conversation-log JSON records onto JsonConversation, with meeting details in a nested
 * MeetingInfo, and extracts them from larger text. ExtractRawConversationLogFromString splits the
 * text on the record's opening text and puts that text back on each piece. It then uses
 * Serialize.ExtractJsonListFromStr and FromJson the same way the call-log extractor does. Only
 * records with a non-empty ConversationUrl are kept. Each is keyed by a fresh serialization of the
 * parsed object rather than by the input text.
 */
namespace SkypeRecorder.Core.SkypeAPI.SerializeTypes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Collections.Generic;

    public class JsonConversation
    {
        /// <summary>
        /// The marker includes the opening brace, so splitting strips it from every record and the
        /// loop has to add it back.
        /// </summary>
        private const string ConversationLogMarker = "{\"conversationUrl"; // don't change it

        [JsonProperty("conversationUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string ConversationUrl { get; set; }

        [JsonProperty("conversationId", NullValueHandling = NullValueHandling.Ignore)]
        public string ConversationId { get; set; }

        [JsonProperty("groupCallInitiator", NullValueHandling = NullValueHandling.Ignore)]
        public string GroupCallInitiator { get; set; }

        [JsonProperty("expiration", NullValueHandling = NullValueHandling.Ignore)]
        public long? Expiration { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("conversationType", NullValueHandling = NullValueHandling.Ignore)]
        public string ConversationType { get; set; }

        [JsonProperty("isHostless", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsHostless { get; set; }

        [JsonProperty("meetingInfo", NullValueHandling = NullValueHandling.Ignore)]
        public MeetingInfo MeetingInfo { get; set; }

        [JsonProperty("exchangeId", NullValueHandling = NullValueHandling.Ignore)]
        public string ExchangeId { get; set; }

        [JsonProperty("iCalUid", NullValueHandling = NullValueHandling.Ignore)]
        public string ICalUid { get; set; }

        /// <summary>
        /// These values are parsed by the ISO converter in Converter.Settings, which reads times
        /// without an offset as UTC.
        /// </summary>
        [JsonProperty("firstTimeFromLog", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? FirstTimeFromLog { get; set; }

        [JsonProperty("lastTimeFromLog", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastTimeFromLog { get; set; }

        [JsonProperty("firstIterator", NullValueHandling = NullValueHandling.Ignore)]
        public long? FirstIterator { get; set; }

        [JsonProperty("lastIterator", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastIterator { get; set; }

        [JsonProperty("meetingWindowCaption", NullValueHandling = NullValueHandling.Ignore)]
        public string MeetingWindowCaption { get; set; }

        /// <summary>
        /// This applies the same backslash cleanup and settings as JsonCall.FromJson, and throws on
        /// malformed JSON.
        /// </summary>
        public static JsonConversation FromJson(string json) => JsonConvert.DeserializeObject<JsonConversation>(ParseStringConverter.RemoveBadEscapeFrom(json), SkypeRecorder.Core.SkypeAPI.SerializeTypes.Converter.Settings);
        
        /// <summary>
        /// The message must not be null. Unlike the call-log extractor, this one needs only one
        /// marker to proceed.
        /// </summary>
        public static List<KeyValuePair<string, JsonConversation>> ExtractRawConversationLogFromString(string message)
        {
            // list of conversation: raw data and object
            List<KeyValuePair<string, JsonConversation>> listKeyValueConversationLog = new List<KeyValuePair<string, JsonConversation>>();

            if (message.Contains(ConversationLogMarker))
            {
                string[] delimiters = { ConversationLogMarker };
                string[] splitSource = message.Split(delimiters, StringSplitOptions.None);

                // start from index 0
                for (int indexSplit = 0; indexSplit < splitSource.Length; indexSplit++)
                {
                    // Pieces that are empty or only whitespace are skipped, such as the empty
                    // piece 0 when the message starts with the marker.
                    if (splitSource[indexSplit].Trim().Length > 0)
                    {
                        // the marker string will be deleted; so add it back for parsing
                        List<string> ListJsonStr = Serialize.ExtractJsonListFromStr(ConversationLogMarker + splitSource[indexSplit]);
                        if (ListJsonStr.Count > 0)
                        {
                            foreach (string jsonStr in ListJsonStr)
                            {
                                try
                                {
                                    JsonConversation conversationLog = FromJson(jsonStr);
                                    // Records that parse but have no ConversationUrl are
                                    // discarded.
                                    if (conversationLog != null && !string.IsNullOrEmpty(conversationLog.ConversationUrl))
                                    {
                                        // The key is the parsed object serialized again by
                                        // Serialize.ToJson, so it reflects the parsed values, not
                                        // the extracted text.
                                        KeyValuePair<string, JsonConversation> keyValuePair = new KeyValuePair<string, JsonConversation>(Serialize.ToJson(conversationLog), conversationLog);
                                        listKeyValueConversationLog.Add(keyValuePair);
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
            }

            return listKeyValueConversationLog;
        }

    }

    /// <summary>
    /// Holds the nested "meetingInfo" object of a conversation record. Both fields are left null
    /// when absent.
    /// </summary>
    public class MeetingInfo
    {
        [JsonProperty("organizerId", NullValueHandling = NullValueHandling.Ignore)]
        public string OrganizerId { get; set; }

        [JsonProperty("tenantId", NullValueHandling = NullValueHandling.Ignore)]
        public string TenantId { get; set; }
    }
}

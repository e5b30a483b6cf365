/*
 * Maps a meeting JSON record onto JsonMeeting, with scheduling details in a nested
 * Scheduledmeetinginfo. FromJson cleans invalid backslash escapes and then deserializes with the
 * shared Converter.Settings. There is no extractor here, so callers pass a single JSON object.
 * Several keys overlap with JsonConversation, among them exchangeId, iCalUid, conversationUrl and
 * the log times and iterators.
 */
namespace SkypeRecorder.Core.SkypeAPI.SerializeTypes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    public class JsonMeeting
    {
        /// <summary>
        /// Unlike the extractors in the other types, this method catches nothing: malformed JSON or
        /// an unknown enum name throws to the caller.
        /// </summary>
        public static JsonMeeting FromJson(string json) => JsonConvert.DeserializeObject<JsonMeeting>(ParseStringConverter.RemoveBadEscapeFrom(json), SkypeRecorder.Core.SkypeAPI.SerializeTypes.Converter.Settings);

        [JsonProperty("subject", NullValueHandling = NullValueHandling.Ignore)]
        public string Subject { get; set; }

        [JsonProperty("startTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? StartTime { get; set; }

        [JsonProperty("location", NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        [JsonProperty("endTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? EndTime { get; set; }

        [JsonProperty("exchangeId", NullValueHandling = NullValueHandling.Ignore)]
        public string ExchangeId { get; set; }

        [JsonProperty("iCalUid", NullValueHandling = NullValueHandling.Ignore)]
        public string ICalUid { get; set; }

        [JsonProperty("isCancelled", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsCancelled { get; set; }

        /// <summary>
        /// StringEnumConverter reads the enum from its name text. Because the property is not
        /// nullable, a missing or null value leaves it at MeetingType's zero value.
        /// </summary>
        [JsonProperty("meetingType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public MeetingType MeetingType { get; set; }

        /// <summary>
        /// These object-typed properties have no NullValueHandling, so nulls are written on
        /// serialization. Their contents are kept untyped, as Json.NET reads them.
        /// </summary>
        [JsonProperty("scenario")]
        public object Scenario { get; set; }

        [JsonProperty("eventRecurrenceRange")]
        public object EventRecurrenceRange { get; set; }

        [JsonProperty("eventRecurrencePattern")]
        public object EventRecurrencePattern { get; set; }

        [JsonProperty("eventType", NullValueHandling = NullValueHandling.Ignore)]
        public string EventType { get; set; }

        [JsonProperty("attendeeSupport")]
        public object AttendeeSupport { get; set; }

        [JsonProperty("organizerId", NullValueHandling = NullValueHandling.Ignore)]
        public string OrganizerId { get; set; }

        [JsonProperty("tenantId", NullValueHandling = NullValueHandling.Ignore)]
        public string TenantId { get; set; }

        [JsonProperty("meetingData")]
        public object MeetingData { get; set; }

        [JsonProperty("meetingJoinUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string MeetingJoinUrl { get; set; }

        [JsonProperty("itemid", NullValueHandling = NullValueHandling.Ignore)]
        public string Itemid { get; set; }

        [JsonProperty("@type", NullValueHandling = NullValueHandling.Ignore)]
        public Uri Type { get; set; }

        [JsonProperty("meetingtitle", NullValueHandling = NullValueHandling.Ignore)]
        public string Meetingtitle { get; set; }

        [JsonProperty("scheduledmeetinginfo", NullValueHandling = NullValueHandling.Ignore)]
        public Scheduledmeetinginfo Scheduledmeetinginfo { get; set; }

        /// <summary>
        /// There is no string converter here, unlike JsonCall.MessageId, so Json.NET's default long
        /// handling applies.
        /// </summary>
        [JsonProperty("calrinixMeetingId", NullValueHandling = NullValueHandling.Ignore)]
        public long? CalrinixMeetingId { get; set; }

        /// <summary>
        /// This works like MeetingType: it is read by enum name and left at the zero value when the
        /// property is absent or null.
        /// </summary>
        [JsonProperty("firstMeetingType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public MeetingType FirstMeetingType { get; set; }

        /// <summary>
        /// These values are read through the same ISO converter, so times without an offset are
        /// treated as UTC.
        /// </summary>
        [JsonProperty("firstTimeFromLog", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? FirstTimeFromLog { get; set; }

        [JsonProperty("lastTimeFromLog", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastTimeFromLog { get; set; }

        [JsonProperty("firstIterator", NullValueHandling = NullValueHandling.Ignore)]
        public long? FirstIterator { get; set; }

        [JsonProperty("lastIterator", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastIterator { get; set; }

        [JsonProperty("conversationUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string ConversationUrl { get; set; }
    }

    /// <summary>
    /// Holds the nested "scheduledmeetinginfo" object. Its times use the same UTC-assuming ISO
    /// parsing as the outer record.
    /// </summary>
    public class Scheduledmeetinginfo
    {
        [JsonProperty("startTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? StartTime { get; set; }

        [JsonProperty("endTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? EndTime { get; set; }

        [JsonProperty("location", NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        [JsonProperty("exchangeId", NullValueHandling = NullValueHandling.Ignore)]
        public string ExchangeId { get; set; }

        [JsonProperty("iCalUid", NullValueHandling = NullValueHandling.Ignore)]
        public string ICalUid { get; set; }

        [JsonProperty("eventType", NullValueHandling = NullValueHandling.Ignore)]
        public string EventType { get; set; }
    }
}

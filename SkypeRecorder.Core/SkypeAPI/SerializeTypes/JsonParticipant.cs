/*
 * One participant of a call record. DisplayName is written even when null, and IsMyAccount has no
 * attribute, so Json.NET still maps it by its own name.
 */
namespace SkypeRecorder.Core.SkypeAPI.SerializeTypes
{
    using Newtonsoft.Json;

    public class JsonParticipant
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        public bool IsMyAccount { get; set; }
    }
}

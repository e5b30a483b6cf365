namespace SkypeRecorder.Core.SkypeAPI.SerializeTypes
{
    using Newtonsoft.Json;
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// This converter reads a long that is sent as a JSON string and writes it back as a string.
    /// </summary>
    internal class ParseStringConverter : JsonConverter
    {
        public override bool CanConvert(Type t) => t == typeof(long) || t == typeof(long?);

        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            long l;
            // A token that does not parse as a 64-bit integer, including an out-of-range number,
            // throws rather than returning null.
            if (Int64.TryParse(serializer.Deserialize<string>(reader), out l))
            {
                return l;
            }
            throw new Exception("Cannot unmarshal type long");
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            if (untypedValue == null)
            {
                serializer.Serialize(writer, null);
                return;
            }
            var value = (long)untypedValue;
            serializer.Serialize(writer, value.ToString());
            return;
        }

        //Due to a limitation on the SkypeForBusiness side there are times where they provide a bad escape
        //i.e. \$\skype\dbs\0b0b328f\db0b0b328f.sfb.db
        //\$ isn't valid escape in JSON but this only well line up
        //on the .sfb or .discover calls so a nice way to banaid it is to convert the \'s to /'s
        //Skype doesn't care because /skype/ resolves to \skype\ on windows
        public static string RemoveBadEscapeFrom(string str)
        {
            // Only a backslash that starts no valid JSON escape is replaced, so \" and \\ stay.
            return Regex.Replace(str.Replace("�", string.Empty), @"\\([""\\/bfnrt]|u[0-9a-fA-F]{4})|\\", m => m.Groups[1].Success ? m.Value : "/");
        }

        public static readonly ParseStringConverter Singleton = new ParseStringConverter();
    }
}

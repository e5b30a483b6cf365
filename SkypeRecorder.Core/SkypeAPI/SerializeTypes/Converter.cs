/*
 * Holds the shared Json.NET settings that every FromJson here uses: date text stays a string until
 * the ISO converter parses it, reading times without an offset as UTC.
 */
namespace SkypeRecorder.Core.SkypeAPI.SerializeTypes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;

    internal static class Converter
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            Converters =
            {
                new IsoDateTimeConverter { DateTimeStyles = System.Globalization.DateTimeStyles.AssumeUniversal }
            },
        };
    }
}

/*
 * Standard HTTP method names as upper-case string constants.
 */
namespace Calrinix.Cloud.Rest
{
    public static class Method
    {
        public const string Post   = "POST";
        public const string Get    = "GET";
        public const string Head   = "HEAD";
        public const string Delete = "DELETE";
        public const string Put    = "PUT";
        public const string Patch  = "PATCH";
    }
}

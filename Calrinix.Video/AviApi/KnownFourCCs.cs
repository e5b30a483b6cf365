namespace Calrinix.Video.AviApi
{
    /// <summary>
    /// A four-character code naming a video codec; its string is the code itself.
    /// </summary>
    public struct FourCC
    {
        private readonly string _code;

        public FourCC(string code) { _code = code; }

        public override string ToString() => _code;
    }

    public static class KnownFourCCs
    {
        public static class Codecs
        {
            public static readonly FourCC Xvid = new FourCC("XVID");
        }
    }
}

/*
 * Holds one token as a type byte, a size byte and its value bytes.
 */
namespace LibertyMeters.ConfigurationData
{
    public class TokenType
    {
        public byte tokentype { get; set; }
        public byte tokensize { get; set; }
        public byte[] tokenvalue { get; set; }
    }
}

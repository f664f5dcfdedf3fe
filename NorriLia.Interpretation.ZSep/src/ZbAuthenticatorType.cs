/*
 * Has a single authenticator kind, CMAC with AES-128, coded as byte 0x00.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbAuthenticatorType : byte
    {
        CMACAES128      = 0x00    //CMAC AES-128
    }
}

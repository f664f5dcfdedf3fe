/*
 * Defines the enumerations that select an AES block cipher mode, a message authentication scheme
 * and an authenticated encryption scheme.
 */
using System.Diagnostics.Contracts;

namespace Spark.Security
{
    public enum EncMode
    {
        CBC = 0x0001,
        ECB = 0x0002,
        OFB = 0x0003,
        CFB = 0x0004,
        CTS = 0x0005
    }

    public enum AuthType
    {
        HmacSha1,

        HmacSha256, 
        
        Cmac,

        Gmac
    }

    public enum AuthEncType
    {
        Ccm,
        Gcm
    }


}

/*
 * Declares enums for point encoding format, numbered OpenSSL status codes and padding modes.
 */
namespace Spark.Security {
  public enum PointFormat {
    Bare = 0,
    Uncompressed = 1,
    Der = 2
  }

  public enum OpensslStatus {
    Ok                 =  0,
    BadPrivateKey      =  1,
    BadCertificate     =  2,
    EncodingError      =  3,
    PfxBufferSmall     =  4,
    BadPfx             =  5,
    DecodingError      =  6,
    PrivateKeySmall    =  7,
    CertificateSmall   =  8,
    StackEmpty         =  9,
    NoMemory           = 10
  }

  /// <summary>
  /// These are the padding choices passed to the block cipher's ECB and CBC methods.
  /// </summary>
  public enum PaddingMode {
    None  = 0,
    PKCS7 = 1,
    Tls12 = 2
  }

}

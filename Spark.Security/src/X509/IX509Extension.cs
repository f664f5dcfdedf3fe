/*
 * Contract for an extension with a Critical flag, decoded from and encoded to X509ExtItem.
 */
namespace Spark.Security.X509 {
  using System.Security.Cryptography.X509Certificates;

  public interface IX509Extension {
    bool        Critical { get; }
    void        Decode(X509ExtItem item);
    X509ExtItem Encode();
  }

}

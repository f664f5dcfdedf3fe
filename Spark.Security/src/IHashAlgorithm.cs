/*
 * Declares a disposable hash contract with stepwise Begin, Update and End members plus a
 * single-call Hash.
 */
namespace Spark.Security {

  using System;

  public interface IHashAlgorithm : IDisposable {
    int      HashSize { get; }
    HashType HashType { get; }
    void Begin();
    void Update(byte[] ib, int ibo, int ibc);
    void End(byte[] ob, int obo);
    void Hash(byte[] ib, int ibo, int ibc, byte[] ob, int obo);
  }

}

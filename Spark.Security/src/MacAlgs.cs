/*
 * Declares three disposable algorithm contracts. The first is message authentication with an
 * optional IV. The second is block encryption in single-block, ECB and CBC forms with a chosen
 * padding. The third is authenticated encryption taking associated data, an IV and a tag buffer.
 * The authentication and authenticated-encryption contracts each offer a stepwise Begin, Update
 * and End path alongside a single-call method that takes the key directly.
 */
namespace Spark.Security {

  using System;

  public interface IAuthAlgorithm : IDisposable {
    int      AuthSize { get; }
    AuthType AuthType { get; }
    void Init(byte[] k, int ko, int kc);
    void Begin();
    void Begin(byte[] iv, int ivo, int ivc);
    void Update(byte[] ib, int ibo, int ibc);
    void End(byte[] ob, int obo);
    void Auth(byte[] k, int ko, int kc, byte[] ib, int ibo, int ibc, byte[] ob, int obo);
    /// <summary>
    /// Overload that carries an IV alongside the key, matching the Begin overload that takes an IV.
    /// </summary>
    void Auth(byte[] k, int ko, int kc, byte[] iv, int ivo, int ivc, byte[] ib, int ibo, int ibc, byte[] ob, int obo);
  }

  public interface IBlockEncAlgorithm : IDisposable {
    int BlockLength { get; }
    int KeyLength   { get; }
    void Init(CryptoMode cryptoMode, byte[] k, int ko, int kc);
    int EncryptBlock(byte[] ib, int ibo, byte[] ob, int obo);
    int EncryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[] ob, int obo);
    /// <summary>
    /// The CBC methods take an IV offset but no IV count, so the caller does not pass the IV
    /// length.
    /// </summary>
    int EncryptCbc(PaddingMode paddingMode, byte[] iv, int ivo, byte[] ib, int ibo, int ibc, byte[] ob, int obo);
    int DecryptBlock(byte[] ib, int ibo, byte[] ob, int obo);
    int DecryptEcb(PaddingMode paddingMode, byte[] ib, int ibo, int ibc, byte[] ob, int obo);
    int DecryptCbc(PaddingMode paddingMode, byte[] iv, int ivo, byte[] ib, int ibo, int ibc, byte[] ob, int obo);
  }

  public interface IAuthEncAlgorithm : IDisposable {
    AuthEncType AuthEncMode { get; }
    void Init(CryptoMode cryptoMode, byte[] k, int ko, int kc);
    void Begin(byte[] aad, int aado, int aadc, byte[] iv, int ivo, int ivc);
    int  Update(byte[] ib, int ibo, int ibc, byte[] ob, int obo);
    int  End(byte[] ob, int obo, byte[] at, int ato, int atc);
    void Encrypt(byte[] k, int ko, int kc, byte[] aad, int aado, int aadc, byte[] iv, int ivo, int ivc, byte[] ib, int ibo, int ibc, byte[] ob, int obo, byte[] at, int ato, int atc);
    /// <summary>
    /// Only Decrypt reports an outcome, as a bool; Encrypt returns nothing.
    /// </summary>
    bool Decrypt(byte[] k, int ko, int kc, byte[] aad, int aado, int aadc, byte[] iv, int ivo, int ivc, byte[] ib, int ibo, int ibc, byte[] ob, int obo, byte[] at, int ato, int atc);
  }
}

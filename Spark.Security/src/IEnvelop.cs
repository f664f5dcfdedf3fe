/*
 * Declares a contract holding key id and contents byte segments, with encrypt, pack, unpack and a
 * decrypt returning bool.
 */
namespace Spark.Security {
  using System;

  public interface IEnvelop {
    ArraySegment<byte> KeyId   { get; set; }
    ArraySegment<byte> Contents { get; set; }
    void Encrypt(byte[] psk, int psko, int pskc);
    int  Pack(byte[] ob, int obo);
    void Unpack(byte[] ib, int ibo, int ibc);
    bool Decrypt(byte[] psk, int psko, int pskc);
  }

}

/*
 * Builds and parses an envelope for a byte payload under a caller-supplied key: the payload is
 * encrypted in place with a fresh random 12-byte nonce through an IAuthEncAlgorithm, and a 16-byte
 * tag is kept beside it. Pack writes version 0, the key-id length, the key id, the nonce, the
 * ciphertext and the tag; Unpack reads the same layout back and points KeyId and Contents into the
 * input buffer without copying. A sender sets Contents and KeyId, calls Encrypt, then Pack; a
 * receiver calls Unpack, then Decrypt with the key. The nonce and tag arrays are reused for the
 * life of an instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Security.Cryptography;
using Spark.Extensions;

namespace Spark.Security
{
    public class Sde : IEnvelop, IDisposable
    {
        private byte[] nonce;
        private byte[] tag;
        private IAuthEncAlgorithm algorithm;
        private bool disposed;

        private ArraySegment<byte> keyId;
        private ArraySegment<byte> contents;

        public ArraySegment<byte> KeyId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return keyId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { keyId = value; }
        }

        public ArraySegment<byte> Contents
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return contents; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { contents = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sde()
        {
            // These sizes are the ones Pack writes and Unpack expects: 12 nonce bytes and 16 tag
            // bytes.
            nonce = new byte[12];
            tag = new byte[16];
            algorithm = new AuthEncAesGcmOpenssl();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Encrypt(byte[] psk, int psko, int pskc)
        {
            var cc = Contents;

            if (cc.Array == null)
                throw new InvalidOperationException("Sde contents not specified.");

            // A new nonce is drawn for every Encrypt call and kept in the field so Pack can write
            // it out.
            PrngNative.GetBytes(nonce);

            // No associated data is passed (null, 0, 0), and the output offset equals the input
            // offset, so the ciphertext replaces the plaintext inside the Contents array.
            algorithm.Encrypt(
                psk, psko, pskc,
                null, 0, 0,
                nonce, 0, nonce.Length,
                Contents.Array, Contents.Offset, Contents.Count,
                Contents.Array, Contents.Offset,
                tag, 0, tag.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Pack(byte[] ob, int obo)
        {
            var oo = obo;
            var cc = Contents;

            if (cc.Array == null)
                throw new InvalidOperationException("Sde contents not specified.");

            var ki = KeyId;

            if (ki.Array == null)
                throw new InvalidOperationException("Sde key identifier not specified.");
            // The length is stored in a single byte, so 255 is the longest key id that fits.
            if (KeyId.Count > 255)
                throw new InvalidOperationException("Sde key identifier is too long.");

            // ob needs room for 2 + key id + 12 + contents + 16 bytes, and that total is returned:
            // a 4-byte key id and 10 bytes of contents give 44.
            ob[obo++] = 0;//version
            ob[obo++] = (byte)KeyId.Count;

            var keyId = KeyId;

            Buffer.BlockCopy(keyId.Array, KeyId.Offset, ob, obo, KeyId.Count);
            obo += KeyId.Count;
            Buffer.BlockCopy(nonce, 0, ob, obo, nonce.Length);
            obo += nonce.Length;
            var contents = Contents;
            Buffer.BlockCopy(contents.Array, Contents.Offset, ob, obo, Contents.Count);
            obo += Contents.Count;
            Buffer.BlockCopy(tag, 0, ob, obo, tag.Length);
            obo += tag.Length;
            
            return obo - oo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unpack(byte[] ib, int ibo, int ibc)
        {
            // 30 = 2 header bytes + 12 nonce bytes + 16 tag bytes, the size of an envelope with an
            // empty key id and empty contents; the last test keeps ibo + ibc within ib.
            if (ibo < 0 || ibc < 2 + 12 + 16 || ibo > ib.Length - ibc)
                throw new InvalidOperationException("Packet length is invalid.");

            var ki = ib[ibo++];

            if (ki != 0)
                throw new NotSupportedException(string.Format(
                    "Received version of Sde '{0}' is not supported.", ki));

            var kl = ib[ibo++];

            // Contents take whatever remains after the fixed parts: ibc = 44 with kl = 4 gives cc
            // = 44 - (2 + 4 + 12 + 16) = 10.
            var cc = ibc - (2 + kl + 12 + 16);

            if (cc < 0)
                throw new InvalidOperationException("Packet length is invalid.");

            // KeyId and Contents are segments over ib, so ib must stay unchanged until Decrypt has
            // run, and Decrypt then writes into ib.
            KeyId = new ArraySegment<byte>(ib, ibo, kl);
            ibo += kl;

            Buffer.BlockCopy(ib, ibo, nonce, 0, 12);
            ibo += 12;

            Contents = new ArraySegment<byte>(ib, ibo, cc);
            ibo += cc;

            Buffer.BlockCopy(ib, ibo, tag, 0, 16);
            ibo += 16;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Decrypt(byte[] psk, int psko, int pskc)
        {
            // Returns the algorithm's result and writes the plaintext over Contents in place,
            // using the nonce and tag from the last Unpack or Encrypt.
            return
                algorithm.Decrypt(
                    psk, psko, pskc, null, 0, 0, nonce, 0, nonce.Length,
                    Contents.Array, Contents.Offset, Contents.Count, Contents.Array, Contents.Offset,
                    tag, 0, tag.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Exceptions from the algorithm's Dispose are swallowed and the reference is
                    // cleared either way, so Dispose does not throw from here and a second call
                    // does nothing.
                    try
                    {
                        try
                        {
                            if (algorithm != null)
                                algorithm.Dispose();
                        }
                        catch
                        {
                        }
                    }
                    finally
                    {
                        algorithm = null;
                    }
                }

                disposed = true;
            }
        }
    }
}

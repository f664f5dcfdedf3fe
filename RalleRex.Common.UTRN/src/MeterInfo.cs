/*
 * Carries one meter's identity, connection details and key material, and derives its working keys
 * by elliptic-curve agreement. The constructor allocates the fifteen 16-byte key arrays, and
 * SetKeys overwrites them in place. SetKeys must therefore run after KeyType, InternalNo and the
 * matching public key and key-pair buffer are set. It agrees a P-256 shared secret and passes its
 * X coordinate through an HMAC-SHA256 KDF. It then slices the output into mask, encryption and
 * authentication keys. GetKeyPairBuffer and GetKeyPair convert between a key pair and the 96-byte
 * layout SetKeys reads.
 */
using Spark.Extensions;
using Spark.Security;
using System;


namespace RalleRex.Common.UTRN
{
    public class MeterInfo
    {

        public String MeterNo { get; set; }
        public String InternalNo { get; set; }
        public FuelType FuelType { get; set; }
        public ProductType ProductType { get; set; }
        public UInt16 HardwareType { get; set; }
        public String ClemName { get; set; }
        public String MaskName { get; set; }
        public String ConnType { get; set; }
        public String Address { get; set; }
        public Int32? BaudRate { get; set; }
        public Boolean Status { get; set; }
        /// <summary>
        /// Filled by SetKeys from bytes 160 to 239 of the derived material, 16 bytes per key in
        /// order.
        /// </summary>
        public byte[] K0 { get; set; }
        public byte[] K1 { get; set; }
        public byte[] K2 { get; set; }
        public byte[] K3 { get; set; }
        public byte[] K4 { get; set; }

        /// <summary>
        /// Filled by SetKeys from bytes 112 to 159 of the derived material.
        /// </summary>
        public byte[] EK0 { get; set; }
        public byte[] EK1 { get; set; }
        public byte[] EK2 { get; set; }

        /// <summary>
        /// Filled by SetKeys from bytes 0 to 111 and read back by index through GetMaskKey.
        /// </summary>
        public byte[] MK0 { get; set; }
        public byte[] MK1 { get; set; }
        public byte[] MK2 { get; set; }
        public byte[] MK3 { get; set; }
        public byte[] MK4 { get; set; }
        public byte[] MK5 { get; set; }
        public byte[] MK6 { get; set; }

        public byte[] PWD0 { get; set; }
        /// <summary>
        /// Parsed as an uncompressed P-256 point when KeyType is not EphemeralPublicKey.
        /// </summary>
        public byte[] MeterPublicKey { get; set; }
        public byte[] EphemeralMeterPublicKey{ get; set; }
        /// <summary>
        /// Expected in the 96-byte layout of GetKeyPairBuffer, with the public point at offset 0
        /// and the private scalar at 0x40.
        /// </summary>
        public byte[] HesKey { get; set; }
        public byte[] EphemeralHesKey { get; set; }
        public KeyType KeyType { get; set; }

        public MeterInfo()
        {
            K0 = new byte[16];
            K1 = new byte[16];
            K2 = new byte[16];
            K3 = new byte[16];
            K4 = new byte[16];

            EK0 = new byte[16];
            EK1 = new byte[16];
            EK2 = new byte[16];

            MK0 = new byte[16];
            MK1 = new byte[16];
            MK2 = new byte[16];
            MK3 = new byte[16];
            MK4 = new byte[16];
            MK5 = new byte[16];
            MK6 = new byte[16];
        }

        public void SetKeys()
        {
            string context = "meter keys";
            EccPoint sharedSecret;
            byte[] keyMaterial;

            // The ephemeral pair is used only when KeyType asks for it; every other KeyType falls
            // through to the static keys.
            if (this.KeyType == KeyType.EphemeralPublicKey)
            {
                // This local hides the MeterPublicKey property inside the block and is built from
                // the ephemeral point instead.
                var MeterPublicKey = new EccPublicKey(Ecc.CurveP256, PointFormat.Uncompressed,
                    EphemeralMeterPublicKey
                                                      );

                //append to hes keypair
                EccKeyPair kp = GetKeyPair(EphemeralHesKey);
                // Only the X coordinate of the shared point reaches the KDF, with InternalNo
                // converted by HexToByteArray as the extra input. Both branches pass the same KDF
                // arguments, so they differ only in which keys feed ECDH.
                Ecc.CurveP256.Ecdh(MeterPublicKey, kp.PrivateKey, out sharedSecret);


                //to get keys
                keyMaterial = Kdf.HmacSha256(sharedSecret.ExportX(Ecc.CurveP256), context
                                             , this.InternalNo.HexToByteArray(), 8 * 128, 0, 8 * 96);
            }
            else if (this.HesKey.Length == 64)
            {
                // A 64-byte buffer ends exactly where GetKeyPair expects the private scalar to
                // start, at 0x40, so ECDH could not run.
                throw new InvalidOperationException("HesKey holds no private key; the static path needs the 96-byte key pair buffer.");
            }
            else
            {
                var MeterPublicKey = new EccPublicKey(Ecc.CurveP256, PointFormat.Uncompressed,
                                                      this.MeterPublicKey);

                //append to hes keypair
                var kp = GetKeyPair(this.HesKey);
                Ecc.CurveP256.Ecdh(MeterPublicKey, kp.PrivateKey, out sharedSecret);


                //to get keys
                keyMaterial = Kdf.HmacSha256(sharedSecret.ExportX(Ecc.CurveP256), context
                                             , this.InternalNo.HexToByteArray(), 8 * 128, 0, 8 * 96);
            }



            //get mask keys a 16 bytes each
            int index = 0;
            // index moves through the material in 16-byte steps. MK0 takes bytes 0 to 15, MK6 96
            // to 111, EK0 112 to 127 and K4 224 to 239, so 240 bytes are read in all. The order of
            // these copies fixes which bytes each key receives.
            int len = 16;
            System.Buffer.BlockCopy(keyMaterial, index, MK0, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, MK1, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, MK2, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, MK3, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, MK4, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, MK5, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, MK6, 0, len); index += len;

            //set encryption keys a 16 bytes each
            System.Buffer.BlockCopy(keyMaterial, index, this.EK0, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, this.EK1, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, this.EK2, 0, len); index += len;

            //set auth keys a 16bytes each
            System.Buffer.BlockCopy(keyMaterial, index, this.K0, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, this.K1, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, this.K2, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, this.K3, 0, len); index += len;
            System.Buffer.BlockCopy(keyMaterial, index, this.K4, 0, len); index += len;
        }

        /// <summary>
        /// Indexes 0 to 6 return the stored array itself, so a caller writing into it changes the
        /// meter's key. Any other index returns a newly allocated 16-byte array rather than
        /// throwing.
        /// </summary>
        public byte[] GetMaskKey(byte keyIndex)
        {
            switch (keyIndex)
            {
                case 0:
                    return this.MK0;
                case 1:
                    return this.MK1;
                case 2:
                    return this.MK2;
                case 3:
                    return this.MK3;
                case 4:
                    return this.MK4;
                case 5:
                    return this.MK5;
                case 6:
                    return this.MK6;
            }

            return new byte[16];
        }


        /// <summary>
        /// Packs the public point from offset 0 and the private scalar from 0x40. GetKeyPair reads
        /// the same offsets, so the two must change together.
        /// </summary>
        public static byte[] GetKeyPairBuffer(EccKeyPair kp)
        {
            var bufferx = new byte[96];
            bufferx.WriteArray(0x00, kp.PublicKey.Export(Ecc.CurveP256, PointFormat.Uncompressed));
            bufferx.WriteArray(0x40, kp.PrivateKey.Export(Ecc.CurveP256));

            return bufferx;
        }

        /// <summary>
        /// Reads a 32-byte private scalar at 0x40 and an uncompressed public point at offset 0. A
        /// buffer shorter than 96 bytes cannot supply the scalar.
        /// </summary>
        public static EccKeyPair GetKeyPair(byte[] buffer)
        {
            var kpx = new EccKeyPair(
                new EccPrivateKey(buffer, 0x40, 0x20), new EccPublicKey(Ecc.CurveP256, PointFormat.Uncompressed, buffer, 0x00));

            return kpx;
        }

    }

}

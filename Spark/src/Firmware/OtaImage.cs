namespace Spark.Firmware
{
    /// <summary>
    /// Helper methods for creating OTA format images.
    /// </summary>
    public static class OtaImage
    {
        /// <summary>
        /// Creates a new OTA image blob with no signature.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="imageTag"></param>
        /// <param name="hwCompTag"></param>
        /// <returns></returns>
        public static byte[] Create(OtaHeader header, HwCompatibilityTag hwCompTag, UpgradeImageTag imageTag)
        {
            // The cast picks the Zigbee overload. With a null signer, no certificate or signature
            // tags are added.
            return Create(header, hwCompTag, imageTag, (IZigbeeSigner)null);
        }

        /// <summary>
        /// Create a new OTA image blob using the Zigbee method of signing.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="hwCompTag"></param>
        /// <param name="imageTag"></param>
        /// <param name="signer"></param>
        /// <returns></returns>
        public static byte[] Create(OtaHeader header, HwCompatibilityTag hwCompTag, UpgradeImageTag imageTag, IZigbeeSigner signer)
        {
            // STEP 1: Calculate total file and tag sizes
            int totalLength = header.GetByteSize();
            // Null tags are skipped everywhere, both when sizing and when serializing.
            if (hwCompTag != null)
            {
                totalLength += hwCompTag.GetTotalLength();
            }
            if (imageTag != null)
            {
                totalLength += imageTag.GetTotalLength();
            }

            ZigbeeCertTag zigCert = null;
            if (signer != null)
            {
                zigCert = new ZigbeeCertTag();
                zigCert.CertData = signer.Cert;
                // A signer without a certificate still gets a signer-info tag, but the certificate
                // tag is left out.
                if (signer.Cert != null)
                {
                    totalLength += zigCert.GetTotalLength();
                }
            }
            ZigbeeSignatureTag zigSig = null;
            if (signer != null)
            {
                zigSig = new ZigbeeSignatureTag();
                zigSig.SignerMacAddress = signer.MacAddress;
                zigSig.SignatureData = null;      // Set to signature later, after everything is serialized

                // Calculate total length of tags above.
                totalLength += zigSig.GetTotalLength();
            }

            // Create the master array where the OTA image will be built.
            byte[] output = new byte[totalLength];

            // The header is written last, once the checksum is known, so the tags start right
            // after the space reserved for it.
            int offset = header.GetByteSize();
            if (hwCompTag != null)
            {
                // STEP 2a: Serialize all core tag section data (i.e. the checksummed area)
                hwCompTag.SerializeTo(output, ref offset);
            }
            // Only the upgrade image tag is checksummed. The hardware compatibility tag is written
            // before this offset and is excluded.
            int coreTagOffset = offset;
            if (imageTag != null)
            {
                // STEP 2b: Serialize all core tag section data (i.e. the checksummed area)
                imageTag.SerializeTo(output, ref offset);
            }

            // STEP 3: Calculate checksum
            ushort checksum = Security.V41Crc.Calculate(output, coreTagOffset, offset - coreTagOffset);

            // STEP 4: Serialize header, including image size, core tag checksum
            // WARNING: Updating the header after creating the tags assumes all tags
            //          have a fixed length. IF THAT IS NOT THE CASE, this code will
            //          have to be updated.
            header.V41Crc = checksum;
            // Total image size, known up front because every tag length is computed before
            // serialization.
            header.ImageSize = (uint)totalLength;
            // The header is inside the signed range, so it must be written before Sign is called.
            header.GetBytes(output, 0);

            // This condition must match the one used when sizing. Otherwise the output length and
            // the tags written would disagree.
            if (zigCert != null && zigCert.CertData != null)
            {
                // STEP 5a: Append Zigbee cert, if applicable
                zigCert.SerializeTo(output, ref offset);
            }
            if (zigSig != null)
            {
                // STEP 5b: Append Zigbee signer info, if applicable
                zigSig.SerializeMac(output, ref offset);

                // STEP 6: Sign the entire file and image body (including the tags
                // appended to the file. EXCLUDE the signature tag and signature data
                // from the calculation.
                zigSig.SignatureData = signer.Sign(output, 0, offset);

                // The signature fills the last 42 bytes that SerializeMac already declared,
                // completing the buffer.
                zigSig.SerializeSignature(output, ref offset);
            }

            return output;
        }

        /// <summary>
        /// Creates a new OTA image blob using X509 format signatures.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="imageTag"></param>
        /// <param name="hwCompTag"></param>
        /// <param name="signer"></param>
        /// <returns></returns>
        public static byte[] Create(OtaHeader header, HwCompatibilityTag hwCompTag, UpgradeImageTag imageTag, IX509Signer signer)
        {
            // This mirrors the Zigbee overload, using an X.509 certificate-chain tag and an ECDSA
            // signature tag instead.
            int totalLength = header.GetByteSize();
            if (hwCompTag != null)
            {
                totalLength += hwCompTag.GetTotalLength();
            }
            if (imageTag != null)
            {
                totalLength += imageTag.GetTotalLength();
            }

            X509CertChainTag x509Cert = null;
            // A signer with a null CertChain still signs, but no chain tag is added.
            if (signer != null && signer.CertChain != null)
            {
                x509Cert = new X509CertChainTag();
                x509Cert.CertChain.AddRange(signer.CertChain);

                totalLength += x509Cert.GetTotalLength();
            }
            EcdsaSignatureTag ecdsaSignature = null;
            if (signer != null)
            {
                ecdsaSignature = new EcdsaSignatureTag();
                ecdsaSignature.HashAlgorithm = signer.HashAlgorithm;
                ecdsaSignature.EcCurve = signer.Curve;
                ecdsaSignature.SignatureData = null;      // Set to signature later, after everything is serialized

                // Calculate total length of tags above.
                totalLength += ecdsaSignature.GetTotalLength();
            }

            // Create the master array where the OTA image will be built.
            byte[] output = new byte[totalLength];

            int offset = header.GetByteSize();
            if (hwCompTag != null)
            {
                // STEP 2a: Serialize all core tag section data (i.e. the checksummed area)
                hwCompTag.SerializeTo(output, ref offset);
            }
            // Only the upgrade image tag is checksummed. The hardware compatibility tag comes
            // before this offset.
            int coreTagOffset = offset;
            if (imageTag != null)
            {
                // STEP 2b: Serialize all core tag section data (i.e. the checksummed area)
                imageTag.SerializeTo(output, ref offset);
            }

            // STEP 3: Calculate checksum
            ushort checksum = Security.V41Crc.Calculate(output, coreTagOffset, offset - coreTagOffset);

            // STEP 4: Serialize header, including image size, core tag checksum
            // WARNING: Updating the header after creating the tags assumes all tags
            //          have a fixed length. IF THAT IS NOT THE CASE, this code will
            //          have to be updated.
            header.V41Crc = checksum;
            header.ImageSize = (uint)totalLength;
            // Must run before Sign, because the header is part of the signed bytes.
            header.GetBytes(output, 0);

            if (x509Cert != null)
            {
                // STEP 5: Append X509 cert, if applicable
                x509Cert.SerializeTo(output, ref offset);
            }
            if (ecdsaSignature != null)
            {
                // STEP 6: Append ECDSA signature tag header, if applicable
                ecdsaSignature.SerializeSignatureType(output, ref offset);

                // STEP 7: Sign the entire file and image body (including the tags
                // appended to the file. EXCLUDE the signature tag and signature data
                // from the calculation.
                ecdsaSignature.SignatureData = signer.Sign(output, 0, offset);

                // The signature length was fixed by the curve when sizing, so this exactly fills
                // the rest of the buffer.
                ecdsaSignature.SerializeSignature(output, ref offset);
            }

            return output;
        }
    }
}

// Stand-in for the XML signature library XMLDSIGNLibrary (outside code that is not in the repository).
// It signs and checks an enveloped XML signature through the framework's System.Security.Cryptography.Xml.
// The original signing key is not available: each file is signed with an RSA key made at signing time,
// whose public half goes into the signature's KeyInfo, so files signed by the original program do not verify.
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace XMLDSIGNLibrary
{
    public static class XMLDSIGN
    {
        /// <summary>
        /// Appends an enveloped signature over the whole document to the root element of the file.
        /// </summary>
        public static void WriteDigitalSignature(string AFileName)
        {
            XmlDocument xmlDoc = LoadDocument(AFileName);
            using (RSACryptoServiceProvider key = new RSACryptoServiceProvider(2048))
            {
                SignedXml signedXml = new SignedXml(xmlDoc);
                signedXml.SigningKey = key;

                Reference reference = new Reference("");
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                signedXml.AddReference(reference);

                KeyInfo keyInfo = new KeyInfo();
                keyInfo.AddClause(new RSAKeyValue(key));
                signedXml.KeyInfo = keyInfo;

                signedXml.ComputeSignature();
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(signedXml.GetXml(), true));
            }
            xmlDoc.Save(AFileName);
        }

        /// <summary>
        /// True when the file's signature matches its content and the key in its KeyInfo.
        /// </summary>
        public static bool VerifyDigitalSignature(string AFileName)
        {
            try
            {
                XmlDocument xmlDoc = LoadDocument(AFileName);
                XmlNodeList signatures = xmlDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
                if (signatures.Count != 1)
                    return false;

                SignedXml signedXml = new SignedXml(xmlDoc);
                signedXml.LoadXml((XmlElement)signatures[0]);
                return signedXml.CheckSignature();
            }
            catch (CryptographicException)
            {
                return false;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        private static XmlDocument LoadDocument(string AFileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(AFileName);
            return xmlDoc;
        }
    }
}

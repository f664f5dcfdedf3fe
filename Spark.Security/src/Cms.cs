/*
 * Builds and parses an authenticated-encryption CMS message protected by a pre-shared key. Encrypt
 * draws a fresh nonce and packet key, encrypts Contents in place through authEnc, and wraps the
 * packet key under the caller's key. Pack writes a ContentInfo tree that the constructor builds
 * once, after loading the current KeyId and Contents into the two nodes the private builders
 * remember. Unpack does the reverse: it checks each node's shape and fixed values and loads the
 * key identifier, wrapped key, nonce, tag and a Contents segment, after which Decrypt unwraps the
 * key and decrypts in place. The fixed-size byte arrays are shared by these steps, so a sender
 * calls Encrypt before Pack and a receiver calls Unpack before Decrypt.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Spark.Security {
	public class Cms : IEnvelop, IDisposable {
		/// <summary>
		/// Holds 12 bytes, filled either by Encrypt from the random source or by Unpack from the
		/// parameters node, and used as the nonce in both directions.
		/// </summary>
		private byte[] sendNonce;
		private byte[] packetKey;
		/// <summary>
		/// Receives the 16-byte tag from Encrypt or from Unpack's MessageAuthenticationCode node,
		/// and Decrypt checks against it.
		/// </summary>
		private byte[] authCode;
		/// <summary>
		/// Holds 24 bytes: the 16-byte packet key plus the 8-byte integrity block that key wrapping
		/// adds.
		/// </summary>
		private byte[] wrappedKey;

		private IAuthEncAlgorithm authEnc;

		private bool disposed;

		// Model
		private static byte[] OidData               = new byte[] { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x07, 0x01 };
		private static byte[] OidAuthEncData        = new byte[] { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x09, 0x10, 0x01, 0x17 };
		private static byte[] OidEncryptionAes128Kw = new byte[] { 0x60, 0x86, 0x48, 0x01, 0x65, 0x03, 0x04, 0x01, 0x05, };
		private static byte[] OidEncryptionAes128Ke = new byte[] { 0x60, 0x86, 0x48, 0x01, 0x65, 0x03, 0x04, 0x01, 0x2D, };
		private static byte[] OidEncryptionAes128Gc = new byte[] { 0x60, 0x86, 0x48, 0x01, 0x65, 0x03, 0x04, 0x01, 0x06, };
		private static byte[] VersionId0            = new byte[] { 0x00 };
		private static byte[] VersionId4            = new byte[] { 0x04 };
		/// <summary>
		/// Encodes 16, the same tag length Unpack requires and the size of authCode.
		/// </summary>
		private static byte[] IcvLength             = new byte[] { 0x10 };
		private static byte[] ParameterAbsent       = new byte[] { };
		/// <summary>
		/// Context tag 2, the same tag Unpack requires on the kekri node.
		/// </summary>
		private static int TagKekRecipientInfo      = 2;
		const int SendNonceBytes = 12;
		const int PacketKeyBytes = 16;
		const int AuthCodeBytes  = 16;

		/// <summary>
		/// Supplies parse nodes only to Unpack, which resets it first, so nodes from an earlier
		/// parse are reused.
		/// </summary>
		Asn1Pool pool = new Asn1Pool(100);
		/// <summary>
		/// Built once in the constructor; nodeKeyIdentifier and nodeContents are assigned as side
		/// effects of KekIdentifier and EncryptedContentEncryptionAlgorithmIdentifier so that Pack
		/// can refill them.
		/// </summary>
		Asn1 contentInfo;
		Asn1 nodeKeyIdentifier;
		Asn1 nodeContents;

		public Cms() {
			this.sendNonce = new byte[SendNonceBytes];
			this.packetKey = new byte[PacketKeyBytes];
			this.authCode = new byte[AuthCodeBytes];
			this.wrappedKey = new byte[24];

			this.authEnc = new AuthEncAesGcmOpenssl();

			// CREATE THE BASE ASN.1 MESSAGE
			contentInfo = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
			contentInfo.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Oid).SetData(OidAuthEncData);
			// AuthEncData passes authCode, wrappedKey and sendNonce into the tree, so these arrays
			// have to be allocated above before this line runs.
			contentInfo.Add(AsnClass.ContextSpecific, AsnType.Constructed, 0).Add(AuthEncData());
		}

		#region Fields

		/// <summary>
		/// Key identifier.
		/// </summary>
		public ArraySegment<byte> KeyId { get; set; }

		/// <summary>
		/// The contents to encrypt.
		/// </summary>
		public ArraySegment<byte> Contents { get; set; }

		#endregion

		#region Public Functions

		/// <param name="psk">pre-shared-key</param>
		/// <param name="psko">pre-shared-key offset</param>
		/// <param name="pskc">pre-shared-key count</param>
		public void Encrypt(byte[] psk, int psko, int pskc) {
			// Contents is encrypted in place: input and output share the same array and offset, so
			// the plaintext is overwritten by ciphertext of the same length. No associated data is
			// passed (null, 0, 0) and the tag goes into authCode. The new packet key is then
			// wrapped under psk into wrappedKey. Each call draws a new nonce and key.
			if(this.Contents.Array == null) {
				throw new InvalidOperationException("CMS contents not specified.");
			}
			// FETCH RND
			PrngNative.GetBytes(this.sendNonce);
			// FETCH PACKET KEY
			PrngNative.GetBytes(this.packetKey);
			// ENCRYPT THE PACKET
			this.authEnc.Encrypt(
				this.packetKey,
				0,
				this.packetKey.Length,
				null,
				0,
				0,
				this.sendNonce,
				0,
				this.sendNonce.Length,
				this.Contents.Array,
				this.Contents.Offset,
				this.Contents.Count,
				this.Contents.Array,
				this.Contents.Offset,
				this.authCode,
				0,
				this.authCode.Length
			);
			// WRAP THE PACKET KEY
			AesWrapNative.WrapKey(
				key: psk,
				keyo: psko,
				keyc: pskc,
				input: this.packetKey,
				inputo: 0,
				inputc: this.packetKey.Length,
				output: this.wrappedKey,
				outputo: 0
			);
		}

		/// <param name="ob">packet bytes</param>
		/// <param name="obo">packet bytes offset</param>
		/// <returns>length of data output</returns>
		public int Pack(byte[] ob, int obo) {
			// Writes the message into ob starting at obo and returns the number of bytes written.
			// Both KeyId and Contents must already be set.
			if(this.Contents.Array == null) {
				throw new InvalidOperationException("CMS contents not specified.");
			}
			if(this.KeyId.Array == null) {
				throw new InvalidOperationException("CMS key identifier not specified.");
			}
			// update the user data and key identifier
			this.nodeKeyIdentifier.SetData(this.KeyId.Array, this.KeyId.Offset, this.KeyId.Count);
			// Done on every call, so the tree always reflects the current property values before
			// it is written.
			this.nodeContents.SetData(this.Contents.Array, this.Contents.Offset, this.Contents.Count);
			// write the message
			return this.contentInfo.Write(ob, obo);
		}


		/// <summary>
		/// Same steps as the overload above, but Write returns a new array holding the message.
		/// </summary>
		public byte[] Pack() {
			if(this.Contents.Array == null) {
				throw new InvalidOperationException("CMS contents not specified.");
			}
			if(this.KeyId.Array == null) {
				throw new InvalidOperationException("CMS key identifier not specified.");
			}
			// update the user data and key identifier
			this.nodeKeyIdentifier.SetData(this.KeyId.Array, this.KeyId.Offset, this.KeyId.Count);
			this.nodeContents.SetData(this.Contents.Array, this.Contents.Offset, this.Contents.Count);
			// write the message
			return this.contentInfo.Write();
		}


		/// <summary>
		/// Maps an incomming packet.
		/// </summary>
		public void Unpack(byte[] ib, int ibo, int ibc) {
			// clear asn1 message pool
			this.pool.Reset();
			// Grab a parser
			var n0 = this.pool.Get();
			// Parse the envelop
			var ibr = n0.Read(pool: this.pool, buffer: ib, offset: ibo);
			// Is the envelop complete
			if(ibr != ibc) {
				// The parsed length must equal ibc exactly, so trailing bytes after the message
				// are rejected as well.
				throw new InvalidOperationException("Invalid envelop length.");
			}
			// Check that the root node is the content information node
			if(!(
				n0.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) &&
				n0.Count == 2
			)) throw new InvalidOperationException("Invalid root node.");
			// Verify there is an oid
			if(!n0[0].IsOid(Oid.AuthEnvData)) {
				// The root must be a two-child sequence whose first child is the content-type OID.
				throw new InvalidOperationException("Invalid content type.");
			}
			// Verify there is content
			if(!(
				n0[1].Is(AsnClass.ContextSpecific, AsnType.Constructed, 0) &&
				n0[1].Count == 1
			)) throw new InvalidOperationException("Invalid content node.");
			// Verify there is the auth env data node
			var n0_0 = n0[1][0];
			// The four children are expected in the order AuthEncData writes them: version,
			// recipientInfos, encrypted content info, then authentication code.
			if(!(
				n0_0.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) &&
				n0_0.Count == 4
			)) throw new InvalidOperationException("Invalid authEncData node.");
			// Verify the version is 0
			if(!(
				n0_0[0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) &&
				n0_0[0].AsInt32 == 0
			)) throw new InvalidOperationException("Invalid CMS version.");
			// Verify the recipient infos node
			if(!(
				n0_0[1].Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Set) &&
				n0_0[1].Count == 1
			)) throw new InvalidOperationException("Invalid recipientInfos node.");
			// Verify the KekRecipientInfo node
			var n0_0_0 = n0_0[1][0];
			// Only a single recipient is accepted: a context tag 2 node holding version 4, the KEK
			// identifier, the key-encryption algorithm and the encrypted key.
			if(!(
				n0_0_0.Is(AsnClass.ContextSpecific, AsnType.Constructed, 2) &&
				n0_0_0.Count == 4
			)) throw new InvalidOperationException("Invalid kekri node.");
			// Verify version is 4
			if(!(
				n0_0_0[0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) &&
				n0_0_0[0].AsInt32 == 4
			)) throw new InvalidOperationException("Invalid CMS version in KEKRecipientInfo.");
			// Verify the KEKIdentifier node
			if(!(
				n0_0_0[1].Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) &&
				n0_0_0[1].Count == 1 &&
				n0_0_0[1][0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString)
			)) throw new InvalidOperationException("Invalid KEKIdentifier node.");
			// Read key identifier
			this.KeyId = new ArraySegment<byte>(n0_0_0[1][0].Buffer, n0_0_0[1][0].Offset, n0_0_0[1][0].Length);
			// Verify KeyEncryptionAlgorithmIdentifier node
			if(!(
				n0_0_0[2].Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) &&
				n0_0_0[2].Count == 2 &&
				n0_0_0[2][0].IsOid(Oid.Aes128KeyWrap) &&
				n0_0_0[2][1].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Null)
			)) throw new InvalidOperationException("Invalid KeyEncryptionAlgorithmIdentifier node.");
			// Verify the EncryptedKey node is 24 bytes
			if(!(
				n0_0_0[3].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString) &&
				n0_0_0[3].Length == 24
			)) throw new InvalidOperationException("Invalid EncryptedKey node.");
			// Save wrapped key
			Buffer.BlockCopy(n0_0_0[3].Buffer, n0_0_0[3].Offset, this.wrappedKey, 0, this.wrappedKey.Length);
			// Verify the EncryptedContentInfo
			var n0_0_1 = n0_0[2];
			// Like KeyId, Contents becomes a segment over the parsed node's buffer rather than a
			// copy, so Decrypt later works in that buffer. The wrapped key, nonce and tag are
			// instead copied into this object's arrays.
			if(!(
				n0_0_1.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) &&
				n0_0_1.Count == 3
			)) throw new InvalidOperationException("Invalid EncryptedContentInfo node.");
			// Verify the content type is Oid.Data
			if(!(
				n0_0_1[0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Oid) &&
				n0_0_1[0].IsOid(Oid.Data)
			)) throw new InvalidOperationException("Invalid ContentType node.");
			// Verify encryption algorithm identifier
			var n0_0_1_0 = n0_0_1[1];
			// Requiring a 12-byte nonce and a tag length of 16 matches the sizes of sendNonce and
			// authCode, which lets the copy that follows use a fixed 12 bytes.
			if(!(
				// Verify a sequence of two
				n0_0_1_0.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) &&
				n0_0_1_0.Count == 2 &&
				// Verify the oid is Aes128Gcm
				n0_0_1_0[0].IsOid(Oid.Aes128Gcm) &&
				// Verify there is a sequence of two
				n0_0_1_0[1].Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) &&
				n0_0_1_0[1].Count == 2 &&
				// Verify the nonce length is 12
				n0_0_1_0[1][0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString) &&
				n0_0_1_0[1][0].Length == 12 &&
				// Verify the tag length is 16
				n0_0_1_0[1][1].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) &&
				n0_0_1_0[1][1].AsInt32 == 16
			)) throw new InvalidOperationException("Invalid ContentEncryptionAlgorithmIdentifier node.");
			// Save nonce
			Buffer.BlockCopy(n0_0_1_0[1][0].Buffer, n0_0_1_0[1][0].Offset, this.sendNonce, 0, 12);
			// Verify contents node
			if(!(
				n0_0_1[2].Is(AsnClass.ContextSpecific, AsnType.Primitive, 0)
			)) throw new InvalidOperationException("Invalid EncryptedContent node.");
			// Save contents reference
			this.Contents = new ArraySegment<byte>(n0_0_1[2].Buffer, n0_0_1[2].Offset, n0_0_1[2].Length);
			// Verify the MessageAuthenticationCode
			if(!(
				n0_0[3].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString) &&
				n0_0[3].Length == 16
			)) throw new InvalidOperationException("Invalid MessageAuthenticationCode node.");
			// Save the authentication code
			Buffer.BlockCopy(n0_0[3].Buffer, n0_0[3].Offset, this.authCode, 0, this.authCode.Length);
		}
		/// <returns>true if contents are authenticated</returns>
		public bool Decrypt(byte[] psk, int psko, int pskc) {
			// Relies on the state left by Unpack. A failed unwrap throws instead of returning
			// false, so a false result from this method means only that authentication failed.
			if(!AesWrapNative.UnwrapKey(
				key: psk,
				keyo: psko,
				keyc: pskc,
				input: this.wrappedKey,
				inputo: 0,
				inputc: this.wrappedKey.Length,
				output: this.packetKey,
				outputo: 0
			)) {
				throw new InvalidOperationException("Failed to unwrap the packet key.");
			}

			// Uses the same in-place layout as Encrypt, with the unwrapped packetKey, the saved
			// nonce and the expected tag in authCode.
			return this.authEnc.Decrypt(
				this.packetKey,
				0,
				this.packetKey.Length,
				null,
				0,
				0,
				this.sendNonce,
				0,
				this.sendNonce.Length,
				this.Contents.Array,
				this.Contents.Offset,
				this.Contents.Count,
				this.Contents.Array,
				this.Contents.Offset,
				this.authCode,
				0,
				this.authCode.Length
			);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Produces the sequence of version 0, recipient infos, encrypted content info and the
		/// 16-byte authCode node, which Unpack checks in the same order.
		/// </summary>
		private Asn1 AuthEncData() {
			var ade_children = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
			// VERSION
			ade_children.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer).SetData(VersionId0);
			// RECIPIENT INFOS
			ade_children.Add(RecipientInfos());
			// ENCRYPTED CONTENTS
			ade_children.Add(EncryptedContentEncryptionAlgorithmIdentifier());
			// MESSAGE AUTHENTICATION CODE (16 bytes)
			ade_children.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(this.authCode);
			return ade_children;
		}

		/// <summary>
		/// Wraps a single kekri entry in a set: version 4, the KEK identifier, the key-encryption
		/// algorithm and the wrappedKey octet string.
		/// </summary>
		private Asn1 RecipientInfos() {
			var r_set = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Set);
			var kekri = new Asn1(AsnClass.ContextSpecific, AsnType.Constructed, Cms.TagKekRecipientInfo);
			kekri.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer).SetData(VersionId4);
			kekri.Add(KekIdentifier());
			kekri.Add(KeyEncryptionAlgorithmIdentifier());
			kekri.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(this.wrappedKey);
			r_set.Add(kekri);
			return r_set;
		}


		/// <summary>
		/// Leaves the octet string empty and keeps it in nodeKeyIdentifier, so Pack can fill in
		/// KeyId later.
		/// </summary>
		private Asn1 KekIdentifier() {
			var keys = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
			this.nodeKeyIdentifier = keys.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString);
			return keys;
		}


		/// <summary>
		/// The key-wrap algorithm OID is followed by a Null node with empty data as its parameter.
		/// </summary>
		private Asn1 KeyEncryptionAlgorithmIdentifier() {
			var kid = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
			kid.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Oid).SetData(OidEncryptionAes128Kw);
			kid.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Null).SetData(ParameterAbsent);
			return kid;
		}


		/// <summary>
		/// Builds the encrypted content info: the data content type, the cipher parameters, and a
		/// primitive [0] node kept as nodeContents for Pack to fill.
		/// </summary>
		private Asn1 EncryptedContentEncryptionAlgorithmIdentifier() {
			var cei = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
			cei.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Oid).SetData(OidData);
			cei.Add(Aes128GcmParameters());
			this.nodeContents = cei.Add(AsnClass.ContextSpecific, AsnType.Primitive, 0);
			return cei;
		}


		/// <summary>
		/// Pairs the cipher OID with a sequence holding sendNonce and the ICV length.
		/// </summary>
		private Asn1 Aes128GcmParameters() {
			var eps = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
			eps.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Oid).SetData(OidEncryptionAes128Gc);
			var aes128gcm = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
			aes128gcm.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(this.sendNonce);
			aes128gcm.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer).SetData(IcvLength);
			eps.Add(aes128gcm);
			return eps;
		}
		#endregion

		#region Destructor
		/// <summary>
		/// Releases the cipher resources.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// Runs the managed cleanup once and stops any finalization of this object.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Allows subclasses to dispose of references.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing) {
			// Repeated calls return here, so authEnc is disposed at most once.
			if (this.disposed) {
				return;
			}
			if (disposing) {
				// Any exception from authEnc.Dispose is swallowed, and the finally block still
				// clears the field. After disposal, Encrypt and Decrypt have no cipher to use.
				try {
					if (this.authEnc != null) {
						this.authEnc.Dispose();
					}
				} catch { }
				finally {
					this.authEnc = null;
				}
			}
			this.disposed = true;
		}

		#endregion
	}
}

namespace Spark.Security {
	/// <summary>
	/// Enumerates specification constants.
	/// </summary>
	public class Constants {
		/// <summary>
		/// Fourteen rounds is the count for 256-bit AES keys, the largest size.
		/// </summary>
		public const int AES_MAX_ROUNDS = 14;
		public const int AES_BLOCK_SIZE = 16;
		public const int GCM_BLOCK_SIZE = 16;
		public const int FFX_BLOCK_SIZE = 8;
		public const int FFX_16_BLOCK_SIZE = 4;
		public const int FFX_ROUNDS = 12;
		/// <summary>
		/// AES key wrap works in 8-byte blocks, which is why a wrapped key is 8 bytes longer than
		/// the key.
		/// </summary>
		public const int WRAP_BLOCK_SIZE = 8;
		/// <summary>
		/// The number of bytes in a SHA1 digest.
		/// </summary>
		public const int SHA1_DIGEST_SIZE = 20;
		/// <summary>
		/// The number of bytes in a SHA256 digest.
		/// </summary>
		public const int SHA256_DIGEST_SIZE = 32;
		/// <summary>
		/// The number of bytes in a SHA2 block.
		/// </summary>
		public const int SHA2_BLOCK_SIZE = 64;
		/// <summary>
		/// The number of bytes in a HMAC SHA1 authentication code.
		/// </summary>
		public const int HMAC_SHA1_SIZE = 20;
		/// <summary>
		/// The number of bytes in a HMAC SHA256 authentication code.
		/// </summary>
		public const int HMAC_SHA256_SIZE = 32;
		/// <summary>
		/// The number of bytes in a CMAC authentication code.
		/// </summary>
		public const int CMAC_SIZE = AES_BLOCK_SIZE;
		/// <summary>
		/// The number of bytes in a GMAC authentication code.
		/// </summary>
		public const int GMAC_SIZE = AES_BLOCK_SIZE;
		/// <summary>
		/// Word count for the elliptic-curve arithmetic; it sets buffer sizes.
		/// </summary>
		public const int ECC_NUMWORDS = 13;
		public const int ECC_UNCOMPRESSED_POINT_FORMAT = 0x04;
		public const int MAX_SUBJECT_INFO_LENGTH = 128;
		public const int MAX_CERT_LENGTH = 2048;
	}
}

/*
 * Computes an HMAC-SHA-256 tag by handing pinned key, input and output buffers to a native
 * function with the hash fixed to SHA-256, and reports a 32-byte tag size through its base-type
 * properties.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Spark.Security
{
	public class AuthHmacSha256Native : AuthHmacBaseNative
	{
		public override int AuthSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return 32; } }
		public override AuthType AuthType { [MethodImpl(MethodImplOptions.NoInlining)] get { return AuthType.HmacSha256; } }
		public override HashType HashType { [MethodImpl(MethodImplOptions.NoInlining)] get { return HashType.Sha256; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] Auth(byte[] k, byte[] ib)
		{
			// A null key becomes a zero-length key range, and the whole of ib is authenticated.
			return Auth(k, 0, (k == null) ? 0 : k.Length, ib, 0, ib.Length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] Auth(byte[] k, int ko, int kc, byte[] ib, int ibo, int ibc)
		{
			byte[] ob = new byte[32];
			// Pinning stops the arrays from moving while native code uses raw addresses (pinned
			// base plus offset), and the finally unpins all three even if the native call throws.
			GCHandle kh = GCHandle.Alloc(k, GCHandleType.Pinned);
			GCHandle ibh = GCHandle.Alloc(ib, GCHandleType.Pinned);
			GCHandle obh = GCHandle.Alloc(ob, GCHandleType.Pinned);
			try {
				NativeMethods.AuthFunc.Invoke(HashType.Sha256, kh.AddrOfPinnedObject() + ko, (uint)kc, ibh.AddrOfPinnedObject() + ibo, (uint)ibc, obh.AddrOfPinnedObject());
			} finally {
				kh.Free();
				ibh.Free();
				obh.Free();
			}
			return ob;
		}
	}
}

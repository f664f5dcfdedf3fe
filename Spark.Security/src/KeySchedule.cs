/*
 * Holds separate encryption and decryption key arrays and a round count, with no logic of its own.
 */
using System.Runtime.CompilerServices;
namespace Spark.Security
{
	internal class KeySchedule
	{
		public uint[] EncryptionKeys;

		public uint[] DecryptionKeys;

		public int Rounds;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public KeySchedule()
		{
		}
	}
}

using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
	/// <summary>
	/// Change password configuration.
	/// </summary>
		public class ChangePasswordConfiguration
		{		
		/// <summary>
		/// Gets or sets the password level.
		/// </summary>
		public byte PasswordLevel { get; set; }
		
		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		public byte[] Password { get; set; }
		
		/// <summary>
		/// Packs the specified buffer.
		/// </summary>
		/// <param name='buffer'>
		/// Buffer.
		/// </param>
		/// <param name='offset'>
		/// Offset.
		/// </param>
		/// <param name='config'>
		/// Config.
		/// </param>
		public static int Pack (byte[] buffer, int offset, ChangePasswordConfiguration config)
			{
				// Password must not be null, since its length is read without a check.
				if (ZsepUtils.IsValidArray(buffer, offset) == false)
				{
					throw new ArgumentException(String.Format("Null or Invalid input Argument : {0}", "buffer"));
				}
				
				if (config == null)
				{
					throw new ArgumentNullException("aConfig");
				}
				
				var length = offset;
				buffer [offset++] = config.PasswordLevel;
				// The length is written as one byte, so a password longer than 255 bytes loses its
				// high bits in the length field.
				buffer [offset++] = (byte)config.Password.Length;
				BufferUtils.WriteArray(buffer, ref offset,config.Password);
				
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the specified buffer.
			/// </summary>
			/// <param name='buffer'>
			/// Buffer.
			/// </param>
			/// <param name='offset'>
			/// Offset.
			/// </param>
			/// <param name='ChangePassword'>
			/// Change password.
			/// </param>
			public static int Unpack (byte[] buffer, int offset, out ChangePasswordConfiguration ChangePassword)
			{
				if (ZsepUtils.IsValidArray(buffer, offset) == false)
				{
					throw new ArgumentException(String.Format("Null or Invalid input Argument : {0}", "buffer"));
				}
				
				var length = offset;
				
				ChangePassword = new ChangePasswordConfiguration();
				ChangePassword.PasswordLevel = buffer[offset++];
				// The length byte written by Pack gives the number of password bytes
				// to read.
				int passwordLength = buffer[offset++]; 
				ChangePassword.Password = BufferUtils.ReadArray(buffer, ref offset, passwordLength);
				
				return offset - length;
			}
	}
}

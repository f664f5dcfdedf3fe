/*
 * Defines an exception that carries a typed payload of type T alongside the usual message and
 * inner exception. Constructors taking a T store it in a read-only field exposed through Info,
 * while the others leave it at default(T).
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Diagnostics.Contracts;
using System.Security.Permissions;



namespace Spark.Extensions
{
	// https://msdn.microsoft.com/ru-ru/library/system.exception(v=vs.110).aspx
	public class AppException<T>: Exception
	{
		/// <summary>
		/// Assigned only in constructors, so it cannot change after the exception is built; it
		/// stays null or 0 when no T is passed.
		/// </summary>
		private readonly T	fInfo;
		public T Info
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return fInfo; }
		}

		/// <summary>
		/// NoInlining keeps each constructor as its own call frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AppException(): base() {}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AppException(T aInfo)
			: base() { fInfo = aInfo;}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AppException(string message): base(message) { }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AppException(T aInfo, string message)
			: base(message) { fInfo = aInfo;}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AppException(string message, Exception inner): base(message, inner) {}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AppException(T info, string message, Exception inner): base(message, inner) { fInfo = info; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected AppException(SerializationInfo info, StreamingContext context): base(info, context) {}
	}
}

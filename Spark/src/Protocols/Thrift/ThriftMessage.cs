/*
 * A mutable holder for one RPC message: its method, sequence number, message type and payload. The
 * serializer reads it when writing and overwrites all four values when reading, so one instance
 * can be reused from message to message.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
namespace Spark.Protocols.Thrift
{
		public class ThriftMessage
		{
				private ThriftMethod method;
				private int seqNo;
				private ThriftMessageType type;
				private object payload;
				public ThriftMethod Method {
						[MethodImpl(MethodImplOptions.NoInlining)]
						get {
								return method;
						}
						[MethodImpl(MethodImplOptions.NoInlining)]
						set {
								method = value;
						}
				}
				public int SeqNo {
						[MethodImpl(MethodImplOptions.NoInlining)]
						get {
								return seqNo;
						}
						[MethodImpl(MethodImplOptions.NoInlining)]
						set {
								seqNo = value;
						}
				}
				public ThriftMessageType Type {
						[MethodImpl(MethodImplOptions.NoInlining)]
						get {
								return type;
						}
						[MethodImpl(MethodImplOptions.NoInlining)]
						set {
								type = value;
						}
				}
				public object Payload {
						[MethodImpl(MethodImplOptions.NoInlining)]
						get {
								return payload;
						}
						[MethodImpl(MethodImplOptions.NoInlining)]
						set {
								payload = value;
						}
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				public void Make (ThriftMethod method, int seqNo, object payload)
				{
						Method = method;
						SeqNo = seqNo;
						Payload = payload;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				public void Clear ()
				{
						// Resets to no method, sequence number -1, type Exception and no payload.
						Method = null;
						SeqNo = -1;
						Type = ThriftMessageType.Exception;
						Payload = null;
				}
		}
}

/*
 * Converts .NET objects and whole Thrift RPC messages to and from bytes in a caller-supplied
 * buffer, using the binary or compact encoder chosen at construction. Serialization picks a Thrift
 * wire type for each value from its runtime type and recurses through lists, sets, maps and
 * structs, whose members come from ThriftRegistry. Deserialization does the reverse, driven by the
 * requested .NET type. The message methods add the RPC envelope: they check the payload against
 * the method registered in ThriftRegistry, write or read the message header, then the payload.
 * Every public write and read method returns the number of bytes it consumed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Spark;
namespace  Spark.Protocols.Thrift
{
		public class Thrift
		{
				/// <summary>
				/// Encoder chosen once in the constructor; all writes and reads go through it, so
				/// an instance only ever speaks one encoding.
				/// </summary>
				private Spark.Protocols.Thrift.TMessageSerializer messageSerializer;
				private EncodingProtocol encodingProtocol;
				public EncodingProtocol EncodingProtocol {
						[MethodImpl(MethodImplOptions.NoInlining)]
						get {
								return encodingProtocol;
						}
						[MethodImpl(MethodImplOptions.NoInlining)]
						private set {
								encodingProtocol = value;
						}
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				public Thrift (EncodingProtocol encodingProtocol)
				{
						// Any enum value other than Binary or Compact throws here, before
						// EncodingProtocol is assigned.
						switch (encodingProtocol) {
						case		Spark.Protocols.Thrift.EncodingProtocol.Binary:
								messageSerializer = new Spark.Protocols.Thrift.TBinaryMessageSerializer ();
								break;
						case Spark.Protocols.Thrift.EncodingProtocol.Compact:
								messageSerializer = new Spark.Protocols.Thrift.TCompactMessageSerializer ();
								break;
						default:
								throw new ArgumentException (string.Format ("EncodingProtocol : {0} is not supported.", encodingProtocol));
						}
						EncodingProtocol = encodingProtocol;
				}
				/// <summary>
				/// Returns the number of bytes written, for example 4 when index starts at 10 and
				/// ends at 14.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public int Serialize (object item, byte[] buffer, int index)
				{
						int startIndex = index;
						SerializeObject (item, buffer, ref index);
						return (index - startIndex);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private void SerializeObject (object item, byte[] buffer, ref int index)
				{
						// A null item is classified from a null type, so the wire type comes from
						// ThriftTypeExtensions and not from the item itself.
						ThriftType thriftType = ThriftTypeExtensions.GetThriftType (item == null ? null : item.GetType ());
						switch (thriftType) {
						case Spark.Protocols.Thrift.ThriftType.Bool:
								messageSerializer.WriteBool ((bool)item, buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.Byte:
								messageSerializer.WriteByte ((sbyte)item, buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.I16:
								messageSerializer.WriteI16 ((short)item, buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.I32:
								messageSerializer.WriteI32 ((int)item, buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.Double:
								messageSerializer.WriteDouble ((double)item, buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.String:
								messageSerializer.WriteString ((string)item, buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.Binary:
								messageSerializer.WriteBinary ((byte[])item, buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.Stop:
								messageSerializer.WriteStop (buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.Void:
								messageSerializer.WriteVoid (buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.I64:
								// DateTime goes on the wire as whole milliseconds since the Unix
								// epoch in UTC, for example 1970-01-01 00:00:01 UTC is written as
								// 1000. Local times are converted to UTC first.
								if (item.GetType () == typeof(DateTime) || item.GetType () == typeof(DateTime?)) {
										messageSerializer.WriteI64 ((long)(((DateTime)item).ToUniversalTime () - dt1970).TotalMilliseconds, 
		buffer, ref index);
										break;
								}
								messageSerializer.WriteI64 ((long)item, buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.List:
						case Spark.Protocols.Thrift.ThriftType.Set:
								// Lists and sets share the list header and element layout. The
								// object must implement IList.
								SerializeArray ((IList)item, buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.Map:
								SerializeMap ((IDictionary)item, buffer, ref index);
								break;
						case Spark.Protocols.Thrift.ThriftType.Struct:
								SerializeStruct (item, buffer, ref index);
								break;
						default:
								throw new global::Spark.Protocols.Thrift.ThriftException (global::Spark.Protocols.Thrift.ThriftError.InternalError, 
		 string.Format ("ThriftType '{0}' is not supported.", thriftType));
						}
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private void SerializeArray (IList list, byte[] buffer, ref int index)
				{
						// The element type comes from the array's element type or from the first
						// generic argument, and is written once in the header. Elements are then
						// written one by one.
						Type elementType = list.GetType ().IsArray ? list.GetType ().GetElementType () : list.GetType ().GetGenericArguments () [0];
						messageSerializer.WriteListBegin (buffer, ref index, ThriftTypeExtensions.GetThriftType (elementType), list.Count);
						for (int ii = 0; ii < list.Count; ii++) {
								SerializeObject (list [ii], buffer, ref index);
						}
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private void SerializeMap (IDictionary map, byte[] buffer, ref int index)
				{
						// The key and value wire types come from the first two generic arguments
						// of the dictionary's type. Each entry is then written as key followed by
						// value.
						ThriftType keyType = ThriftTypeExtensions.GetThriftType (map.GetType ().GetGenericArguments () [0]);
						ThriftType valueType = ThriftTypeExtensions.GetThriftType (map.GetType ().GetGenericArguments () [1]);
						messageSerializer.WriteMapBegin (buffer, ref index, keyType, valueType, map.Count);
						foreach (DictionaryEntry entry in map) {
								SerializeObject (entry.Key, buffer, ref index);
								SerializeObject (entry.Value, buffer, ref index);
						}
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private void SerializeStruct (object structPayload, byte[] buffer, ref int index)
				{
						// The registry supplies the member schema, and members are written in the
						// order of its Members collection.
						ThriftContractSchema typeReflector = 
		global::Spark.Protocols.Thrift.ThriftRegistry.GetStructType (structPayload.GetType ());
						// Id of the last field written, passed to each field header so an encoder
						// can write ids relative to the previous one, as the Thrift compact
						// protocol does.
						short lastFid = 0;
						foreach (ThriftMemberSchema member in typeReflector.Members.Values) {
								var getValue = member.GetValue;
								var memberValue = getValue (structPayload);
								// A null member is left out of the output. A null required member
								// aborts the whole write instead, and bytes already placed in the
								// buffer stay there.
								if (memberValue == null) {
										if (member.IsRequired) {
												throw new global::Spark.Protocols.Thrift.ThriftException (global::Spark.Protocols.Thrift.ThriftError.ProtocolError, 
		string.Format ("Member '{0}' is required but its value is null.", member.MemberName));
										}
								} else {
										messageSerializer.WriteFieldBegin (buffer, ref index, member.ThriftType, member.MemberId, lastFid);
										SerializeObject (memberValue, buffer, ref index);
										lastFid = member.MemberId;
								}
						}
						// The stop marker closes the struct. The reader's field loop depends on it
						// to end.
						messageSerializer.WriteStop (buffer, ref index);
				}
				/// <summary>
				/// The index is taken by value, so the caller never learns how far the read went.
				/// Use the ref overload to continue reading after the value.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public T Deserialize<T> (byte[] buffer, int index)
				{
						return (T)DeserializeObject (typeof(T), buffer, ref index);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				public T Deserialize<T> (byte[] buffer, ref int index)
				{
						return (T)DeserializeObject (typeof(T), buffer, ref index);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private object DeserializeObject (Type type, byte[] buffer, ref int index)
				{
						ThriftType thriftType = ThriftTypeExtensions.GetThriftType (type);
						switch (thriftType) {
						case Spark.Protocols.Thrift.ThriftType.Bool:
								return messageSerializer.ReadBool (buffer, ref index);
						case Spark.Protocols.Thrift.ThriftType.Byte:
								return messageSerializer.ReadByte (buffer, ref index);
						case Spark.Protocols.Thrift.ThriftType.I16:
								return messageSerializer.ReadI16 (buffer, ref index);
						case Spark.Protocols.Thrift.ThriftType.I32:
								// Enums share the I32 wire type and are rebuilt from the integer
								// with Enum.ToObject; a nullable enum is rebuilt as its enum.
								Type enumType = Nullable.GetUnderlyingType (type) ?? type;
								if (enumType.IsEnum) {
										return Enum.ToObject (enumType, messageSerializer.ReadI32 (buffer, ref index));
								}
								return messageSerializer.ReadI32 (buffer, ref index);
						case Spark.Protocols.Thrift.ThriftType.Double:
								return messageSerializer.ReadDouble (buffer, ref index);
						case Spark.Protocols.Thrift.ThriftType.String:
								return messageSerializer.ReadString (buffer, ref index);
						case Spark.Protocols.Thrift.ThriftType.Binary:
								return messageSerializer.ReadBinary (buffer, ref index);
						// Stop and Void carry no value. The encoder still consumes their marker
						// and the result is null.
						case Spark.Protocols.Thrift.ThriftType.Stop:
						case Spark.Protocols.Thrift.ThriftType.Void:
								messageSerializer.ReadVoid (buffer, ref index);
								return null;
						case Spark.Protocols.Thrift.ThriftType.I64:
								if (type == typeof(DateTime) || type == typeof(DateTime?)) {
										// Reverses the millisecond encoding used on write, giving
										// a DateTime with Kind Utc.
										return dt1970.AddMilliseconds (messageSerializer.ReadI64 (buffer, ref index));
								}
								return messageSerializer.ReadI64 (buffer, ref index);
						case Spark.Protocols.Thrift.ThriftType.List:
						case Spark.Protocols.Thrift.ThriftType.Set:
								TypeGroup typeGroup = ThriftTypeExtensions.GetTypeGroup (type);
								// Arrays need their length before creation, so they take a
								// separate path from lists, which grow through Add.
								if (typeGroup == TypeGroup.ArrayType) {
										return DeserializeArray (type, buffer, ref index);
								}
								return DeserializeList (type, buffer, ref index);
						case Spark.Protocols.Thrift.ThriftType.Map:
								return DeserializeMap (type, buffer, ref index);
						case Spark.Protocols.Thrift.ThriftType.Struct:
								return DeserializeStruct (type, buffer, ref index);
						default:
								throw new ThriftException (ThriftError.InternalError, string.Format ("ThriftType '{0}' is not supported.", thriftType));
						}
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private Array DeserializeArray (Type type, byte[] buffer, ref int index)
				{
						int count = 0;
						ThriftType elementType;
						// The wire element type is read but not checked. Elements are decoded
						// using the .NET element type of the target array.
						messageSerializer.ReadListBegin (buffer, ref index, out elementType, out count);
						// Checked before the array is created, so a count read from damaged input
						// cannot size the allocation.
						CheckElementCount (count, buffer, index);
						// The target array type is created with the received count as its length.
						Array array = (Array)Activator.CreateInstance (type, new object[]{count});
						var elementType2 = array.GetType ().GetElementType ();
						ThriftTypeExtensions.GetTypeGroup (elementType2);
						for (int ii = 0; ii < count; ii++) {
								array.SetValue (DeserializeObject (elementType2, buffer, ref index), ii);
						}
						return array;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private IList DeserializeList (Type type, byte[] buffer, ref int index)
				{
						int count = 0;
						ThriftType elementType;
						messageSerializer.ReadListBegin (buffer, ref index, out elementType, out count);
						CheckElementCount (count, buffer, index);
						// The list type needs a parameterless constructor, and elements are
						// decoded by its first generic argument.
						IList list = (IList)Activator.CreateInstance (type);
						var elementType2 = list.GetType ().GetGenericArguments () [0];
						ThriftTypeExtensions.GetTypeGroup (elementType2);
						for (int ii = 0; ii < count; ii++) {
								list.Add (DeserializeObject (elementType2, buffer, ref index));
						}
						return list;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private IDictionary DeserializeMap (Type type, byte[] buffer, ref int index)
				{
						int count = 0;
						IDictionary dictionary = (IDictionary)Activator.CreateInstance (type);
						ThriftType keyType;
						ThriftType valueType;
						messageSerializer.ReadMapBegin (buffer, ref index, out keyType, out valueType, out count);
						CheckElementCount (count, buffer, index);
						var keyType2 = dictionary.GetType ().GetGenericArguments () [0];
						var valueType2 = dictionary.GetType ().GetGenericArguments () [1];
						for (int ii = 0; ii < count; ii++) {
								// C# evaluates arguments left to right, so the key is read before
								// its value, matching the order SerializeMap writes them.
								dictionary.Add (DeserializeObject (keyType2, buffer, ref index), DeserializeObject (valueType2, buffer, ref index));
						}
						return dictionary;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private object DeserializeStruct (Type type, byte[] buffer, ref int index)
				{
						var typeReflector = global::Spark.Protocols.Thrift.ThriftRegistry.GetStructType (type);
						object structure = typeReflector.CreateInstance ();
						// fid and lastFid start at 0 so the first field header is decoded relative
						// to 0, the same starting point the writer uses.
						short fid = 0;
						short lastFid = 0;
						ThriftType typeId;
						ThriftMemberSchema member;
						int requiredMemberReceived = 0;
						global::System.Collections.Generic.HashSet<int> receivedFieldIds = new global::System.Collections.Generic.HashSet<int> ();
						// Reading stops at the stop marker or at the end of the buffer, whichever
						// comes first.
						while (index < buffer.Length) {
								messageSerializer.ReadFieldBegin (buffer, ref index, lastFid, out typeId, out fid);
								if (typeId == ThriftType.Stop) {
										break;
								}
								// Because repeated ids are rejected, each required member is
								// counted at most once. This lets the equality test after the loop
								// prove that every required member arrived.
								if (!receivedFieldIds.Add (fid)) {
										throw new ThriftException (global::Spark.Protocols.Thrift.ThriftError.ProtocolError, 
		 string.Format ("Field id '{0}' is already received for type '{1}'.", fid, type));
								}
								if (!typeReflector.Members.TryGetValue (fid, out member)) {
										throw new ThriftException (ThriftError.ProtocolError, string.Format 
		("Received field id '{0}' is not defined by thrift contract '{1}'.", fid, type));
								}
								// The value is decoded by the member's declared .NET type. The
								// wire type in typeId is not compared against it.
								var value = DeserializeObject (member.MemberType, buffer, ref index);
								member.SetValue (structure, value);
								if (member.IsRequired) {
										requiredMemberReceived++;
								}
								lastFid = fid;
						}
						// Example: a contract with required ids 1 and 2 that receives fields 1 and
						// 3, where 3 is optional, counts 1 against 2 and throws.
						if (requiredMemberReceived != typeReflector.RequiredCount) {
								throw new ThriftException (ThriftError.ProtocolError, string.Format ("All required members of type '{0}' were not received.", 
		type));
						}
						return structure;
				}
				/// <summary>
				/// Registers a non-oneway method that declares no exceptions.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public static ThriftMethod Register (string serviceName, Type returnType, string methodName, Type argType)
				{
						return Register (serviceName, false, returnType, methodName, argType, null);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				public static ThriftMethod Register (string serviceName, Type returnType, string methodName, Type argType, Type exceptionType)
				{
						// The single declared exception gets field id 1 in replies. Id 0 is kept
						// for the normal return value.
						return Register (serviceName, false, returnType, methodName, argType, new Dictionary<int,Type> { {
															1,
															exceptionType
													}
												});
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				public static ThriftMethod Register (string serviceName, bool isOneway, Type returnType, string methodName, Type argType, Dictionary<int,Type> exceptionTypes)
				{
						return ThriftRegistry.RegisterMethod (serviceName, isOneway, returnType, methodName, argType, exceptionTypes);
				}
				/// <summary>
				/// Derives the message type from the method's oneway flag, so the Call and Oneway
				/// consistency checks in SerializeMessage always pass for commands.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public int SerializeCommand (string serviceName, ThriftMessage msg, byte[] buffer, int index)
				{
						msg.Type = msg.Method.IsOneway ? global::Spark.Protocols.Thrift.ThriftMessageType.Oneway : 
		global::Spark.Protocols.Thrift.ThriftMessageType.Call;
						return SerializeMessage (serviceName, msg, buffer, index);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				public int SerializeResponse (string serviceName, ThriftMessage msg, byte[] buffer, int index)
				{
						// A ThriftProtocolException payload becomes an Exception message. Any
						// other payload, including null, becomes a Reply that must match the
						// method's return type or a declared exception.
						msg.Type = msg.Payload != null && msg.Payload is ThriftProtocolException ? 
		global::Spark.Protocols.Thrift.ThriftMessageType.Exception : global::Spark.Protocols.Thrift.ThriftMessageType.Reply;
						return SerializeMessage (serviceName, msg, buffer, index);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal int SerializeMessage (string serviceName, ThriftMessage msg, byte[] buffer, int index)
				{
						// Methods the registry does not know may only send Exception messages.
						// This lets a server answer a call that DeserializeMessage could not
						// resolve.
						if (!msg.Method.IsValid && msg.Type != global::Spark.Protocols.Thrift.ThriftMessageType.Exception) {
								throw new global::Spark.Protocols.Thrift.ThriftException (ThriftError.UnknownMethod, 
		string.Format ("Method '{0}' has not been registered and hence can be used only for exception messages.", msg.Method.Name));
						}
						// Field id 0 marks a normal return value in a reply. The Reply checks
						// below replace it with the exception's id when the payload is a declared
						// exception.
						short? exceptionId = new short? (0);
						switch (msg.Type) {
						case Spark.Protocols.Thrift.ThriftMessageType.Call:
						case Spark.Protocols.Thrift.ThriftMessageType.Oneway:
								if (!msg.Method.IsOneway && msg.Type == ThriftMessageType.Oneway) {
										throw new ThriftException (global::Spark.Protocols.Thrift.ThriftError.InvalidMessageType, 
		 string.Format ("Method '{0}' is not oneway and hence cannot be called using message type 'OneWay'.", msg.Method.Name));
								}
								if (msg.Method.IsOneway && msg.Type == ThriftMessageType.Call) {
										throw new ThriftException (global::Spark.Protocols.Thrift.ThriftError.InvalidMessageType, 
		 string.Format ("Method '{0}' is oneway and hence must be called using message type 'OneWay'.", msg.Method.Name));
								}
								if (msg.Method.ArgType == null && msg.Payload != null) {
										throw new ThriftException (global::Spark.Protocols.Thrift.ThriftError.ProtocolError, 
		string.Format ("Method '{0}' call cannot carry any payload because it doesn't take any arguments.", msg.Method.Name));
								}
								if (msg.Method.ArgType != null) {
										// The payload's type must equal ArgType exactly. A
										// subclass instance is rejected.
										if (msg.Payload == null || msg.Payload.GetType () != msg.Method.ArgType) {
												throw new ThriftException (ThriftError.ProtocolError, string.Format ("Method '{0}' call must carry a payload of type '{1}'.", 
												msg.Method.Name, msg.Method.ArgType));
										}
								}
								break;
						case Spark.Protocols.Thrift.ThriftMessageType.Reply:
								if (msg.Method.IsOneway) {
										throw new ThriftException (global::Spark.Protocols.Thrift.ThriftError.ProtocolError, 
		 string.Format ("Method '{0}' is oneway and hence it cannot send a reply.", msg.Method.Name));
								}
								bool valueSet = false;
								// A null payload is valid only for a void method. A non-null
								// payload must be exactly the return type of a non-void method.
								if (msg.Payload == null) {
										valueSet = msg.Method.IsVoid;
								} else {
										valueSet = !msg.Method.IsVoid && msg.Payload.GetType () == msg.Method.ReturnType;
								}
								// Example: an int method declaring type E under id 1, answered
								// with an E payload, fails the return-type test. It then gets
								// exceptionId 1 and is written as field 1.
								if (!valueSet && msg.Payload != null) {
										exceptionId = msg.Method.GetExceptionIdFromType (msg.Payload.GetType ());
										valueSet = exceptionId.HasValue;
								}
								if (!valueSet) {
										throw new ThriftException (ThriftError.ProtocolError, string.Format ("Method reply '{0}' must carry" + 
		" a valid response or defined exception.", msg.Method.Name));
								}
								break;
						case Spark.Protocols.Thrift.ThriftMessageType.Exception:
								if (!(msg.Payload is global::Spark.Protocols.Thrift.ThriftProtocolException)) {
										throw new global::Spark.Protocols.Thrift.ThriftException (global::Spark.Protocols.Thrift.ThriftError.ProtocolError, 
		 "Message type 'Exception' must carry 'ThriftProtocolException' payload.");
								}
								break;
						}
						// Counting starts at the header, so the returned length covers the whole
						// message.
						int startIndex = index;
						messageSerializer.WriteMessageBegin (buffer, ref index, msg.Type, msg.Method.Name, msg.SeqNo);
						switch (msg.Type) {
						case Spark.Protocols.Thrift.ThriftMessageType.Call:
						case Spark.Protocols.Thrift.ThriftMessageType.Exception:
						case Spark.Protocols.Thrift.ThriftMessageType.Oneway:
								SerializeObject (msg.Payload, buffer, ref index);
								break;
						// A reply is framed as a result struct: one field holding the value or
						// exception under its id, then stop. A void reply with no payload is just
						// the stop marker.
						case Spark.Protocols.Thrift.ThriftMessageType.Reply:
								if (msg.Payload != null) {
										messageSerializer.WriteFieldBegin (buffer, ref index, ThriftTypeExtensions.GetThriftType (msg.Payload.GetType ()), exceptionId.Value, 0);
										SerializeObject (msg.Payload, buffer, ref index);
								}
								messageSerializer.WriteStop (buffer, ref index);
								break;
						}
						return index - startIndex;
				}
				/// <summary>
				/// The message is decoded and msg is overwritten before the type is checked, so msg
				/// holds the received values even when this throws.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public int DeserializeCommand (string serviceName, ThriftMessage msg, byte[] buffer, int index)
				{
						var result = DeserializeMessage (serviceName, msg, buffer, index);
						if (msg.Type != ThriftMessageType.Call && msg.Type != ThriftMessageType.Oneway) {
								throw new global::Spark.Protocols.Thrift.ThriftException (global::Spark.Protocols.Thrift.ThriftError.InvalidMessageType, 
		 string.Format ("Invalid message type '{0}' received in command.", msg.Type));
						}
						return result;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				public int DeserializeResponse (string serviceName, ThriftMessage msg, byte[] buffer, int index)
				{
						var result = DeserializeMessage (serviceName, msg, buffer, index);
						if (msg.Type != ThriftMessageType.Reply && msg.Type != ThriftMessageType.Exception) {
								throw new global::Spark.Protocols.Thrift.ThriftException (global::Spark.Protocols.Thrift.ThriftError.InvalidMessageType, 
		 string.Format ("Invalid message type '{0}' received in response.", msg.Type));
						}
						// When the payload's type differs from the method's return type, it is a
						// decoded exception and is thrown to the caller. This covers declared
						// exceptions and ThriftProtocolException.
						if (msg.Payload != null && msg.Payload.GetType () != msg.Method.ReturnType) {
								throw (Exception)msg.Payload;
						}
						return result;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal int DeserializeMessage (string serviceName, ThriftMessage msg, byte[] buffer, int index)
				{
						int startIndex = index;
						ThriftMessageType messageType;
						string methodName;
						int seqNo;
						messageSerializer.ReadMessageBegin (buffer, ref index, out messageType, out methodName, out seqNo);
						msg.Type = messageType;
						// Clears the payload left from earlier use of this instance, so the early
						// return for unknown methods leaves Payload null.
						msg.Payload = null;
						msg.SeqNo = seqNo;
						msg.Method = ThriftRegistry.GetMethod (serviceName, methodName);
						if (msg.Method == null) {
								// For an unknown method, a placeholder built from the received
								// name is stored and the payload is not read. The returned count
								// then covers only the header.
								msg.Method = new ThriftMethod (methodName);
								return index - startIndex;
						} else {
								switch (msg.Type) {
								case Spark.Protocols.Thrift.ThriftMessageType.Call:
								case Spark.Protocols.Thrift.ThriftMessageType.Oneway:
										// The received message type must agree with the method's
										// registered oneway flag.
										if (msg.Method.IsOneway != (msg.Type == ThriftMessageType.Oneway)) {
												throw new ThriftException (global::Spark.Protocols.Thrift.ThriftError.InvalidMessageType, 
		 string.Format ("Invalid message type '{0}' received for method '{1}'.", msg.Type, msg.Method.Name));
										}
										msg.Payload = DeserializeObject (msg.Method.ArgType, buffer, ref index);
										break;
								case Spark.Protocols.Thrift.ThriftMessageType.Exception:
										if (msg.Method.IsOneway) {
												throw new ThriftException (ThriftError.ProtocolError, string.Format ("Method '{0}' is oneway and" + 
												" hence cannot have a response.", msg.Method.Name));
										}
										msg.Payload = DeserializeObject (typeof(ThriftProtocolException), buffer, ref index);
										break;
								case Spark.Protocols.Thrift.ThriftMessageType.Reply:
										if (msg.Method.IsOneway) {
												throw new ThriftException (global::Spark.Protocols.Thrift.ThriftError.ProtocolError, 
		 string.Format ("Method '{0}' is oneway and hence cannot have a response.", msg.Method.Name));
										}
										ThriftType statusType;
										short statusFid;
										// The first field of the result struct says which outcome
										// follows: id 0 for the return value, any other id for a
										// declared exception.
										messageSerializer.ReadFieldBegin (buffer, ref index, 0, out statusType, out statusFid);
										if (statusFid == 0) {
												msg.Payload = DeserializeObject (msg.Method.ReturnType, buffer, ref index);
										} else {
												var exceptionType = msg.Method.GetExceptionTypeFromId (statusFid);
												if (exceptionType == null) {
														throw new ThriftException (global::Spark.Protocols.Thrift.ThriftError.MissingResult, 
		 string.Format ("Method '{0}' doesn't define any exception response with id" + 
		" '{1}'.", msg.Method.Name, statusFid));
												}
												msg.Payload = DeserializeObject (exceptionType, buffer, ref index);
										}
										// When the first field was not already the stop marker,
										// the struct's closing stop is read here. That leaves
										// index just past the message.
										if (statusType != ThriftType.Stop) {
												ThriftType endType;
												short endFid;
												messageSerializer.ReadFieldBegin (buffer, ref index, statusFid, out endType, out endFid);
										}
										break;
								default:
										break;
								}
								return index - startIndex;
						}
				}
				/// <summary>
				/// Rejects negative counts and counts larger than the remaining bytes. For example,
				/// with a 100-byte buffer at index 90, a count of 10 passes and 11 throws.
				/// </summary>
				private static void CheckElementCount (int count, byte[] buffer, int index)
				{
						if (count < 0 || count > buffer.Length - index) {
								throw new ThriftException (ThriftError.ProtocolError, string.Format ("Received element count '{0}' is invalid.", count));
						}
				}
				/// <summary>
				/// The Unix epoch in UTC. It is the zero point for every DateTime encoded as
				/// milliseconds.
				/// </summary>
				private static DateTime dt1970 = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		}
}

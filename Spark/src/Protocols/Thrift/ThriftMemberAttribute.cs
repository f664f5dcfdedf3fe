/*
 * Marks a property or field as a Thrift struct member with its field id, a required flag and an
 * optional name. The shorter constructors fill in the missing values and all lead to the
 * three-argument form.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Spark;
namespace  Spark.Protocols.Thrift
{
		[AttributeUsage (AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
		public class ThriftMemberAttribute : Attribute
		{
				private string name;
				private short id;
				private bool isRequired;
				public string Name {
						[MethodImpl(MethodImplOptions.NoInlining)]
						get {
								return name;
						}
						[MethodImpl(MethodImplOptions.NoInlining)]
						set {
								name = value;
						}
				}
				public short Id {
						[MethodImpl(MethodImplOptions.NoInlining)]
						get {
								return id;
						}
						[MethodImpl(MethodImplOptions.NoInlining)]
						set {
								id = value;
						}
				}
				public bool IsRequired {
						[MethodImpl(MethodImplOptions.NoInlining)]
						get {
								return isRequired;
						}
						[MethodImpl(MethodImplOptions.NoInlining)]
						set {
								isRequired = value;
						}
				}
				/// <summary>
				/// With only an id, the member is required. The serializer then throws when its
				/// value is null on write, or when it is missing on read.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public ThriftMemberAttribute (short fieldId) : this(fieldId, true, null)
				{
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				public ThriftMemberAttribute (short fieldId, bool isRequired) : this(fieldId, isRequired, null)
				{
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				public ThriftMemberAttribute (short fieldId, bool isRequired, string fieldName)
				{
						// Field ids must be 1 or greater. Id 0 is taken by a reply's return value
						// in the message framing, and field reading starts from 0.
						if (fieldId <= 0) {
								throw new ArgumentOutOfRangeException ("fieldId", "Field Id cannot be 0 (zero) or negative.");
						}
						Name = fieldName;
						Id = fieldId;
						IsRequired = isRequired;
				}
		}
}

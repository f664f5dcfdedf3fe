/*
 * Marks a class as a Thrift contract, with an optional name. The named form rejects a null or
 * empty name, while the parameterless form leaves Name null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Spark;
namespace  Spark.Protocols.Thrift
{
		[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
		public class ThriftContractAttribute : Attribute
		{
				private string name;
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
				[MethodImpl(MethodImplOptions.NoInlining)]
				public ThriftContractAttribute ()
				{
			
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				public ThriftContractAttribute (string name)
				{
						if (string.IsNullOrEmpty (name)) {
								throw new ArgumentNullException ("name", "Structure Name cannot be null or empty.");
						}
						this.Name = name;
				}
		}
}

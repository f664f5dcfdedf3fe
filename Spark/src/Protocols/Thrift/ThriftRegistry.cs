/*
 * Keeps schema caches: struct types reachable from a method's argument, result and exception
 * types, and methods grouped by service. RegisterMethod fills both caches under the structTypes
 * lock. GetStructType registers a type on first lookup, so serializers can ask for a struct type
 * that no method named. RegisterType walks collection element types and struct members
 * recursively.
 */
namespace Spark.Protocols.Thrift {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This class is used to maintain info about registered thrift services and their methods.
    /// </summary>
    internal static class ThriftRegistry
    {
        /// <summary>
        /// Caches are shared by every connection. Lookups and registrations alike take the lock on
        /// structTypes.
        /// </summary>
        static Dictionary<Type, ThriftContractSchema> structTypes = new Dictionary<Type,ThriftContractSchema>();
        /// <summary>
        /// Maps service name to method name to method descriptor; a method name must be unique only
        /// within its service.
        /// </summary>
        static Dictionary<string, Dictionary<string, ThriftMethod>> serviceMethods =
            new Dictionary<string, Dictionary<string, ThriftMethod>>();

        internal static ThriftContractSchema GetStructType(Type type) {
            ThriftContractSchema structType;
            lock (structTypes) {
            // A miss triggers registration; the indexer afterwards throws KeyNotFoundException if
            // the type is not a struct, since RegisterType adds only struct types.
            if (!structTypes.TryGetValue(type, out structType)) {
                RegisterType(type);
                structType = structTypes[type];
            }
            }

            return structType;
        }

        /// <summary>
        /// Has no lock of its own; both callers hold the structTypes lock around it. Scalar types
        /// fall through the switch and are not stored.
        /// </summary>
        internal static void RegisterType(Type type) {
            ThriftType thriftType = ThriftTypeExtensions.GetThriftType(type);
            switch (thriftType) {
                case ThriftType.List:
                case ThriftType.Map:
                case ThriftType.Set:
                    // Arrays register their element type; generic collections register every type
                    // argument, so a map registers both its key and value types.
                    if (type.HasElementType) {
                        RegisterType(type.GetElementType());
                    }
                    else if (type.IsGenericType) {
                        foreach (Type argType in type.GetGenericArguments()) {
                            RegisterType(argType);
                        }
                    }
                    break;
                case ThriftType.Struct:
                    if (structTypes.ContainsKey(type)) {
                        return;
                    }

                    ThriftContractSchema structType = new ThriftContractSchema(type);
                    // Added before its members are walked, so a struct that refers to itself,
                    // directly or through other structs, hits the check above and the recursion
                    // ends.
                    structTypes.Add(type, structType);

                    foreach (ThriftMemberSchema member in structType.Members.Values) {
                        RegisterType(member.MemberType);
                    }
                    break;
            }
        }

        public static ThriftMethod RegisterMethod(string serviceName, bool isOneway, Type argsType,
                                            string methodName, Type resultType, Dictionary<int, Type> exceptionTypes)
        {
            lock (structTypes) {
            if (serviceMethods.ContainsKey(serviceName)
                && serviceMethods[serviceName].ContainsKey(methodName))
            {
                // Registering the same method name twice in one service throws before any type is
                // registered.
                throw new ThriftException(ThriftError.ProtocolError,
                                          string.Format("Method '{0}' is already registered in '{1}' service.", methodName,
                                                        serviceName));
            }

            if (argsType != null)
                RegisterType(argsType);

            if (resultType != null)
                RegisterType(resultType);
            
            if (exceptionTypes != null) {
                foreach (var exceptionType in exceptionTypes.Values) {
                    RegisterType(exceptionType);
                }
            }

            ThriftMethod method = new ThriftMethod(isOneway, argsType, methodName, resultType, exceptionTypes);
            if (!serviceMethods.ContainsKey(serviceName)) {
                serviceMethods.Add(serviceName, new Dictionary<string, ThriftMethod>());
            }

            serviceMethods[serviceName].Add(methodName, method);
            return method;
            }
        }

        public static ThriftMethod GetMethod(string serviceName, string methodName) {
            lock (structTypes) {
            Dictionary<string, ThriftMethod> methods;
            if (!serviceMethods.TryGetValue(serviceName, out methods)) {
                throw new InvalidOperationException(string.Format("Service '{0}' is not registered.", serviceName));
            }

            ThriftMethod method;
            // An unknown service throws, but an unknown method in a known service returns null, so
            // callers must check the result.
            if (!methods.TryGetValue(methodName, out method))
                return null;

            return method;
            }
        }
    }
}

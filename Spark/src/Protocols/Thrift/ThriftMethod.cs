/*
 * Describes one service method: its name, whether it is oneway or void, its argument and return
 * types, and a two-way map between declared exception field ids and exception types. The full
 * constructor validates the declaration and builds the reverse map. The name-only constructor
 * makes a placeholder with IsValid false and no types or maps, so both exception lookups return
 * null for it. Equality and hashing use Name alone, so two methods with the same name are equal
 * whatever their signatures.
 */
namespace Spark.Protocols.Thrift
{
    using System;
    using System.Collections.Generic;

    public class ThriftMethod
    {
        public String Name
        {
            get;
            private set;
        }

        public bool IsValid
        {
            get;
            private set;
        }

        public bool IsVoid
        {
            get;
            private set;
        }

        public bool IsOneway
        {
            get;
            private set;
        }

        public Type ArgType
        {
            get;
            private set;
        }

        public Type ReturnType
        {
            get;
            private set;
        }

        protected Dictionary<int, Type> ExceptionIdType
        {
            get;
            private set;
        }

        protected Dictionary<Type, int> ExceptionTypeId
        {
            get;
            private set;
        }

        internal ThriftMethod(bool isOneway, Type returnType, String methodName, Type argType, Dictionary<int, Type> exceptionTypes)
        {
            // A null returnType means void, so a oneway method may only be void.
            if (isOneway && returnType != null)
            {
                throw new ThriftException(ThriftError.ProtocolError, "Oneway method cannot have a return type.");
            }

            if (exceptionTypes != null)
            {
                foreach (Type type in exceptionTypes.Values)
                {
                    // IsSubclassOf is strict, so Exception itself is rejected and only types
                    // derived from it pass.
                    if (!type.IsSubclassOf(typeof(Exception)))
                    {
                        throw new ThriftException(ThriftError.ProtocolError, String.Format("Exception type '{0}' must be a subclass of 'Exception'.", type));
                    }
                }
            }

            this.Name = methodName;
            this.IsVoid = returnType == null;
            this.IsOneway = isOneway;

            this.ArgType = argType;
            this.ReturnType = returnType;
            this.ExceptionIdType = exceptionTypes;

            if (this.ExceptionIdType != null)
            {
                this.ExceptionTypeId = new Dictionary<Type, int>();
                foreach (KeyValuePair<int, Type> pair in this.ExceptionIdType)
                {
                    // Ids are already unique as dictionary keys, and this check keeps types unique
                    // too, so the reverse map stays one-to-one; a map listing type A under both id
                    // 1 and id 2 throws, naming the id already recorded for A.
                    if (this.ExceptionTypeId.ContainsKey(pair.Value))
                    {
                        throw new ThriftException(ThriftError.ProtocolError, String.Format("Exception type '{0}' is already defined for field id '{1}'.", pair.Value, this.ExceptionTypeId[pair.Value]));
                    }

                    this.ExceptionTypeId.Add(pair.Value, pair.Key);
                }
            }

            // IsValid is set last, so it becomes true only when every check above has passed.
            this.IsValid = true;
        }

        internal ThriftMethod(String methodName)
        {
            this.Name = methodName;
            this.IsValid = false;
        }
                                
        /// <summary>
        /// Returns null when there is no exception map, as on a placeholder, or when the id was not
        /// declared.
        /// </summary>
        internal Type GetExceptionTypeFromId(short id)
        {   
            if (this.ExceptionIdType == null)
            {
                return null;
            }

            Type exceptionType;
            if (!this.ExceptionIdType.TryGetValue(id, out exceptionType))
            {
                return null;
            }

            return exceptionType;
        }

        internal short? GetExceptionIdFromType(Type type)
        {
            if (this.ExceptionTypeId == null)
            {
                return null;
            }

            int exceptionId;
            // Lookup is by exact Type key, so an instance of a subclass of a declared exception
            // type finds no id and gets null.
            if (!this.ExceptionTypeId.TryGetValue(type, out exceptionId))
            {
                return null;
            }

            return (short)exceptionId;
        }

        public override int GetHashCode()
        {
            // Hashing on Name matches Equals, which also compares only Name.
            return this.Name.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            return this.Equals(obj as ThriftMethod);
        }

        public bool Equals(ThriftMethod obj)
        {
            // A null argument, including an object that is not a ThriftMethod, compares unequal.
            return obj == null ? false : obj.Name == this.Name;
        }
    }
}

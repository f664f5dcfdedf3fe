/*
 * Wrapper contracts that carry one or two call arguments as Thrift fields 1 and 2.
 * GatewayClientSvc registers the three GatewaySvc methods and exposes their handles. SetCfg,
 * GetCfg and LockConf stay null until Register has run; the ConfigurationParams constructor calls
 * it.
 */
using Spark.Protocols.Thrift;

using GBHUBDevices.Common;

namespace GBHUBDevices.GatewayContracts
{
    [ThriftContract]
    public class Args<T>
    {
        [ThriftMember(1)]
        public T Arg { get; set; }

        /// <summary>
        /// Leaves Arg at its default, null for reference types, until it is assigned or filled in.
        /// </summary>
        public Args()
        {
            Arg = default(T);
        }

        public Args(T arg)
        {
            Arg = arg;
        }
    }

    [ThriftContract]
    public class Args<T1, T2>
    {
        [ThriftMember(1)]
        public T1 Arg1 { get; set; }

        [ThriftMember(2)]
        public T2 Arg2 { get; set; }

        public Args()
        {
            Arg1 = default(T1);
            Arg2 = default(T2);
        }

        public Args(T1 arg1, T2 arg2)
        {
            Arg1 = arg1;
            Arg2 = arg2;
        }
    }

    public static class GatewayClientSvc
    {
        public static ThriftMethod SetCfg { get; private set; }
        public static ThriftMethod GetCfg { get; private set; }
        public static ThriftMethod LockConf { get; private set; }
        public const string ServiceName = "GatewaySvc";
        /// <summary>
        /// 0 until all three methods are registered; it is only read or written inside
        /// RegisterLock.
        /// </summary>
        static int IsRegistered;
        static readonly object RegisterLock = new object();
        public static void Register()
        {
            // Lock so concurrent callers register the methods only once; later callers
            // return once registration has completed.
            lock (RegisterLock)
            {
                if (IsRegistered != 0)
                {
                    return;
                }

                // SetCfg is registered with the Args<GatewayConfiguration> wrapper that
                // PackGatewayConfig builds. GetCfg uses GatewayConfiguration in the other type
                // slot, LockConf uses no types, and each one names GatewayException.
                SetCfg = Thrift.Register(ServiceName, null, "SetCfg",
                    typeof(Args<GatewayConfiguration>), typeof(GatewayException));
                GetCfg = Thrift.Register(ServiceName, typeof(GatewayConfiguration), "GetCfg",
                   null, typeof(GatewayException));
                LockConf = Thrift.Register(ServiceName, null, "LockConf",
                   null, typeof(GatewayException));
                // Set last, so if any registration throws, the flag stays 0 and the next call
                // tries all three again.
                IsRegistered = 1;
            }
        }

    }
}

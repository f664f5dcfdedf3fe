using System.Runtime.CompilerServices;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

namespace Spark.Connections
{
    #region [ UdpAsyncHandle Class ]

    /// <summary>
    /// Extends <see cref="SocketAsyncEventArgs"/> to provide access to "userToken" as 
    /// a call-back function when working directly with the .NET Socket async API.
    /// </summary>
    public class UdpAsyncHandle : SocketAsyncEventArgs
    {
        /// <summary>
        /// Specifies a call-back function used for the associated operation type.
        /// </summary>
        internal UdpServerCallBack UserToken { get; set; }

        /// <summary>
        /// Internal, so instances are only created within this assembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UdpAsyncHandle() { }
    }

    #endregion
}

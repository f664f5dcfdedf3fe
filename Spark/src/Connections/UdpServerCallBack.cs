/*
 * UDP server completion callback with the outcome and the UdpAsyncHandle involved.
 */
namespace Spark.Connections
{
    public delegate void UdpServerCallBack(AsyncResult asyncResult, UdpAsyncHandle asyncHandle);
}

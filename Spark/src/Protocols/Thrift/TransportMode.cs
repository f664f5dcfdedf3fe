/*
 * Transport mode, internal to the library: Normal 0 or Framed 1.
 */
namespace Spark.Protocols.Thrift
{
    internal enum TransportMode
    {
        Normal = 0,
        Framed
    }
}

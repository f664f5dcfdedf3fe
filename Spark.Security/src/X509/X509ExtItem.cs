/*
 * Holds one certificate extension's critical flag and its value node.
 */
namespace Spark.Security.X509
{
    public class X509ExtItem
    {
        public bool Critical;
        public Asn1 Node;
        public X509ExtItem(bool critical, Asn1 node)
        {
            Critical = critical;
            Node = node;
        }
    }
}

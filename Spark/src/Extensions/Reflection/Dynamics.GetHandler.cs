/*
 * Delegate signature reading a value out of a source object, untyped.
 */
namespace Spark.Extensions.Reflection
{
    public delegate object GetHandler(object source);
}

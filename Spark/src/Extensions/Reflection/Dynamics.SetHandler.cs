/*
 * Delegate signature writing an untyped value into a source object.
 */
namespace Spark.Extensions.Reflection
{
    public delegate void SetHandler(object source, object value);
}

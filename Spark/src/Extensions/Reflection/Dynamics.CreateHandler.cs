/*
 * Parameterless delegate signature that produces an object, returned as object.
 */
namespace Spark.Extensions.Reflection
{
    public delegate object CreateHandler();
}

/*
 * Handler signature reporting an exception together with the object that raised it.
 */
using System;

namespace Spark.Connections
{
    public delegate void ExceptionHandler(object sender, Exception exception);
}

using System.Runtime.CompilerServices;
using Spark.Extensions;

namespace Spark.Security
{
}

/*
 * Names three Murmur3 variants by output width and target platform.
 */
namespace Spark.Security {
  public enum Murmur3Type {
    Bit32x86,
    Bit128x86,
    Bit128x64
  }
}

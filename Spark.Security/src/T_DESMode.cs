/*
 * Internal enum numbering three DES-related mode variants from zero to two.
 */
namespace Spark.Security {

  internal enum T_DESMode {
    DES_Standard = 0,
    DEANoIpFp    = 1,
    DEA_K128     = 2
  }

}

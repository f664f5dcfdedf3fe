/*
 * Reshapes tariff byte blocks: unwraps read-back blocks into one flat list, frames blocks for
 * download, computes an authenticator over tariff data with a key, and writes a block count into a
 * header.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Spark.Security;
using ObteVan;

namespace LanmeVio
{
    public static class ProductEngine
    {
        public static List<byte> ConvertReadBackDataToTariff(Collection<List<byte>> ACol)
        {
            List<byte> lTariff=new List<byte>();

            for (int i = 0; i < ACol.Count; i++)
            {
                // Drops each block's first and last byte; blocks of two or fewer bytes add
                // nothing.
                for (int j = 1; j < ACol[i].Count - 1; j++)
                {
                    lTariff.Add(ACol[i][j]);
                }
            }
            return lTariff;
        }

        public static void ConvertTariffToDownloadableFormat(Collection<List<byte>> ACollectionTariff)
        {
            byte lHFDValue = 154;
            // Edits the lists in place, so a second call frames them twice; the checksum includes
            // the inserted 154.
            for (int i = 0; i < ACollectionTariff.Count; i++)
            {
                ACollectionTariff[i].Insert(0, lHFDValue);
                ACollectionTariff[i].Add(CommonLibrary.GetCheckSumOfBlock(ACollectionTariff[i].ToArray()));
            }
        }

        public static long GetBlocksAuthenticator(List<byte> ATariffData, MaaKey AObjMaaKey)
        {
            long lAuthenticator = NplMaa.GetAuthenticator(AObjMaaKey, ATariffData.ToArray());
            GetAuthenticatorByteArray(lAuthenticator);
            return lAuthenticator;

        }

        // Converts the authenticator value to a byte array
        public static byte[] GetAuthenticatorByteArray(long AAuthValue)
        {
            byte[] lAuthByteArray = new byte[8];
            // Folds the high 16 bits into the low 16, e.g. 0x12345678 gives 0x1234 ^ 0x5678 =
            // 0x444C.
            AAuthValue = (AAuthValue ^ (AAuthValue >> 16)) & 65535;

            byte[] lAuthStringToByte = CommonLibrary.ConvertStringToByteArray(AAuthValue.ToString("X4"));

            // Indexes 0 to 2 stay zero.
            lAuthByteArray[3] = lAuthStringToByte[0];
            lAuthByteArray[4] = lAuthStringToByte[1];
            lAuthByteArray[5] = lAuthStringToByte[2];
            lAuthByteArray[6] = lAuthStringToByte[3];
            lAuthByteArray[7] = 127;

            return lAuthByteArray;
        }

        public static void AssignEightByteInfoHeader(List<byte> AList)
        {
            int lTotalBlocks = 0;
            // Count of eight-byte blocks minus one, e.g. 40 bytes gives 4; the byte cast keeps the
            // low eight bits.
            lTotalBlocks = AList.Count / 8 - 1;
            AList[4] = (byte)lTotalBlocks;
        }
    }
}

/*
 * Splits one tariff section in a byte array into hex-string records grouped by subsection id. The
 * section id byte after the length selects, from dicSecAndSubSec, how many subsections there are
 * and how many bytes each entry takes. In the buffer, each subsection starts with a one-byte entry
 * count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ObteVan
{
	/// <summary>
	/// Library Tariff class contains all the common methods to get tariff values.
	/// </summary>
	public static class LibraryTariff
	{
    public static Dictionary<int, Collection<string>> ExtractSubSectionsIDWithData(byte[] ATarArray, int APOS, Dictionary<int, Dictionary<int, int>> dicSecAndSubSec, int dlmstype = -1)
		{
			int NoOfBytes, BValue1, CountOfEntry, NoOfBytesForEachEntry;
			int TariffPOS = APOS;
			Dictionary<int, Collection<string>> PartitionWiseDataWOLen = new Dictionary<int, Collection<string>> { };
			Collection<string> oneRecord = new Collection<string> { };
			string oneRecorddata = "";
      
			// The two-byte length counts only what follows it, so 2 is added to cover the length
			// field itself.
			NoOfBytes = LibraryListOperations.ReadWordDataType(ATarArray, APOS) + 2; /*TariffData Length in bytes*/
			APOS += 2;
			BValue1 = ATarArray[APOS];//B1-B7 + B8|B16 
			APOS++;
			// This to count no of entry in each Partition.

			{
				// Throws KeyNotFoundException if the section id is missing from dicSecAndSubSec;
				// the subsection ids must be keys 1 to Count.
				Int32 loopTarEnd = dicSecAndSubSec[BValue1].Count;
				for (int subSectionId = 1; subSectionId <= loopTarEnd; subSectionId++)
				{
					CountOfEntry = ATarArray[APOS];
					NoOfBytesForEachEntry = dicSecAndSubSec[BValue1][subSectionId];
       
					if ((dlmstype == 4 && BValue1 == 14) && subSectionId == 4)//Single Entry
					{
						NoOfBytesForEachEntry = 1;
					}
          
					for (int x = 1; x <= CountOfEntry; x++)
					{
						for (int y = 1; y <= NoOfBytesForEachEntry; y++)
						{
							// The position still points at the count byte, so it is advanced
							// before each read; 0x0A becomes "0A".
							APOS ++;
							oneRecorddata += ATarArray[APOS].ToString("X2");
						}

						oneRecord.Add(oneRecorddata);
						oneRecorddata = "";
					}
					oneRecorddata = "";
					PartitionWiseDataWOLen.Add(subSectionId, oneRecord);
					oneRecord = new Collection<string> { };

					APOS++;
					// Stops once the bytes consumed reach the declared length. A length of 5 gives
					// 7, so with one 1-byte entry per subsection the loop ends after the second
					// subsection.
					if (APOS - TariffPOS >= (NoOfBytes))
					{
						break;
					}
				}
			}

			return PartitionWiseDataWOLen;
		}
  }
}

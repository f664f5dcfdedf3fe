/*
 * Turns the power quality event settings into one tariff section: a section-number byte, a single
 * subsection and a section size. The subsection takes one of three shapes, chosen by FIsConfigured
 * and FDisablePQSection: a full layout built from the event list, logger flags and channel value;
 * a fixed layout of zeros and markers when the section is configured but disabled; or one zero
 * byte when it is not configured. SecNo and SecTariff are fields set by
 * ConvertConfigurationToTariff and read by SaveFirstSubSection, so the save can only run after
 * both are set. Errors are logged and the bytes built so far are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteVan;
using EvmeTia.Interface;
using PririNo;
using VelriNex;
using Spark.Extensions;

namespace EvmeTia.StructureToTar
{
    public class PowerQualityEventStructToTar : IConfigurationToTar
    {
        /// <summary>
        /// Output buffer of the current conversion; replaced each time ConvertConfigurationToTariff
        /// runs.
        /// </summary>
        private List<byte> SecTariff;
        /// <summary>
        /// Section number of the current conversion, used by SaveFirstSubSection as the outer key
        /// for the size divisor.
        /// </summary>
        private int SecNo;

        /// <summary>
        /// Builds the only subsection. With one event for each code 0 to 3 the full layout is 7
        /// header bytes, 4 bytes for each of codes 0 to 2, 6 bytes for code 3, 7 logger bytes and
        /// 12 channel bytes, 44 in all, the same length as the disabled layout.
        /// </summary>
        private void SaveFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            int lStatusOfConfSubsection = 0;
            try
            {
                int lParameterCode;
                List<byte> temptar = new List<byte>();
                // Full layout: only when the section is configured and not disabled.
                if (AObjCfgData.FObjPowerQualityEvent.FObjSectionInfo.FIsConfigured && !AObjCfgData.FObjPowerQualityEvent.FDisablePQSection)
                {
                    // Four 0xFF bytes and one more 0xFF start both configured layouts.
                    LibraryListOperations.AddFourByteData(temptar, 0xffffffff);
                    LibraryListOperations.AddOneByteData(temptar, (byte)0xFF);
                    // The sliding-reference flag is read from the first event only; an empty event
                    // list makes this index throw, which the catch logs, and no subsection is
                    // appended.
                    if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[0].IsSlidingRefConfigured)
                    {
                        LibraryListOperations.AddOneByteData(temptar, (byte)1);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(temptar, (byte)0);
                    }
                    int lValueAfterSelectingParameters = 0;
                    int lParameterValueToBeAdded = 0;
                    // Builds a bitmask with bit ParameterCode set for each selected event;
                    // selecting codes 0 and 3 gives 1 + 8 = 9.
                    for (int i = 0; i < AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent.Count; i++)
                    {
                        if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected)
                        {
                            lParameterCode = AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].ParameterCode;
                            lParameterValueToBeAdded = (1 << lParameterCode);
                            // Bits are added, not ORed, so two selected events with code 1 give 2
                            // + 2 = 4, the same mask as code 2 alone.
                            lValueAfterSelectingParameters += lParameterValueToBeAdded;
                        }
                    }
                    // The cast keeps the low 8 bits, so only codes 0 to 7 can appear in the mask.
                    LibraryListOperations.AddOneByteData(temptar, (byte)lValueAfterSelectingParameters);

                    // Limits are written in list order, not code order; events with a code other
                    // than 0 to 3 write nothing here.
                    for (int i = 0; i < AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent.Count; i++)
                    {
                        // Codes 0 to 2 each write two two-byte fields, occurrence limit then
                        // restoration limit; unselected events still write zeros so every slot
                        // stays filled.
                        if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].ParameterCode == 0)
                        {
                            if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected)
                            {
                                // Multiplying a null limit by 100 keeps it null, which writes 0;
                                // otherwise the ushort cast drops the fraction, so 1.237 becomes
                                // 123.7 and is written as 123.
                                double? tmp = AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].FOccurrenceLimit * 100;
                                if (tmp != null)
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)tmp.Value);
                                }
                                else
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                                }
                            }
                            else
                            {
                                LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                            }
                            // Restoration limit, scaled and written the same way as the occurrence
                            // limit above.
                            if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected)
                            {
                                double? tmp = AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].FRestorationLimit * 100;
                                if (tmp != null)
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)tmp.Value);
                                }
                                else
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                                }
                            }
                            else
                            {
                                LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                            }
                        }
                        // Code 1 uses the same two-field layout as code 0.
                        if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].ParameterCode == 1)
                        {
                            if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected)
                            {
                                double? tmp = AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].FOccurrenceLimit * 100;
                                if (tmp != null)
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)tmp.Value);
                                }
                                else
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                                }
                            }
                            else
                            {
                                LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                            }
                            if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected)
                            {
                                double? tmp = AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].FRestorationLimit * 100;
                                if (tmp != null)
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)tmp.Value);
                                }
                                else
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                                }
                            }
                            else
                            {
                                LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                            }
                        }
                        // Code 2 uses the same two-field layout as code 0.
                        if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].ParameterCode == 2)
                        {
                            if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected)
                            {
                                double? tmp = AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].FOccurrenceLimit * 100;
                                if (tmp != null)
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)tmp.Value);
                                }
                                else
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                                }
                            }
                            else
                            {
                                LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                            }
                            if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected)
                            {
                                double? tmp = AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].FRestorationLimit * 100;
                                if (tmp != null)
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)tmp.Value);
                                }
                                else
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                                }
                            }
                            else
                            {
                                LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                            }
                        }
                        // Code 3 writes three fields: occurrence limit, lower occurrence limit,
                        // then restoration limit, each scaled by 100.
                        if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].ParameterCode == 3)
                        {
                            if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected)
                            {
                                double? tmp = AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].FOccurrenceLimit * 100;
                                if (tmp != null)
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)tmp.Value);
                                }
                                else
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                                }
                            }
                            else
                            {
                                LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                            }
                            if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected)
                            {
                                // The lower occurrence limit exists in this layout only for code
                                // 3.
                                double? tmp = AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].FLowerOccurrenceLimit * 100;
                                if (tmp != null)
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)tmp.Value);
                                }
                                else
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                                }
                            }
                            else
                            {
                                LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                            }
                            if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected)
                            {
                                double? tmp = AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].FRestorationLimit * 100;
                                if (tmp != null)
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)tmp.Value);
                                }
                                else
                                {
                                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                                }
                            }
                            else
                            {
                                LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                            }
                        }
                    }

                    // The waveform logger takes four bytes, 0xFF, 10, 10 and 1 when enabled, and
                    // four zeros when disabled.
                    if (AObjCfgData.FObjPowerQualityEvent.Waveformlogger)
                    {
                        LibraryListOperations.AddOneByteData(temptar, 0xff);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(temptar, 0x00);
                    }

                    if (AObjCfgData.FObjPowerQualityEvent.Waveformlogger)
                    {
                        LibraryListOperations.AddOneByteData(temptar, (byte)10);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(temptar, 0x00);
                    }

                    if (AObjCfgData.FObjPowerQualityEvent.Waveformlogger)
                    {
                        LibraryListOperations.AddOneByteData(temptar, (byte)10);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(temptar, 0x00);
                    }

                    if (AObjCfgData.FObjPowerQualityEvent.Waveformlogger)
                    {
                        LibraryListOperations.AddOneByteData(temptar, (byte)1);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(temptar, 0x00);
                    }

                    // The RMS logger takes three bytes, 0xFF, 10 and 10 when enabled, and three
                    // zeros when disabled.
                    if (AObjCfgData.FObjPowerQualityEvent.RMSlogger)
                    {
                        LibraryListOperations.AddOneByteData(temptar, 0xff);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(temptar, 0x00);
                    }

                    if (AObjCfgData.FObjPowerQualityEvent.RMSlogger)
                    {
                        LibraryListOperations.AddOneByteData(temptar, (byte)10);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(temptar, 0x00);
                    }

                    if (AObjCfgData.FObjPowerQualityEvent.RMSlogger)
                    {
                        LibraryListOperations.AddOneByteData(temptar, (byte)10);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(temptar, 0x00);
                    }

                    // Three four-byte fields follow, each written from MainSignlVoltagechnl1 when
                    // it is zero or more and as zero when it is negative.
                    if (AObjCfgData.FObjPowerQualityEvent.MainSignlVoltagechnl1 >= 0)
                    {
                        LibraryListOperations.AddFourByteData(temptar, AObjCfgData.FObjPowerQualityEvent.MainSignlVoltagechnl1);
                    }
                    else
                    {
                        LibraryListOperations.AddFourByteData(temptar, 0x00000000);
                    }

                    if (AObjCfgData.FObjPowerQualityEvent.MainSignlVoltagechnl1 >= 0)
                    {
                        LibraryListOperations.AddFourByteData(temptar, AObjCfgData.FObjPowerQualityEvent.MainSignlVoltagechnl1);
                    }
                    else
                    {
                        LibraryListOperations.AddFourByteData(temptar, 0x00000000);
                    }

                    if (AObjCfgData.FObjPowerQualityEvent.MainSignlVoltagechnl1 >= 0)
                    {
                        LibraryListOperations.AddFourByteData(temptar, AObjCfgData.FObjPowerQualityEvent.MainSignlVoltagechnl1);
                    }
                    else
                    {
                        LibraryListOperations.AddFourByteData(temptar, 0x00000000);
                    }
                }
                else if (AObjCfgData.FObjPowerQualityEvent.FObjSectionInfo.FIsConfigured && AObjCfgData.FObjPowerQualityEvent.FDisablePQSection)
                {
                    LibraryListOperations.AddFourByteData(temptar, 0xffffffff);
                    LibraryListOperations.AddOneByteData(temptar, (byte)0xFF);
                    LibraryListOperations.AddOneByteData(temptar, (byte)0x00);
                    LibraryListOperations.AddOneByteData(temptar, (byte)0x00);

                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);
                    LibraryListOperations.AddTwoByteData(temptar, (ushort)0);

                    LibraryListOperations.AddOneByteData(temptar, (byte)0x00);
                    LibraryListOperations.AddOneByteData(temptar, (byte)0x00);
                    LibraryListOperations.AddOneByteData(temptar, (byte)0x00);
                    LibraryListOperations.AddOneByteData(temptar, (byte)0x00);
                    LibraryListOperations.AddOneByteData(temptar, (byte)0x00);
                    LibraryListOperations.AddOneByteData(temptar, (byte)0x00);
                    LibraryListOperations.AddOneByteData(temptar, (byte)0x00);

                    LibraryListOperations.AddFourByteData(temptar, 0x00000000);
                    LibraryListOperations.AddFourByteData(temptar, 0x00000000);
                    LibraryListOperations.AddFourByteData(temptar, 0x00000000);
                }
                else
                {
                    // Not configured: the subsection is a single zero byte.
                    LibraryListOperations.AddOneByteData(temptar, (byte)0x00);
                }

                // The divisor is keyed by SecNo and subsection 1; a 44-byte subsection with a
                // divisor of 44 gets a size byte of 1, and a missing key or a zero divisor throws
                // into the catch.
                lStatusOfConfSubsection = AObjCfgData.FDicSecNodicSSNoSize[SecNo][1];
                LibraryListOperations.AddSubSectionSize(temptar, (byte)(temptar.Count / lStatusOfConfSubsection));
                SecTariff.AddRange(temptar);
            }
            catch (Exception ac_Exe)
            {
                // A failure anywhere in this method leaves SecTariff holding only the
                // section-number byte.
                Spark.Extensions.Logger.Log("PowerQualityEventStructToTar", "SaveFirstSubSection - On Exe: " + ac_Exe.Message);
            }
        }

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            // Created before the try, so even a failure right away returns a list rather than the
            // previous conversion's bytes.
            SecTariff = new List<byte>();
            try
            {
                SecNo = -1;
                SecNo = AObjCfgData.FObjPowerQualityEvent.FObjSectionInfo.FStructSectionNumber;
                // The section number is cast to a byte, keeping its low 8 bits.
                LibraryListOperations.AddOneByteData(SecTariff, (byte)SecNo);
                SaveFirstSubSection(AObjCfgData);
                // The count covers the section-number byte and the whole subsection.
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ac_Exe)
            {
                Logger.Log("PowerQualityEventStructToTar", "ConvertConfigurationToTariff - On Exe: " + ac_Exe.Message);
            }
            return SecTariff;
        }
    }
}

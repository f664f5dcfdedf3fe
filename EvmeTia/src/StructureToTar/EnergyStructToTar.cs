/*
 * Serialises the energy part of a configuration into one tariff section: a section-number byte,
 * then subsections 1 to 7 in fixed order, then a section size. ConvertConfigurationToTariff resets
 * the shared SecTariff list and decides for each subsection, from FlistSubSecSupp and option
 * flags, whether to call a Save method or append a single 0x00 placeholder byte. Each non-empty
 * Save method builds its subsection in a local list, adds an entry count derived from
 * FDicSecNodicSSNoSize, then copies the list onto SecTariff, so the calls must run in subsection
 * order. Those methods catch and log their own exceptions, so a failing subsection is left out of
 * the output and the conversion continues.
 */
using VelriNex;
using PririNo;
using EvmeTia.Interface;
using ObteVan;
using System;
using System.Collections.Generic;
using System.Linq;
using Spark.Extensions;

namespace EvmeTia.StructureToTar
{
	/// <summary>
	/// Category : SEM 545 Configuration Structure To Tariff
	/// Description : This class is used for Energy structure to tariff conversion
	/// </summary>
	public class EnergyStructToTar : IConfigurationToTar
	{
		/// <summary>
		/// Output buffer for the section being built. It is replaced at the start of each
		/// ConvertConfigurationToTariff call and every Save method appends to it, so one instance
		/// must not run two conversions at once.
		/// </summary>
		List<byte> SecTariff = null;

		/// <summary>
		/// Subsection 1 holds one four-byte entry per selected energy record, in list order.
		/// Unselected records are skipped, so a configuration with no selection gives an empty
		/// subsection with a count of 0.
		/// </summary>
		private void SaveEnergyChannels(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> AListSubSectionOpt = new List<byte>();
                uint AUIntGroupData = 0;
                int AIntEnergyCode = 0;
                int AIntEnergyIndex = 0;
                int AIntClass = 0;

                for (int AIndex = 0; AIndex < AObjCfgData.FObjEnergyData.FObjListEnergyRecord.Count; AIndex++)
                {
                    if (AObjCfgData.FObjEnergyData.FObjListEnergyRecord[AIndex].FIsSelected)
                    {
                        AIntClass = AObjCfgData.FObjEnergyData.FObjListEnergyRecord[AIndex].FEnergyClass;
                        AIntEnergyIndex = AObjCfgData.FObjEnergyData.FObjListEnergyRecord[AIndex].FEnergyIndex;
                        AIntEnergyCode = AObjCfgData.FObjEnergyData.FObjListEnergyRecord[AIndex].FEnergyCode;
                        // Packs four values into one word: annunciator in bits 24 to 31, code in
                        // bits 16 to 23, index in bits 8 to 15 and class in bits 0 to 7. For
                        // example, annunciator 1, code 2, index 3 and class 0 give 0x01020300. No
                        // mask is applied, so each value must stay within 0 to 255 or it overlaps
                        // the next field.
                        AUIntGroupData = (uint)((AObjCfgData.FObjEnergyData.FObjListEnergyRecord[AIndex].FAnnunciator << 24) | (AIntEnergyCode << 16) |
                                      (AIntEnergyIndex << 8) | AIntClass);

                        LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                    }
                }

				// Index 1 of the section's size table gives the byte size of one entry, and the
				// byte count divided by it gives the entry count. For example, 3 selected records
				// make 12 bytes, and a size of 4 gives a count of 3. A missing key or a size of 0
				// throws; the exception is logged and the subsection is dropped.
				int AIntSubSectionSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber][1];

                LibraryListOperations.AddSubSectionSize(AListSubSectionOpt, (byte)(AListSubSectionOpt.Count / AIntSubSectionSize));
                SecTariff.AddRange(AListSubSectionOpt);

            }
            catch (Exception ex)
            {
                Logger.Log("EnergyStructToTar", "SaveEnergyChannels - On Exe: " + ex.Message);
            }
        }

		/// <summary>
		/// Subsection 2 has two layouts chosen by DLMSMeterType. Type 4 writes a run of one-byte
		/// flags; other types write a 0xFFFFFFFF leader followed by four-byte entries for the
		/// active/apparent, net active and net reactive selections. Each selection is resolved to
		/// an integer code by GetParameterCodeByDescription from its option list and its chosen
		/// option name.
		/// </summary>
		private void SaveSecondSubSection(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				List<byte> AListSubSectionOpt = new List<byte>();
				uint AUIntBitmap = 0;
				uint AUIntGroupData = 0;
                int AIntApparentEnergyCode =
                   ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListAppQuadrant,
                                                             AObjCfgData.FObjEnergyData.FApparentSelOptName);
                uint AUIntApparentModeCode = 0;
                int AIntActiveCode =
                    ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListActQuadrant,
                                                             AObjCfgData.FObjEnergyData.FActiveSelOptName);
                int AIntNetActiveCode =
                    ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListNetActQuadrant,
                                                             AObjCfgData.FObjEnergyData.FNetActiveSelOptName);
                int AIntNetReactiveCode =
                    ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListNetReactQuadrant,
                                                             AObjCfgData.FObjEnergyData.FNetReactiveSelOptName);
                int AIntNetReactiveStgHighCode = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListNetReactiveQuadrant,
                                                             AObjCfgData.FObjEnergyData.FNetReactiveHighSelOptName);
                int AIntNetReactiveStgLowCode = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListNetReactiveLowQuadrant,
                                                             AObjCfgData.FObjEnergyData.FNetReactiveLowSelOptName);

                uint AUIntApparentImportBifurcationCode = 0;
                
                // For type 4, each flag byte is 0x01 when the looked-up code is 1 and 0x00
                // otherwise. Active and apparent always give two bytes, and meter versions above
                // 602 add four more for net active, net reactive, high and low, for 2 or 6 bytes
                // in all.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    if (AIntActiveCode == 1)
                    {
                        LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x01);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x00);
                    }

                    if (AIntApparentEnergyCode == 1)
                    {
                        LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x01);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x00);
                    }

					if (AObjCfgData.FObjHeaderData.FMeterVersionId > 602)
					{
						if (AIntNetActiveCode == 1)
						{
							LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x01);
						}
						else
						{
							LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x00);
						}

						if (AIntNetReactiveCode == 1)
						{
							LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x01);
						}
						else
						{
							LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x00);
						}

						if (AIntNetReactiveStgHighCode == 1)
						{
							LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x01);
						}
						else
						{
							LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x00);
						}

						if (AIntNetReactiveStgLowCode == 1)
						{
							LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x01);
						}
						else
						{
							LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)0x00);
						}
					}
                }
                else  
                {
                    // Every layout other than type 4 starts with this leader before any selection
                    // entries.
                    LibraryListOperations.AddFourByteData(AListSubSectionOpt, 0xFFFFFFFF);

                    // Only active codes 1 and 2 produce an entry; any other code writes nothing at
                    // this point.
                    switch (AIntActiveCode)
                    {
                        case 1:
                            // Code 1 takes the low byte of the apparent code as the bitmap. The
                            // bifurcation value is the export code's low byte, or the bitmap
                            // itself when the export/import split is unsupported; it is shifted
                            // left 6 and then 16 more. Example: apparent code 5 without the split
                            // gives bitmap 0x05, bifurcation 0x140 and group 0x01400005.
                            AUIntBitmap = (uint)(AIntApparentEnergyCode & 0xFF);
                            if (AObjCfgData.FObjEnergyData.FObjOptions.FIsApparentEnergyBifurcateExportImportSupported)
                            {
                                AUIntApparentImportBifurcationCode = (uint)((ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListAppQuadrant,
                                                                            AObjCfgData.FObjEnergyData.FApparentExportSelOptName) & 0xFF) << 6);
                            }
                            else
                            {
                                AUIntApparentImportBifurcationCode = AUIntBitmap << 6;
                            }
                            AUIntGroupData = (AUIntApparentImportBifurcationCode << 16) | AUIntBitmap;
                            LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                            break;
                        case 2:
                            // Code 2 uses the apparent code shifted right by 8 instead. For
                            // example, 0x0300 gives bitmap 0x03, bifurcation 0xC0 and group
                            // 0x00C00003.
                            AUIntBitmap = (uint)(AIntApparentEnergyCode >> 8);
                            if (AObjCfgData.FObjEnergyData.FObjOptions.FIsApparentEnergyBifurcateExportImportSupported)
                            {
                                AUIntApparentImportBifurcationCode = (uint)(ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListAppQuadrant,
                                                                            AObjCfgData.FObjEnergyData.FApparentExportSelOptName) >> 8 << 6);
                            }
                            else
                            {
                                AUIntApparentImportBifurcationCode = AUIntBitmap << 6;
                            }
                            AUIntGroupData = (AUIntApparentImportBifurcationCode << 16) | AUIntBitmap;
                            LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                            break;
                    }

                    if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetActiveOptionSupported)
                    {
                        AIntNetActiveCode =
                            ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListNetActQuadrant,
                                                                        AObjCfgData.FObjEnergyData.FNetActiveSelOptName);
                        // Net active codes 3 and 4 each select a fixed entry. For DLMSMeterType 2
                        // or 3 with active code 2, each is swapped for an alternative fixed entry.
                        // Any other code writes nothing.
                        switch (AIntNetActiveCode)
                        {
                            case 3:
                                AUIntGroupData = 0xFFFF0081;
                                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 2 || AObjCfgData.FObjMasterConfig.DLMSMeterType == 3)
                                {
                                    //Communicating with MEP3 or DTSM, if active is import energy then take import active+
                                    if (AIntActiveCode == 2)
                                    {
                                        //import active .. select import active+
                                        AUIntGroupData = 0xFFFF0283;
                                    }
                                }
                                LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                                break;

                            case 4:
                                AUIntGroupData = 0xFFFF0180;
                                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 2 || AObjCfgData.FObjMasterConfig.DLMSMeterType == 3)
                                {
                                    //Communicating with MEP3 or DTSM, if active is import energy then take import active-
                                    if (AIntActiveCode == 2)
                                    {
                                        //import active .. select import active-
                                        AUIntGroupData = 0xFFFF0382;
                                    }
                                }
                                LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                                break;
                        }
                    }

                    if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveOptionSupported)
                    {
                        // Net reactive codes 1 and 2 map to fixed entries. Any other code writes
                        // nothing, which moves every later entry one slot earlier.
                        switch (ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListNetReactQuadrant,
                                                                        AObjCfgData.FObjEnergyData.FNetReactiveSelOptName))
                        {
                            case 1:
                                AUIntGroupData = 0xFFFF0A8B;
                                LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                                break;

                            case 2:
                                AUIntGroupData = 0xFFFF0B8A;
                                LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                                break;

                        }
                    }

                    if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveHighOptionSupported)
                    {
                        // The net reactive, high and low entries occupy consecutive slots. A
                        // 0xFFFFFFFF placeholder fills the net reactive slot when that option is
                        // unsupported, which keeps the high entry in its position.
                        if (!AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveOptionSupported)
                            LibraryListOperations.AddFourByteData(AListSubSectionOpt, 0xFFFFFFFF);						
                        AIntNetReactiveStgHighCode = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListNetReactiveQuadrant,
                                                                        AObjCfgData.FObjEnergyData.FNetReactiveHighSelOptName);
                        switch (AIntNetReactiveStgHighCode)
                        {
                            case 1:
                                AUIntGroupData = 0xFFFF0C8D;
                                LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                                break;

                            case 2:
                                AUIntGroupData = 0xFFFF0D8C;
                                LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                                break;
                        }

                        // Fills the low slot in the same way when the low option is unsupported,
                        // so a high-only configuration writes placeholder, high entry,
                        // placeholder.
                        if (!AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveLowOptionSupported)
                            LibraryListOperations.AddFourByteData(AListSubSectionOpt, 0xFFFFFFFF);
                    }



                    if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveLowOptionSupported)
                    {
                        // When only low is supported, both earlier slots are filled here, giving
                        // placeholder, placeholder, low entry. With net reactive supported but not
                        // high, only the high slot is filled.
                        if (!AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveOptionSupported && !AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveHighOptionSupported)
                            LibraryListOperations.AddFourByteData(AListSubSectionOpt, 0xFFFFFFFF);
                        if (!AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveHighOptionSupported)
                            LibraryListOperations.AddFourByteData(AListSubSectionOpt, 0xFFFFFFFF);    
                        AIntNetReactiveStgLowCode = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjEnergyData.FObjListNetReactiveLowQuadrant,
                                                                        AObjCfgData.FObjEnergyData.FNetReactiveLowSelOptName);
                        switch (AIntNetReactiveStgLowCode)
                        {
                            case 1:
                                AUIntGroupData = 0xFFFF0E8F;
                                LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                                break;

                            case 2:
                                AUIntGroupData = 0xFFFF0F8E;
                                LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                                break;
                        }
                    }
                }
				// Subsection 2 uses the entry size at index 2. The type-4 flag layout is counted
				// against this same size.
				int AIntSubSectionSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber][2];

				LibraryListOperations.AddSubSectionSize(AListSubSectionOpt, (byte)(AListSubSectionOpt.Count / AIntSubSectionSize));
				SecTariff.AddRange(AListSubSectionOpt);

			}
			catch (Exception ex)
			{
				Logger.Log("EnergyStructToTar", "SaveSecondSubSection - On Exe: " + ex.Message);
			}
		}

		/// <summary>
		/// Subsection 4 holds a 32-bit bitmap of the billing parameters selected with codes 1 to
		/// 32. When extended billing is supported, a second bitmap for codes 33 to 64 follows.
		/// </summary>
		private void SaveFourthSubsection(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				List<byte> AListSubSectionOpt = new List<byte>();
				uint AUIntGroupData = GetParameterCode(AObjCfgData);

				LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);	
		
                if(AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingExtendedSupported)
                {
                AUIntGroupData = GetParameterCode(AObjCfgData, 1);
				LibraryListOperations.AddFourByteData(AListSubSectionOpt, AUIntGroupData);
                }

                // Subsection 4 uses the entry size at index 4, so one or two bitmaps give a count
                // of 1 or 2 when the size is 4.
                int AIntSubSectionSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber][4];

				LibraryListOperations.AddSubSectionSize(AListSubSectionOpt, (byte)(AListSubSectionOpt.Count / AIntSubSectionSize));
				SecTariff.AddRange(AListSubSectionOpt);

			}
			catch (Exception ex)
			{
				Logger.Log("EnergyStructToTar", "SaveSecondSubSection - On Exe: " + ex.Message);
			}
		}

        /// <summary>
        /// ORs one bit per selected billing parameter. In normal mode a code n below 33 sets bit
        /// n-1; in extended mode (AIsExtendedBitMask 1) a code n above 32 sets bit n-33. Codes
        /// belonging to the other mode are skipped. Example: selected codes 1, 5 and 40 give
        /// 0x00000011 in normal mode and 0x00000080 in extended mode.
        /// </summary>
        private uint GetParameterCode(Cfg_ConfigurationData AObjCfgData, int AIsExtendedBitMask = 0)
        {
            uint AUIntToParamCode = 0x00;
            int AIntParameterIndex = 0;
            
            try
            {
                for (int AIntCount = 0; AIntCount < AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling.Count; AIntCount++)
                {
                    if (AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling[AIntCount].FIsSelected)
                    {
                        AIntParameterIndex = AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling[AIntCount].FParameterCode;

                        if (AIsExtendedBitMask == 1)
                        {
                            if (AIntParameterIndex > 32)
                            {
                                AUIntToParamCode |= (uint)1 << ((AIntParameterIndex - 32) - 1);
                            }
                        }
                        else
                        {
                            if (AIntParameterIndex < 33)
                            {
                                AUIntToParamCode |= (uint)1 << (AIntParameterIndex - 1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("EnergyStructToTar", "GetParameterCode - On Exe: " + ex.Message);
            }

            // After a logged exception, the bits gathered before it are still returned.
            return AUIntToParamCode;
        }

		private void SaveThirdSubSection(Cfg_ConfigurationData AObjCfgData)
		{

		}

		/// <summary>
		/// Subsection 6 holds one two-byte entry per selected instantaneous parameter, containing
		/// its parameter code cast to ushort, in list order.
		/// </summary>
		private void SaveSixthSubsection(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{

				List<byte> AListSubSectionOpt = new List<byte>();
				int AIntSubSectionSize;

				for (int AIntCount = 0; AIntCount < AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous.Count; AIntCount++)
				{
					if (AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous[AIntCount].FIsSelected == true)
					{
						LibraryListOperations.AddTwoByteData(AListSubSectionOpt, (ushort)AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous[AIntCount].FParameterCode);
					}
				}

				// Subsection 6 uses the entry size at index 6.
				AIntSubSectionSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber][6];

				LibraryListOperations.AddSubSectionSize(AListSubSectionOpt, (byte)(AListSubSectionOpt.Count / AIntSubSectionSize));
				SecTariff.AddRange(AListSubSectionOpt);

			}
			catch (Exception ex)
			{
				Logger.Log(" EnergyStructToTar", "SaveSixthSubsection - On Exe: " + ex.Message);
			}
		}

		/// <summary>
		/// Subsection 5 holds one byte per energy limit definition, selected or not, containing
		/// twice the limit value. For example, a limit of 10 is stored as 20.
		/// </summary>
		private void SaveFifthSubsection(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{

				List<byte> AListSubSectionOpt = new List<byte>();
				int AIntSubSectionSize;

				for (int AIntCount = 0; AIntCount < AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef.Count; AIntCount++)
				{
					    LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)(AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef[AIntCount].FEnergyLimitValue * 2));
                }

				// Subsection 5 uses the entry size at index 5.
				AIntSubSectionSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber][5];

				LibraryListOperations.AddSubSectionSize(AListSubSectionOpt, (byte)(AListSubSectionOpt.Count / AIntSubSectionSize));
				SecTariff.AddRange(AListSubSectionOpt);

			}
			catch (Exception ex)
			{
				Logger.Log(" EnergyStructToTar", "SaveFifthSubsection - On Exe: " + ex.Message);
			}
		}

		/// <summary>
		/// Subsection 7 holds two bytes: the MDC energy channel index minus one (channel 1 is
		/// written as 0) and the MDC limit value.
		/// </summary>
		private void SaveSeventhSubsection(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{

				List<byte> AListSubSectionOpt = new List<byte>();
				int AIntSubSectionSize;

				LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)(AObjCfgData.FObjEnergyData.FMDCEnergyChannelIndex - 1));
				LibraryListOperations.AddOneByteData(AListSubSectionOpt, (byte)(AObjCfgData.FObjEnergyData.FMDCLimitValue));

				// Subsection 7 uses the entry size at index 7.
				AIntSubSectionSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber][7];

				LibraryListOperations.AddSubSectionSize(AListSubSectionOpt, (byte)(AListSubSectionOpt.Count / AIntSubSectionSize));
				SecTariff.AddRange(AListSubSectionOpt);

			}
			catch (Exception ex)
			{
				Logger.Log(" EnergyStructToTar", "SaveSeventhSubsection - On Exe: " + ex.Message);
			}
		}

		/// <summary>
		/// Writes the section number, then the subsections in order 1 to 7. Slots 1, 2 and 4
		/// contribute either their content or a single 0x00 byte. Subsections 5 and 6 write nothing
		/// when they are not listed in FlistSubSecSupp, unless the MDC block below supplies their
		/// placeholders.
		/// </summary>
		List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				// Reset here so the result holds only this call's bytes. If an exception is logged
				// below, the partly built list is returned without a section size.
				SecTariff = new List<byte>();
				//section no
				LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber);

				if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(1) >= 0)
				{
					SaveEnergyChannels(AObjCfgData);
                }
				else
				{
					LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
				}

                // DLMSMeterType 3 with summation type 1 forces an empty subsection 2, even when it
                // is listed and selected.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 3 && AObjCfgData.FObjHeaderData.FSummationTypeID == 1)
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                }
				else if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(2) >= 0 && AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected)
				{
					SaveSecondSubSection(AObjCfgData);
				}
				else
				{
					LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
				}

				if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(3) >= 0)
				{
					SaveThirdSubSection(AObjCfgData);
				}
				else
				{
					LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
				}

				// Like subsections 2 and 6, subsection 4 also requires
				// FIsEnergyBillingChannelSelected.
				if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(4) >= 0 && AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected)
				{
					SaveFourthSubsection(AObjCfgData);
				}
				else
				{
					LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
				}

				// Unlike slots 1 to 4, an unlisted subsection 5 adds no byte here; subsection 6
				// below follows the same rule.
				if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(5) >= 0)
				{
					if (AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyLimitSelected)
					{
						SaveFifthSubsection(AObjCfgData);
					}
					else
					{
						LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
					}
				}

				if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(6) >= 0)
				{
					if (AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected)
					{
						SaveSixthSubsection(AObjCfgData);
					}
					else
					{
						LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
					}
				}

				// With MDC support, subsection 7 must sit at its fixed position, so placeholders
				// are added for 5 and 6 when they were not listed. Without MDC support, nothing is
				// written for subsection 7.
				if (AObjCfgData.FObjEnergyData.FObjOptions.FIsMDCSupported)
				{
					if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(5) < 0)
						LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);

					if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(6) < 0)
						LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);

					if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(7) >= 0 && AObjCfgData.FObjEnergyData.FObjOptions.FIsMDCConfigured == true)
					{
						SaveSeventhSubsection(AObjCfgData);
					}
					else
					{
						LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
					}
				}
				//add section size to the tariff
				LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);

			}
			catch (Exception ex)
			{
				Logger.Log("EnergyStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
			}

			return SecTariff;
		}


	}
}

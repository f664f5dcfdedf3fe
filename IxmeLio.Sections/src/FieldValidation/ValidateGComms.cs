/*
 * Validates the communications section of a configuration, either one edited field at a time or
 * the whole section at once, and returns 0 when valid or the result code of the first rule broken.
 * The single-field path picks its rule from the option id. The whole-section path picks a rule set
 * from the master config's meter type, caps how many channels use mode code 4, range-checks the
 * bus addresses of channels B and C through ValidateBusAddressLimit, and then checks the SNTP
 * settings. Both paths share the two range checks at the end, which read inclusive limits from the
 * communications data.
 */
using System;
using VelriNex;
using VelriNex.CommonClass;
using PririNo;
using IxmeLio.Interface;
using ZalviLin;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateGComms : IValidateSections
    {
        /// <summary>
        /// Checks one edited field. Any exception is logged. A non-numeric address for option 3 or 4
        /// returns 227 or 228; other exceptions, such as a null cast when Obj is not a
        /// ValidateSingleParameter, return 0.
        /// </summary>
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int lvReturn_Code = 0;
            int optionCode = 0;
            try
            {
                // The option id is read before any conversion, so the catch can still pick the
                // matching error code when a later Convert.ToInt32 throws.
                optionCode = (Obj as ValidateSingleParameter).FOptionId;

                switch (optionCode)
                {
                    case 3:

                        int dlmsAdressVal = Convert.ToInt32((Obj as ValidateSingleParameter).FUpdateVal);
                        int MeterType = AObjCfgData.FObjMasterConfig.DLMSMeterType;
                        // The DLMS address is range-checked only for meter types 1 and 4; for
                        // other meter types a numeric value under option 3 returns 0.
                        if (MeterType == 1 || MeterType == 4)
                        {
                            // Zero is rejected before the range check, so it fails even when
                            // FPhysicalIDLimit starts at 0.
                            if (dlmsAdressVal == 0 || (!ValidateDLMSPhysicalAddress(AObjCfgData, dlmsAdressVal)))
                            {
                                lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_GCOMMSPHYSICALIDLIMIT;
                            }
                        }
                        break;

                    case 4:

                        int ModbusAdressVal = Convert.ToInt32((Obj as ValidateSingleParameter).FUpdateVal);
                        // Unlike option 3, the Modbus address is checked for every meter type, and
                        // zero is rejected before the range check.
                        if (ModbusAdressVal == 0 || (!ValidateModbusAddress(AObjCfgData, ModbusAdressVal)))
                        {
                            lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_GCOMMSMODBUSIDLIMIT;
                        }
                        break;

                    case 7:
                        // The IP check's own result code is returned unchanged.
                        lvReturn_Code = ConfigurationUtility.CheckIPAddressValue((Obj as ValidateSingleParameter).FUpdateVal);

                        break;
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ValidateGComms", "GetOnlineValidationCode :" + ex.Message);
                if (optionCode == 3) { lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_GCOMMSPHYSICALIDLIMIT; }
                else if (optionCode == 4) { lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_GCOMMSMODBUSIDLIMIT; }
            }
            return lvReturn_Code;
        }

        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int lvReturn_Code = 0;
            try
            {
                // A null argument, or one that is not a Cfg_ConfigurationData, makes objCfgData
                // null, so the next line throws and the catch returns 0.
                Cfg_ConfigurationData objCfgData = Obj as Cfg_ConfigurationData;
                int MeterType = objCfgData.FObjMasterConfig.DLMSMeterType;
                // Meter types other than 1 to 4 match no case and return 0 without any check.
                switch (MeterType)
                {
                    case 1:
                    case 4:
                        // Counts the channels among B, C, TCP1 and TCP2 whose support flag is set
                        // and whose mode code is 4; an unsupported channel is not counted,
                        // whatever its protocol. With B, C and TCP1 all on mode 4 the count is 3
                        // and the section fails; two such channels pass.
                        int protocolTypeCount = 0;
                        if (objCfgData.FObjGCommsData.FObjOptions.FProtModeChnBSup && ConfigurationUtility.GetCommsModeCodeByDescription(objCfgData, objCfgData.FObjGCommsData.FProtocolChnB) == 4)
                        {
                            protocolTypeCount++;
                        }
                        if (objCfgData.FObjGCommsData.FObjOptions.FProtModeChnCSup && ConfigurationUtility.GetCommsModeCodeByDescription(objCfgData, objCfgData.FObjGCommsData.FProtocolChnC) == 4)
                        {
                            protocolTypeCount++;
                        }
                        if (objCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP1Sup && ConfigurationUtility.GetCommsModeCodeByDescription(objCfgData, objCfgData.FObjGCommsData.FProtocolChnTCP1) == 4)
                        {
                            protocolTypeCount++;
                        }
                        if (objCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP2Sup && ConfigurationUtility.GetCommsModeCodeByDescription(objCfgData, objCfgData.FObjGCommsData.FProtocolChnTCP2) == 4)
                        {
                            protocolTypeCount++;
                        }
                        // The break leaves the switch, so the address and SNTP checks are skipped
                        // and this code is returned.
                        if (protocolTypeCount > 2)
                        {
                            lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_GCOMMSMODBUSMODEMAX2;
                            break;
                        }

                        // For these meter types both B and C are range-checked whatever their
                        // mode; ValidateBusAddressLimit applies the physical limits for mode 3,
                        // the Modbus limits for mode 4 and no check for any other mode.
                        if (lvReturn_Code == 0)
                        {
                            lvReturn_Code = ValidateBusAddressLimit(objCfgData, 1);
                        }

                        if (lvReturn_Code == 0)
                        {
                            lvReturn_Code = ValidateBusAddressLimit(objCfgData, 2);
                        }
                        // SNTP settings are checked only when SNTP is supported, time sync is
                        // configured and FCommModuleTCPChn is nonzero; each failing step breaks
                        // out of the switch with its code, so later steps are skipped.
                        if (lvReturn_Code == 0 && (objCfgData.FObjGCommsData.FObjOptions.FSNTPConfigurationSupport && objCfgData.FObjGCommsData.FIsTimeSyncConfigured) && objCfgData.FObjGCommsData.FCommModuleTCPChn != 0)
                        {
                            lvReturn_Code = ConfigurationUtility.CheckIPAddressWithBlankValue(objCfgData.FObjGCommsData.FSNTPIPAddressPrimary);
                            if (lvReturn_Code != 0) { lvReturn_Code = lvReturn_Code; break; }
                            // Meter type 4 passes 'M' where other types pass 'H', against the same
                            // FTimeSynLimit bounds.
                            if (objCfgData.FObjMasterConfig.DLMSMeterType == 4)
                            {
                                lvReturn_Code = ConfigurationUtility.CheckSyncInterval(Convert.ToString(objCfgData.FObjGCommsData.FSyncInterval), objCfgData.FObjGCommsData.FTimeSynLimit.FMin, objCfgData.FObjGCommsData.FTimeSynLimit.FMax, 'M');
                            }
                            else
                            {
                                lvReturn_Code = ConfigurationUtility.CheckSyncInterval(Convert.ToString(objCfgData.FObjGCommsData.FSyncInterval), objCfgData.FObjGCommsData.FTimeSynLimit.FMin, objCfgData.FObjGCommsData.FTimeSynLimit.FMax, 'H');
                            }
                            if (lvReturn_Code != 0) { lvReturn_Code = lvReturn_Code; break; }
                            if (objCfgData.FObjMasterConfig.DLMSMeterType == 4)
                            {
                                // For meter type 4, an offset of -100 skips the check and leaves
                                // the 0 from the interval check.
                                if (objCfgData.FObjGCommsData.FUTCTimeOffset != -100)
                                {
                                    lvReturn_Code = ConfigurationUtility.CheckUTCTimeOffset(Convert.ToString(objCfgData.FObjGCommsData.FUTCTimeOffset));
                                }
                            }
                            else
                            {
                                lvReturn_Code = ConfigurationUtility.CheckUTCTimeOffset(Convert.ToString(objCfgData.FObjGCommsData.FUTCTimeOffset));
                            }
                            if (lvReturn_Code != 0) { lvReturn_Code = lvReturn_Code; break; }
                        }
                        break;

                    case 2:
                    case 3:
                        int protoTypeCount = 0;
                        if (objCfgData.FObjGCommsData.FObjOptions.FProtModeChnBSup && ConfigurationUtility.GetCommsModeCodeByDescription(objCfgData, objCfgData.FObjGCommsData.FProtocolChnB) == 4)
                        {
                            protoTypeCount++;
                        }
                        if (objCfgData.FObjGCommsData.FObjOptions.FProtModeChnCSup && ConfigurationUtility.GetCommsModeCodeByDescription(objCfgData, objCfgData.FObjGCommsData.FProtocolChnC) == 4)
                        {
                            protoTypeCount++;
                        }
                        if (objCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP1Sup && ConfigurationUtility.GetCommsModeCodeByDescription(objCfgData, objCfgData.FObjGCommsData.FProtocolChnTCP1) == 4)
                        {
                            protoTypeCount++;
                        }
                        if (objCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP2Sup && ConfigurationUtility.GetCommsModeCodeByDescription(objCfgData, objCfgData.FObjGCommsData.FProtocolChnTCP2) == 4)
                        {
                            protoTypeCount++;
                        }
                        if (protoTypeCount > 2)
                        {
                            lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_GCOMMSMODBUSMODEMAX2;
                            break;
                        }

                        // Unlike meter types 1 and 4, B and C are range-checked here only when
                        // their mode code is 4, so the address of a mode 3 channel is never
                        // compared with FPhysicalIDLimit on this path.
                        if (lvReturn_Code == 0 && ConfigurationUtility.GetCommsModeCodeByDescription(objCfgData, objCfgData.FObjGCommsData.FProtocolChnB) == 4)
                        {
                            lvReturn_Code = ValidateBusAddressLimit(objCfgData, 1);
                        }

                        if (lvReturn_Code == 0 && ConfigurationUtility.GetCommsModeCodeByDescription(objCfgData, objCfgData.FObjGCommsData.FProtocolChnC) == 4)
                        {
                            lvReturn_Code = ValidateBusAddressLimit(objCfgData, 2);
                        }

                        if (lvReturn_Code == 0 && (objCfgData.FObjGCommsData.FObjOptions.FSNTPConfigurationSupport && objCfgData.FObjGCommsData.FIsTimeSyncConfigured) && objCfgData.FObjGCommsData.FCommModuleTCPChn != 0)
                        {

                            lvReturn_Code = ConfigurationUtility.CheckIPAddressWithBlankValue(objCfgData.FObjGCommsData.FSNTPIPAddressPrimary);

                            // With dual SNTP support the section fails only when both the primary
                            // and the backup address fail; if only the primary fails, its code is
                            // overwritten by the sync interval result below.
                            if (objCfgData.FObjGCommsData.FObjOptions.FDualSNTPConfigurationSupport)
                            {
                                int lvIpBackupCheck = ConfigurationUtility.CheckIPAddressWithBlankValue(objCfgData.FObjGCommsData.FSNTPIPAddressBackup);
                                if ((lvReturn_Code != 0) && (lvIpBackupCheck != 0))
                                {
                                    lvReturn_Code = lvReturn_Code;
                                    break;
                                }
                            }
                            else if (lvReturn_Code != 0)
                            {
                                lvReturn_Code = lvReturn_Code;
                                break;
                            }

                            // These meter types always pass 'H' and always check the UTC offset,
                            // with no -100 exception.
                            lvReturn_Code = ConfigurationUtility.CheckSyncInterval(Convert.ToString(objCfgData.FObjGCommsData.FSyncInterval), objCfgData.FObjGCommsData.FTimeSynLimit.FMin, objCfgData.FObjGCommsData.FTimeSynLimit.FMax, 'H');
                            if (lvReturn_Code != 0) { lvReturn_Code = lvReturn_Code; break; }

                            lvReturn_Code = ConfigurationUtility.CheckUTCTimeOffset(Convert.ToString(objCfgData.FObjGCommsData.FUTCTimeOffset));
                            if (lvReturn_Code != 0) { lvReturn_Code = lvReturn_Code; break; }
                        }
                        break;
                }
                return lvReturn_Code;
            }
            catch (Exception ex)
            {
                // Logged exceptions, such as a null section, fall through and return whatever
                // code was reached, usually 0.
                Spark.Extensions.Logger.Log("ValidateGComms", "GetOffLineValidationCode :" + ex.Message);
            }
            return lvReturn_Code;
        }

        /// <summary>
        /// aChannelNo 1 means channel B and 2 means channel C. Any other value leaves mode 4 and
        /// address 1, which is then checked against the Modbus limits. A blank or non-numeric
        /// address reads as 0, as a missing one does, so it fails limits that start at 1, as the
        /// single-field check fails it.
        /// </summary>
        private int ValidateBusAddressLimit(Cfg_ConfigurationData AObjCfgData, int aChannelNo)
        {
            int lvReturn_Code = 0;
            int lvCommsModeCode = 4;
            double lvBusAddress = 1;

            switch (aChannelNo)
            {
                case 1:
                    lvCommsModeCode = ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnB);
                    double.TryParse(AObjCfgData.FObjGCommsData.FBusAddressChnB, out lvBusAddress);
                    break;
                case 2:
                    lvCommsModeCode = ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnC);
                    double.TryParse(AObjCfgData.FObjGCommsData.FBusAddressChnC, out lvBusAddress);
                    break;
            }

            // Modes other than 3 and 4 return 0 without reading any limit.
            switch (lvCommsModeCode)
            {
                case 3:
                    if (!ValidateDLMSPhysicalAddress(AObjCfgData, lvBusAddress))
                    {
                        lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_GCOMMSPHYSICALIDLIMIT;
                    }
                    break;
                case 4:
                    if (!ValidateModbusAddress(AObjCfgData, lvBusAddress))
                    {
                        lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_GCOMMSMODBUSIDLIMIT;
                    }
                    break;
            }

            return lvReturn_Code;
        }

        /// <summary>
        /// Both bounds are inclusive: with FMin 1 and FMax 16, the values 1 and 16 pass and 17
        /// fails.
        /// </summary>
        private bool ValidateDLMSPhysicalAddress(Cfg_ConfigurationData AObjCfgData, double aDLMSAddressValue)
        {
            return !((aDLMSAddressValue < AObjCfgData.FObjGCommsData.FPhysicalIDLimit.FMin) || (aDLMSAddressValue > AObjCfgData.FObjGCommsData.FPhysicalIDLimit.FMax));
        }

        /// <summary>
        /// This is the same inclusive test against FModbusIDLimit. Because the value is a double, a
        /// parsed bus address of 2.5 lies within limits of 1 to 16 and passes.
        /// </summary>
        private bool ValidateModbusAddress(Cfg_ConfigurationData AObjCfgData, double aModBusAddressValue)
        {
            return !((aModBusAddressValue < AObjCfgData.FObjGCommsData.FModbusIDLimit.FMin) || (aModBusAddressValue > AObjCfgData.FObjGCommsData.FModbusIDLimit.FMax));
        }
    }
}

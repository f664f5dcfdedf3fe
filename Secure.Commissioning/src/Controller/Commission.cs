/*
 * Derives meter scaling constants from the inputs held in the static CommissioningParameter,
 * stores them back there, and writes their meter-ready hex strings into the parameter list.
 * CommissioningData first fixes the meter type and per-phase voltages from the wire type. It then
 * computes and range-checks the reference power, looks up FAC and DI in a scaling XML file, and
 * derives factors, nibble-packed codes, limits, ratios and constants in an order where later
 * values use earlier ones. UpdateListWithCommissionParameters then fills the named list entries
 * and finally sets a CRC over every other entry's meter data.
 */
using System;
using System.Collections.Generic;
using Secure.Configuration.Commissioning;
using System.IO;
using Secure.Commissioning.Model;
using Secure.Commissioning.Properties;
using System.Reflection;

namespace Secure.Commissioning.Controller
{
    class Commission
    {
        public resultCode CommissioningData(ref List<Parameter> parmList)
        {
            double refPower = 0;

            Formulation objFormulation = new Formulation();
            // CurrentNominal is reset to 8.33 on every call and overwrites any earlier value.
            CommissioningParameter.CurrentNominal = 8.33F;
            
            
            // If MeterWireType matches none of the three cases, Mtype, Vp and Vs keep whatever
            // values an earlier run left.
            switch (CommissioningParameter.MeterWireType)
            {
                case "HT3":
                    CommissioningParameter.Mtype = MeterType.mtHT3;
                    CommissioningParameter.Vp = CommissioningParameter.VoltagePrimary;
                    CommissioningParameter.Vs = CommissioningParameter.VoltageSecondary;
                    CommissioningParameter.VoltageScaled = 110;
                    break;
                case "HT4":
                    CommissioningParameter.Mtype = MeterType.mtHT4;
                    // HT4 converts line values to phase values by dividing by √3; for example,
                    // 11000 becomes 6350.85 and a secondary of 110 becomes about 63.51.
                    CommissioningParameter.Vp = (Math.Round(Convert.ToDouble(CommissioningParameter.VoltagePrimary / (Math.Pow(3, 0.5))), 2));
                    CommissioningParameter.Vs = Convert.ToSingle(CommissioningParameter.VoltageSecondary / (Math.Pow(3, 0.5)));
                    CommissioningParameter.VoltageScaled = 110;
                    CommissioningParameter.CurrentScaled = 10;
                    break;
                case "LTCT":
                    CommissioningParameter.Mtype = MeterType.mtLTCT;
                    
                    // For LTCT the primary voltage becomes the secondary voltage, so the reference
                    // power, VFAC, PT ratio and PV below all use the secondary value; a secondary
                    // of 240 gives a primary of 240.
                    CommissioningParameter.VoltagePrimary = CommissioningParameter.VoltageSecondary;
                    CommissioningParameter.Vp =CommissioningParameter.VoltagePrimary;
                    CommissioningParameter.Vs =CommissioningParameter.VoltageSecondary;
                    CommissioningParameter.VoltageScaled = 240;
                break;
            }

            // These two assignments apply to every meter type.
            CommissioningParameter.CurrentScaled = 10;
            CommissioningParameter.Currentbasic = CommissioningParameter.CurrentSecondary;
                                                                                   
            // HT3 and HT4 share the HT formula and LTCT uses the LT one; any other Mtype leaves
            // refPower at 0, which passes the range check.
            switch (CommissioningParameter.Mtype)
            {
                case MeterType.mtHT3:
                    refPower = objFormulation.CalculateRefPowerHT(CommissioningParameter.CurrentMax, CommissioningParameter.CurrentPrimary, CommissioningParameter.CurrentSecondary, CommissioningParameter.VoltagePrimary);
                    break;
                case MeterType.mtHT4:
                    refPower = objFormulation.CalculateRefPowerHT(CommissioningParameter.CurrentMax, CommissioningParameter.CurrentPrimary, CommissioningParameter.CurrentSecondary, CommissioningParameter.VoltagePrimary); 
                    break;
                case MeterType.mtLTCT:                    
                    refPower = objFormulation.CalculateRefPowerLT(CommissioningParameter.CurrentMax, CommissioningParameter.CurrentPrimary, CommissioningParameter.CurrentSecondary, CommissioningParameter.VoltagePrimary);
                    break;
            }
           
            // Only values strictly above the limit are rejected, and the method returns before
            // FAC, DI or the list are touched, though the type and voltage fields set above keep
            // their new values.
            if (refPower > Settings.Default.MaxRefPower)
            {              
                return resultCode.RC_REF_POWER_OUT_OF_RANGE;
            }
            
            CommissioningParameter.RefrencePower = Math.Round(refPower, 2);
            // The lookup receives the unrounded power, while the stored RefrencePower is rounded
            // to two decimals.
            FacDI aFacDi = getFACDI(refPower);
            CommissioningParameter.FAC = aFacDi.FAC;
            CommissioningParameter.DI = aFacDi.DI;
            // PFAC is the complement of FAC, so a FAC of 3 gives a PFAC of -2.
            CommissioningParameter.PFAC = 1 - aFacDi.FAC;
            // Convert.ToInt32 rounds a double to the nearest integer, sending a .5 value to the
            // even neighbour, so 2.5 becomes 2.
            CommissioningParameter.VFAC = Convert.ToInt32(objFormulation.CalcuLateVoltageFactor(CommissioningParameter.VoltagePrimary, CommissioningParameter.VoltageSecondary));
            CommissioningParameter.IFAC = Convert.ToInt32(objFormulation.CalculateCurrentFactor(CommissioningParameter.PFAC, CommissioningParameter.VFAC));
            // The factor code goes into the high nibble and DI into the low nibble; Convert.ToByte
            // throws if either value is outside 0 to 255.
            CommissioningParameter.FACDI = AddNibbles(Convert.ToByte(objFormulation.GetFactor(aFacDi.FAC)), Convert.ToByte(aFacDi.DI));
            // When DI is 10, CS_IX and CS_PX carry 1 in their low nibble instead of DI; CS_VX
            // carries 0 in every case. With DI 10 and an IFAC code of 2, CS_IX is 0x21.
            if(aFacDi.DI == 10)
            {
                CommissioningParameter.CS_IX = AddNibbles(Convert.ToByte(objFormulation.getPowerFactor(CommissioningParameter.IFAC)), 1);
                CommissioningParameter.CS_VX = AddNibbles(Convert.ToByte(objFormulation.getPowerFactor(CommissioningParameter.VFAC)), 0);
                CommissioningParameter.CS_PX = AddNibbles(Convert.ToByte(objFormulation.getPowerFactor(CommissioningParameter.PFAC)), 1);
            }
            else
            {
                CommissioningParameter.CS_IX = AddNibbles(Convert.ToByte(objFormulation.getPowerFactor(CommissioningParameter.IFAC)), Convert.ToByte(aFacDi.DI));
                CommissioningParameter.CS_VX = AddNibbles(Convert.ToByte(objFormulation.getPowerFactor(CommissioningParameter.VFAC)), 0);
                CommissioningParameter.CS_PX = AddNibbles(Convert.ToByte(objFormulation.getPowerFactor(CommissioningParameter.PFAC)), Convert.ToByte(aFacDi.DI));
            }
            // The limits, ratios and constants below read VFAC, IFAC and DI, so they must stay
            // after those values are set.
            CommissioningParameter.VLimit = objFormulation.CalculateVoltageLimit(CommissioningParameter.Vp, CommissioningParameter.VoltageLimit,CommissioningParameter.VFAC);
            CommissioningParameter.ILimit = objFormulation.CalculateCurrentLimit((float)CommissioningParameter.CurrentPrimary,CommissioningParameter.CurrentSecondary,CommissioningParameter.CurrentMax,aFacDi.DI,CommissioningParameter.IFAC);
            CommissioningParameter.CTRATIO = objFormulation.CalculateCTRatio(CommissioningParameter.CurrentSecondary,(float)CommissioningParameter.CurrentPrimary);
            CommissioningParameter.PTRATIO = objFormulation.CalculatePTRatio(CommissioningParameter.VoltageSecondary,(float)CommissioningParameter.VoltagePrimary);
            CommissioningParameter.VCOMC = objFormulation.CalculateVoltageCommConstant(CommissioningParameter.VoltageNominal,CommissioningParameter.PTRATIO,CommissioningParameter.VFAC);
            CommissioningParameter.ICOMC = objFormulation.CalculateCurrentCommConstant(CommissioningParameter.CTRATIO,aFacDi.DI,CommissioningParameter.IFAC,CommissioningParameter.CurrentScaled);
            CommissioningParameter.Ibasic = objFormulation.CalculateCurrentBasic(CommissioningParameter.Currentbasic,aFacDi.DI,CommissioningParameter.IFAC);
            CommissioningParameter.IMax = objFormulation.CalculateCurrentMax(CommissioningParameter.CurrentMax, aFacDi.DI, CommissioningParameter.IFAC);
            CommissioningParameter.PV = objFormulation.calculatePrimaryValue((float)CommissioningParameter.VoltagePrimary);
            CommissioningParameter.PI = objFormulation.calculatePrimaryValue(CommissioningParameter.CurrentPrimary);
            // For LTCT, PV and PV_LOW are both computed from 0, overriding the PV set from
            // VoltagePrimary just above.
            if (CommissioningParameter.Mtype == MeterType.mtLTCT)
            {
                CommissioningParameter.PV_LOW = objFormulation.calculatePrimaryLowValue(0);
                CommissioningParameter.PV = objFormulation.calculatePrimaryValue(0);
            }
            else
            {
                CommissioningParameter.PV_LOW = objFormulation.calculatePrimaryLowValue((float)CommissioningParameter.VoltagePrimary);
            }
            CommissioningParameter.PI_LOW = objFormulation.calculatePrimaryLowValue(CommissioningParameter.CurrentPrimary);

            // The caller's list variable is replaced with the list returned here.
            parmList = UpdateListWithCommissionParameters(parmList);

            return resultCode.RC_SUCCESS;
        }

        /// <summary>
        /// Writes each derived value and its meter string into the entry of that name; names not
        /// found in the list are skipped. Returns the same list object it was given.
        /// </summary>
        public List<Parameter> UpdateListWithCommissionParameters(List<Parameter> ListParam)
        {
            SByte TempInt = 0;
            // VCOMC and ICOMC are sent as the hex form of the float.
            EditListWithUserInputValues(ref ListParam, "VCOMC", CommissioningParameter.VCOMC, Conversion.ConvertSingleToHex(CommissioningParameter.VCOMC));
            EditListWithUserInputValues(ref ListParam, "ICOMC", CommissioningParameter.ICOMC, Conversion.ConvertSingleToHex(CommissioningParameter.ICOMC));
            EditListWithUserInputValues(ref ListParam, "CS_PV",(float) CommissioningParameter.VoltagePrimary, CommissioningParameter.PV);
            EditListWithUserInputValues(ref ListParam, "PV_LOW", (float) CommissioningParameter.CurrentPrimary, CommissioningParameter.PV_LOW);
            EditListWithUserInputValues(ref ListParam, "CS_PI", (float) CommissioningParameter.VoltagePrimary, CommissioningParameter.PI);
            EditListWithUserInputValues(ref ListParam, "PI_LOW", (float)CommissioningParameter.CurrentPrimary, CommissioningParameter.PI_LOW);
            EditListWithUserInputValues(ref ListParam, "CS_SV", CommissioningParameter.VoltageSecondary, Conversion.singleToFixFormat(CommissioningParameter.VoltageSecondary));
            EditListWithUserInputValues(ref ListParam, "CS_SI", CommissioningParameter.CurrentSecondary, Conversion.singleToFixFormat(CommissioningParameter.CurrentSecondary));
            // The current is truncated toward zero and written as at least three uppercase hex
            // digits; 1234.9 becomes 1234 and then "4D2". Longer values keep all their digits.
            Double aTemp = Math.Truncate((Double)CommissioningParameter.Ibasic);
            EditListWithUserInputValues(ref ListParam, "IBASIC", CommissioningParameter.Currentbasic, Convert.ToInt32(aTemp).ToString("X3"));
            aTemp = Math.Truncate((Double)CommissioningParameter.IMax);
            EditListWithUserInputValues(ref ListParam, "IMAX", CommissioningParameter.CurrentMax, Convert.ToInt32(aTemp).ToString("X3"));
            aTemp = Math.Truncate((Double)CommissioningParameter.VLimit);
            EditListWithUserInputValues(ref ListParam, "CS_VL", CommissioningParameter.VLimit, Convert.ToInt64(aTemp).ToString("X3"));
            // X1 on a byte gives at least one digit, so 0x05 becomes "5";
            // EditListWithUserInputValues then left-pads it with zeros to twice the entry's Size.
            EditListWithUserInputValues(ref ListParam, "CS_IX", CommissioningParameter.CS_IX, CommissioningParameter.CS_IX.ToString("X1"));
            aTemp = Math.Truncate((Double)CommissioningParameter.ILimit);
            EditListWithUserInputValues(ref ListParam, "CS_IL", CommissioningParameter.ILimit, Convert.ToInt64(aTemp).ToString("X3"));
            EditListWithUserInputValues(ref ListParam, "CS_VX", CommissioningParameter.CS_VX, CommissioningParameter.CS_VX.ToString("X1"));
            EditListWithUserInputValues(ref ListParam, "CS_PX", CommissioningParameter.CS_PX, CommissioningParameter.CS_PX.ToString("X1"));
            EditListWithUserInputValues(ref ListParam, "CS_DI", CommissioningParameter.FACDI, CommissioningParameter.FACDI.ToString("X1"));
            // HT3 writes TYPE as 0 with "00", HT4 and LTCT write -1 through ConvertIntToHex, and
            // any other type leaves TYPE as it was.
            if (CommissioningParameter.Mtype == MeterType.mtHT3)
            {
                EditListWithUserInputValues(ref ListParam, "TYPE",0, "00");
            }
            else if (CommissioningParameter.Mtype == MeterType.mtHT4)
            {
                TempInt = -1;
                EditListWithUserInputValues(ref ListParam, "TYPE", TempInt, Conversion.ConvertIntToHex(TempInt));
            }
            else if (CommissioningParameter.Mtype == MeterType.mtLTCT)
            {
                 TempInt = -1;
                EditListWithUserInputValues(ref ListParam, "TYPE", TempInt, Conversion.ConvertIntToHex(TempInt));
            }


            String aData = "";
            CreateObjectFileWorker worker = new CreateObjectFileWorker();

            // Meter data from every entry except "CRC" is joined in list order, so the CRC depends
            // on both the entry order and every value written above; a null DataForMeter adds
            // nothing.
            for (int i = 0; i < ListParam.Count; i++)
            {
                if (ListParam[i].Name != "CRC")
                {
                    aData += ListParam[i].DataForMeter;
                }
            }
            EditListWithUserInputValues(ref ListParam, "CRC",worker.GetCRCV41ForData(aData), Conversion.ConvertushortToHex(worker.GetCRCV41ForData(aData)));
            return ListParam;
        }

        /// <summary>
        /// The scaling file path is resolved beside the executing assembly, and a new XMLOperations
        /// instance reads it on every call.
        /// </summary>
        public FacDI getFACDI(double aPower)
        {
            string userFolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string scaleFilepath = Path.Combine(userFolderPath, Settings.Default.ScalingParameter_File);
            XMLOperations xmlOperations = new XMLOperations(scaleFilepath);
            return xmlOperations.GetFACDI(aPower);
        }

        /// <summary>
        /// The low four bits of a become the high nibble and the low four bits of b the low nibble;
        /// a = 0x13 and b = 0x2 give 0x32.
        /// </summary>
        public Byte AddNibbles(Byte a, Byte b)
        {
            return Convert.ToByte(((a & 0x0F) << 4) | (b & 0x0F));
        }

        /// <summary>
        /// When isMsb is true the low four bits are returned; otherwise the high four bits are
        /// shifted down. For 0xA5, true gives 5 and false gives 0xA.
        /// </summary>
        public Byte extractNibbles(Byte byteValue, Boolean isMsb)
        {
            Byte retval;
            if(isMsb)
            {
                retval = Convert.ToByte(0x0f & byteValue);
            }
            else
            {
                retval = Convert.ToByte((0xf0 & byteValue) / 0x10);
            }
            return retval;
        }

        /// <summary>
        /// Only the first entry with the matching name is changed. Meter data shorter than twice
        /// the entry's Size is left-padded with '0', so Size 2 and "4D2" give "04D2". Longer
        /// strings are stored whole, and an unknown name changes nothing.
        /// </summary>
        public void EditListWithUserInputValues( ref List<Parameter> ListParam, String aParamName, float aValue, String aDataForMeter)
        {
            
            int j = 0;
            for (int i = 0; i < ListParam.Count; i++)
            {
                if (ListParam[i].Name == aParamName)
                {
                    ListParam[i].Value = aValue;
                    if (2 * ListParam[i].Size > aDataForMeter.Length)
                    {
                        j = aDataForMeter.Length;
                        for (; j != 2 * ListParam[i].Size; j++)
                        {
                            aDataForMeter = "0" + aDataForMeter;
                        }
                    }
                    ListParam[i].DataForMeter = aDataForMeter;
                    break;
                }
            }
        }
        /// <summary>
        /// List.Find returns null when no entry has that name.
        /// </summary>
        private Parameter ExtractValueFromList(List<Parameter> Listparam, String aParamName)
        {
            return Listparam.Find(p => p.Name == aParamName);
        }
    }
}

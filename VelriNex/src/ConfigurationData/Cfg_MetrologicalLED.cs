/*
 * Holds, as plain settable properties, the values for a meter's metrological LED configuration:
 * pulse constants and pulse length, two LED option lists with their selected indices, a
 * flashing-rate value and list, and a meter-constant list with its selected entry.
 * Cfg_MetrologicalLED_ParameterDetail is the element type of every such list, and MetLEDOptions
 * carries support flags plus a sub-section number list. No member does work beyond storing values,
 * and the constructors only set starting values, so lists stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;
using ZalviLin;

namespace VelriNex.ConfigurationData
{
    public class Cfg_MetrologicalLED
    {
        //class containing packet to be written into meter for metrological LED configuration

        public int MeterConstantTypeProQ { get; set; }

        public float PulseconstantFlashProQ { get; set; }

        public float PulseconstantFreqProQ { get; set; }

        public float PulseLengthFlashProQ { get; set; }

        public int FPulseUnitFlashProQ { get; set; }

        private MetLEDOptions ObjOptions;
        public MetLEDOptions FObjOptions { get { return ObjOptions; } set { ObjOptions = value; } }

        private StructSectionMaster ObjSectionInfo;
        public StructSectionMaster FObjSectionInfo { get { return ObjSectionInfo; } set { ObjSectionInfo = value; } }

        public bool FSectionConfigured { get; set; }

        /// <summary>
        /// Leaves the LED and meter-constant lists null and both selected indices at -1, which no
        /// list index can equal, so code that reads them must check for null and for -1 before
        /// indexing. FSectionNumber starts at 23 and FFlashingRate at 255. FObjListFlashingRate,
        /// FObjOptions and FObjSectionInfo are not set here and keep their type defaults.
        /// </summary>
        public Cfg_MetrologicalLED()
        {
            FObjLED1 = null;
            FObjLED2 = null;
            FSelectedIndexLED1 = -1;
            FSelectedIndexLED2 = -1;
            FSectionNumber = 23;
            FFlashingRate = 255;
            FObjListMeterConst = null;
            // Repeats the field initializer, so FSelectedMeterConstant reads 0 either way.
            SelectedMeterConstant = 0;
        }

        public List<Cfg_MetrologicalLED_ParameterDetail> FObjLED1 { get; set; }

        public List<Cfg_MetrologicalLED_ParameterDetail> FObjLED2 { get; set; }

        public List<Cfg_MetrologicalLED_ParameterDetail> FObjListFlashingRate { get; set; }


        public int FSelectedIndexLED1 { get; set; }
        public int FSelectedIndexLED2 { get; set; }


        public int FConValueArrayEle0 { get; set; }
        public int FConValueArrayEle6 { get; set; }


        public short FSectionSize { get; set; }

        public byte FSectionNumber { get; set; }

        public int FFlashingRate { get; set; }

        public String FMeterConstUnit { get; set; }

        public List<Cfg_MetrologicalLED_ParameterDetail> FObjListMeterConst { get; set; }

        int SelectedMeterConstant = 0;
        public int FSelectedMeterConstant { get { return SelectedMeterConstant; } set { SelectedMeterConstant = value; } }
    }

    public class Cfg_MetrologicalLED_ParameterDetail
    {
        private String ParameterName;
        private int ParameterCode;
        private bool IsSelected;
        private int IsSecondaryConstant;

        /// <summary>
        /// A new entry has an empty name, code -1, is not selected and has FIsSecondaryConstant 0.
        /// That property is an int, not a bool, so it can hold any integer.
        /// </summary>
        public Cfg_MetrologicalLED_ParameterDetail()
        {
            ParameterName = "";
            ParameterCode = -1;
            IsSelected = false;
            IsSecondaryConstant = 0;
        }

        public int FSubOptionKey { get; set; }

        public String FParameterName { get { return ParameterName; } set { ParameterName = value; } }
        public int FParameterCode { get { return ParameterCode; } set { ParameterCode = value; } }
        public bool FIsSelected { get { return IsSelected; } set { IsSelected = value; } }
        public int FIsSecondaryConstant { get { return IsSecondaryConstant; } set { IsSecondaryConstant = value; } }
    }

    /// <summary>
    /// All flags start false and FlistSubSecSupp starts null, so a default instance marks nothing
    /// as supported and readers of the list must handle null.
    /// </summary>
    public class MetLEDOptions
    {
        //members
        bool LED1Support, LED2Support;
        bool FlashingRateSupport;

        List<int> listSubSecSupp = null;
        bool MeteringConstantSupport;
        bool UseMeterConstantInOfflineFile;

        public List<int> FlistSubSecSupp { get { return listSubSecSupp; } set { listSubSecSupp = value; } }
        public bool FLED1Support { get { return LED1Support; } set { LED1Support = value; } }
        public bool FLED2Support { get { return LED2Support; } set { LED2Support = value; } }
        public bool FFlashingRateSupport { get { return FlashingRateSupport; } set { FlashingRateSupport = value; } }
        public bool FMeteringConstantSupport { get { return MeteringConstantSupport; } set { MeteringConstantSupport = value; } }
        public bool FUseMeterConstantInOfflineFile { get { return UseMeterConstantInOfflineFile; } set { UseMeterConstantInOfflineFile = value; } }
    }
}

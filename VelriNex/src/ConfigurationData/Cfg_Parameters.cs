/*
 * Defines two small data holders. Cfg_Parameters is one selectable entry of a parameter list, with
 * its code, unit, channel type, sub-section, option and sub-option numbers, and its selected,
 * enabled and highlighted flags. ValidateSection pairs a name with a number.
 */
using System;

namespace VelriNex.ConfigurationData
{
    //class for storing &passing parameter detail (eg:-Event Log)
    public class Cfg_Parameters
    {
        private String ParameterName;
        private int DefaultBehaviour;
        private int ParameterCode;
        private int ChannelTypeCode;
        private int SubSectionNo;
        private int OptionNumber;

        public int FSuboptionkey { get; set; }
        public int FSuboptionOrder { get; set; }
        public int FOptionNumber { get { return OptionNumber; } set { OptionNumber = value; } }
        public int FSubSectionNo { get { return SubSectionNo; } set { SubSectionNo = value; } }
        public int FChannelTypeCode { get { return ChannelTypeCode; } set { ChannelTypeCode = value; } }

        private bool IsHighLighted;

        /// <summary>
        /// Sets both strings to empty rather than null, so they can be read safely before
        /// assignment. The int fields, including the two sub-option properties, keep their default
        /// of 0, so FParameterCode reads 0 here, while Cfg_MetrologicalLED_ParameterDetail starts
        /// its code at -1.
        /// </summary>
        public Cfg_Parameters()
        {
            ParameterName = "";
            IsSelected = false;
            IsEnabled = false;
            IsHighLighted = false;
            ParameterUnit = "";
        }

        public String FParameterName { get { return ParameterName; } set { ParameterName = value; } }

        private bool IsSelected;
        public bool FIsSelected { get { return IsSelected; } set { IsSelected = value; } }

        private bool IsEnabled;
        public bool FIsEnabled { get { return IsEnabled; } set { IsEnabled = value; } }

        public int FDefaultBehaviour { get { return DefaultBehaviour; } set { DefaultBehaviour = value; } }

        public int FParameterCode { get { return ParameterCode; } set { ParameterCode = value; } }

        public bool FIsHighLighted { get { return IsHighLighted; } set { IsHighLighted = value; } }

        private String ParameterUnit;
        public String FParameterUnit { get { return ParameterUnit; } set { ParameterUnit = value; } }
        
    }

    //class for storing sub section information and its respective no on which radio button is to be highlighted

    public class ValidateSection
    {
        /// <summary>
        /// With no constructor, FParameterName reads null and FNo reads 0 until they are set.
        /// </summary>
        public String FParameterName { get; set; }

        public int FNo { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace VelriNex.FactoryConfig
{
    /// <summary>
    /// Used to specify an object for the
    /// respective tampers that has been
    /// configured
    /// </summary>
    public class Cfg_FactoryTamperMain
    {
        /// <summary>
        /// The flag is used to indicate that the object specified will
        /// be configured or not in the CD File
        /// </summary>
        public bool FIsSectionConfigured { get; set; }

        /// <summary>
        /// This flag is used to find out that the respective object
        /// has been visited or not by the user
        /// </summary>
        public bool FIsVisited { get; set; }

        /// <summary>
        /// List object is to hold a collection of
        /// <see cref="Cfg_FactoryLimitDefinition"/> that
        /// will define the respective options that has been configurated
        /// for this specific Tamper object
        /// </summary>
        public List<Cfg_FactoryLimitDefinition> FObjListFactoryLimits { get; set; }
    }

    /// <summary>
    /// Defines an object for the respective
    /// <see cref="Cfg_FactoryTamperMain"/> object
    /// <remarks>
    /// Has to be added if user required to add a new
    /// tamper for the existing section to configure
    /// </remarks>
    /// </summary>
    public class Cfg_FactoryLimitDefinition
    {
        /// <summary>
        /// Defines the name of the tampers 
        /// that has been configured
        /// <remarks>
        /// Used to write the tamper name into the
        /// output file as well
        /// </remarks>
        /// </summary>
        public string FTamperName { get; set; }

        /// <summary>
        /// Unique ID used to differentiate tampers from the collection
        /// </summary>
        public int FTamperID { get; set; }

        /// <summary>
        /// Used to denote the CLEM VAriable that is to written into the CLEM object
        /// </summary>
        public string FAddVarName { get; set; }

        /// <summary>
        /// Volatile Flag Which tell the object
        /// has been configured or not
        /// </summary>
        public bool FIsTamperConfigured { get; set; }

        /// <summary>
        /// List of options that needs to be configured
        /// for the respective tamper in Meter Master Tool or
        /// </summary>
        public List<FactoryLimitOptions> FObjListFactoryLimitOptions { get; set; }
    }

    /// <summary>
    /// Defines an object which specifies the options for the
    /// respective tamper
    /// </summary>
    public class FactoryLimitOptions
    {
        /// <summary>
        /// The unique option no used to
        /// determine the respective
        /// option 
        /// <remarks>
        /// The option number is determined from 
        /// CLEM Object for the respective tamper
        /// </remarks>
        /// </summary>
        public int FOptionNo { get; set; }

        /// <summary>
        /// The name of the option needs
        /// to be displayed
        /// </summary>
        public string FOptionName { get; set; }

        /// <summary>
        /// The value that has been configured
        /// by the user in the case of editable options
        /// </summary>
        public double FOptionValue { get; set; }

        /// <summary>
        /// The maximum value that has been
        /// configured based on the Meter support
        /// </summary>
        public double FMaxValue { get; set; }

        /// <summary>
        /// The minimum value that has been
        /// configured based on the Meter support
        /// </summary>
        public double FMinValue { get; set; }

        /// <summary>
        /// This option is user to divide the FOptionValue with the resolution specified
        /// during the write operation
        /// </summary>
        public double FResolutionAllowed { get; set; }

        /// <summary>
        /// This option is specified to store the index for the
        /// address location where the respective variable size has to increased
        /// in order to insert new options or to update entire collection
        /// </summary>
        public double FAddressIndex { get; set; }
    }

    /// <summary>
    /// Used to Store the values to validate whether
    /// the value entered by the user is valid or not
    /// <remarks>
    /// Has to be Singleton created and used throughout
    /// the Module
    /// </remarks>
    /// </summary>
    public class ValidateObjectForFactoryLmt
    {
        /// <summary>
        /// Tamper ID of the Tamper Object
        /// which has been configured
        /// </summary>
        public int FVTamperID { get; set; }

        /// <summary>
        /// OptionID of the option which has 
        /// been configured
        /// </summary>
        public int FVOptionID { get; set; }

        /// <summary>
        /// The value proposed by the User through the GUI
        /// is set in this variable to check whether the value
        /// is valid or not
        /// </summary>
        public string FProposedVal { get; set; }
    }
}

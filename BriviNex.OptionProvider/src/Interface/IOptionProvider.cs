#region Using directives

using VelriNex;

#endregion

namespace BriviNex.Interface
{
    /// <summary>
    /// This Interface contains all method declaration to Assign options 
    /// to corresponding variables.
    /// </summary>
    internal interface IOptionProvider
    {

        /// <summary>
        /// Assign the options from different sections and subsections
        /// to the corresponding variable
        /// </summary>
        void AssignSectionOptions(Cfg_ConfigurationData AObjCfgData);
    }
}

/*
 * Holds four process-wide feature switches as static fields, each exposed through a public static
 * property with a plain getter and setter. All four start as true. Because the state is static, a
 * value set through any property is seen by every caller in the same process until it is set
 * again.
 */
namespace Evnevio.EvviFen.Common
{
    public static class Capabilities
    {
        #region fields
        /// <summary>
        /// Static initializers run once per process, so setting a property back to true is the only
        /// way to restore a default.
        /// </summary>
        static bool virtualBreakpoints = true;
        static bool independantMeasuring = true;
        static bool auxVariants = true;
        static bool mdExportImport = true;
        #endregion
        
        #region properties
        public static bool AuxVariants
        {
            get
            {
                return auxVariants;
            }
            set
            {
                auxVariants = value;
            }
        }
        public static bool VirtualBreakpoints
        {
            get
            {
                return virtualBreakpoints;
            }
            set
            {
                virtualBreakpoints = value;
            }
        }
        public static bool IndependantMeasuring
        {
            get
            {
                return independantMeasuring;
            }
            set
            {
                independantMeasuring = value;
            }
        }
        public static bool MDExportImport
        {
            get
            {
                return mdExportImport;
            }
            set
            {
                mdExportImport = value;
            }
        }
        #endregion 
    }
}

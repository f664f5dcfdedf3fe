/*
 * Holds the energy snapshot section. Cfg_EnergySnapData carries the snap time, a parameter code,
 * three limit records, the selected midnight snapshot, a parameter list and an EnergySnapOptions
 * object. That object holds header and snap-time support flags and a supported sub-section list.
 * Values pass in and out through property setters and getters with no validation.
 */
using System.Collections.Generic;

namespace VelriNex
{
    namespace ConfigurationData
    {
        //  For Energy Snap Data
        public class Cfg_EnergySnapData
        {
            #region Properties

            /// <summary>
            /// Declared first because the constructor sets both; FSnapTime and FParameterCode
            /// further down expose them.
            /// </summary>
            private int SnapTime;
            private int ParameterCode;

            //  energy bit field for energy snap and midnight snapshot in configuration
            public LimitRecord FSelEnergySnapLimits { get; set; }
            /// <summary>
            /// Null until assigned, since the constructor creates none of the three limit records.
            /// </summary>
            public LimitRecord FMidnightSnapshotLimit { get; set; }
            public LimitRecord FMidnightSnapshotIntervalLimit { get; set; }
            // The selected midnight snapshot for Energy  
            public int FSelMidnightSnapshot { get; set; }

            /// <summary>
            /// Sets both backing ints to 0, the value they would hold anyway; the list, the records
            /// and the options object stay null.
            /// </summary>
            public Cfg_EnergySnapData()
            {
                SnapTime = 0;
                ParameterCode = 0;
            }

            public int FParameterCode
            {
                get { return ParameterCode; }
                set { ParameterCode = value; }
            }

            /// <summary>
            /// Null until assigned, so callers must create the list before adding parameters to it.
            /// </summary>
            private List<Cfg_Parameters> ObjListParameters;
            public List<Cfg_Parameters> FObjListParameters
            {
                get { return ObjListParameters; }
                set { ObjListParameters = value; }
            }

            private EnergySnapOptions ObjOptions;
            public EnergySnapOptions FObjOptions
            {
                get { return ObjOptions; }
                set { ObjOptions = value; }
            }

            private bool SectionConfigured;
            public bool FSectionConfigured
            {
                get { return SectionConfigured; }
                set { SectionConfigured = value; }
            }

            public int FSnapTime
            {
                get { return SnapTime; }
                set { SnapTime = value; }
            }

            private StructSectionMaster ObjSectionInfo;
            public StructSectionMaster FObjSectionInfo
            {
                get { return ObjSectionInfo; }
                set { ObjSectionInfo = value; }
            }
            #endregion
        }

        public class EnergySnapOptions
        {
            #region Properties

            private bool IsHeaderSupported;
            public bool FIsHeaderSupported
            {
                get { return IsHeaderSupported; }
                set { IsHeaderSupported = value; }
            }

            private bool IsSnapTimeSupported;
            public bool FIsSnapTimeSupported
            {
                get { return IsSnapTimeSupported; }
                set { IsSnapTimeSupported = value; }
            }

            private List<int> listSubSecSupp;
            public List<int> FlistSubSecSupp
            {
                get { return this.listSubSecSupp; }
                set { this.listSubSecSupp = value; }
            }

            /// <summary>
            /// Only the header and snap-time flags are set here; IsHeaderExtendedSupported and
            /// FIsHeaderExtendedSupported_Apex150 keep their default of false, and FlistSubSecSupp
            /// stays null.
            /// </summary>
            public EnergySnapOptions()
            {
                IsHeaderSupported = false;
                IsSnapTimeSupported = false;
            }

            private bool IsHeaderExtendedSupported;
            public bool FIsHeaderExtendedSupported
            {
                get { return IsHeaderExtendedSupported; }
                set { IsHeaderExtendedSupported = value; }
            }

            /// <summary>
            /// An auto-property independent of FIsHeaderExtendedSupported, so the two flags can
            /// hold different values.
            /// </summary>
            public bool FIsHeaderExtendedSupported_Apex150 { get; set; }

            #endregion
        }
    }
}

/*
 * Holds data read from a meter for power quality events. Each PQ_EventsData carries the event
 * time, code and phase, a set of snapshot values, and collections of waveform and RMS profiles.
 * The profile types inherit RegisterData and add a list of entries, so a profile carries its own
 * register data alongside its points. Every constructor creates all its register objects and
 * collections, so a newly built instance has no null members for readers to check.
 */
using System.Collections.Generic;

namespace DLMS.Interpretaion
{
    public  class DLMSPQEvents_DTO
    {

        #region Data container class
        /// <summary>
        /// One RMS point: the time it was taken and its value.
        /// </summary>
        public class RMSData
        {
            public DataStructure.RegisterData RMS_DateTime { get; set; }
            public DataStructure.RegisterData RMS_Value { get; set; }
            public RMSData()
            {
                RMS_DateTime = new DataStructure.RegisterData();
                RMS_Value = new DataStructure.RegisterData();
            }
        }

        /// <summary>
        /// A list of RMS points that also carries the profile's own register data through its base
        /// class.
        /// </summary>
        public class RMSProfile : DataStructure.RegisterData
        {
            public List<RMSData> listRMSProfile { get; set; }

            public RMSProfile()
            {
                listRMSProfile = new List<RMSData>();
            }
        }


        /// <summary>
        /// One captured waveform: time, scaling factor and sample register, with the raw samples
        /// also kept as 16-bit values in samples.
        /// </summary>
        public class Waveform
        {

            public DataStructure.RegisterData Wave_DateTime { get; set; }
            public DataStructure.RegisterData Wave_ScalingFactor { get; set; }
            public DataStructure.RegisterData Wave_Samples { get; set; }
            /// <summary>
            /// Public field rather than a property; starts empty.
            /// </summary>
            public List<short> samples;
            public Waveform()
            {
                Wave_DateTime = new DataStructure.RegisterData();
                Wave_ScalingFactor = new DataStructure.RegisterData();
                Wave_Samples = new DataStructure.RegisterData();
                samples = new  List<short>();
            }
        }

        public class WaveformProfile : DataStructure.RegisterData
        {
            public System.Collections.ObjectModel.Collection<Waveform> objWaveform
            {
                get;
                set;
            }
            public WaveformProfile()
            {
                objWaveform = new System.Collections.ObjectModel.Collection<Waveform>();
            }
            /// <summary>
            /// Empties the waveform list only; the inherited register data is kept.
            /// </summary>
            public void Clear()
            {
                objWaveform.Clear();
            }
        }



        /// <summary>
        /// Snapshot values are public fields, while the two profile collections are settable
        /// properties that a caller may replace.
        /// </summary>
        public class PQ_EventsData
        {

            public DataStructure.RegisterData EventDateTime;
            public DataStructure.RegisterData EventCode;
            public DataStructure.RegisterData EventPhase;
            public DataStructure.RegisterData SnapResidualVoltage;
            public DataStructure.RegisterData SnapUmax;
            public DataStructure.RegisterData SnapUss;
            public DataStructure.RegisterData SnapCurrent;
            public DataStructure.RegisterData SnapUdin;
            public DataStructure.RegisterData ResidualPhase;

            public System.Collections.ObjectModel.Collection<WaveformProfile> WaveformProfiles
            {
                get;
                set;
            }

            public System.Collections.ObjectModel.Collection<RMSProfile> RMSProfiles
            {
                get;
                set;
            }

            /// <summary>
            /// All nine registers and both collections start non-null, and both collections start
            /// empty.
            /// </summary>
            public PQ_EventsData()
            {

                EventDateTime = new DataStructure.RegisterData();
                EventCode = new DataStructure.RegisterData();
                EventPhase = new DataStructure.RegisterData();
                SnapResidualVoltage = new DataStructure.RegisterData();
                SnapUmax = new DataStructure.RegisterData();
                SnapUss  = new DataStructure.RegisterData();
                SnapCurrent = new DataStructure.RegisterData();
                SnapUdin = new DataStructure.RegisterData();
                ResidualPhase = new DataStructure.RegisterData();
                RMSProfiles = new System.Collections.ObjectModel.Collection<RMSProfile>();
                WaveformProfiles = new System.Collections.ObjectModel.Collection<WaveformProfile>();
            }
        }
        #endregion
    }
    

}

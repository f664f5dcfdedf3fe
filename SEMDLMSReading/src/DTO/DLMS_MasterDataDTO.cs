using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using SEMDLMSReading.DTO.Reading;

namespace SEMDLMSReading.DTO
{
    /// <summary>
    /// Everything read from the meter's reading profiles. Each read replaces the part of its
    /// session: instantaneous data, harmonics or events. Billing and load survey reads are
    /// also queued one result per read (the reading screens dequeue them as they arrive) and
    /// gathered in FobjBillingMasterDTO and FobjLoadSurveyMasterDTO for the report.
    /// </summary>
    public class DLMS_MasterDataDTO
    {
        public DLMS_InstDataDTO FObjInstData { get; set; }
        public DLMS_HarmonicsDataDTO FObjHarmonicsDataDTO { get; set; }
        public List<DLMS_EventDataDTO> FObjEventDataDTOList { get; set; }
        public DLMS_BillingMasterDTO FobjBillingMasterDTO { get; set; }
        public ConcurrentQueue<DLMS_BillingMasterDTO> FobjBillingMaster_Bag_DTO { get; set; }
        public DLMS_LoadSurveyDataDTO FobjLoadSurveyMasterDTO { get; set; }
        public ConcurrentQueue<DLMS_LoadSurveyDataDTO> FObjLoadSurveyMaster_Bag_DTO { get; set; }

        public DLMS_MasterDataDTO()
        {
            FObjInstData = new DLMS_InstDataDTO();
            FObjHarmonicsDataDTO = new DLMS_HarmonicsDataDTO();
            FObjEventDataDTOList = new List<DLMS_EventDataDTO>();
            FobjBillingMasterDTO = new DLMS_BillingMasterDTO();
            FobjBillingMaster_Bag_DTO = new ConcurrentQueue<DLMS_BillingMasterDTO>();
            FobjLoadSurveyMasterDTO = new DLMS_LoadSurveyDataDTO();
            FObjLoadSurveyMaster_Bag_DTO = new ConcurrentQueue<DLMS_LoadSurveyDataDTO>();
        }
    }

    public class DLMS_InstDataDTO
    {
        public OnlineInstData FInstData { get; set; }

        public DLMS_InstDataDTO()
        {
            FInstData = new OnlineInstData();
        }
    }

    public class DLMS_HarmonicsDataDTO
    {
        public DLMS_HarmonicsData FHarmonicsData { get; set; }

        public DLMS_HarmonicsDataDTO()
        {
            FHarmonicsData = new DLMS_HarmonicsData();
        }
    }

    /// <summary>
    /// One harmonics read: its time stamp and one row per harmonic order.
    /// </summary>
    public class DLMS_HarmonicsData
    {
        public DateTime DateTimeStamp { get; set; }
        public List<HarmonicsValues> HarmonicsList { get; set; }

        public DLMS_HarmonicsData()
        {
            HarmonicsList = new List<HarmonicsValues>();
        }
    }

    /// <summary>
    /// A harmonic order and its value per phase (L1/R, L2/Y, L3/B); null where the meter sent
    /// none for that phase.
    /// </summary>
    public class HarmonicsValues
    {
        public int sno { get; set; }
        public float? rphase { get; set; }
        public float? yphase { get; set; }
        public float? bphase { get; set; }
    }

    /// <summary>
    /// One logged event: its log (the master data's event log of the profile) and its detail.
    /// </summary>
    public class DLMS_EventDataDTO
    {
        public int EventLogID { get; set; }
        public string EventLogDescription { get; set; }
        public DLMS_EventsDetail EventsDetail { get; set; }

        public DLMS_EventDataDTO()
        {
            EventLogDescription = string.Empty;
            EventsDetail = new DLMS_EventsDetail();
        }
    }

    public class DLMS_EventsDetail
    {
        public DateTime EventDataTime { get; set; }
        public string EventDescription { get; set; }

        public DLMS_EventsDetail()
        {
            EventDescription = string.Empty;
        }
    }
}

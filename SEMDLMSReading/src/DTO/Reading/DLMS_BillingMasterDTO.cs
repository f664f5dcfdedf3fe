/*
 * Holds the billing history read from a meter as five dictionaries keyed by an int history number,
 * each wrapped in its own small class. The master builds all five in its constructor, and clear()
 * empties them together so the object can be refilled for another read.
 */
using System;
using System.Collections.Generic;

namespace SEMDLMSReading.DTO.Reading
{
    /// <summary>
    /// Billing history keyed by history number (1 is the current period): dates, main energies,
    /// maximum demands, and both per tariff (time of day).
    /// </summary>
    public class DLMS_BillingMasterDTO
    {
        public DLMS_BillingDatesDTO dto_billingDates { get; set; }
        public DLMS_BillingMainEnergyDTO dto_billingMainEnergy { get; set; }
        public DLMS_BillingMDMainEnergyDTO dto_billingMDMainEnergy { get; set; }
        public DLMS_BillingTODEnergyDTO dto_billingTODEnergy { get; set; }
        public DLMS_BillingMDTODEnergyDTO dto_billingMDTODEnergy { get; set; }

        /// <summary>
        /// Every wrapper and its dictionary exist from construction, so callers can index or Add
        /// straight away. clear() relies on this and throws NullReferenceException if a setter has
        /// replaced a part with null.
        /// </summary>
        public DLMS_BillingMasterDTO()
        {
            dto_billingDates = new DLMS_BillingDatesDTO();
            dto_billingMainEnergy = new DLMS_BillingMainEnergyDTO();
            dto_billingMDMainEnergy = new DLMS_BillingMDMainEnergyDTO();
            dto_billingTODEnergy = new DLMS_BillingTODEnergyDTO();
            dto_billingMDTODEnergy = new DLMS_BillingMDTODEnergyDTO();
        }

        /// <summary>
        /// Empties the dictionaries in place rather than making new ones, so any reference a caller
        /// still holds to a part sees the empty state. The per-tariff dictionaries inside the TOD
        /// entries are dropped along with their entries, not cleared one by one.
        /// </summary>
        public void clear()
        {
            dto_billingDates.dicHistoryToBillingDates.Clear();
            dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam.Clear();
            dto_billingMDMainEnergy.dicMDMain_HistoryToEnergyParam.Clear();
            dto_billingTODEnergy.dicTOD_HistoryToTODEnergy.Clear();
            dto_billingMDTODEnergy.dicMDTOD_HistoryToTODEnergy.Clear();
        }
    }

    public class DLMS_BillingDetails
    {
        /// <summary>
        /// Holds DateTime.MinValue until a billing date is assigned.
        /// </summary>
        public DateTime billingDate { get; set; }
        public string causeOfBilling { get; set; }

        public DLMS_BillingDetails()
        {
            causeOfBilling = string.Empty;
        }
    }

    public class DLMS_BillingDatesDTO
    {
        /// <summary>
        /// Dictionary rules apply: Add with a history number already present throws
        /// ArgumentException, while assignment through the indexer replaces the earlier entry.
        /// </summary>
        public Dictionary<int, DLMS_BillingDetails> dicHistoryToBillingDates { get; set; }

        public DLMS_BillingDatesDTO()
        {
            dicHistoryToBillingDates = new Dictionary<int, DLMS_BillingDetails>();
        }
    }

    public class DLMS_BillingMainEnergyDTO
    {
        public Dictionary<int, DLMS_RegisterCollection> dicMainEnergyHistoryToEnergyParam { get; set; }

        public DLMS_BillingMainEnergyDTO()
        {
            dicMainEnergyHistoryToEnergyParam = new Dictionary<int, DLMS_RegisterCollection>();
        }
    }

    public class DLMS_BillingMDMainEnergyDTO
    {
        public Dictionary<int, DLMS_RegisterCollection> dicMDMain_HistoryToEnergyParam { get; set; }

        public DLMS_BillingMDMainEnergyDTO()
        {
            dicMDMain_HistoryToEnergyParam = new Dictionary<int, DLMS_RegisterCollection>();
        }
    }

    public class DLMS_BillingTODEnergyDTO
    {
        /// <summary>
        /// Two levels: the outer key is the history number, and each value maps tariff numbers to
        /// their register collections.
        /// </summary>
        public Dictionary<int, DLMS_Billing_TODWiseDTO> dicTOD_HistoryToTODEnergy { get; set; }

        public DLMS_BillingTODEnergyDTO()
        {
            dicTOD_HistoryToTODEnergy = new Dictionary<int, DLMS_Billing_TODWiseDTO>();
        }
    }

    public class DLMS_BillingMDTODEnergyDTO
    {
        /// <summary>
        /// Same two-level shape as the TOD energies, but holding the maximum-demand registers per
        /// tariff.
        /// </summary>
        public Dictionary<int, DLMS_Billing_MD_TODWiseChildDTO> dicMDTOD_HistoryToTODEnergy { get; set; }

        public DLMS_BillingMDTODEnergyDTO()
        {
            dicMDTOD_HistoryToTODEnergy = new Dictionary<int, DLMS_Billing_MD_TODWiseChildDTO>();
        }
    }

    /// <summary>
    /// The energies of one history entry per tariff (time of day) number.
    /// </summary>
    public class DLMS_Billing_TODWiseDTO
    {
        public Dictionary<int, DLMS_RegisterCollection> dicTodToRegisterColl { get; set; }

        public DLMS_Billing_TODWiseDTO()
        {
            dicTodToRegisterColl = new Dictionary<int, DLMS_RegisterCollection>();
        }
    }

    /// <summary>
    /// The maximum demands of one history entry per tariff (time of day) number.
    /// </summary>
    public class DLMS_Billing_MD_TODWiseChildDTO
    {
        public Dictionary<int, DLMS_RegisterCollection> dicTODNo_To_Energies { get; set; }

        public DLMS_Billing_MD_TODWiseChildDTO()
        {
            dicTODNo_To_Energies = new Dictionary<int, DLMS_RegisterCollection>();
        }
    }
}

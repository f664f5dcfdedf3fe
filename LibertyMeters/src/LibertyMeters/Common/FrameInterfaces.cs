/*
 * Contracts for the configuration editor frames, one per section. Each interface pairs Clear with
 * a LoadConfig and a SaveConfig typed to one ConfigurationData class. SaveConfig also receives an
 * activation time and an issuer id and returns a bool.
 */
using System;

namespace LibertyMeters.Common
{
    /// <summary>
    /// Because each interface's members are typed to a single ConfigurationData class, a frame can
    /// only be handed its own section object.
    /// </summary>
    public interface ILiberty150ConfigurationNameFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.ConfigurationName config);
        /// <summary>
        /// GlobalData keeps fields of these same types, ActivationTime and IssuerId.
        /// </summary>
        bool SaveConfig(ConfigurationData.ConfigurationName config, DateTime activationTime, uint issuerId);
    }

    public interface ILiberty150EnergyChannelsFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.EnergyChannels config);
        bool SaveConfig(ConfigurationData.EnergyChannels config, DateTime activationTime, uint issuerId);
    }

    public interface ILiberty150LoadSurveyFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.LoadSurvey config);
        bool SaveConfig(ConfigurationData.LoadSurvey config, DateTime activationTime, uint issuerId);
    }

    public interface ILiberty150MetrologicalLEDFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.MetrologicalLED config);
        bool SaveConfig(ConfigurationData.MetrologicalLED config, DateTime activationTime, uint issuerId);
    }

    public interface ILiberty150DisplayFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.Display config);
        bool SaveConfig(ConfigurationData.Display config, DateTime activationTime, uint issuerId);
    }

    public interface ILiberty150EventsFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.Events config);
        bool SaveConfig(ConfigurationData.Events config, DateTime activationTime, uint issuerId);
    }

    /// <summary>
    /// The only contract that takes two objects: persistence times and threshold limits are passed
    /// together to both LoadConfig and SaveConfig.
    /// </summary>
    public interface ILiberty150PersistenceTimeFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.PersistenceTime config, ConfigurationData.ThresholdLimits thconfig);
        bool SaveConfig(ConfigurationData.PersistenceTime config, ConfigurationData.ThresholdLimits thconfig, DateTime activationTime, uint issuerId);
    }

    public interface ILiberty150AlarmsFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.Alarms config);
        bool SaveConfig(ConfigurationData.Alarms config, DateTime activationTime, uint issuerId);
    }

    public interface ILiberty150SwitchControlFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.SwitchControl config);
        bool SaveConfig(ConfigurationData.SwitchControl config, DateTime activationTime, uint issuerId);
    }    

    public interface ILiberty150DefaultTarIndexFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.DefaultTarIndex config);
        bool SaveConfig(ConfigurationData.DefaultTarIndex config, DateTime activationTime, uint issuerId);
    }

    public interface ILiberty150ABCCodeFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.ABCCodeGeneration config);
        bool SaveConfig(ConfigurationData.ABCCodeGeneration config, DateTime activationTime, uint issuerId);
    }

    /// <summary>
    /// Unlike every other frame, LoadConfig here takes no argument, while SaveConfig still receives
    /// a PrepaymentInfo. GlobalData has a PrepayConfig property of this type.
    /// </summary>
    public interface ILiberty150PrepayFrame
    {
        void Clear();
        void LoadConfig();
        bool SaveConfig(ConfigurationData.PrepaymentInfo config, DateTime activationTime, uint issuerId);
    }

    /// <summary>
    /// DipSip matches GlobalData's DipSipConfig property type.
    /// </summary>
    public interface ILiberty150DIPSIPFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.DipSip config);
        bool SaveConfig(ConfigurationData.DipSip config, DateTime activationTime, uint issuerId);
    }

    /// <summary>
    /// BillingDates matches GlobalData's BillingDatesConfig property type.
    /// </summary>
    public interface ILiberty150BillingDatesFrame
    {
        void Clear();
        void LoadConfig(ConfigurationData.BillingDates config);
        bool SaveConfig(ConfigurationData.BillingDates config, DateTime activationTime, uint issuerId);
    }
}

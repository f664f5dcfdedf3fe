/*
 * Declares contracts for form frames that clear their inputs, load one of three configuration
 * types, and save it with an activation time and issuer ID, plus an internal contract for writing
 * data into a MigraDoc PDF section.
 */
using LibertyMeters.ConfigurationData;
using MigraDocCore.DocumentObjectModel;
using System;
using System.Windows.Forms;

namespace LibertyMeters.Common
{
    public interface ILiberty150TestModeValidityFrame
    {
        void Clear();

        void LoadConfig(TestModeValidity config);

        bool SaveConfig(TestModeValidity config, DateTime activationTime, uint issuerId);
    }

    public interface ILiberty150TimeAdjustmentFrame
    {
        void Clear();

        void LoadConfig(TimeAdjustment config);

        bool SaveConfig(TimeAdjustment config, DateTime activationTime, uint issuerId);
    }

    public interface ILiberty150TokenEntryFrame
    {
        void Clear();

        void LoadConfig(TokenEntry config);

        bool SaveConfig(TokenEntry config, DateTime activationTime, uint issuerId);
    }

    internal interface IPrintConfiguration
    {
        /// <summary>
        /// Implementers add their content to the section passed in.
        /// </summary>
        void PrintData(Section PdfSection);
    }
}

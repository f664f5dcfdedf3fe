/*
 * Contract for writing DLMS reading data, together with its configuration and session details,
 * into a PDF section.
 */
using MigraDocCore.DocumentObjectModel;
using VelriNex;
using SEMDLMSReading;

namespace JalveLio.Interface
{
    internal interface IPrintReadingConfiguration
    {
        void PrintDLMSReadingData(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData, int sessionID, Section section, int dropname, string AfilePath);
    }
}

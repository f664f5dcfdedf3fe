/*
 * Contract for writing configuration data into a PDF section.
 */
namespace JalveLio.Interface
{
    using MigraDocCore.DocumentObjectModel;
    using VelriNex;

    internal interface IPrintConfiguration
    {
        void PrintData(Cfg_ConfigurationData AObjCfgData, Section PdfSection);
    }
}

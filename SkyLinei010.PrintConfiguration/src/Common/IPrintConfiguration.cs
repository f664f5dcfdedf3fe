using MigraDocCore.DocumentObjectModel;

namespace SkyLinei010.Common
{
    /// <summary>
    /// Implemented by the blocks that add their part of the configuration to a PDF report section.
    /// </summary>
    interface IPrintConfiguration
    {
        void PrintData(Section PdfSection);
    }
}

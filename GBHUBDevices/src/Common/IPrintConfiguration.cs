/*
 * Contract for types that write their data into a MigraDocCore document section.
 */
using MigraDocCore.DocumentObjectModel;

namespace GBHUBDevices.Common
{
    interface IPrintConfiguration
    {
        void PrintData(Section PdfSection);

    }
}

/*
 * Contract for types that render their data into a caller-supplied MigraDoc section.
 */
using MigraDocCore.DocumentObjectModel;

namespace MultiUtilityPipit.Common
{
    interface IPrintConfiguration
    {
        void PrintData(Section PdfSection);
    }
}

/*
 * Defines a contract through which implementers add their print parameters to a LocalReport.
 */
using Microsoft.Reporting.WinForms;

namespace ValneVik
{
    interface IPrinting
    {
        void DoAddPrintParameters(LocalReport lp);
    }

}

namespace ConfigViewPT
{
    using Microsoft.Reporting.WinForms;

    /// <summary>
    /// Implementers add their parameters to the LocalReport; false means some data is invalid.
    /// </summary>
    internal interface IPrinting
    {
        ///<summary>Add the Parameters to LocalReport lp</summary>
        ///<returns>Returns true when all data is valid</returns>
        bool DoAddPrintParameters(LocalReport lp);
    }
}

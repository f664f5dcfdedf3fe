/*
 * Enumerates the eight phase values that a measurement can be tagged with.
 */
namespace ValneVik.Common
{
    #region meausring

    public enum MeasurementPhase { System, L1, L2, L3, L1L2, L2L3,L3L1, NA }

    #endregion
}

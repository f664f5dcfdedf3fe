namespace Evnevio.EvviFen.Manufacturing
{
    /// <summary>
    /// Type of Angle Calibration
    /// </summary>
    public enum AngleCalibration : int
    {
        /// <summary>
        /// NotSet is zero, the value of an unassigned field.
        /// </summary>
        NotSet,
        CalibrateReference,
        DontCalibrateReferece
    }
}

namespace Evnevio.Components.Graphic {
    #region Enumerators
    /// <summary>
    /// Define os quadrantes do plano de qualquer figura
    /// </summary>
    public enum Quadrant
    {
        /// <summary>
        /// Default value (0) of any uninitialized Quadrant field.
        /// </summary>
        None,
        QI,
        QII,
        QIII,
        QIV
    }
    #endregion
}

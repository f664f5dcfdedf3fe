/*
 * Names the three visible connection states: connected, unreliable and disconnected.
 */
namespace ValneVik.Frames
{
    #region Timming 

    public enum VisibleConnectionStatus { Connected, UnreliableConnection, Disconnected }

    #endregion
}

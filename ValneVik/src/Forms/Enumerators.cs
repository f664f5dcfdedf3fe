/*
 * Defines the picture kinds and button combinations that the message form offers.
 */
namespace ValneVik.Forms
{
    #region messageform
    public enum MessagePicture { Error, Info, Warning }
    public enum MessageFormButtons { None, Both, Ok, Cancel }
    #endregion
}

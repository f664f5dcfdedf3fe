namespace CeweMC.Forms
{
    /// <summary>
    /// The kind of a message, shown as its picture.
    /// </summary>
    public enum MessagePicture
    {
        Error,
        Info,
        Warning,
    }
}

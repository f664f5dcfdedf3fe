/*
 * Two enums for message forms: which buttons show and which picture.
 */
namespace ConfigViewPT.Forms
{
    public enum MessageFormButtons
    {
        None,
        Both,
        Ok,
        Cancel
    }

    public enum MessagePicture
    {
        Error,
        Info,
        Warning
    }
}

/*
 * Chooses a top, down or full Y Axel; top is 0 and default.
 */
namespace ConfigViewPT.Components
{
    public enum YAxelType
    {
        top,
        down,
        full
    }
}

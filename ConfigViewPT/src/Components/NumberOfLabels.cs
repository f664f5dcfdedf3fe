/*
 * Counts labels One to Four, but the underlying values run 0 to 3.
 */
namespace ConfigViewPT.Components
{
    public enum NumberOfLabels
    {
        One,
        Two,
        Three,
        Four
    }
}

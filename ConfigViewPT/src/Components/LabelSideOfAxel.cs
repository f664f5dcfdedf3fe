/*
 * Names the side of an Axel a label goes on, valued 0 to 3.
 */
namespace ConfigViewPT.Components
{
    public enum LabelSideOfAxel
    {   
        up,
        down,
        left,
        right
    }
}

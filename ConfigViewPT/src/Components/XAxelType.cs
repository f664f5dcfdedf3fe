/*
 * Chooses a left, right or full X Axel; left is 0 and default.
 */
namespace ConfigViewPT.Components
{
    public enum XAxelType
    {       
        left,
        right,
        full, 
    }
}

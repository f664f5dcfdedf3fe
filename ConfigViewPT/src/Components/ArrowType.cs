/*
 * Names four arrow directions, valued 0 to 3 in declaration order.
 */
namespace ConfigViewPT.Components
{
    public enum ArrowType
    {   
        up,
        down,
        left,
        right
    }
}

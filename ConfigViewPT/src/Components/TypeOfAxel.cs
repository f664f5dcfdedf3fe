/*
 * Picks the X or Y Axel; X is 0, so it is the default.
 */
namespace ConfigViewPT.Components
{
    public enum TypeOfAxel
    {   
        X,
        Y
    }
}

/*
 * Marks a range as Over or Under; Over is 0, the default.
 */
namespace ConfigViewPT.Components
{
    public enum TypeOfRange
    {   
        Over,
        Under
    }
}

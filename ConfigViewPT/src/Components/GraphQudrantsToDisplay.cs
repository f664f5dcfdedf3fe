namespace ConfigViewPT.Components
{
    /// <summary>
    /// Single quadrants are 0 to 3; all is 4, and pairs follow. none (no quadrant) comes last.
    /// </summary>
    public enum GraphQudrantsToDisplay
    {
        first,
        second,
        third,
        forth,
        all,
        firstAndSecond,
        thirdAndForth,
        firstAndForth,
        secondAndThird,
        none
    }
}

/*
 * Declares the option enums used by the graph components: arrow and label directions, which
 * quadrants to draw, axis kinds and extents, range side and label count.
 */
namespace ValneVik.Components
{
    #region ArrowType

    public enum ArrowType{up,down,left,right}

    #endregion

    #region GraphQudrantsToDisplay

    /// <summary>
    /// Besides the four single quadrants and all, each paired member names two adjacent quadrants,
    /// which together form half the plane.
    /// </summary>
    public enum GraphQudrantsToDisplay{first, second, third, forth,all,firstAndSecond,thirdAndForth,firstAndForth,secondAndThird}

    #endregion

    #region TypeOfAxel

    public enum TypeOfAxel { X, Y}

    #endregion

    #region TypeOfRange

    public enum TypeOfRange{Over,Under}

    #endregion

    #region NumberOfLabels

    /// <summary>
    /// These members carry no explicit values, so their numbers start at zero and One is 0.
    /// </summary>
    public enum NumberOfLabels{One, Two,Three,Four}

    #endregion

    #region LabelSideOfAxel

    public enum LabelSideOfAxel { up, down, left, right }

    #endregion

    #region XAxelType

    public enum XAxelType { left, right, full}

    #endregion

    #region YAxelType

    public enum YAxelType { top, down, full }

    #endregion
}

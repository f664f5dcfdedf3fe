using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Option ids of the display screen's checks (ValidateSingleParameter.FOptionId), given to the display
    /// section validator: a single display dragged in, a group dropped in, the configuration page password.
    /// </summary>
    public enum LIST_TYPE
    {
        DISPLAYPARA = CommonData.ConfigValidationOption.OnSelectedDraggingMode,
        DISPLAYGROUP = CommonData.ConfigValidationOption.OnSeletedGroupDragAndDrop,
        /// <summary>Guess: the validator has no rule for it (the key filter allows digits only); a new one.</summary>
        DISPLAY_PASSWORD = 4
    }
}

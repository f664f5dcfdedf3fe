using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Help context ids of the configuration frames.
    /// </summary>
    public enum FramesID
    {
        /// <summary>Guess: the measuring configuration topic, the one that covers scaling.</summary>
        ClientScalingInformationFrame = (int)ConstantDeclaration.HelpContextID.Measuring_Configuration
    }
}

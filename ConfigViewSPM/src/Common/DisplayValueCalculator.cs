/*
 * Declares a calculator type with no members or behaviour.
 */
namespace ConfigViewSPM.Common
{
    class DisplayValueCalculator
    {
    }
}

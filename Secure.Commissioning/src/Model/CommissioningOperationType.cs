/*
 * Names the operation kinds passed to CommissioningManager to pick a controller.
 */
namespace Secure.Commissioning.Model
{
   public enum CommissioningOperationType
    {
        Dignose,
        GetFromMeter,
        SetToMeter,
        Connection,
        Commissioning,
        EthernetCOnfiguration,
        About,
        Close
    }
}

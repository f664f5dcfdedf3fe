/*
 * Outcome codes returned by jobs; RC_SUCCESS is value 0, the default, and callers such as
 * CommissioningManager treat every other code as failure.
 */
namespace Secure.Commissioning.Model
{
    public enum resultCode
    {                
        RC_SUCCESS , 
        RC_FAIL ,
        RC_ABORTED, 
        RC_COMMISSIONING_ERROR ,
        RC_CONNECTION_FAIL,
        RC_OPEN_CONNECTION_FAIL, /* Connection failure, no response, error etc */
        RC_REJECTED_BYMETER ,
        RC_CONNECTION_ALREADY_OPEN ,
        RC_METER_NOT_RESPONDING,
        RC_METER_ALREADY_LOCKED,
        RC_METER_MODE_CHANGED_SUCCESS,
        RC_METER_MODE_CHANGED_FAIL,
        RC_REF_POWER_OUT_OF_RANGE
    }
}

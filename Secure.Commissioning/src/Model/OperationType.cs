/*
 * Holds a single process-wide static commissioning operation type, shared by all callers.
 */
namespace Secure.Commissioning.Model
{
    static class OperationType
    {
        public static CommissioningOperationType operation { get; set; }
    }
}

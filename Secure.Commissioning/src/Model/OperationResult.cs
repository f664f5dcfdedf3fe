/*
 * An empty class with no members; it holds no state.
 */
namespace Secure.Commissioning.Model
{
    class OperationResult
    {
    }
}

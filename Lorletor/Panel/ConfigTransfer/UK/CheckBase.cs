/*
 * Shared base for the checks, exposing the object checked and its failure message.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public abstract class CheckBase
    {
        public abstract object Component { get; }
        public abstract string Message { get; }
    }
}

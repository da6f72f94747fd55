/*
 * An IAction that carries a settable argument of the generic type.
 */
namespace NORSALIO.Common.GUI.Actions
{
    public interface IArgAction<ArgType> : IAction
    {
        ArgType Arg { get; set; }
    }
}

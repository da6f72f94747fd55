/*
 * Action that does nothing when executed; it can be created only through the static Create
 * factory.
 */
namespace NORSALIO.Common.GUI.Actions
{
    public class EmptyAction : BaseAction
    {
        private EmptyAction() { }

        public static EmptyAction Create() { return new EmptyAction(); }

        protected override void ExecuteAction() { }
    }
}

/*
 * Action that runs a parameterless NoArgsAction delegate through Fire.Event when executed.
 * Equality and hash code depend only on the delegate, so two SimpleActions that wrap the same
 * method and target compare equal.
 */
using System;
using NORSALIO.Common.Utils;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Common.GUI
{
    public class SimpleAction : BaseAction
    {
        private NoArgsAction onAction;

        public SimpleAction(NoArgsAction onAction)
        {
            this.onAction = onAction;
        }

        protected override void ExecuteAction()
        {
            Fire.Event(this.onAction);
        }

        /// <summary>
        /// Consistent with Equals, which compares only onAction.
        /// </summary>
        public override int GetHashCode() { return onAction.GetHashCode(); }

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            SimpleAction comparedObj = obj as SimpleAction;
            if (comparedObj == null) return false;
            if (!object.Equals(this.onAction, comparedObj.onAction)) return false;
            return true;
        }
    }
}

/*
 * Actions that carry one argument. BaseArgAction stores Arg, and when BaseAction.Execute calls
 * ExecuteAction it passes the current Arg to PerformAction. ArgAction implements PerformAction by
 * firing a wrapped delegate through Fire.Event. Setting Arg calls the OnSetArg hook, so subclasses
 * can react to a new value. ArgAction equality combines Arg and the delegate, so two instances
 * built from the same delegate and an equal argument compare equal.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Common.GUI.Actions
{
    public abstract class BaseArgAction<ArgType> : BaseAction, IArgAction<ArgType>
    {
        protected BaseArgAction() { }

        #region IArgAction<ArgType> Members

        public ArgType Arg
        {
            get { return arg; }
            set
            {
                arg = value;
                // The hook runs after the field is assigned, so an override already sees the new
                // value.
                OnSetArg();
            }
        }

        protected virtual void OnSetArg(){}

        #endregion

        protected override void ExecuteAction()
        {
            // Uses the Arg value current at execution time, not the one present when the action
            // was created.
            PerformAction(arg);
        }
        protected abstract void PerformAction(ArgType arg);

        private ArgType arg;
    }

    public class ArgAction<ArgType> : BaseArgAction<ArgType>
    {
        private Action<ArgType> action;

        public ArgAction(Action<ArgType> action)
        {
            this.action = action;
        }

        protected override void PerformAction(ArgType arg)
        {
            Fire.Event(this.action, arg);
        }
        
        public override int GetHashCode()
        {
            // The hash is the Arg hash, or 0 for a null Arg, plus 29 times the delegate hash; for
            // example, an Arg hash of 3 and a delegate hash of 10 give 3 + 290 = 293.
            return (Arg != null ? Arg.GetHashCode() : 0)
                    + 29 * action.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            ArgAction<ArgType> comparedObj = obj as ArgAction<ArgType>;
            if (comparedObj == null) return false;
            // object.Equals treats two null args as equal, which matches the 0 used for null in
            // GetHashCode.
            if (!object.Equals(this.Arg, comparedObj.Arg)) return false;
            if (!object.Equals(this.action, comparedObj.action)) return false;
            return true;
        }
    }
}

/*
 * Bounded last-in-first-out store of undo actions, capped at MAX_STACK_LENGTH entries by dropping
 * the oldest entry.
 */
using System.Collections.Generic;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands
{
    public class CommandStack
    {
        public const int MAX_STACK_LENGTH = 100;

        private List<IAction> stack;

        public CommandStack()
        {
            stack = new List<IAction>(10);
        }

        public void Push(IAction action)
        {
            // At 100 entries the oldest entry (index 0) is dropped before the new one is added, so
            // the count stays at 100 and the first push in a full stack discards the earliest
            // step.
            if (stack.Count == MAX_STACK_LENGTH)
            {
                stack.RemoveAt(0);
            }
            stack.Add(action);
        }

        /// <summary>
        /// Callers must check that Count is greater than zero, since on an empty list stack[-1]
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public IAction Pop()
        {
            IAction result = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            return result;
        }

        public int Count
        {
            get { return stack.Count; }
        }

        public void Clear()
        {
            stack.Clear();
        }
    }
}

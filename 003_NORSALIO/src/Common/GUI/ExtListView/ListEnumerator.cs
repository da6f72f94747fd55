/*
 * Walks an IList forwards or backwards from a chosen index. The constructor places the cursor one
 * step before the start, MoveNext advances and checks the bounds, and Reset returns to the saved
 * start so the same instance can walk again.
 */
using System.Collections;

namespace NORSALIO.Common.GUI.ExtListView
{
    /// <summary>
    /// Enumerator class for IList interface.
    /// Additionally it can be constructed in reverse mode.
    /// </summary>
    internal class ListEnumerator : IEnumerator
    {
        enum Direction { FORWARD, BACKWARD };

        private IList list;
        private int currentIdx;
        private int originalIdx;
        private Direction direction;

        private ListEnumerator(IList list, int currentIdx, Direction direction)
        {
            this.list = list;
            this.direction = direction;
            // Forward(list, 2) starts the cursor at 1, so the first MoveNext yields 2;
            // Reverse(list, 2) starts at 3 and yields 2, 1, 0.
            if (direction == Direction.FORWARD) {
                this.currentIdx = currentIdx - 1;
            }
            else if (direction == Direction.BACKWARD) {
                this.currentIdx = currentIdx + 1;
            }
            originalIdx = this.currentIdx;
        }

        public ListEnumerator(IList list) : this(list, 0, Direction.FORWARD)
        {
        }

        public static ListEnumerator Forward(IList list, int currentIdx)
        {
            return new ListEnumerator(list, currentIdx, Direction.FORWARD);
        }

        public static ListEnumerator Reverse(IList list, int currentIdx)
        {
            return new ListEnumerator(list, currentIdx, Direction.BACKWARD);
        }


        public bool MoveNext()
        {
            // Going backwards stops once index 0 has been returned; the post-decrement leaves the
            // cursor at -1 after the final false.
            return (direction == Direction.FORWARD) ? ++currentIdx < list.Count : currentIdx-- > 0;
        }

        public void Reset()
        {
            currentIdx = originalIdx;
        }

        public object Current
        {
            get { return list[currentIdx]; }
        }
    }
}

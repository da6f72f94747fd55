/*
 * Uses the same enumeration scheme as EnumerableToolbar, but over a whole CommandBars collection,
 * so callers can walk every bar through IEnumerableToolbar.
 */
using Microsoft.Office.Core;

namespace NORSALIO.Outlook.Toolbars
{
    class EnumerableToolbars : IEnumerableToolbar
    {
        private CommandBars bars;

        public EnumerableToolbars(CommandBars bars)
        {
            this.bars = bars;
        }

        #region IEnumerableToolbar Members

        public IToolbarEnumerator GetEnumerator()
        {
            return new ToolbarsEnumerator( bars );
        }

        #endregion

        private class ToolbarsEnumerator : IToolbarEnumerator
        {
            private CommandBars bars;
            private int current = 0;

            public ToolbarsEnumerator( CommandBars bars )
            {
                this.bars = bars;
            }

            public bool MoveNext()
            {
                // As in ToolbarEnumerator, the post-increment makes Current read bars[1] through
                // bars[Count] on Office's 1-based index.
                return current++ < bars.Count;
            }

            public void Reset()
            {
                current = 0;
            }

            public object Current
            {
                get
                {                    
                    return bars[current];
                }
            }

            /// <summary>
            /// Nothing is released here, because the CommandBars collection was passed in and stays
            /// owned by the caller.
            /// </summary>
            public void Dispose()
            {
            }
        }
    }
}

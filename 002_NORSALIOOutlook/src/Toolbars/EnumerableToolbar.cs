/*
 * Adapts one Office CommandBar to IEnumerableToolbar by walking its Controls collection, which
 * each enumerator fetches once and disposes when done.
 */
using System;
using Microsoft.Office.Core;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Toolbars
{
    public class EnumerableToolbar : IEnumerableToolbar
    {
        CommandBar bar;
        public EnumerableToolbar(CommandBar bar)
        {
            this.bar = bar;
        }

        #region IEnumerableToolbar Members

        public IToolbarEnumerator GetEnumerator()
        {
            return new ToolbarEnumerator(bar);
        }

        #endregion

        private class ToolbarEnumerator : IToolbarEnumerator
        {
            private CommandBarControls controls;
            private int current = 0;            

            public ToolbarEnumerator(CommandBar bar)
            {
                this.controls = bar.Controls;
            }

            /// <summary>
            /// The post-increment keeps Current on Office's 1-based index. With 3 controls the
            /// calls test 0, 1 and 2 (true, leaving current at 1, 2, 3), then 3 (false), so Current
            /// reads controls[1] to controls[3]. Current is valid only after a MoveNext that
            /// returned true.
            /// </summary>
            public bool MoveNext()
            {
                return current++ < controls.Count;
            }

            public void Reset()
            {
                current = 0;
            }

            public object Current
            {
                get { return controls[current]; }
            }

            public void Dispose()
            {
                NORSALIO.Platform.Com.Object<CommandBarControls>( controls ).Dispose();
            }
        }
    }
}

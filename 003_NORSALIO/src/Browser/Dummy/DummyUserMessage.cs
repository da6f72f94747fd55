using System;
using NORSALIO.Common;

namespace NORSALIO.Browser.Dummy
{
    /// <summary>
    /// User message of the dummy browser: it shows nothing.
    /// </summary>
    class DummyUserMessage : IUserMessage
    {
        public void ShowError(Exception e)
        {
        }

        public void ShowError(string description, Exception e)
        {
        }
    }
}

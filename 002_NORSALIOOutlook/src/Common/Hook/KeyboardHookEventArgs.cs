/*
 * Event data that carries a single KeyStroke, fixed at construction and exposed read-only.
 */
using System;
namespace NORSALIO.Outlook.Common.Hook
{
	public class KeyboardHookEventArgs : EventArgs
	{
        private NORSALIO.Common.KeyStroke keyStroke;

		public KeyboardHookEventArgs(NORSALIO.Common.KeyStroke Key) 
		{
			keyStroke = Key;
		}

		public NORSALIO.Common.KeyStroke KeyStroke 
		{
			get{ return keyStroke; }
		}
	}

}

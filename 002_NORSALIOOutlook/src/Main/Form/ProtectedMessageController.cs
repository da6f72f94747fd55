/*
 * Tracks the protected-message server feature for a mail inspector. It reads and locks the text
 * box named tbxProtectedMsg on the inspector's second form page. That control is found lazily,
 * cached, and wrapped in an adapter chosen by its runtime type. A missing page or an unknown
 * control type gives an empty, always-locked null object. Init must run first, because all tab and
 * text access goes through the stored inspector. Enabling or disabling the feature sets the flag
 * and calls virtual hooks that are empty here.
 */
using System;
using System.Runtime.InteropServices;
using NORSALIO.Outlook;
using NORSALIO.Outlook.Main;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common; using Message = System.Windows.Forms.Message;
using NORSALIO.Common.Platform;
using NORSALIO.WS;
using NORSALIO.WS.Features;
using System.Collections.Generic;
using NORSALIO.Outlook.Common;

using Thread= System.Threading.Thread;
using ApplicationException= System.ApplicationException;
using Is= NORSALIO.Common.CollectionUtils.Is;
using log4net;

namespace NORSALIO.Outlook.Main.Form
{	
	public class ProtectedMessageController: IProtectedMessageController
	{
		private static ILog log= LogManager.GetLogger(typeof (ProtectedMessageController));
		
		protected const int MAIL_MSG_TAB = 1;
		protected const int PROTECTED_MSG_TAB = 2;		
		protected const string PROTECTED_MSG_TEXT_BOX_NAME = "tbxProtectedMsg";
			
		private _Inspector insp;
		private IItemUtils itemUtils;
		private MSForms.IControl tbxProtectedMessage= null;
		private bool protectedMessageEnabled= false;
		
		
		public ProtectedMessageController(IItemUtils itemUtils)
		{
			this.itemUtils= itemUtils;
		}
		
		public void Init(_Inspector inspector)
		{
			insp= inspector;
		}
		
		/// <summary>
		/// The lock goes through TextBox, so with a missing page or unknown control the value is
		/// dropped.
		/// </summary>
		public bool ReadOnly { set { TextBox.Locked= value; } }
		
		/// <summary>
		/// True only for PROTECTED_MESSAGE with non-whitespace text. Text of "  " returns false,
		/// and so does the null object's empty text.
		/// </summary>
		public bool IsProvided(ServerFeature feature)
		{
			if(feature != ServerFeature.PROTECTED_MESSAGE)
				return false;
				
			String protectedMessage= ProtectedMessage;
			if(Is.NullOrEmpty(protectedMessage))
				return false;

			if(Is.NullOrEmpty(protectedMessage.Trim()))
				return false;

			return true;
		}
		
		public virtual void EnableFeature(ServerFeature feature)
		{
			if(feature == ServerFeature.PROTECTED_MESSAGE)
			{
				protectedMessageEnabled= true;
				EnableProtectedMessage();
			}
		}
		
		protected virtual void EnableProtectedMessage()
		{
		}
		
		/// <summary>
		/// Page indexes are 1-based: idx in 1..Count returns that page, anything else returns null
		/// (2 with one page gives null). Only Pages sits in the using scope, so the caller handles
		/// the returned page.
		/// </summary>
		protected MSForms.UserForm GetTab(int idx)
		{
			Pages tabs= insp.ModifiedFormPages;
			using(NORSALIO.Platform.Com.Object(tabs))
			{
				if(tabs.Count >= idx && idx >= MAIL_MSG_TAB)
				{
					return (MSForms.UserForm) tabs[idx];
				}
				return null;
			}
		}
		
		/// <summary>
		/// A COMException from the removal is logged and swallowed, so the caller continues.
		/// </summary>
		protected void RemoveTab(int index)
		{
			try
			{
				Pages tabs= insp.ModifiedFormPages;
				using(NORSALIO.Platform.Com.Object(tabs))
				{
					tabs.Remove(index);
				}
			}
			catch(COMException e)
			{
				log.Error("Can't hide tab", e);
			}
		}
		
		/// <summary>
		/// Runs the action only when the page exists; a missing page is a silent no-op.
		/// </summary>
		protected void WithTab(int tabIdx, Action<MSForms.UserForm> action)
		{
			MSForms.UserForm tab= GetTab(tabIdx);
			if(tab != null)
			{
				using(NORSALIO.Platform.Com.Object(tab))
				{
					action(tab);
				}
			}
		}
		
		public string ProtectedMessage
		{
			get 
			{
				return TextBox.Text;
			}
		}

		private ITextBox TextBox
		{
			get
			{
				// The cached control is rewrapped on every access. The lookup below runs only
				// while the cache is null, which is after construction or after DisableFeature
				// clears it.
				if(tbxProtectedMessage != null)
				{
					return Wrapper(tbxProtectedMessage);
				}

				MSForms.UserForm tab= GetTab(PROTECTED_MSG_TAB);
				using(NORSALIO.Platform.Com.Object(tab))
				{
					// Nothing is cached here, so the next access searches again.
					if(tab == null)
					{
						return new NullTextBox();
					}

					MSForms.Controls controls= tab.Controls;
					using(NORSALIO.Platform.Com.Object(controls))
					{
						// Looked up by control name and cached for later accesses.
						tbxProtectedMessage= (MSForms.IControl)controls.Item(PROTECTED_MSG_TEXT_BOX_NAME);

						return Wrapper(tbxProtectedMessage);
					}
				}
			}
		}

		/// <summary>
		/// Classic forms TextBox and Outlook2007 OlkTextBox each get their own adapter. Any other
		/// control gets a NullTextBox that reads "" and stays locked.
		/// </summary>
		private static ITextBox Wrapper(MSForms.IControl message)
		{
			if(message is MSForms.TextBox)
			{
				return new TextBoxControl((MSForms.TextBox)message);
			}
			if(message is Outlook2007.OlkTextBox)
			{
				return new TextBoxControl2007((Outlook2007.OlkTextBox) message);
			}
			return new NullTextBox();
		}

		public virtual void DisableFeature(ServerFeature feature)
		{
			if(feature == ServerFeature.PROTECTED_MESSAGE)
			{
				// Disables the feature only when the current item has no protected message.
				// Otherwise the flag and the cached control are kept.
				String pm= itemUtils.GetProtectedMessage((_MailItem)insp.CurrentItem);
				if(Is.NullOrEmpty(pm))
				{
					//need to respect this order
					NORSALIO.Platform.Com.Object(tbxProtectedMessage).Dispose();
					// Cleared so the next TextBox access looks the control up again instead of
					// reusing the disposed one.
					tbxProtectedMessage= null;
					
					DisableProtectedMesage();
					protectedMessageEnabled= false;
				}
			}
		}
		
		protected virtual void DisableProtectedMesage()
		{
		}
		
		public bool IsEnabled(ServerFeature feature)
		{
			return feature == ServerFeature.PROTECTED_MESSAGE && protectedMessageEnabled;
		}
		
		public virtual void Dispose()
		{
		}
		
		/// <summary>
		/// Common view over both control types and the null object, so callers need not check which
		/// control is present.
		/// </summary>
		protected interface ITextBox
		{
			string Text { get; }

			bool Locked { get; set; }
		}

		private class TextBoxControl: ITextBox
		{
			private MSForms.TextBox tbx;

			public TextBoxControl(MSForms.TextBox tbx)
			{
				this.tbx = tbx;
			}

			public string Text
			{
				get { return tbx.Text; }
			}

			public bool Locked
			{
				get { return tbx.Locked; }
				set { tbx.Locked = value; }
			}
		}

		private class TextBoxControl2007: ITextBox
		{
			private Outlook2007.OlkTextBox tbx;

			public TextBoxControl2007(Outlook2007.OlkTextBox tbx)
			{
				this.tbx = tbx;
			}

			public string Text
			{
				get { return tbx.Text; }
			}

			public bool Locked
			{
				get { return tbx.Locked; }
				set { tbx.Locked = value; }
			}
		}

		private class NullTextBox: ITextBox
		{
			public string Text
			{
				get { return ""; }
			}

			public bool Locked
			{
				get { return true; }
				set {}
			}
		}
	}
}

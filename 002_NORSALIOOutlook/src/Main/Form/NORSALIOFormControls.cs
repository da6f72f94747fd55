/*
 * Looks up the named controls on the first modified page of an inspector's custom form and hands
 * them out through read-only properties. The public constructor asks the form for each control by
 * name; a control that is missing leaves its field null instead of failing. ForTests builds an
 * instance from ready-made controls, skipping the COM lookup. Dispose releases every held COM
 * wrapper, then the form, and nulls each field, so the object must not be used afterwards.
 */
using System;

using MSForms;
using JalriTor;
using Microsoft.Office.Interop.Outlook;
using Outlook2007;

using NORSALIO.Outlook.Main.Form.Attachment;
using NORSALIO.Outlook.Main.Form.GUI;
using NORSALIO.Common.GUI;
using NORSALIO.Platform;

using CCL = NORSALIO.Common.CollectionUtils.Is;

using log4net;

namespace NORSALIO.Outlook.Main.Form
{
	public class NORSALIOFormControls
	{
		private static ILog log = LogManager.GetLogger(typeof(NORSALIOFormControls));
		
		/// <summary>
		/// First modified page of the inspector, cast to UserForm; the controls below are looked up
		/// on it.
		/// </summary>
		private UserForm form;
		public UserForm Form
		{
			get { return form; }
		}

		private MSForms.Controls controls;
		public MSForms.Controls Controls
		{
			get { return controls; }
		}
		
		private IControl subjectCtrl;
		public IControl SubjectCtrl
		{
			get { return subjectCtrl; }
		}
		private IControl dateCtrl;
		public IControl DateCtrl
		{
			get { return dateCtrl; }
		}

		private IControl dateLabel;
		public IControl DateLabel
		{
			get { return dateLabel; }
		}

		private IControl passwordCtrl;
		public IControl PasswordCtrl
		{
			get { return passwordCtrl; }
		}

		private IControl passwordLabel;
		public IControl PasswordLabel
		{
			get { return passwordLabel; }
		}
		
		private PelteRex calendpelteRex;
		public PelteRex CalendpelteRex
		{
			get { return calendpelteRex; }
		}

		private IControl notifyCtrl;
		public IControl NotifyCtrl
		{
			get { return notifyCtrl; }
		}

		private IControl messageCtrl;
		public IControl MessageCtrl
		{
			get { return messageCtrl; }
		}
		
		private IControl toCtrl;
		public IControl ToCtrl
		{
			get { return toCtrl; }
		}
		
		private IActionControl attachBtn;
		public IActionControl AttachBtn
		{
			get { return attachBtn; }
		}

		private IAXListViewHolder attachmentsView;
		public IAXListViewHolder AttachmentsView
		{
			get { return attachmentsView; }
		}

		public NORSALIOFormControls(_Inspector inspector)
		{
			Microsoft.Office.Interop.Outlook.Pages modifiedFormPages = inspector.ModifiedFormPages;
			// Releases the Pages collection when the block ends; the form taken from it is kept
			// and released in Dispose.
			using(Com.Object<Microsoft.Office.Interop.Outlook.Pages>(modifiedFormPages))
			{
				try
				{
					// COM indexes pages from 1, so this is the first custom page.
					form = (UserForm) modifiedFormPages[1];
				}
				catch(System.Runtime.InteropServices.COMException)
				{
					// A COM error here means the page cannot be read as a UserForm, which callers
					// receive as InvalidFormVersionException.
					throw new InvalidFormVersionException();
				}				

				// Every later Control lookup goes through this collection, so it must be set
				// before them.
				controls = OutlookForm.Controls(form);

				// Each lookup may yield null when the form has no control of that name, so users
				// of these properties must allow for null.
				subjectCtrl = Control<IControl>("Subject");
				dateCtrl = Control<IControl>("ExpirationDate");
				dateLabel = Control<IControl>("ExpirationDesc");
				passwordCtrl = Control<IControl>("Password");
				passwordLabel = Control<IControl>("PasswordLabel");
				calendpelteRex = Control<PelteRex>("CalendpelteRex");
				notifyCtrl = Control<IControl>("NotifyCheckBox");
				messageCtrl = Control<IControl>("Message");
				toCtrl = Control<IControl>("To");
				attachmentsView = Control<IAXListViewHolder>("AttachmentsList");
			
				// The attach button may be a plain MSForms CommandButton or an Outlook
				// OlkCommandButton; the first type is tried, then the second. If neither cast
				// succeeds, attachBtn stays null.
				CommandButton attachButton = Control<CommandButton>("AttachButton");
				if(attachButton != null)
				{
					attachBtn = new CommandButtonActionControl(attachButton);
				}
				else
				{
					OlkCommandButton olkAttachButton = Control<OlkCommandButton>("AttachButton");
					if(olkAttachButton != null)
					{
						attachBtn = new OlkCommandButtonActionControl(olkAttachButton);
					}
				}
			}
		}
		
		protected NORSALIOFormControls(UserForm form, MSForms.Controls controls, IControl subjectCtrl, IControl dateCtrl, IControl dateLabel, IControl passwordCtrl, IControl passwordLabel, PelteRex calendpelteRex, IControl notifyCtrl, IControl messageCtrl, IControl toCtrl, IActionControl attachBtn, IAXListViewHolder attachmentsView)
		{
			this.form = form;
			this.controls = controls;
			this.subjectCtrl = subjectCtrl;
			this.dateCtrl = dateCtrl;
			this.dateLabel = dateLabel;
			this.passwordCtrl = passwordCtrl;
			this.passwordLabel = passwordLabel;
			this.calendpelteRex = calendpelteRex;
			this.notifyCtrl = notifyCtrl;
			this.messageCtrl = messageCtrl;
			this.toCtrl = toCtrl;
			this.attachBtn = attachBtn;
			this.attachmentsView = attachmentsView;
		}
						
		public static NORSALIOFormControls ForTests(UserForm form, MSForms.Controls controls, IControl subjectCtrl, IControl dateCtrl, IControl dateLabel, IControl passwordCtrl, IControl passwordLabel, PelteRex calendpelteRex, IControl notifyCtrl, IControl messageCtrl, IControl toCtrl, IActionControl attachBtn, IAXListViewHolder attachmentsView)
		{
			return new NORSALIOFormControls(form, controls, subjectCtrl, dateCtrl, dateLabel, passwordCtrl, passwordLabel, calendpelteRex, notifyCtrl, messageCtrl, toCtrl, attachBtn, attachmentsView);
		}

		/// <summary>
		/// Any failure, whether the name is absent or the cast to T fails, is logged at debug level
		/// and yields default(T), which is null for these interface and class types.
		/// </summary>
		private T Control<T>(string name)
		{
			try
			{
				return (T) controls.Item(name);
			}
			catch(System.Exception)
			{
				log.Debug("There is no control with name " + name);
				return default(T);
			}
		}

		/// <summary>
		/// Controls are released before the collection that produced them, and the form last
		/// through a full release.
		/// </summary>
		public void Dispose()
		{
			Com.Object<IControl>(subjectCtrl, "SubjectCtrl in NORSALIOFormControls").Dispose();
			subjectCtrl = null;
			Com.Object<IControl>(dateCtrl, "dateCtrl in NORSALIOFormControls").Dispose();
			dateCtrl = null;
			Com.Object<IControl>(dateLabel, "dateLabel in NORSALIOFormControls").Dispose();
			dateLabel = null;
			Com.Object<IControl>(passwordCtrl, "passwordCtrl in NORSALIOFormControls").Dispose();
			passwordCtrl = null;
			Com.Object<IControl>(passwordLabel, "passwordLabel in NORSALIOFormControls").Dispose();
			passwordLabel = null;
			Com.Object<PelteRex>(calendpelteRex, "calendpelteRex in NORSALIOFormControls").Dispose();
			calendpelteRex = null;
			Com.Object<IControl>(notifyCtrl, "notifyCtrl in NORSALIOFormControls").Dispose();
			notifyCtrl = null;
			Com.Object<IControl>(messageCtrl, "messageCtrl in NORSALIOFormControls").Dispose();
			messageCtrl = null;
			Com.Object<IControl>(toCtrl, "toCtrl in NORSALIOFormControls").Dispose();
			toCtrl = null;
			Com.Object<IActionControl>(attachBtn, "attachBtn in NORSALIOFormControls").Dispose();
			attachBtn = null;
			Com.Object<IAXListViewHolder>(attachmentsView, "attachmentsView in NORSALIOFormControls").Dispose();
			attachmentsView = null;
			Com.Object<MSForms.Controls>(controls, "controls in NORSALIOFormControls").Dispose();
			controls = null;
			
			// FullRelease is used for the form rather than a wrapper, since the form came from the
			// page collection.
			Com.FullRelease(form);
			form = null;
		}
	}
}

/*
 * Drives the window that edits an already-sent distribution. Edit creates or reuses the form,
 * restores its saved size, wires events and actions, and fills the list controllers from the
 * distribution once the form loads. Each user change arrives as an IUndoableAction through
 * OnActionActivated, and its inverse goes onto a CommandStack that Undo pops. After each change
 * and each undo, the form's recipients, attachments and expiration date are compared with the
 * distribution and stored as its local modifications. Closing with pending modifications asks
 * whether to save, discard or cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.Config;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Config;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.CloseConfirmationDialog;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public class EditDistributionDetailsController : IEditDistributionDetailsController
    {
        private IEditDistributionDetailsForm form;
        private IEditDistributionDetailsFormFactory formFactory;
        private ICloseConfirmationDialogFactory closeConfirmationDialogFactory;
        /// <summary>
        /// Created in CreateActions only when no form has existed yet, so later forms reuse the
        /// same action objects. It is protected so an overriding CreateActions can assign it.
        /// </summary>
        protected EditDistributionDetailsActions actions;
        private IStateChangedNotificationsCollector stateChangeNotificationsCollector;

        /// <summary>
        /// The undo history for the edit session; it is emptied in UpdateComplete.
        /// </summary>
        private CommandStack commandStack = new CommandStack();
        private ISentDistribution distro;
        private readonly IApplicationController appController;
        private readonly IHelpUtil helpUtil;
        private readonly ITMWritableConfigurationModel config;
        /// <summary>
        /// Built from the configuration each time a new form is created, and compared against the
        /// form's current size in OnSizeChanged.
        /// </summary>
        private FormLayoutState formLayoutState;

        public EditDistributionDetailsController(
            IEditDistributionDetailsFormFactory formFactory,
            ICloseConfirmationDialogFactory closeConfirmationDialogFactory,
            IStateChangedNotificationsCollector stateChangeNotificationsCollector,
            IApplicationController appController,
            IHelpUtil helpUtil,
            ITMWritableConfigurationModel config)
        {
            this.formFactory = formFactory;
            this.closeConfirmationDialogFactory = closeConfirmationDialogFactory;
            this.appController = appController;
            this.stateChangeNotificationsCollector = stateChangeNotificationsCollector;
            this.helpUtil = helpUtil;
            this.config = config;
        }

        public void Edit(ISentDistribution distro)
        {
            NORSALIOAssert.NotNull(distro, "distro");
            // Stored before any form work, because OnFormClosing, OnActionActivated and the save
            // path all read this field.
            this.distro = distro;

            // A form is created when none exists or when the previous one was disposed after
            // closing, while actions are created only on the very first call.
            if (form == null || form.IsDisposed)
            {
                if (form == null)
                {
                    CreateActions();
                }
                form = formFactory.GetEditDistributionDetailsForm();
                // The delegate captures this call's distro, so the lists are filled when the form
                // raises Load.
                form.Load += delegate
                                 {
                                     SetupForm(distro);
                                 };
                formLayoutState = new FormLayoutState(config.EditFormWidth, config.EditFormHeight, config.EditFormMaximized);
                // The saved window state and size are applied before the form is shown.
                form.WindowState = (formLayoutState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal);
                form.Width = formLayoutState.Width;
                form.Height = formLayoutState.Height;
                form.InitStateChangedNotificationsCollector(stateChangeNotificationsCollector);
                form.SizeChanged += OnSizeChanged;
                form.FormClosed += OnFormClosed;
                form.FormClosing += OnFormClosing;
                form.ActionActivated = OnActionActivated;
                form.InitActions(actions);

                // The status bar and tooltip show any modifications already recorded on the
                // distribution as soon as the form is set up.
                ResetTooltipMessages();
            }
            // Layout of the four list controllers is switched off while the form is made visible
            // and activated, and switched back on afterwards.
            SwitchLayout(false);
            form.Visible = true;
            form.Activate();
            SwitchLayout(true);
        }

        private void SwitchLayout(bool layoutState)
        {
            form.RecipientsToController.LayoutEnabled = layoutState;
            form.RecipientsCcController.LayoutEnabled = layoutState;
            form.RecipientsBccController.LayoutEnabled = layoutState;
            form.AttachmentsListViewController.LayoutEnabled = layoutState;
        }

        private void SetupForm(IDistributionInfo distro)
        {
            //setup expiration date, attachments, recipients
            form.RecipientsToController.SetupItems(distro.Recipients.To, distro.IsExpired);
            form.RecipientsCcController.SetupItems(distro.Recipients.Cc, distro.IsExpired);
            form.RecipientsBccController.SetupItems(distro.Recipients.Bcc, distro.IsExpired);
            // A fresh List is passed, so changes the controller makes to that list don't alter the
            // distribution's AsList.
            form.AttachmentsListViewController.SetupItems(new List<IAttachment>(distro.Attachments.AsList));
            form.ExpirationDateController.SetExpirationDate(distro.DateExpires);
            // Both dates are formatted from their universal time with the "d" format string.
            form.InitInvariableInformation(distro.Subject, distro.DateExpires.UniversalTime.ToString("d"), distro.DateSent.UniversalTime.ToString("d"), distro.Message, distro.SecureMessage, distro.Password);
        }


        public bool Close()
        {
            if (form != null && !form.IsDisposed)
            {
                form.Close();
                // Returns whether the form ended up hidden. If OnFormClosing cancels the close,
                // the form stays visible and false is returned; a missing or disposed form counts
                // as closed.
                return (!form.Visible);
            }
            return true;
        }

        public void UpdateComplete()
        {
            // OnFormClosing is unhooked first, so the close below skips the unsaved-changes
            // prompt. Both UI steps are run through form.Invoke.
            form.FormClosing -= OnFormClosing;
            commandStack.Clear();
            form.Invoke(new NoArgsAction(delegate
            {
                actions.Undo.Enabled = false;
            }));
            form.Invoke(new NoArgsAction(delegate
            {
                form.Close();
            }));
        }

        public void SetExpirationDate(UniversalDateTime expireTime)
        {
            NORSALIOAssert.NotNull(expireTime, "expireTime");
            // With no live form the new date is ignored.
            if (form != null && !form.IsDisposed)
            {
                form.ExpirationDateController.SetExpirationDate(expireTime);
            }
        }

        /// <summary>
        /// Handlers are unhooked before closing, so disposal neither shows the save prompt nor
        /// applies the configuration in OnFormClosed.
        /// </summary>
        public void Dispose()
        {
            stateChangeNotificationsCollector.Dispose();
            if (form != null && !form.IsDisposed)
            {
                form.SizeChanged -= OnSizeChanged;
                form.FormClosed -= OnFormClosed;
                form.FormClosing -= OnFormClosing;
                form.Close();
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // With pending modifications, an application exit discards them silently, while any
            // other close lets the dialog decide. Without modifications the distribution is closed
            // and the form closes normally.
            if (distro.LocalModifications.NotEmpty)
            {
                if (e.CloseReason == CloseReason.ApplicationExitCall)
                {
                    distro.DiscardChanges();
                }
                else
                {
                    form.Activate();
                    switch (closeConfirmationDialogFactory.GetCloseConfirmationDialog().ShowDialog(form))
                    {
                        case DialogResult.Yes:
                            SaveThru();
                            // The close is cancelled because SaveThru hides the form instead of
                            // closing it.
                            e.Cancel = true;
                            break;
                        case DialogResult.No:
                            distro.DiscardChanges();
                            // Discards the changes, then goes through UpdateComplete, which clears
                            // the undo history and closes the form without prompting again.
                            UpdateComplete();
                            break;
                        default:
                            e.Cancel = true;
                            break;
                    }
                }
            }
            else
            {
                distro.Close();
            }
        }

        private void OnActionActivated(IUndoableAction obj)
        {
            IAction undoable = obj.ExecuteWithUndo();
            // Modifications are recomputed even when the action returned no inverse; only a
            // non-null inverse is pushed and enables Undo.
            UpdateLocalModificationsInfo();
            if (undoable != null)
            {
                commandStack.Push(undoable);
                actions.Undo.Enabled = true;
            }
        }

        private void Undo()
        {
            // The inverse runs through Execute, not ExecuteWithUndo, so undoing records nothing
            // new. Pop is safe here only because Undo is disabled whenever the stack is empty.
            commandStack.Pop().Execute();
            UpdateLocalModificationsInfo();
            if (commandStack.Count < 1)
            {
                actions.Undo.Enabled = false;
            }
        }

        /// <summary>
        /// Computes the same comparison as UpdateLocalModificationsInfo but returns it as a
        /// LocalModificationsInfo for the given distribution instead of storing it. It reads the
        /// open form's controllers, so a form must exist.
        /// </summary>
        public LocalModificationsInfo GetLocalModificationsInfo(IDistributionInfo distro)
        {
            NORSALIOAssert.NotNull(distro, "distro");
            RecipientAddresses formAddresses = new RecipientAddresses(ConvertNORSALIORecipientDataListToStringList(form.RecipientsToController.Get()),
                                                                ConvertNORSALIORecipientDataListToStringList(form.RecipientsCcController.Get()),
                                                                ConvertNORSALIORecipientDataListToStringList(form.RecipientsBccController.Get()));

            RecipientAddresses added = formAddresses.GetAddedRecipients(distro.Recipients);
            THRURecipients removed = formAddresses.GetRemovedRecipients(distro.Recipients);
            List<IAttachment> removedAttachments = new List<IAttachment>();
            // If the distribution had no attachments nothing can have been removed, so the form's
            // attachment list is not read.
            if (!distro.Attachments.IsEmpty)
            {
                IList<IAttachment> currentAttachments = form.AttachmentsListViewController.Get();
                removedAttachments = GetRemovedAttachments(distro, currentAttachments);
            }
            UniversalDateTime newExpires = form.ExpirationDateController.GetExpirationDate();

            LocalModificationsInfo info = new LocalModificationsInfo(distro, added, removed, removedAttachments, newExpires);
            return info;
        }

        /// <summary>
        /// Collects the original attachments that no longer appear in the form's list, using that
        /// list's Contains. For example, original {A,B,C} against form {A,C} gives {B}; attachments
        /// present only in the form are not reported.
        /// </summary>
        private static List<IAttachment> GetRemovedAttachments(IDistributionInfo info, IList<IAttachment> savedAttachments)
        {
            List<IAttachment> removedAttachments = new List<IAttachment>();
            foreach (IAttachment attachment in info.Attachments)
            {
                if (!savedAttachments.Contains(attachment))
                {
                    removedAttachments.Add(attachment);
                }
            }
            return removedAttachments;
        }

        private static List<string> ConvertNORSALIORecipientDataListToStringList(List<NORSALIORecipientData> list)
        {
            // Recipients are reduced to their Email strings, so the added and removed comparisons
            // look only at addresses.
            return list.ConvertAll(delegate(NORSALIORecipientData data)
                                   {
                                       return data.Email;
                                   });
        }

        /// <summary>
        /// Save, close, undo, help and about are SimpleActions bound to methods here. Copy, select
        /// all, remove and attachment details are SwitchableActions tied by ActionType to the
        /// notifications collector. The method is virtual so a subclass can supply other actions.
        /// </summary>
        protected virtual void CreateActions()
        {
            IAction save = new SimpleAction(SaveThruAndClose);
            IAction close = new SimpleAction(TryToCloseForm);
            IAction undo = new SimpleAction(Undo);
            IAction copy = new SwitchableAction(ActionType.COPY, stateChangeNotificationsCollector);
            IAction selectAll = new SwitchableAction(ActionType.SELECT_ALL, stateChangeNotificationsCollector);
            IAction remove = new SwitchableAction(ActionType.REMOVE, stateChangeNotificationsCollector);
            IAction thruHelp = new SimpleAction(ThruHelp);
            IAction about = new SimpleAction(About);
            IAction attachmentDetails = new SwitchableAction(ActionType.ATTACHMENT_DETAILS, stateChangeNotificationsCollector);

            actions = new EditDistributionDetailsActions(save, close, undo, copy, selectAll,
                                                         remove, thruHelp, about, attachmentDetails);
        }

        private static void About()
        {
            new AboutDialog().ShowDialog();
        }

        private void ThruHelp()
        {
            helpUtil.ShowHelpPage(HelpChapters.EDITEMAIL);
        }

        private void TryToCloseForm()
        {
            form.Close();
        }

        private void SaveThruAndClose()
        {
            SaveThru();
        }

        private void SaveThru()
        {
            // The main window is brought up on the active tab before Send is called. The edit form
            // is then hidden rather than closed.
            appController.DisplayTransferManagerForm(TransferManagerFormTab.ACTIVE_TAB, new TmStartupParams(true, true));
            distro.Send();
            form.Hide();
        }

        private void OnFormClosed(object sender, EventArgs e)
        {
            // Configuration changes, including the size written by SetConfiguration, are applied
            // only here, once the form has closed.
            config.ApplyChanges();
        }

        private void OnSizeChanged(object sender, EventArgs args)
        {
            // The changed flag is cleared, the state is refreshed from the form, and the
            // configuration is written only if that refresh found a difference.
            formLayoutState.ResetChanged();
            FormUtils.UpdateFormLayoutState(form, formLayoutState);
            if (formLayoutState.Changed)
            {
                SetConfiguration();
            }
        }

        private void SetConfiguration()
        {
            config.EditFormWidth = formLayoutState.Width;
            config.EditFormHeight = formLayoutState.Height;
            config.EditFormMaximized = formLayoutState.Maximized;
        }

        private void UpdateLocalModificationsInfo()
        {
            // The form's current recipient lists are rebuilt as email strings and compared with
            // the distribution's recipients.
            RecipientAddresses formAddresses = new RecipientAddresses(
                ConvertNORSALIORecipientDataListToStringList(form.RecipientsToController.Get()),
                ConvertNORSALIORecipientDataListToStringList(form.RecipientsCcController.Get()),
                ConvertNORSALIORecipientDataListToStringList(form.RecipientsBccController.Get()));
            RecipientAddresses added = formAddresses.GetAddedRecipients(distro.Recipients);
            THRURecipients removed = formAddresses.GetRemovedRecipients(distro.Recipients);
            List<IAttachment> removedAttachments = new List<IAttachment>();

            if (!distro.Attachments.IsEmpty)
            {
                IList<IAttachment> currentAttachments = form.AttachmentsListViewController.Get();
                removedAttachments = GetRemovedAttachments(distro, currentAttachments);
            }

            UniversalDateTime newExpires = form.ExpirationDateController.GetExpirationDate();

            // The result reflects the form's present contents, not the command history, so any
            // sequence of changes and undos leads to the same stored modifications.
            distro.UpdateLocalModifications(added, removed, removedAttachments, newExpires);

            ResetTooltipMessages();
        }

        private void ResetTooltipMessages()
        {           
            // The second argument is true only when the expiration date was changed to a moment no
            // later than now. For example, a date set to yesterday gives CompareTo of zero or
            // less, so the flag is true.
            form.StatusBarController.UpdateInfo(distro.LocalModifications.StatusBarMessage(), distro.LocalModifications.ExpirationDateChanged && !(distro.LocalModifications.ExpiredDate.CompareTo(UniversalDateTime.Now) > 0));
            form.DistributionModificationsController.UpdateInfo(distro.LocalModifications.ToolTipMessage());
        }
    }
}

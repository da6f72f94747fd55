/*
 * Adapts a generic list-view controller to attachments. Init binds the form's ListView, and
 * SetupItems loads the attachments into the base model. UpdateView then redraws that model through
 * SentThruListViewHelper, using the image list adapter. Removals come back as
 * RemoveAttachmentsCommand objects so they can be undone. Showing details, whether by double-click
 * or by the details action, goes through a DisplayAttachmentDetails wrapper for the focused row.
 * Init must run before any view update or details request, because attachmentList and
 * imageListAdapter are set only there.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands;

#endregion

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public class AttachmentsListViewController : ListViewGenericsController<IAttachment>, IAttachmentsListViewController
    {
        #region Constants

        /// <summary>
        /// The fixed row count and padding are handed to the base class through the RowCount and
        /// Padding overrides below.
        /// </summary>
        private const int ROW_COUNT = 5;
        private const int PADDING = 10;

        #endregion

        private readonly IAttachmentDetails attachmentDetails;
        /// <summary>
        /// Items are compared with IAttachment.Equals, so the base class's equality checks follow
        /// whatever equality the attachment type defines.
        /// </summary>
        private readonly ListUtil<IAttachment>.IsEqual equal = delegate(IAttachment one, IAttachment other)
                                         {
                                             return one.Equals(other);
                                         };
        private IImageListAdapter imageListAdapter;
        private ListView attachmentList;

        public AttachmentsListViewController(ISynchronizeInvoke invoker, IAttachmentDetails attachmentDetails, IUserMessage userMessage, NORSALIO.WS.IServerChangeHandler ssoHandler)
            : base(invoker)
        {
            // The given details service is wrapped together with userMessage and ssoHandler, and
            // every details request goes to this wrapper rather than to the service passed in.
            this.attachmentDetails = new DisplayAttachmentDetails(attachmentDetails, userMessage, ssoHandler);
        }

        public void Init(ListView list, Panel container, ImageList imageList)
        {
            base.Init(list, container, imageList);
            attachmentList = list;
            // The adapter is built once from the form's ImageList and reused by every UpdateView
            // call.
            imageListAdapter = DotNetImageList.Adapt(imageList);
            // Double-click calls DoShowAttachmentDetails directly, without going through
            // CanShowAttachmentDetails.
            list.DoubleClick += ShowAttachmentDetails;
        }

        private void ShowAttachmentDetails(object sender, EventArgs e)
        {
            DoShowAttachmentDetails();
        }

        public void SetupItems(List<IAttachment> attachments)
        {
            Setup(attachments);
        }

        protected override void UpdateView()
        {
            // Rebuilds all the view rows from the current model on each call, rather than patching
            // individual rows.
            controller.SetupItems(SentThruListViewHelper.ViewItems(model, imageListAdapter, true), false);
        }

        protected override int RowCount
        {
            get { return ROW_COUNT; }
        }

        protected override int Padding
        {
            get { return PADDING; }
        }

        protected override ListUtil<IAttachment>.IsEqual IsItemsEqual
        {
            get { return equal; }
        }

        protected override IUndoableAction GetRemoveCommand(List<IAttachment> toRemove)
        {
            // The removed attachments and this controller are captured, so the command can act on
            // the same list later.
            return new RemoveAttachmentsCommand(toRemove, this);
        }

        protected override bool CanShowAttachmentDetails()
        {
            // Details are available only when exactly one row is selected; zero or several
            // selected rows disable them.
            return attachmentList.SelectedItems.Count == 1;
        }

        protected override void DoShowAttachmentDetails()
        {
            // Uses the focused row rather than the selection, and expects that row's Tag to hold
            // an IAttachment.
            attachmentDetails.ShowAttachmentDetails((IAttachment)attachmentList.FocusedItem.Tag);
        }
    }
}

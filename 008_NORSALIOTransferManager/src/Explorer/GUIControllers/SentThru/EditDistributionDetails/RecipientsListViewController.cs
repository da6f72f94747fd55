using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.AddRecipient;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    /// <summary>
    /// Manages the list view that displays a list of recipients.
    /// </summary>
    public class RecipientsListViewController : ListViewGenericsController<NORSALIORecipientData>, 
                                                IRecipientsListViewController
    {
        /// <summary>
        /// Two fixed rows per column; the base class uses this to work out how many columns to
        /// show.
        /// </summary>
        private const int ROW_COUNT = 2;

        private const int PADDING = 6;

        private bool expired;

        private readonly IAddRecipientsController addRecipientsController;

        private Button addButton;

        private Panel container;

        private RecipientUtils.RecipientType recipientType;

        private readonly ListUtil<NORSALIORecipientData>.IsEqual equal =
            delegate(NORSALIORecipientData one, NORSALIORecipientData other)
            {
                // Recipients count as equal when their emails are equal, compared by ordinal and
                // case-sensitive string equality.
                return one.Email.Equals(other.Email);
            };

        /// <summary>
        /// Intitializes the object with the supplied invoker and the addRecipientsController.
        /// </summary>
        public RecipientsListViewController(ISynchronizeInvoke invoker, IAddRecipientsController addRecipientsController)
            : base(invoker)
        {
            this.addRecipientsController = addRecipientsController;
        }

        /// <summary>
        /// Initializes the object with the supplied data. uses the provided arguments to register for the addition of recipients.
        /// <seealso cref="AddRecipientsController.Init"/>
        /// </summary>        
        public void Init(IAddRecipientPanel panel, ListView list, Panel container, ImageList imageList, Button addButton, RecipientUtils.RecipientType recipientType)
        {
            Init(list, container, imageList);
            
            list.Enter += OnFocus;
            list.ShowItemToolTips = true;

            this.addButton = addButton;
            addButton.Click += AddButtonOnClick;

            this.container = container;
            this.recipientType = recipientType;

            this.addRecipientsController.Init(panel);
            this.addRecipientsController.RecipientsAdded += OnRecipientsAdd;
        }

        private static void OnFocus(object sender, System.EventArgs e)
        {
            ListView view = ((ListView)sender);
            // On entering the list, the first recipient is selected if none is, so keyboard
            // actions have a target.
            if (view.Items.Count > 0 && view.SelectedItems.Count == 0)
                view.Items[0].Selected = true;
        }

        /// <summary>
        /// Cleans-up the object's resources.
        /// </summary>
        public override void Dispose()
        {
            this.addRecipientsController.RecipientsAdded -= OnRecipientsAdd;
            base.Dispose();
        }

        private void OnRecipientsAdd(AddRecipientsController.RecipientsAddedEventArgs args)
        {
            AddRecipientsCommand command = new AddRecipientsCommand(RecipientUtils.ToRecipientDataList(args.AddedRecipients), this);
            FireActionActivated(command);
        }

        #region IRecipientsView Members
        /// <summary>
        /// Gets or sets whether the recipients list distribution is expired. Updates the list accordingly.
        /// </summary>
        public bool IsExpired
        {
            get { return expired; }
            set
            {
                // The list is redrawn only when the flag really changes; SetupItems sets the field
                // directly and relies on Setup to redraw.
                if (value != expired)
                {
                    expired = value;
                    UpdateView();
                }
            }
        }

        /// <summary>
        /// Displays the specific recipients in the list. 
        /// </summary>        
        public void SetupItems(List<NORSALIORecipientData> recipients, bool expired)
        {
            this.expired = expired;
            Setup(recipients);            
        }
        #endregion
        
        /// <summary>
        /// Updates list view appearance to reflect model entities.
        /// <seealso cref="ListViewGenericsController{T}.Setup"/>
        /// </summary>
        protected override void UpdateView()
        {
            // updates the list view
            controller.SetupItems(SentThruListViewHelper.ViewItems(model, expired), false);
        }

        /// <summary>
        /// Number of rows that fully fit into the list view. Use to calculate the appropriate number of columns.
        /// </summary>
        protected override int RowCount
        {
            get { return ROW_COUNT; }
        }

        /// <summary>
        /// Left and right padding of the control. Use to contain column widths within the available client width.
        /// </summary>
        protected override int Padding
        {
            get { return PADDING; }
        }

        /// <summary>
        /// Comparer strategy that lets controller determine if two items are equal.
        /// </summary>
        protected override ListUtil<NORSALIORecipientData>.IsEqual IsItemsEqual
        {
            get { return equal; }
        }

        private void AddButtonOnClick(object sender, System.EventArgs ea)
        {
            Point anchor = ListView.Location;
            anchor.Y += ListView.Height;
            // The add form opens just below the list, in screen coordinates, and as wide as the
            // list.
            addRecipientsController.ShowForm(recipientType, container.PointToScreen(anchor), ListView.Width);
        }
        
        /// <summary>
        /// Returns command to remove items from this controller.
        /// </summary>
        protected override IUndoableAction GetRemoveCommand(List<NORSALIORecipientData> toRemove)
        {
            return new RemoveRecipientsCommand(toRemove, this);
        }
    }
}

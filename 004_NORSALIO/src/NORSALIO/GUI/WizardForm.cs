/*
 * Builds the two-page dialog in code: both panels cover the same area, and ShowPage switches which
 * one is visible and which buttons are enabled. Finish passes the three checkbox states to
 * subscribers before closing; Cancel and the Escape key close the form without raising it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Events;
using LotusInstallWizard.Properties;

namespace NORSALIO.GUI
{
    /// <summary>
    /// The install wizard: a welcome page with the product picture, then a page with the database
    /// choices. Finish raises the Finish event with the choices and closes the wizard; Cancel
    /// closes it without raising Finish.
    /// </summary>
    public class WizardForm : Form
    {
        public event EventHandler<FinishEventArgs> Finish;

        private Panel welcomePage;
        private Panel optionsPage;
        private PictureBox picture;
        private Label welcomeText;
        private Label optionsText;
        private CheckBox dbDesktopShortcut;
        private CheckBox dbQLaunchShortcut;
        private CheckBox openDB;
        private Button backButton;
        private Button nextButton;
        private Button finishButton;
        private Button cancelButton;

        public WizardForm()
        {
            InitializeComponent();
            ShowPage(welcomePage);
        }

        private void InitializeComponent()
        {
            welcomePage = new Panel();
            optionsPage = new Panel();
            picture = new PictureBox();
            welcomeText = new Label();
            optionsText = new Label();
            dbDesktopShortcut = new CheckBox();
            dbQLaunchShortcut = new CheckBox();
            openDB = new CheckBox();
            backButton = new Button();
            nextButton = new Button();
            finishButton = new Button();
            cancelButton = new Button();
            SuspendLayout();

            picture.Image = Resources.About_THRU;
            picture.Location = new Point(0, 0);
            picture.Size = new Size(164, 314);
            picture.SizeMode = PictureBoxSizeMode.StretchImage;

            welcomeText.Location = new Point(180, 20);
            welcomeText.Size = new Size(300, 120);
            welcomeText.Text = "Welcome to the Thru Desktop Plug-In for Lotus Notes setup.\n\n" +
                "This wizard installs the THRU database into Lotus Notes and creates its shortcuts.\n\n" +
                "Click Next to continue.";
            welcomePage.Controls.Add(picture);
            welcomePage.Controls.Add(welcomeText);

            optionsText.Location = new Point(20, 20);
            optionsText.Size = new Size(460, 20);
            optionsText.Text = "Choose the shortcuts to create, then click Finish:";
            dbDesktopShortcut.Location = new Point(30, 60);
            dbDesktopShortcut.Size = new Size(440, 24);
            dbDesktopShortcut.Name = "dbDesktopShortcut";
            dbDesktopShortcut.Text = "Create a shortcut to the THRU database on the desktop";
            dbQLaunchShortcut.Location = new Point(30, 90);
            dbQLaunchShortcut.Size = new Size(440, 24);
            dbQLaunchShortcut.Name = "dbQLaunchShortcut";
            dbQLaunchShortcut.Text = "Create a shortcut to the THRU database in Quick Launch";
            openDB.Location = new Point(30, 130);
            openDB.Size = new Size(440, 24);
            openDB.Name = "openDB";
            openDB.Text = "Open the THRU database when setup finishes";
            optionsPage.Controls.Add(optionsText);
            optionsPage.Controls.Add(dbDesktopShortcut);
            optionsPage.Controls.Add(dbQLaunchShortcut);
            optionsPage.Controls.Add(openDB);

            foreach (Panel page in new Panel[] { welcomePage, optionsPage })
            {
                page.Location = new Point(0, 0);
                page.Size = new Size(500, 314);
                Controls.Add(page);
            }

            backButton.Name = "backButton";
            backButton.Text = "< Back";
            backButton.Location = new Point(160, 325);
            backButton.Click += delegate { ShowPage(welcomePage); };
            nextButton.Name = "nextButton";
            nextButton.Text = "Next >";
            nextButton.Location = new Point(240, 325);
            nextButton.Click += delegate { ShowPage(optionsPage); };
            finishButton.Name = "finishButton";
            finishButton.Text = "Finish";
            finishButton.Location = new Point(320, 325);
            finishButton.Click += OnFinishClick;
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(410, 325);
            cancelButton.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { backButton, nextButton, finishButton, cancelButton });

            AcceptButton = nextButton;
            CancelButton = cancelButton;
            ClientSize = new Size(500, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "THRU Lotus Notes Setup";
            ResumeLayout(false);
        }

        private void ShowPage(Panel page)
        {
            // For example, ShowPage(optionsPage) hides the welcome panel, enables Back and Finish,
            // and disables Next; ShowPage(welcomePage) does the reverse.
            welcomePage.Visible = page == welcomePage;
            optionsPage.Visible = page == optionsPage;
            backButton.Enabled = page == optionsPage;
            nextButton.Enabled = page == welcomePage;
            finishButton.Enabled = page == optionsPage;
        }

        private void OnFinishClick(object sender, EventArgs e)
        {
            // Copying the event to a local means a subscriber that detaches between the null check
            // and the call cannot cause a null invocation.
            EventHandler<FinishEventArgs> handler = Finish;
            if (handler != null)
            {
                handler(this, new FinishEventArgs(dbDesktopShortcut.Checked, dbQLaunchShortcut.Checked, openDB.Checked));
            }
            // The form closes whether or not anyone subscribed, so the choices are dropped if
            // nothing handles Finish.
            Close();
        }
    }
}

/*
 * Keeps a newest-first list of the client warnings raised through ClientWarningManager and shows
 * the full details of the selected one in a read-only text box. Init subscribes to the manager's
 * warning and clear events. Warnings that arrive before the window handle exists are buffered in
 * warningList and moved into the list when the form loads; later ones are marshalled to the UI
 * thread with BeginInvoke. Every path that adds a row first asks WarningManager whether that title
 * and text are ignored, and only traces those. The Done button, Escape and a user close hide the
 * form instead of disposing it, so the history survives between showings.
 */
namespace ElteNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Lleap.Ui.Base.Bases.Forms;
    using ElteNoWPF;
    using static NetCommonLib.ExceptionData;
    using NetDataLib;

    /// <summary>
    ///     Form listing the client warnings and errors.
    /// </summary>
    ///
    public class ClientWarningListForm : LleapBaseForm
    {
        /// <summary>
        /// Signature of AddWarning, so OnWarningEvent can queue it on the UI thread with
        /// BeginInvoke.
        /// </summary>
        private delegate void AddWarningDelegate(ClientWarningManager.WarningEventArgs warning);

        private IContainer components;
        private Label errorHistoryLabel;
        private Label messageLabel;
        private Panel panel1;
        private ListView errorHistoryList;
        private TextBox messageTextBox;
        private Panel panel2;
        private Panel panel3;
        private TableLayoutPanel tableLayoutPanel1;
        private Button doneButton;
        private Button clearHistoryButton;

        public ClientWarningListForm(Form parent, Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            // Must run first, because everything below uses the controls it creates.
            InitializeComponent();

            // Lets inherit all owner stuff
            this.Owner = parent;

            // ----- init image list ------
            var imgList = new ImageList();
            // Images are keyed by priority name, and rows pick their icon by setting ImageKey to
            // Prio.ToString(). A priority with no entry here shows no icon.
            imgList.Images.Add(prio_enum.LOW.ToString(), getImageByName("info.png"));
            imgList.Images.Add(prio_enum.PRIO_5.ToString(), getImageByName("info.png"));
            imgList.Images.Add(prio_enum.CLIENT_WARN.ToString(), getImageByName("warning.png"));
            imgList.Images.Add(prio_enum.CLIENT_ERROR.ToString(), getImageByName("error.png"));
            imgList.Images.Add(prio_enum.ABORT_PROGRAM.ToString(), getImageByName("error.png"));
            imgList.Images.Add(prio_enum.RESTART_PROGRAM.ToString(), getImageByName("error.png"));
            imgList.Images.Add(prio_enum.RESTART_COMPUTER.ToString(), getImageByName("info.png"));
            imgList.Images.Add(prio_enum.HIGH.ToString(), getImageByName("info.png"));
            imgList.Images.Add(prio_enum.ABORT_SCENARIO.ToString(), getImageByName("error.png"));

            this.errorHistoryList.SmallImageList = imgList;
            this.errorHistoryList.LargeImageList = imgList;

            // A width of -2 sizes each column to its header. Headers are hidden by
            // HeaderStyle.None, and AutoResizeColumns later fits the columns to their content.
            this.errorHistoryList.Columns.Add("", -2);
            this.errorHistoryList.Columns.Add("", -2);
            this.errorHistoryList.Columns.Add("", -2);
            // Overrides the SmallIcon view set in InitializeComponent, so rows show as columns.
            this.errorHistoryList.View = View.Details;
            this.errorHistoryList.AllowColumnReorder = true;

            // Add Control keys
            this.GenericEventRegister(this.messageTextBox, new Control[] { this.doneButton, this.clearHistoryButton });
        }

        // Init
        public void Init()
        {
            // Add event handlers
            ClientWarningManager.get().WarningEvent += this.OnWarningEvent;
            ClientWarningManager.get().ClearWarningsEvent += this.OnClearWarningsEvent;
        }

        /// <summary>
        /// Same row building as AddWarning, but public and without marshalling, so it has to be
        /// called on the UI thread.
        /// </summary>
        public void AddItemDirect(ClientWarningManager.WarningEventArgs arg)
        {
            // first check if warning is to be ignored - if so - do nothing
            if (ElteNoWPF.WarningManager.Instance.IsNetDataWarningIgnored(arg.Title, arg.Text))
            {
                ClientWarningManager.get().reportTrace("Ignoring warning: " + arg.Title + " : " + arg.Text);
                return;
            }
            string prio = ClientWarningManager.getTranslatedPrio(arg.Prio);

            var item = new ListViewItem();
            item.ImageKey = arg.Prio.ToString();
            item.SubItems.Add(arg.When);
            item.SubItems.Add(arg.Title);
            item.SubItems.Add(prio);
            // The Tag keeps the whole warning so that errorHistoryList_SelectedIndexChanged can
            // build the detail text from it.
            item.Tag = arg;
            // Inserting at index 0 keeps the newest warning at the top.
            this.errorHistoryList.Items.Insert(0, item);
            this.errorHistoryList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// Can be raised off the UI thread. BeginInvoke needs a window handle, so until the handle
        /// exists the warning is buffered for ClientWarningListForm_Load instead.
        /// </summary>
        private void OnWarningEvent(object sender, ClientWarningManager.WarningEventArgs e)
        {
            if (this.IsHandleCreated)
                this.BeginInvoke(new AddWarningDelegate(this.AddWarning), new object[] { e });
            else
            {
                // The lock guards the buffer against concurrent events and against Load draining
                // it.
                lock (this.warningList)
                {
                    this.warningList.Add(e);
                }
            }
        }

        /// <summary>
        /// Clears both the rows and the detail text shown for the previous selection.
        /// </summary>
        private void OnClearWarningsEvent(object sender)
        {
            this.errorHistoryList.Items.Clear();
            this.messageTextBox.Clear();
        }

        private void AddWarning(ClientWarningManager.WarningEventArgs aWarning)
        {
            // first check if warning is to be ignored - if so - do nothing
            if (ElteNoWPF.WarningManager.Instance.IsNetDataWarningIgnored(aWarning.Title, aWarning.Text))
            {
                ClientWarningManager.get().reportTrace("Ignoring warning: " + aWarning.Title + " : " + aWarning.Text);
                return;
            }
            string prio = ClientWarningManager.getTranslatedPrio(aWarning.Prio);

            var item = new ListViewItem();
            item.ImageKey = aWarning.Prio.ToString();
            item.SubItems.Add(aWarning.When);
            item.SubItems.Add(aWarning.Title);
            item.SubItems.Add(prio);
            item.Tag = aWarning;
            this.errorHistoryList.Items.Insert(0, item);
            this.errorHistoryList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// This returns null when the embedded resource "ElteNo.Resources.&lt;name&gt;" is not
        /// found in this assembly.
        /// </summary>
        private Image getImageByName(string imageName)
        {
            // For example, "info.png" becomes the resource name "ElteNo.Resources.info.png".
            imageName = "ElteNo.Resources." + imageName;

            Image image = null;
            System.IO.Stream imageStream = GetType().Module.Assembly.GetManifestResourceStream(imageName);

            if (imageStream != null)
            {
                image = Image.FromStream(imageStream);
            }
            else
            {
                return null;
            }

            return image;
        }

        private void doneButton_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void clearHistoryButton_Click(object sender, EventArgs e)
        {
            // The list itself is not touched here. Rows are only removed in OnClearWarningsEvent,
            // which Init subscribes to ClearWarningsEvent.
            ClientWarningManager.get().ClearWarnings();
        }

        /// <summary>
        ///     Listview is changed.
        ///     Show the details of the selected warning.
        /// </summary>
        private void errorHistoryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is removed. With MultiSelect off, at most
            // one item can be selected.
            if (this.errorHistoryList.SelectedIndices.Count == 0)
                return;

            try
            {
                var error = this.errorHistoryList.SelectedItems[0].Tag as ClientWarningManager.WarningEventArgs;
                // The text is built as When, a blank line, Title, a blank line, Text. Source,
                // Target and Stack are each appended after another blank line, and only when they
                // are non-empty. Any exception while building it, such as a null field, is
                // reported through reportException and leaves the previous text in place.
                string text = error.When;
                text = text + Environment.NewLine + Environment.NewLine + error.Title;
                text = text + Environment.NewLine + Environment.NewLine + error.Text;

                if (error.Source.Length > 0)
                    text = text + Environment.NewLine + Environment.NewLine + "Reporting application:" + error.Source;

                if (error.Target.Length > 0)
                    text = text + Environment.NewLine + Environment.NewLine + "Error in method: " + error.Target;

                if (error.Stack.Length > 0)
                    text = text + Environment.NewLine + Environment.NewLine + "Stack trace:" + Environment.NewLine + error.Stack;

                this.messageTextBox.Text = text;
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex);
            }
        }

        ///     This is what happends when you press the x-close button.
        ///     We dont want to close, just hide.
        private void ClientWarningListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled and the form hidden instead, so the list and buffer survive for
            // the next Show. An owner close, which Owner = parent makes possible, an application
            // exit or a Windows shutdown lets the form really close.
            if (e.CloseReason != CloseReason.FormOwnerClosing
                && e.CloseReason != CloseReason.ApplicationExitCall
                && e.CloseReason != CloseReason.WindowsShutDown)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Drains warnings buffered before the handle existed. They are processed in arrival order
        /// and each one is inserted at index 0, so the last one received ends up on top, as it
        /// would have live.
        /// </summary>
        private void ClientWarningListForm_Load(object sender, EventArgs e)
        {
            lock (this.warningList)
            {
                string prio;
                ListViewItem item;

                foreach (ClientWarningManager.WarningEventArgs warning in this.warningList)
                {
                    // first check if warning is to be ignored - if so - do nothing
                    if (ElteNoWPF.WarningManager.Instance.IsNetDataWarningIgnored(warning.Title, warning.Text))
                    {
                        ClientWarningManager.get().reportTrace("Ignoring warning: " + warning.Title + " : " + warning.Text);
                    }
                    else
                    {
                        prio = ClientWarningManager.getTranslatedPrio(warning.Prio);

                        // the warning code
                        item = new ListViewItem();
                        item.ImageKey = warning.Prio.ToString();
                        item.SubItems.Add(warning.When);
                        item.SubItems.Add(warning.Title);
                        item.SubItems.Add(prio);
                        item.Tag = warning;
                        this.errorHistoryList.Items.Insert(0, item);
                        this.errorHistoryList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                    }
                }

                // Emptied inside the lock so no buffered warning is added twice and none arriving
                // meanwhile is lost.
                this.warningList.Clear();
            }
        }

        ///     ESC close form
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape hides the form, but the key is still passed on to the base processing.
            if (keyData == Keys.Escape)
                this.Hide();
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Releases the designer components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, with positions and texts coming from the form's resources. The form
        /// has no control box, stays on top and is kept out of the taskbar, so Done, Escape or a
        /// close request are the ways to hide it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientWarningListForm));
            this.errorHistoryList = new System.Windows.Forms.ListView();
            this.errorHistoryLabel = new System.Windows.Forms.Label();
            this.messageTextBox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.doneButton = new System.Windows.Forms.Button();
            this.clearHistoryButton = new System.Windows.Forms.Button();
            this.messageLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorHistoryList
            // 
            resources.ApplyResources(this.errorHistoryList, "errorHistoryList");
            this.errorHistoryList.FullRowSelect = true;
            this.errorHistoryList.GridLines = true;
            this.errorHistoryList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.errorHistoryList.HideSelection = false;
            this.errorHistoryList.MultiSelect = false;
            this.errorHistoryList.Name = "errorHistoryList";
            this.errorHistoryList.UseCompatibleStateImageBehavior = false;
            this.errorHistoryList.View = System.Windows.Forms.View.SmallIcon;
            this.errorHistoryList.SelectedIndexChanged += new System.EventHandler(this.errorHistoryList_SelectedIndexChanged);
            // 
            // errorHistoryLabel
            // 
            resources.ApplyResources(this.errorHistoryLabel, "errorHistoryLabel");
            this.errorHistoryLabel.Name = "errorHistoryLabel";
            // 
            // messageTextBox
            // 
            resources.ApplyResources(this.messageTextBox, "messageTextBox");
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.doneButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.clearHistoryButton, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // doneButton
            // 
            resources.ApplyResources(this.doneButton, "doneButton");
            this.doneButton.AutoEllipsis = true;
            this.doneButton.Name = "doneButton";
            this.doneButton.UseCompatibleTextRendering = true;
            this.doneButton.UseVisualStyleBackColor = true;
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // clearHistoryButton
            // 
            resources.ApplyResources(this.clearHistoryButton, "clearHistoryButton");
            this.clearHistoryButton.AutoEllipsis = true;
            this.clearHistoryButton.Name = "clearHistoryButton";
            this.clearHistoryButton.UseCompatibleTextRendering = true;
            this.clearHistoryButton.UseVisualStyleBackColor = true;
            this.clearHistoryButton.Click += new System.EventHandler(this.clearHistoryButton_Click);
            // 
            // messageLabel
            // 
            resources.ApplyResources(this.messageLabel, "messageLabel");
            this.messageLabel.Name = "messageLabel";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.errorHistoryList);
            this.panel2.Controls.Add(this.errorHistoryLabel);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.messageTextBox);
            this.panel3.Controls.Add(this.messageLabel);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // ClientWarningListForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Name = "ClientWarningListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClientWarningListForm_FormClosing);
            this.Load += new System.EventHandler(this.ClientWarningListForm_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Holds warnings that arrived before the handle was created. Both OnWarningEvent and
        /// ClientWarningListForm_Load lock on this list itself.
        /// </summary>
        private List<ClientWarningManager.WarningEventArgs> warningList = new List<ClientWarningManager.WarningEventArgs>();
    }
}

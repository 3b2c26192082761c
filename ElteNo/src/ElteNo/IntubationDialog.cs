/*
 * Lets the user pick an airway device with radio buttons, and offers static helpers that look up
 * the label text and picture for an Intubation value in the form's own resources. The constructor
 * takes the current value, and initDialog checks the matching button, shows Remove and sets
 * whether OK is enabled. Clicks go through Tube_Click, which closes the dialog on a quick repeat
 * click on the same button and otherwise re-evaluates OK. On every close, FormClosing runs
 * updateStatus, which maps the checked button back to an Intubation value for getIntubation to
 * return.
 */
namespace ElteNo
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
    using Lleap.Ui.Base.Bases.Forms;
    using ObsaVex;

    /// <summary>
    /// Holds the selected device in the intubation field, which updateStatus overwrites from the
    /// radio buttons.
    /// </summary>
    public class IntubationDialog : LleapBaseForm
    {
        // required to handle clicking the same button twice to confirm the selection
        private string lastClickedName;

        // required to handle clicking the same button twice to confirm the selection
        private DateTime lastClickedTick;

        /// <summary>
        /// The order matters: InitializeComponent creates every control, so hiding Remove, calling
        /// initDialog and registering the controls must all come after it.
        /// </summary>
        public IntubationDialog(Intubation intubation_, LleapEventHubHandlerService lleapEventHubHandlerService)
        : base(lleapEventHubHandlerService)
        {
            // Starting the tick at construction means a first click within 500 ms of opening still
            // needs lastClickedName to match, and that is null until a click is recorded.
            this.lastClickedTick = DateTime.Now;
            InitializeComponent();
            // initDialog shows Remove again for any value other than Extubated, so Remove stays
            // hidden only when there was no device to begin with.
            this.RemoveButton.Visible = false;
            this.intubation = intubation_;
            this.initDialog(this.intubation);
            // TubeEndotracheal is listed twice.
            base.GenericEventRegister(TubeCombitube,
                                      TubeNasopharyngeal,
                                      TubeOropharyngeal,
                                      TubeLMAFastrach,
                                      TubeEndotracheal,
                                      TubeEndotracheal,
                                      TubeLMA,
                                      CancelCloseButton,
                                      OKButton,
                                      TubeNoTube,
                                      RemoveButton,
                                      TubeCrico,
                                      TubeNasogastric);
        }

        /// <summary>
        /// Returns one label text per device, in a fixed order. It throws if a resource key is
        /// missing, so renaming a label in the designer fails here instead of silently dropping a
        /// keyword.
        /// </summary>
        public static System.Collections.Generic.List<string> getKeywords()
        {
            // Nine keys are read, so the list holds nine strings when it returns.
            // TubeOrogastricLabel is not among them.
            System.Collections.Generic.List<string> ret = new System.Collections.Generic.List<string>();

            // The manager reads the same resources that InitializeComponent applies. Keys are a
            // control name plus a property suffix, such as "TubeLMALabel.Text".
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IntubationDialog));
            ret.Add(checkLabelNotChanged(resources.GetString("TubeCombitubeLabel.Text")));
            ret.Add(checkLabelNotChanged(resources.GetString("TubeEndotrachealLabel.Text")));
            ret.Add(checkLabelNotChanged(resources.GetString("TubeLMAFastrachLabel.Text")));
            ret.Add(checkLabelNotChanged(resources.GetString("TubeLMALabel.Text")));
            ret.Add(checkLabelNotChanged(resources.GetString("TubeNasopharyngealLabel.Text")));
            ret.Add(checkLabelNotChanged(resources.GetString("TubeOropharyngealLabel.Text")));
            ret.Add(checkLabelNotChanged(resources.GetString("TubeSurgicalCricoLabel.Text")));
            ret.Add(checkLabelNotChanged(resources.GetString("TubeNeedleCricoLabel.Text")));
            ret.Add(checkLabelNotChanged(resources.GetString("TubeNasogastricLabel.Text")));

            return ret;
        }

        /// <summary>
        /// A null from GetString means the resource key no longer exists.
        /// </summary>
        static string checkLabelNotChanged(string labelText)
        {
            // The exception is not caught here, so one missing key makes the whole getKeywords
            // call fail.
            if (labelText == null)
                throw new Exception("Coding error: Label has changed name, please update method getKeywords!");
            return labelText;
        }

        /// <summary>
        /// Does for getTubeImage's GetObject results what checkLabelNotChanged does for strings. It
        /// returns object, so each caller casts to Image.
        /// </summary>
        static object checkImageNotChanged(object image)
        {
            if (image == null)
                throw new Exception("Coding error: Image button has changed name, please update method getTubeImage!");
            return image;
        }

        #region Methods
        /// <summary>
        /// The two crico types share one picture, as do the two gastric types. Values without a
        /// case, NONE among them, return null rather than throwing.
        /// </summary>
        public static System.Drawing.Image getTubeImage(Intubation tube)
        {
            // A new manager is built on every call, so each lookup reads the resources afresh.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IntubationDialog));

            switch (tube)
            {
            case Intubation.Combitube:
                return (System.Drawing.Image)checkImageNotChanged(resources.GetObject("TubeCombitube.Image"));
            case Intubation.Endotracheal:
                return (System.Drawing.Image)checkImageNotChanged(resources.GetObject("TubeEndotracheal.Image"));
            case Intubation.LMA:
                return (System.Drawing.Image)checkImageNotChanged(resources.GetObject("TubeLMA.Image"));
            case Intubation.LMAFastrach:
                return (System.Drawing.Image)checkImageNotChanged(resources.GetObject("TubeLMAFastrach.Image"));
            case Intubation.Nasopharyngeal:
                return (System.Drawing.Image)checkImageNotChanged(resources.GetObject("TubeNasopharyngeal.Image"));
            case Intubation.Oropharyngeal:
                return (System.Drawing.Image)checkImageNotChanged(resources.GetObject("TubeOropharyngeal.Image"));
            case Intubation.SurgicalCrico:
            case Intubation.NeedleCrico:
                return (System.Drawing.Image)checkImageNotChanged(resources.GetObject("TubeCrico.Image"));
            case Intubation.Nasogastric:
            case Intubation.Orogastric:
                return (System.Drawing.Image)checkImageNotChanged(resources.GetObject("TubeNasogastric.Image"));
            default:
                return null;
            }
        }

        /// <summary>
        /// Unlike getTubeImage, a missing resource key here returns null instead of throwing.
        /// </summary>
        public static string getTubeText(Intubation tube)
        {
            // The default branch returns a fixed string, so Extubated gives "Unknown intubation"
            // rather than null.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IntubationDialog));

            switch (tube)
            {
                case Intubation.Combitube:
                    return resources.GetString("TubeCombitubeLabel.Text");
                case Intubation.Endotracheal:
                    return resources.GetString("TubeEndotrachealLabel.Text");
                case Intubation.LMA:
                    return resources.GetString("TubeLMALabel.Text");
                case Intubation.LMAFastrach:
                    return resources.GetString("TubeLMAFastrachLabel.Text");
                case Intubation.Nasopharyngeal:
                    return resources.GetString("TubeNasopharyngealLabel.Text");
                case Intubation.Oropharyngeal:
                    return resources.GetString("TubeOropharyngealLabel.Text");
                case Intubation.SurgicalCrico:
                    return resources.GetString("TubeSurgicalCricoLabel.Text");
                case Intubation.NeedleCrico:
                    return resources.GetString("TubeNeedleCricoLabel.Text");
                case Intubation.Orogastric:
                    // Orogastric has its own label text, even though getTubeImage gives it the
                    // nasogastric picture.
                    return resources.GetString("TubeOrogastricLabel.Text");
                case Intubation.Nasogastric:
                    return resources.GetString("TubeNasogastricLabel.Text");
                default:
                    return "Unknown intubation";
            }
        }

        /// <summary>
        /// Until updateStatus runs, on close or by a direct call, this returns the value that was
        /// passed to the constructor.
        /// </summary>
        public Intubation getIntubation()
        {
            return this.intubation;
        }

        private void initDialog(Intubation intubation)
        {
            // Only four devices have a matching button here. Every other value, NONE included,
            // shows TubeNoTube as selected.
            switch (intubation)
            {
                case Intubation.Endotracheal: this.TubeEndotracheal.Checked = true; break;
                case Intubation.Combitube: this.TubeCombitube.Checked = true; break;
                case Intubation.LMA: this.TubeLMA.Checked = true; break;
                case Intubation.LMAFastrach: this.TubeLMAFastrach.Checked = true; break;
                default: this.TubeNoTube.Checked = true; break;
            }
            // Values that fall to the default case still show Remove, because this test checks the
            // value passed in, not the button that was checked.
            if (intubation != Intubation.Extubated)
            {
                // everything but NONE enables removal
                this.RemoveButton.Visible = true;
            }
            // Runs after the initial check so OK matches the starting selection. Example:
            // constructed with Nasogastric, TubeNoTube is checked, OK is disabled and Remove is
            // visible.
            this.SetOkButtonStatus();
        }

        private void SetOkButtonStatus()
        {
            // OK is enabled only for the four tubes. Choosing any other button leaves only
            // Remove, Cancel or a quick double click to close.
            this.OKButton.Enabled = this.TubeEndotracheal.Checked ||
                                    this.TubeCombitube.Checked ||
                                    this.TubeLMA.Checked ||
                                    this.TubeLMAFastrach.Checked;
        }

        /// <summary>
        /// Closes with OK so the caller accepts the removal. FormClosing then runs updateStatus,
        /// which stores Extubated.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            // Checking TubeNoTube before closing makes updateStatus report NONE.
            this.TubeNoTube.Checked = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Tube_Click(object sender, EventArgs e)
        {
            // The elapsed time is taken before the sender check so it measures from the previous
            // recorded click, not from any work done here.
            TimeSpan timeSincelastClicked = DateTime.Now - this.lastClickedTick;
            // Senders that are not radio buttons return early, leaving the recorded tick and name
            // unchanged.
            RadioButton obj = sender as RadioButton;
            if (obj == null)
                return;

            // A click on the same radio button within 500 ms of the previous one closes with OK.
            // The name must match, so two quick clicks on different buttons only change the
            // selection.
            if ((timeSincelastClicked.TotalMilliseconds < 500) && this.lastClickedName == obj.Name)
            {
                // close dialog - same button clicked twice
                this.DialogResult = DialogResult.OK;
                this.Close();
                // The return skips the bookkeeping below, since the form is closing.
                return;
            }
            // The tick and name are updated only when the dialog stays open. A third quick click
            // therefore compares against the second click, not the first.
            this.lastClickedTick = DateTime.Now;
            this.lastClickedName = obj.Name;

            // RadioButton updates Checked before raising Click, so this reads the newly chosen
            // button.
            SetOkButtonStatus();
        }

        private void IntubationDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The chosen device is read from the radio buttons on every close, including Cancel
            // and Escape, so getIntubation reflects the last checked button either way.
            this.updateStatus();
        }

        /// <summary>
        /// All radio buttons sit directly on the form, so at most one is checked, and the order of
        /// the tests only sets which button maps to which value. The final else stores Extubated.
        /// Buttons map to SurgicalCrico and Nasogastric only, so NeedleCrico or Orogastric passed
        /// in comes back as Extubated if the user closes without a click.
        /// </summary>
        public void updateStatus()
        {
            // The crico button gives the surgical crico and the gastric button the nasogastric
            // tube. TubeNoTube, or no checked button at all, yields NONE.
            if (this.TubeEndotracheal.Checked) this.intubation = Intubation.Endotracheal;
            else if (this.TubeCombitube.Checked) this.intubation = Intubation.Combitube;
            else if (this.TubeLMA.Checked) this.intubation = Intubation.LMA;
            else if (this.TubeLMAFastrach.Checked) this.intubation = Intubation.LMAFastrach;
            else if (this.TubeNasopharyngeal.Checked) this.intubation = Intubation.Nasopharyngeal;
            else if (this.TubeOropharyngeal.Checked) this.intubation = Intubation.Oropharyngeal;
            else if (this.TubeCrico.Checked) this.intubation = Intubation.SurgicalCrico;
            else if (this.TubeNasogastric.Checked) this.intubation = Intubation.Nasogastric;
            else this.intubation = Intubation.Extubated;
        }

        /// <summary>
        /// Escape closes with Cancel. FormClosing still runs updateStatus, so the selection shown
        /// at that moment is kept.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Sets Cancel explicitly before closing. The key is still passed on to the base class
            // afterwards.
            if (keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            // The base call decides whether the key counts as handled.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// If components is null, only base.Dispose runs, and it releases the controls added to the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources sets each control's text, image and layout from resources keyed by its
        /// name. The Name values set here are what Tube_Click compares and what the static helpers'
        /// keys are built from. One TubeCrico button serves the two crico labels and one
        /// TubeNasogastric button serves the two gastric labels. OKButton and CancelCloseButton
        /// carry DialogResult values and are also the form's Accept and Cancel buttons, so Enter
        /// and Escape reach them. FormClosing is hooked at the end, so updateStatus runs on every
        /// close.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IntubationDialog));
            this.TubeCombitube = new RadioButton();
            this.TubeCombitubeLabel = new Label();
            this.TubeNasopharyngealLabel = new Label();
            this.TubeNasopharyngeal = new RadioButton();
            this.TubeOropharyngealLabel = new Label();
            this.TubeOropharyngeal = new RadioButton();
            this.TubeLMAFastrachLabel = new Label();
            this.TubeLMAFastrach = new RadioButton();
            this.TubeLMALabel = new Label();
            this.TubeEndotracheal = new RadioButton();
            this.TubeLMA = new RadioButton();
            this.TubeEndotrachealLabel = new Label();
            this.SelectTubeLabel = new Label();
            this.CancelCloseButton = new Button();
            this.OKButton = new Button();
            this.TubeNoTube = new RadioButton();
            this.TubeNoTubeLabel = new Label();
            this.RemoveButton = new Button();
            this.TubeCrico = new RadioButton();
            this.TubeSurgicalCricoLabel = new Label();
            this.TubeNeedleCricoLabel = new Label();
            this.TubeNasogastric = new RadioButton();
            this.TubeNasogastricLabel = new Label();
            this.TubeOrogastricLabel = new Label();
            this.SuspendLayout();
            // 
            // TubeCombitube
            // 
            resources.ApplyResources(this.TubeCombitube, "TubeCombitube");
            this.TubeCombitube.Name = "TubeCombitube";
            this.TubeCombitube.UseVisualStyleBackColor = true;
            this.TubeCombitube.Click += new EventHandler(this.Tube_Click);
            // 
            // TubeCombitubeLabel
            // 
            resources.ApplyResources(this.TubeCombitubeLabel, "TubeCombitubeLabel");
            this.TubeCombitubeLabel.Name = "TubeCombitubeLabel";
            // 
            // TubeNasopharyngealLabel
            // 
            resources.ApplyResources(this.TubeNasopharyngealLabel, "TubeNasopharyngealLabel");
            this.TubeNasopharyngealLabel.Name = "TubeNasopharyngealLabel";
            // 
            // TubeNasopharyngeal
            // 
            resources.ApplyResources(this.TubeNasopharyngeal, "TubeNasopharyngeal");
            this.TubeNasopharyngeal.Name = "TubeNasopharyngeal";
            this.TubeNasopharyngeal.UseVisualStyleBackColor = true;
            this.TubeNasopharyngeal.Click += new EventHandler(this.Tube_Click);
            // 
            // TubeOropharyngealLabel
            // 
            resources.ApplyResources(this.TubeOropharyngealLabel, "TubeOropharyngealLabel");
            this.TubeOropharyngealLabel.Name = "TubeOropharyngealLabel";
            // 
            // TubeOropharyngeal
            // 
            resources.ApplyResources(this.TubeOropharyngeal, "TubeOropharyngeal");
            this.TubeOropharyngeal.Name = "TubeOropharyngeal";
            this.TubeOropharyngeal.UseVisualStyleBackColor = true;
            this.TubeOropharyngeal.Click += new EventHandler(this.Tube_Click);
            // 
            // TubeLMAFastrachLabel
            // 
            resources.ApplyResources(this.TubeLMAFastrachLabel, "TubeLMAFastrachLabel");
            this.TubeLMAFastrachLabel.Name = "TubeLMAFastrachLabel";
            // 
            // TubeLMAFastrach
            // 
            resources.ApplyResources(this.TubeLMAFastrach, "TubeLMAFastrach");
            this.TubeLMAFastrach.Name = "TubeLMAFastrach";
            this.TubeLMAFastrach.UseVisualStyleBackColor = true;
            this.TubeLMAFastrach.Click += new EventHandler(this.Tube_Click);
            // 
            // TubeLMALabel
            // 
            resources.ApplyResources(this.TubeLMALabel, "TubeLMALabel");
            this.TubeLMALabel.Name = "TubeLMALabel";
            // 
            // TubeEndotracheal
            // 
            resources.ApplyResources(this.TubeEndotracheal, "TubeEndotracheal");
            this.TubeEndotracheal.ForeColor = System.Drawing.Color.Crimson;
            this.TubeEndotracheal.Name = "TubeEndotracheal";
            this.TubeEndotracheal.UseVisualStyleBackColor = true;
            this.TubeEndotracheal.Click += new EventHandler(this.Tube_Click);
            // 
            // TubeLMA
            // 
            resources.ApplyResources(this.TubeLMA, "TubeLMA");
            this.TubeLMA.ForeColor = System.Drawing.Color.Crimson;
            this.TubeLMA.Name = "TubeLMA";
            this.TubeLMA.UseVisualStyleBackColor = true;
            this.TubeLMA.Click += new EventHandler(this.Tube_Click);
            // 
            // TubeEndotrachealLabel
            // 
            resources.ApplyResources(this.TubeEndotrachealLabel, "TubeEndotrachealLabel");
            this.TubeEndotrachealLabel.Name = "TubeEndotrachealLabel";
            // 
            // SelectTubeLabel
            // 
            resources.ApplyResources(this.SelectTubeLabel, "SelectTubeLabel");
            this.SelectTubeLabel.Name = "SelectTubeLabel";
            // 
            // CancelCloseButton
            // 
            resources.ApplyResources(this.CancelCloseButton, "CancelCloseButton");
            this.CancelCloseButton.DialogResult = DialogResult.Cancel;
            this.CancelCloseButton.Name = "CancelCloseButton";
            this.CancelCloseButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // TubeNoTube
            // 
            resources.ApplyResources(this.TubeNoTube, "TubeNoTube");
            this.TubeNoTube.ForeColor = System.Drawing.Color.Crimson;
            this.TubeNoTube.Name = "TubeNoTube";
            this.TubeNoTube.UseVisualStyleBackColor = true;
            this.TubeNoTube.Click += new EventHandler(this.Tube_Click);
            // 
            // TubeNoTubeLabel
            // 
            resources.ApplyResources(this.TubeNoTubeLabel, "TubeNoTubeLabel");
            this.TubeNoTubeLabel.Name = "TubeNoTubeLabel";
            // 
            // RemoveButton
            // 
            resources.ApplyResources(this.RemoveButton, "RemoveButton");
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new EventHandler(this.RemoveButton_Click);
            // 
            // TubeCrico
            // 
            resources.ApplyResources(this.TubeCrico, "TubeCrico");
            this.TubeCrico.Name = "TubeCrico";
            this.TubeCrico.UseVisualStyleBackColor = true;
            this.TubeCrico.Click += new EventHandler(this.Tube_Click);
            // 
            // TubeSurgicalCricoLabel
            // 
            resources.ApplyResources(this.TubeSurgicalCricoLabel, "TubeSurgicalCricoLabel");
            this.TubeSurgicalCricoLabel.Name = "TubeSurgicalCricoLabel";
            // 
            // TubeNeedleCricoLabel
            // 
            resources.ApplyResources(this.TubeNeedleCricoLabel, "TubeNeedleCricoLabel");
            this.TubeNeedleCricoLabel.Name = "TubeNeedleCricoLabel";
            // 
            // TubeNasogastric
            // 
            resources.ApplyResources(this.TubeNasogastric, "TubeNasogastric");
            this.TubeNasogastric.Name = "TubeNasogastric";
            this.TubeNasogastric.UseVisualStyleBackColor = true;
            this.TubeNasogastric.Click += new EventHandler(this.Tube_Click);
            // 
            // TubeNasogastricLabel
            // 
            resources.ApplyResources(this.TubeNasogastricLabel, "TubeNasogastricLabel");
            this.TubeNasogastricLabel.Name = "TubeNasogastricLabel";
            // 
            // TubeOrogastricLabel
            // 
            resources.ApplyResources(this.TubeOrogastricLabel, "TubeOrogastricLabel");
            this.TubeOrogastricLabel.Name = "TubeOrogastricLabel";
            // 
            // IntubationDialog
            // 
            this.AcceptButton = this.OKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.CancelCloseButton;
            this.Controls.Add(this.TubeOrogastricLabel);
            this.Controls.Add(this.TubeNasogastricLabel);
            this.Controls.Add(this.TubeNeedleCricoLabel);
            this.Controls.Add(this.TubeSurgicalCricoLabel);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.CancelCloseButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.TubeCombitube);
            this.Controls.Add(this.TubeCombitubeLabel);
            this.Controls.Add(this.TubeNasopharyngealLabel);
            this.Controls.Add(this.TubeNasopharyngeal);
            this.Controls.Add(this.TubeOropharyngealLabel);
            this.Controls.Add(this.TubeOropharyngeal);
            this.Controls.Add(this.TubeLMAFastrachLabel);
            this.Controls.Add(this.TubeLMAFastrach);
            this.Controls.Add(this.TubeLMALabel);
            this.Controls.Add(this.TubeEndotracheal);
            this.Controls.Add(this.TubeLMA);
            this.Controls.Add(this.TubeEndotrachealLabel);
            this.Controls.Add(this.SelectTubeLabel);
            this.Controls.Add(this.TubeNoTube);
            this.Controls.Add(this.TubeNoTubeLabel);
            this.Controls.Add(this.TubeCrico);
            this.Controls.Add(this.TubeNasogastric);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "IntubationDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.FormClosing += new FormClosingEventHandler(this.IntubationDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Members
        /// <summary>
        /// Starts as Extubated, but the constructor always replaces it with its argument.
        /// </summary>
        Intubation intubation = Intubation.Extubated;
        /// <summary>
        /// Is not assigned in InitializeComponent, so Dispose finds it null.
        /// </summary>
        private IContainer components;
        private RadioButton TubeCombitube;
        private Label TubeCombitubeLabel;
        private Label TubeNasopharyngealLabel;
        private RadioButton TubeNasopharyngeal;
        private Label TubeOropharyngealLabel;
        private RadioButton TubeOropharyngeal;
        private Label TubeLMAFastrachLabel;
        private RadioButton TubeLMAFastrach;
        private Label TubeLMALabel;
        private RadioButton TubeEndotracheal;
        private RadioButton TubeLMA;
        private Label TubeEndotrachealLabel;
        private Label SelectTubeLabel;
        private Button CancelCloseButton;
        private Button OKButton;
        private RadioButton TubeNoTube;
        private Label TubeNoTubeLabel;
        private Button RemoveButton;
        /// <summary>
        /// Stands for both crico kinds on screen. updateStatus turns it into SurgicalCrico only.
        /// </summary>
        private RadioButton TubeCrico;
        private Label TubeSurgicalCricoLabel;
        private Label TubeNeedleCricoLabel;
        /// <summary>
        /// Stands for both gastric kinds on screen. updateStatus turns it into Nasogastric only.
        /// </summary>
        private RadioButton TubeNasogastric;
        private Label TubeNasogastricLabel;
        private Label TubeOrogastricLabel;
        #endregion
    }
}

/*
 * Shows a live patient-status list by mirroring server parameters (GCS total and its eye, verbal
 * and motor parts, pain, convulsions, NIH score) and turning each into a colored
 * PatientStatusObject. On Load, SetupParameters creates the mirrors, hooks one change handler per
 * group, and runs each handler once so every PS_* field exists. It then sets initialized and
 * draws. Each handler replaces its PS_* objects and calls UpdatePatientStatus, which builds a
 * throwaway two-level tree, merges matching branches, collects the shown items by color, and
 * refills the tree view with red items first, then orange, then green.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NetParamLibCS;
using NetClientLib;
using System.Collections.Generic;

using SapsCommonResources;

using Translator = SapsCommonResources.Translator;
using ObsaVex;

namespace ElteNo {
    public partial class PatientStatus : Lleap.Ui.Base.Bases.UserControls.LleapBaseWinFormsUserControl
    {
        /// <summary>
        /// Name of the server parameter list that all mirrors below are created from.
        /// </summary>
        public static string ParameterListName = SessionManager.GetApplicationParameterListName("CL");

        private ParameterVariableDouble gcs;
        private ParameterVariableInteger gcsEyeResponse;
        private ParameterVariableInteger gcsVerbalResponse;
        private ParameterVariableInteger gcsMotorResponse;
        private ParameterVariableEnum gcsEyeResponseText;
        private ParameterVariableEnum gcsVerbalResponseText;
        private ParameterVariableEnum gcsMotorResponseText;
        private ParameterVariableDouble pain;
        private ParameterVariableEnum convulsions;
        private ParameterVariableInteger nihScore;
        private ParameterVariableInteger nihScoreShowYesNo;
        private PatientStatusObject PS_gcs;
        private PatientStatusObject PS_gcsEyes;
        private PatientStatusObject PS_gcsVerbal;
        private PatientStatusObject PS_gcsMotor;
        private PatientStatusObject PS_pain;
        private PatientStatusObject PS_convulsions;
        private PatientStatusObject PS_nihScore;
        /// <summary>
        /// Stays false until every PS_* field has been built, so the early handler calls in
        /// SetupParameters cannot reach UpdatePatientStatus with a null object.
        /// </summary>
        private bool initialized = false;

        /// <summary>
        /// Severity colors. They are compared by value in MakeColorList, so nodes are grouped by
        /// these exact ARGB values.
        /// </summary>
        private Color GREEN = Color.FromArgb(148, 251, 137);
        private Color ORANGE = Color.FromArgb(255, 186, 69);
        private Color RED = Color.FromArgb(255, 83, 83);

        public PatientStatus() {
            InitializeComponent();
            // Hands the tree view to the base control's generic event registration.
            GenericEventRegister(this.PatientStatus_treeView);
        }

        public void SetupParameters() {
            ParameterMaker pm = ParameterMaker.sGet();

            gcs = (ParameterVariableDouble)pm.createServerMirrorParameter(ParameterListName, "gcs");
            gcs.AddValueListener(gcsChanged);
            gcsEyeResponseText = (ParameterVariableEnum)pm.createServerMirrorParameter(ParameterListName, "eyeResponseString");
            gcsVerbalResponseText = (ParameterVariableEnum)pm.createServerMirrorParameter(ParameterListName, "verbalResponseString");
            gcsMotorResponseText = (ParameterVariableEnum)pm.createServerMirrorParameter(ParameterListName, "motorResponseString");
            gcsEyeResponse = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "eyeResponse");
            gcsEyeResponse.AddValueListener(gcsChanged);
            gcsVerbalResponse = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "verbalResponse");
            gcsVerbalResponse.AddValueListener(gcsChanged);
            gcsMotorResponse = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "motorResponse");
            gcsMotorResponse.AddValueListener(gcsChanged);
            // Called only after all seven GCS mirrors exist, because gcsChanged reads every one of
            // them; it fills PS_gcs and its three part objects before any drawing can happen.
            gcsChanged(null, null);

            pain = (ParameterVariableDouble)pm.createServerMirrorParameter(ParameterListName, "pain");
            pain.AddValueListener(painChanged);
            painChanged(null, null);

            convulsions = (ParameterVariableEnum)pm.createServerMirrorParameter(ParameterListName, "fitting");
            convulsions.AddValueListener(convulsionsChanged);
            convulsionsChanged(null, null);

            nihScore = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "nihScore");
            nihScore.AddValueListener(nihScoreChanged);
            nihScoreShowYesNo = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "nihScoreShowYesNo");
            nihScoreShowYesNo.AddValueListener(nihScoreShowYesNoChanged);
            nihScoreChanged(null, null);

            // Setting the tree view's behaviour here rather than in the designer means it runs
            // again each time the control is set up.
            this.PatientStatus_treeView.Enabled = true;
            this.PatientStatus_treeView.Scrollable = true;
            this.PatientStatus_treeView.TabStop = false;
            this.PatientStatus_treeView.HideSelection = true;
            this.PatientStatus_treeView.LabelEdit = false;

            // Adds the Win32 TVS_NOHSCROLL style to the tree view's window style so it never shows
            // a horizontal scroll bar; reading Handle forces the native window to exist first.
            const int GWL_STYLE = -16;
            const int TVS_NOHSCROLL = 0x8000;
            int styles = NativeMethods.GetWindowLong(PatientStatus_treeView.Handle, GWL_STYLE);
            styles = styles | TVS_NOHSCROLL;
            NativeMethods.SetWindowLong(PatientStatus_treeView.Handle, GWL_STYLE, styles);

            // Set only after every handler above has run, which guarantees all PS_* fields are
            // non-null for UpdatePatientStatus.
            initialized = true;
            UpdatePatientStatus(null, null);
        }

        private void PatientStatus_Load(object sender, EventArgs e) {
            SetupParameters();
        }

        /// <summary>
        /// Rebuilds the whole view from the current PS_* objects on every change, so the tree never
        /// keeps stale nodes.
        /// </summary>
        private void UpdatePatientStatus(object sender, EventArgs args) {
            if (!initialized)
                return;

            PatientStatusObject ps_root = new PatientStatusObject("root");
            PatientStatusObject ps_consciousness = new PatientStatusObject("GCS");
            // A hidden NIH score is left out of the tree entirely, so it cannot join the merge
            // check or the color lists.
            if(PS_nihScore.IsVisible)
                ps_root.next.Add(PS_nihScore);
            ps_root.next.Add(PS_pain);
            ps_root.next.Add(PS_convulsions);
            ps_root.next.Add(ps_consciousness);
            ps_consciousness.next.Add(PS_gcs);
            ps_consciousness.next.Add(PS_gcsEyes);
            ps_consciousness.next.Add(PS_gcsVerbal);
            ps_consciousness.next.Add(PS_gcsMotor);


            // MergeBranches makes every child visible while comparing. If all four GCS items had
            // the same value and color, the GCS group would take that value and hide them, showing
            // one line in their place. Group nodes start with an empty value, so they are skipped
            // unless merged.
            ps_root.MergeBranches();
            
            List<PatientStatusObject> green = new List<PatientStatusObject>();
            MakeColorList(green, ps_root, GREEN);
            List<PatientStatusObject> orange = new List<PatientStatusObject>();
            MakeColorList(orange, ps_root, ORANGE);
            List<PatientStatusObject> red = new List<PatientStatusObject>();
            MakeColorList(red, ps_root, RED);

            // The view is flat: AddNode only adds top-level nodes, in order red, orange, green, so
            // the most severe items are listed first.
            PatientStatus_treeView.Nodes.Clear();
            PatientStatus_treeView.BeginUpdate();
            foreach(PatientStatusObject ps in red)
                AddNode(ps, RED);
            foreach(PatientStatusObject ps in orange)
                AddNode(ps, ORANGE);
            foreach(PatientStatusObject ps in green)
                AddNode(ps, GREEN);
            PatientStatus_treeView.EndUpdate();
            PatientStatus_treeView.ShowNodeToolTips = true;
        }

        #region node building
        /// <summary>
        /// Walks the tree depth-first and appends each visible node with a non-empty value whose
        /// color equals aColor. Green nodes are kept only if their type is NotDefined, Pain or
        /// NihScore, so a green GCS is hidden while a green Convulsions "NO" or pain "0" is shown.
        /// </summary>
        private void MakeColorList(List<PatientStatusObject> list, PatientStatusObject root, Color aColor) {
            if(root.IsVisible) {
                if((root.severityColor != GREEN || root.eventType == PatientStatusItems.NotDefined || root.eventType == PatientStatusItems.Pain || root.eventType == PatientStatusItems.NihScore)//don't show green items unless they are undefined, pain or NIH score
                    && root.eventValue.Length > 0) {
                    if(root.severityColor == aColor) {
                        list.Add(root);
                    }
                }
            }
            foreach(PatientStatusObject ps in root.next)
                MakeColorList(list, ps, aColor);
        }

        /// <summary>
        /// Normalises values that start with a digit. For example "4 Spontaneous" becomes "4 " plus
        /// the translated text, and "015" becomes "15". If parsing fails, as with "3.5", the
        /// exception is swallowed and the raw value is kept.
        /// </summary>
        private void AddNode(PatientStatusObject root, Color aColor) {
            string value = root.eventValue;
            if(value.Length > 0 && Char.IsDigit(value[0])) {
                try{
                    if(value.Contains(" ")) {
                        value = int.Parse(value.Substring(0, value.IndexOf(' '))) + " " + Translator.gettextTranslate(value.Substring(value.IndexOf(' ')+1));
                    }
                    else
                        value = int.Parse(value).ToString() + "";
                }catch(Exception) { }
            }


            // Node text is the translated name, a colon, the translated value, and the translated
            // unit only when one is set. Every object here is built with an empty unit.
            TreeNode node = new TreeNode(Translator.gettextTranslate(root.eventName) + ": " + Translator.gettextTranslate(value) + ((root.eventUnit!=null&&root.eventUnit.Length>0)?" "+Translator.gettextTranslate(root.eventUnit):""));
            node.ForeColor = root.severityColor;
            // Uses the control's BackColor so new nodes match the color set through the override
            // below.
            node.BackColor = BackColor;
            node.ToolTipText = node.Text;
            PatientStatus_treeView.Nodes.Add(node);
            node.Expand();
        }
        #endregion

        #region parameter handling
        /// <summary>
        /// Shared listener for the total and the three response parameters. All four objects get
        /// the total's color and timestamp. For example, a total of 15 or 14 is green, 10 is
        /// orange, and 6 or below is red; values above 15 also fall through to red.
        /// </summary>
        private void gcsChanged(object sender, EventArgs args) {
            var value = "";
            var gcsColor = GREEN;
            value = gcs.paramValue.ToString("N0");
            if(gcs.paramValue <= 15 && gcs.paramValue >= 14)
                gcsColor = GREEN;
            else if(gcs.paramValue < 14 && gcs.paramValue > 6)
                gcsColor = ORANGE;
            else
                gcsColor = RED;
            PS_gcs = new PatientStatusObject("GCS", value, "", DateTime.Now.Ticks, gcsColor, PatientStatusItems.Consciousness);

            // Value is the response number, a space, then the name the enum parameter maps to that
            // number; AddNode later splits it at the first space.
            value = gcsEyeResponse.paramValue.ToString() + " " + gcsEyeResponseText.GetNameByIntValue(gcsEyeResponse.paramValue);
            PS_gcsEyes = new PatientStatusObject(" - Eyes", value, "", PS_gcs.timeStamp, gcsColor, PatientStatusItems.Consciousness);

            value = gcsVerbalResponse.paramValue.ToString() + " " + gcsVerbalResponseText.GetNameByIntValue(gcsVerbalResponse.paramValue);
            PS_gcsVerbal = new PatientStatusObject(" - Verbal", value, "", PS_gcs.timeStamp, gcsColor, PatientStatusItems.Consciousness);


            value = gcsMotorResponse.paramValue.ToString() + " " + gcsMotorResponseText.GetNameByIntValue(gcsMotorResponse.paramValue);
            PS_gcsMotor = new PatientStatusObject(" - Motor", value, "", PS_gcs.timeStamp, gcsColor, PatientStatusItems.Consciousness);

            UpdatePatientStatus(null, null);
        }

        private void painChanged(object sender, EventArgs args) {
            // Scales the parameter by 10 and adds 0.5 before truncating, which rounds half up for
            // non-negative input. For example, 0.1 gives 1 (green), 0.34 gives 3 (orange) and 0.56
            // gives 6 (red).
            int painVal = (int)(10 * pain.paramValue + 0.5);
            string value = painVal.ToString();
            var painColor = GREEN;
            if(painVal <= 1)
                painColor = GREEN;
            else if(painVal <= 5)
                painColor = ORANGE;
            else
                painColor = RED;

            PS_pain = new PatientStatusObject("Pain, VAS", value, "", DateTime.Now.Ticks, painColor, PatientStatusItems.Pain);

            UpdatePatientStatus(null, null);
        }

        private void convulsionsChanged(object sender, EventArgs args) {
            string value;
            var convulsionsColor = GREEN;

            if(convulsions.paramValue > 0) {
                value = "YES";
                convulsionsColor = ORANGE;
            } else {
                value = "NO";
            }

            // Built without a type, so it stays NotDefined and MakeColorList shows it even when
            // green.
            PS_convulsions = new PatientStatusObject("Convulsions", value, "", DateTime.Now.Ticks, convulsionsColor);

            UpdatePatientStatus(null, null);
        }

        protected void nihScoreChanged(object sender, EventArgs e) {
            var score = nihScore.paramValue;
            Color color;

            // For example, a score of 0 is green, 1 to 4 is orange, and 5 or more is red.
            if(score > 4) {
                color = RED;
            } else if(score > 0) {
                color = ORANGE;
            } else {
                color = GREEN;
            }

            PS_nihScore = new PatientStatusObject("NIH", score.ToString(), "", DateTime.Now.Ticks, color, PatientStatusItems.NihScore);

            // Show the NIH score only when showYesNo is 1
            PS_nihScore.IsVisible = nihScoreShowYesNo.paramValue == 1;

            UpdatePatientStatus(null, null);
        }

        /// <summary>
        /// A change to the show flag rebuilds the NIH object so its visibility is recomputed from
        /// the current score.
        /// </summary>
        protected void nihScoreShowYesNoChanged(object sender, EventArgs e) {
            nihScoreChanged(sender, e);
        }
        #endregion

        #region eventhandling
        private void AfterSelect(object sender, TreeViewEventArgs e) {
            // Clearing the selection right after a select keeps any node from staying highlighted.
            PatientStatus_treeView.SelectedNode = null; //avoid highlight
        }
        #endregion

        #region GUI things
        /// <summary>
        /// treeview does not inherit backcolor of parent, this overrides to set treeview color as well
        /// </summary>
        public override Color BackColor {
            // The getter returns the base value, which the setter below updates last.
            get {
                return base.BackColor;
            }
            set {
                // Pushes the color to the tree view and to all existing nodes, since neither picks
                // up the parent's color by themselves.
                PatientStatus_treeView.BackColor = value;
                foreach(TreeNode node in PatientStatus_treeView.Nodes) {
                    node.BackColor = value;
                }
                base.BackColor = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// One status line, or a group of lines, in the tree that UpdatePatientStatus builds; next
    /// holds the children.
    /// </summary>
    class PatientStatusObject : IComparable {
        public string eventName;
        public string eventValue;
        public string eventUnit;
        public long timeStamp;
        public Color severityColor;
        public List<PatientStatusObject> next;
        public bool IsVisible;
        public PatientStatusItems eventType = PatientStatusItems.NotDefined;

        /// <summary>
        /// Group constructor. Its value is empty and its color and timestamp keep their defaults
        /// until MergeBranches fills them.
        /// </summary>
        public PatientStatusObject(string name) {
            this.eventName = name;
            this.eventValue = "";
            this.next = new List<PatientStatusObject>();
            this.IsVisible = true;
        }

        public PatientStatusObject(string name, string value, string unit, long time, Color severity) {
            this.eventName = name;
            this.eventValue = value;
            this.eventUnit = unit;
            this.timeStamp = time;
            this.severityColor = severity;
            this.next = new List<PatientStatusObject>();
            this.IsVisible = true;
        }

        public PatientStatusObject(string name, string value, string unit, long time, Color severity, PatientStatusItems type) {
            this.eventType = type;
            this.eventName = name;
            this.eventValue = value;
            this.eventUnit = unit;
            this.timeStamp = time;
            this.severityColor = severity;
            this.next = new List<PatientStatusObject>();
            this.IsVisible = true;
        }

        /// <summary>
        /// Equality depends only on eventName; value, color and timestamp are ignored.
        /// </summary>
        public override bool Equals(object obj) {
            PatientStatusObject objAsPatStatObject = obj as PatientStatusObject;
            if(objAsPatStatObject == null)
                return false;

            return this.eventName == (objAsPatStatObject).eventName;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Orders by timestamp, oldest first.
        /// </summary>
        public int CompareTo(object obj) {
            PatientStatusObject objAsPatStatObject = obj as PatientStatusObject;
            if(objAsPatStatObject.timeStamp == this.timeStamp)
                return 0;
            else if(objAsPatStatObject.timeStamp > this.timeStamp)
                return -1;
            else
                return 1;
        }

        /// <summary>
        /// merge branches with leaves if they have the same content but different timestamp
        /// </summary>
        /// <returns>true if merged</returns>
        public bool MergeBranches() {
            // Merges bottom-up, so a child group is already merged before this node compares its
            // children.
            foreach(PatientStatusObject ps in next) {
                ps.MergeBranches();
            }
            if(next.Count <=1)
                return false;
            PatientStatusObject first = next[0];
            // Starts at the smallest long so any child timestamp replaces it; the merged node
            // takes the newest one.
            long maxTime = Int64.MinValue;
            foreach(PatientStatusObject ps in next) {
                // Re-shows each child as it is checked, so on a mismatch the children checked so
                // far end up visible.
                ps.IsVisible = true;
                if(! (first.severityColor == ps.severityColor && first.eventValue == ps.eventValue))
                    return false;
                if(ps.timeStamp > maxTime)
                    maxTime = ps.timeStamp;
            }
            foreach(PatientStatusObject ps in next) {
                // Reached only when all children match first's color and value; the children are
                // hidden so only this node shows the shared value.
                ps.IsVisible = false;
            }
            this.eventValue = first.eventValue;
            this.severityColor = first.severityColor;
            this.timeStamp = maxTime;
            
            return true;
        }
    }
}

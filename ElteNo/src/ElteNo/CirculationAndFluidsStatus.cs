/*
 * Shows the simulated patient's circulation and fluid status in one composite panel: a WPF
 * Circulation view on the left, a WPF Fluids view at the top right, and a text tree of bleeding
 * and urine-flow entries below it. SetupParameters runs from the Load event. It creates server
 * mirror parameters and attaches listeners to them. Each listener either writes straight into a
 * WPF view (pulses, secretions, heart rate) or rebuilds a PatientStatusObject kept in
 * PS_urineFlowType or PS_bleeding and then asks UpdatePatientStatus to rebuild the whole tree,
 * grouped by severity color. The shared parameterMap lets one handler serve many parameters by
 * looking up, by parameter name, what each one drives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using ElteNoWPF;
using NetClientLib;
using static Zalrevel.ScenarioFileLib.Enumerations;
using In = Zalrevel.ManikinCapabilitiesLib.Enumerations;
using LUtil = ObsaVex;
using MCH = Zalrevel.ManikinCapabilitiesHelper;
using NPLib = NetParamLibCS;

namespace ElteNo
{
    public class CirculationAndFluidsStatus : GenericUserControl
    {
        /// <summary>
        /// Severity colors for status entries. MakeColorList compares entries against these exact
        /// values, and UpdatePatientStatus lists red first, then orange, green and blue, so
        /// changing one value moves entries between groups.
        /// </summary>
        private readonly Color BLUE = Color.FromArgb(117, 192, 231);
        private readonly Color GREEN = Color.FromArgb(148, 251, 137);
        private readonly Color ORANGE = Color.FromArgb(255, 186, 69);
        private readonly Color RED = Color.FromArgb(255, 83, 83);

        /// <summary>
        /// Win32 style index and tree-view style bit; SetupParameters ORs the bit into the tree's
        /// window style so the tree view never shows a horizontal scroll bar.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int TVS_NOHSCROLL = 0x8000;

        #region Variables

        /// <summary>
        /// WPF views hosted through ElementHost; listeners write pulse strengths and heart rate
        /// into circulation and secretion flags into fluids.
        /// </summary>
        private Circulation circulation = new Circulation();
        private Fluids fluids = new Fluids();

        #endregion

        #region Initialization and Cleanup

        public CirculationAndFluidsStatus(Form parent) : base(parent)
        {
            InitializeComponent();

            // Each WPF view fills its rounded panel, and the 3-pixel padding keeps the hosted
            // content off the panel's border.
            ElementHost bodyHost = new ElementHost();
            bodyHost.Child = circulation;
            bodyHost.Dock = DockStyle.Fill;
            bodyRoundedPanel.Padding = new Padding(3);
            bodyRoundedPanel.Controls.Add(bodyHost);

            ElementHost headHost = new ElementHost();
            headHost.Child = fluids;
            headHost.Dock = DockStyle.Fill;
            headRoundedPanel.Padding = new Padding(3);
            headRoundedPanel.Controls.Add(headHost);

            GenericEventRegister(patientStatusTreeView);
        }
        #endregion
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private TreeView patientStatusTreeView;
        protected internal RoundedPanel headRoundedPanel;
        protected internal RoundedPanel bodyRoundedPanel;

        /// <summary>
        /// Splits topExtensionPanel into a left column of 40% of the width for the body panel and a
        /// right column cut at the golden ratio, with the head panel on top and the tree below,
        /// keeping 3 pixels between them. For 351x194, hrefw = 140 and href = 119, so the body is
        /// 137 wide, the head panel is 208x116 at (143,0) and the tree is 208x72 at (143,122). The
        /// body panel's height is left to its top/bottom anchors.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The null checks cover resizes that arrive before the child controls have been
            // created.
            if (topExtensionPanel != null)
            {
                int w = topExtensionPanel.Width;
                int h = topExtensionPanel.Height;
                int spacing = 3;

                int hrefw = (int)(w * 0.4);
                int href = (int)(h * 0.61803399);

                this.SuspendLayout();
                if (bodyRoundedPanel != null)
                {
                    bodyRoundedPanel.Width = (hrefw - spacing);
                }
                if (headRoundedPanel != null)
                {
                    headRoundedPanel.Width = w - hrefw - spacing;
                    headRoundedPanel.Height = href - spacing;
                    headRoundedPanel.Location = new Point(hrefw + spacing, 0);
                }
                if (patientStatusTreeView != null)
                {
                    patientStatusTreeView.Width = w - hrefw - spacing;
                    patientStatusTreeView.Height = (h - href - spacing);
                    patientStatusTreeView.Location = new Point(hrefw + spacing, href + spacing);
                }
                this.ResumeLayout();
            }
        }
        /// <summary>
        /// Mirrors a server parameter from the PatientStatus list, subscribes onChanged to its
        /// value changes, stores the items it drives in parameterMap under its name, and calls
        /// onChanged once right away so the view shows the current value without waiting for a
        /// change. Remove before Add replaces any earlier entry for the same name instead of
        /// throwing on a duplicate key.
        /// </summary>
        private NPLib.ParameterVariableInteger AddInteger(string name, EventHandler onChanged, params object[] items)
        {
            NPLib.ParameterVariableInteger parameter = (NPLib.ParameterVariableInteger)ParameterMaker.sGet().
                    createServerMirrorParameter(PatientStatus.ParameterListName, name, NPLib.ParameterType.PNT_DOUBLE);

            parameter.AddValueListener(onChanged.Invoke);

            parameterMap.Remove(name);
            parameterMap.Add(name, items);

            onChanged(parameter, EventArgs.Empty);

            return parameter;
        }


        /// <summary>
        /// Same steps as AddInteger but for enum parameters, whose value is an index into the
        /// enum's names; used for pulses and urine flow.
        /// </summary>
        private NPLib.ParameterVariableEnum AddEnum(string name, EventHandler onChanged, params object[] items)
        {
            NPLib.ParameterVariableEnum parameter = (NPLib.ParameterVariableEnum)ParameterMaker.sGet().
                    createServerMirrorParameter(PatientStatus.ParameterListName, name, NPLib.ParameterType.PNT_DOUBLE);

            parameter.AddValueListener(onChanged.Invoke);

            parameterMap.Remove(name);
            parameterMap.Add(name, items);

            onChanged(parameter, EventArgs.Empty);

            return parameter;
        }

        /// <summary>
        /// Sets every secretion type mapped to this parameter: a value of exactly 1 sets it true,
        /// and any other value sets it false. For secretionEars, a value of 1 turns on both
        /// BLOOD_RIGHT_EAR and BLOOD_LEFT_EAR.
        /// </summary>
        private void SecretionsChanged(object sender, EventArgs args)
        {
            NPLib.ParameterVariableInteger param = sender as NPLib.ParameterVariableInteger;

            foreach (object fluidType in parameterMap[param.Name])
                fluids[(Fluids.SecretionType)fluidType] = (param.paramValue == 1);
        }

        /// <summary>
        /// Casts the enum index straight to PulseStrengthType, so the parameter's enum order must
        /// match that type's members; all pulse sites mapped to the parameter get the same
        /// strength.
        /// </summary>
        private void PulseChanged(object sender, EventArgs args)
        {
            NPLib.ParameterVariableEnum param = sender as NPLib.ParameterVariableEnum;

            foreach (object pulseType in parameterMap[param.Name])
                circulation[(Circulation.PulseType)pulseType] = (Circulation.PulseStrengthType)param.paramValue;
        }

        /// <summary>
        /// Rebuilds the urine-flow entry from the translated name of the current flow value plus
        /// the bag volume rounded to a multiple of 5 ml. For example, 123 ml gives 24.6, which
        /// rounds to 25 and shows as 125. Math.Round sends halves to the even number, so 62.5 gives
        /// 12.5, then 12, then 60. The handler reads bagUrineVolume, which is why SetupParameters
        /// creates that parameter before registering urineFlowType, whose registration calls this
        /// handler at once.
        /// </summary>
        private void UrineFlowChanged(object sender, EventArgs args)
        {
            NPLib.ParameterVariableEnum param = sender as NPLib.ParameterVariableEnum;
            List<string> stringList = new List<string>(param.GetEnumNames());
            string value = stringList[param.paramValue];

            int bagUrineValue = (int)(Math.Round(bagUrineVolume.paramValue / 5) * 5);
            string extraStr = ". " + bagUrineValue.ToString() + " " + SapsCommonResources.Translator.gettextTranslate("mlInBag");
            // The entry is always BLUE, so it always lands in the last group of the tree.
            PS_urineFlowType = new PatientStatusObject("Urine flow", SapsCommonResources.Translator.gettextTranslate(value) + extraStr, "", DateTime.Now.Ticks, BLUE);

            UpdatePatientStatus(null, null);
        }

        /// <summary>
        /// A bag-volume change re-runs the urine-flow handler with urineFlowType as sender, so the
        /// entry always combines both current values; this relies on urineFlowType having been
        /// assigned.
        /// </summary>
        private void BagUrineVolumeChanged(object sender, EventArgs args)
        {
            UrineFlowChanged(urineFlowType, args);
        }

        private NPLib.ParameterVariableDouble bagUrineVolume;
        private NPLib.ParameterVariableDouble heartRate;
        private NPLib.ParameterVariableEnum urineFlowType;
        /// <summary>
        /// For pulse and secretion parameters, holds the enum members the parameter drives; for
        /// bleeding parameters, holds the shared four-item array stored under both the type and
        /// rate names.
        /// </summary>
        private Dictionary<string, object[]> parameterMap = new Dictionary<string, object[]>();
        private PatientStatusObject PS_urineFlowType = new PatientStatusObject("");
        /// <summary>
        /// Current entry for each bleeding site, keyed by the type parameter's name;
        /// UpdatePatientStatus lists its values under the Bleeding branch.
        /// </summary>
        Dictionary<string, PatientStatusObject> PS_bleeding = new Dictionary<string, PatientStatusObject>();

        /// <summary>
        /// For one body site, mirrors the prefix+"Type" enum and prefix+"RateResult" double
        /// parameters, and both call BleedingChanged. The same array is stored in parameterMap
        /// under both names, so whichever one fires, the handler finds the type, rate, label and
        /// enum names. For example, "headBleeding" registers "headBleedingType" and
        /// "headBleedingRateResult". The site's entry is then built once right away.
        /// </summary>
        private void AddBleeding(string prefix, string text)
        {
            NPLib.ParameterVariableEnum bleedingType = (NPLib.ParameterVariableEnum)ParameterMaker.sGet().
                createServerMirrorParameter(PatientStatus.ParameterListName, prefix + "Type", NPLib.ParameterType.PNT_DOUBLE);

            NPLib.ParameterVariableDouble bleedingRate = (NPLib.ParameterVariableDouble)ParameterMaker.sGet().
                createServerMirrorParameter(PatientStatus.ParameterListName, prefix + "RateResult", NPLib.ParameterType.PNT_DOUBLE);

            bleedingType.AddValueListener(BleedingChanged);
            bleedingRate.AddValueListener(BleedingChanged);

            PS_bleeding.Remove(bleedingType.Name);
            PS_bleeding.Add(bleedingType.Name, new PatientStatusObject(""));

            object[] list = new object[]{ bleedingType, bleedingRate, text, bleedingType.GetEnumNames() };
            parameterMap.Remove(bleedingType.Name);
            parameterMap.Add(bleedingType.Name, list);

            parameterMap.Remove(bleedingRate.Name);
            parameterMap.Add(bleedingRate.Name, list);

            BleedingChanged(bleedingType, EventArgs.Empty);
        }


        /// <summary>
        /// Maps a bleeding enum name to a short translated label and a color: arterial and all
        /// three internal kinds are red, venous is orange, and none is green. An unrecognized name
        /// gets an empty label and green.
        /// </summary>
        private void GetBleedingDisplayNameAndColor(string name, out string displayName, out Color color)
        {            
            if (name == "none")
            {
                displayName = SapsCommonResources.Translator.gettextTranslate("None");
                color = GREEN;
            }
            else if (name == "arterial")
            {
                displayName = SapsCommonResources.Translator.gettextTranslate("art.");
                color = RED;
            }
            else if (name == "venous")
            {
                displayName = SapsCommonResources.Translator.gettextTranslate("ven.");
                color = ORANGE;
            }
            else if (name == "internal")
            {
                displayName = SapsCommonResources.Translator.gettextTranslate("int.");
                color = RED;
            }
            else if (name == "internalVenous")
            {
                displayName = SapsCommonResources.Translator.gettextTranslate("int. ven.");
                color = RED;
            }
            else if (name == "internalArterial")
            {
                displayName = SapsCommonResources.Translator.gettextTranslate("int. art.");
                color = RED;
            }
            else
            {
                displayName = "";
                color = GREEN;
            }
        }

        /// <summary>
        /// Rebuilds one site's entry from both of its parameters. The sender is taken as the base
        /// Parameter type, so the type and rate parameters both work. The rate is divided by 60 and
        /// shown with no decimals in ml/min, so a rate of 300 reads "5". The label is the site text
        /// plus the type abbreviation, for example "Bleeding head art." in red.
        /// </summary>
        private void BleedingChanged(object sender, EventArgs args)
        {
            NPLib.Parameter param = sender as NPLib.Parameter;
            object[] list = parameterMap[param.Name];
            NPLib.ParameterVariableEnum bleedingType = list[0] as NPLib.ParameterVariableEnum;
            NPLib.ParameterVariableDouble bleedingRate = list[1] as NPLib.ParameterVariableDouble;
            string nameStr = list[2] as string;
            List<string> strList = list[3] as List<string>;
            double doubleValue = bleedingRate.paramValue / 60;
            string formatedString = doubleValue.ToString("N0");

            string bleedingNameStr;
            Color    bleedingColor;

            GetBleedingDisplayNameAndColor(strList[bleedingType.paramValue], out bleedingNameStr, out bleedingColor);

            PatientStatusObject pso = new PatientStatusObject(nameStr + " " + bleedingNameStr, formatedString,
                "ml/min", DateTime.Now.Ticks, bleedingColor);

            // Keyed by the type parameter's name even when the rate fired, so each site keeps
            // exactly one entry.
            PS_bleeding.Remove(bleedingType.Name);
            PS_bleeding.Add(bleedingType.Name, pso);

            UpdatePatientStatus(null, null);
        }

        /// <summary>
        /// Forwards the mirrored heart rate to the circulation view.
        /// </summary>
        private void HeartRateChanged(object sender, EventArgs args)
        {
            if (circulation != null)
                circulation.HeartRate = heartRate.paramValue;
        }

        #endregion

        #region GenericUserControl members

        /// <summary>
        /// Order matters here. The handlers called during registration only store entries, because
        /// UpdatePatientStatus returns at once until initialized is set, which happens last,
        /// followed by a single rebuild of the tree.
        /// </summary>
        public override void SetupParameters()
        {
            base.SetupParameters();

            // The manikin type decides below whether the fluids view is shown.
            In.ManikinNameEnum manikinName = LUtil.SessionManager.@get().ManikinType;

            bagUrineVolume = (NPLib.ParameterVariableDouble)ParameterMaker.sGet().
                createServerMirrorParameter(PatientStatus.ParameterListName, "bagUrineVolume", NPLib.ParameterType.PNT_DOUBLE);
            bagUrineVolume.AddValueListener(BagUrineVolumeChanged);

            urineFlowType = AddEnum("urineFlowType", UrineFlowChanged);

            // One secretion parameter can drive several sites; for example, secretionSweat
            // switches all four sweat regions together.
            AddInteger("secretionEars", SecretionsChanged, Fluids.SecretionType.BLOOD_RIGHT_EAR, Fluids.SecretionType.BLOOD_LEFT_EAR);
            AddInteger("secretionEyes", SecretionsChanged, Fluids.SecretionType.BLOOD_RIGHT_EYE, Fluids.SecretionType.BLOOD_LEFT_EYE);
            AddInteger("secretionNose", SecretionsChanged, Fluids.SecretionType.BLOOD_NOSE);
            AddInteger("secretionFroth", SecretionsChanged, Fluids.SecretionType.FROTH);
            AddInteger("secretionMouth", SecretionsChanged, Fluids.SecretionType.BLOOD_MOUTH);
            AddInteger("secretionSweat", SecretionsChanged, Fluids.SecretionType.SWEAT_FOREHEAD, Fluids.SecretionType.SWEAT_CHEST, Fluids.SecretionType.SWEAT_LOWER_ABDOMEN, Fluids.SecretionType.SWEAT_CORPUS);

            // Each pulse parameter sets the strength of one or two sites; for example, the neck
            // parameter sets both carotids.
            AddEnum("canFeelPulseNeckSimMan", PulseChanged, Circulation.PulseType.PULSE_TYPE_CAROTID_LEFT, Circulation.PulseType.PULSE_TYPE_CAROTID_RIGHT);
            AddEnum("canFeelPulseFemoralisSimMan", PulseChanged, Circulation.PulseType.PULSE_TYPE_FEMORALIS_LEFT, Circulation.PulseType.PULSE_TYPE_FEMORALIS_RIGHT);
            AddEnum("canFeelPulseFootRightSimMan", PulseChanged, Circulation.PulseType.PULSE_TYPE_DORSALIS_PEDIS_RIGHT_FOOT, Circulation.PulseType.PULSE_TYPE_POSTERIOR_TIBIALIS_RIGHT);
            AddEnum("canFeelPulseFootLeftSimMan", PulseChanged, Circulation.PulseType.PULSE_TYPE_DORSALIS_PEDIS_LEFT_FOOT, Circulation.PulseType.PULSE_TYPE_POSTERIOR_TIBIALIS_LEFT);
            AddEnum("canFeelPulsePoplieteaRightSimMan", PulseChanged, Circulation.PulseType.PULSE_TYPE_POPLITEAL_RIGHT);
            AddEnum("canFeelPulsePoplieteaLeftSimMan", PulseChanged, Circulation.PulseType.PULSE_TYPE_POPLITEAL_LEFT);
            AddEnum("canFeelPulseRadialisLeftSimMan", PulseChanged, Circulation.PulseType.PULSE_TYPE_RADIALIS_LEFT);
            AddEnum("canFeelPulseRadialisRightSimMan", PulseChanged, Circulation.PulseType.PULSE_TYPE_RADIALIS_RIGHT);
            AddEnum("canFeelPulseBrachialisSimMan", PulseChanged, Circulation.PulseType.PULSE_TYPE_BRACHIALIS);

            // The second argument is the untranslated label that BleedingChanged puts before the
            // type abbreviation.
            AddBleeding("thoraxBleeding", "Bleeding thorax");
            AddBleeding("neckBleeding", "Bleeding neck");
            AddBleeding("headBleeding", "Bleeding head");
            AddBleeding("upperArmBleeding", "Bleeding u. arm");
            AddBleeding("lowerArmBleeding", "Bleeding lo. arm");
            AddBleeding("handBleeding", "Bleeding hand");
            AddBleeding("pelvisBleeding", "Bleeding pelvis");
            AddBleeding("femurBleeding", "Bleeding femur");
            AddBleeding("lowerLegBleeding", "Bleeding lo. leg");
            AddBleeding("footBleeding", "Bleeding foot");
            AddBleeding("abdomenBleeding", "Bleeding abd.");
            AddBleeding("retroperitonealBleeding", "Bleeding retrop.");


            heartRate = (NPLib.ParameterVariableDouble)ParameterMaker.sGet().
                createServerMirrorParameter(PatientStatus.ParameterListName, "heartRate", NPLib.ParameterType.PNT_DOUBLE);
            heartRate.AddValueListener(HeartRateChanged);

            // The tree is display-only: no tab stop, no label editing, and selection is hidden.
            patientStatusTreeView.Enabled = true;
            patientStatusTreeView.Scrollable = true;
            patientStatusTreeView.TabStop = false;
            patientStatusTreeView.HideSelection = true;
            patientStatusTreeView.LabelEdit = false;

            // The fluids view is shown only if the manikin has at least one face injury, face
            // bleeding or secretion feature; otherwise it is Hidden, which in WPF still keeps its
            // layout space.
            fluids.Visibility = (MCH.ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.FACE_INJURY, manikinName) ||
                MCH.ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.FACE_BLOODING, manikinName) ||
                MCH.ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.ZalrevelResponseSecretionsFroth, manikinName) ||
                MCH.ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.ZalrevelResponseSecretionsEars, manikinName) ||
                MCH.ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.ZalrevelResponseSecretionsMouth, manikinName) ||
                MCH.ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.ZalrevelResponseSecretionsNose, manikinName) ||
                MCH.ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.ZalrevelResponseSecretionsSweat, manikinName)) ?
                System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

            // Reading Handle makes sure the native tree window exists before TVS_NOHSCROLL is
            // added to its current style.
            int style = NativeMethods.GetWindowLong(patientStatusTreeView.Handle, GWL_STYLE);
            style |= TVS_NOHSCROLL;
            NativeMethods.SetWindowLong(patientStatusTreeView.Handle, GWL_STYLE, style);


            initialized = true;
            UpdatePatientStatus(null, null);
        }

        bool initialized = false;

        private void CirculationAndFluidsStatus_Load(object sender, EventArgs e)
        {
            SetupParameters();
        }

        /// <summary>
        /// Rebuilds the tree from scratch on each call. It builds a throwaway hierarchy of bleeding
        /// and urine-flow entries, merges branches, collects matching entries for each color, sorts
        /// each group, and adds them as flat top-level nodes in the order red, orange, green, blue.
        /// Both arguments are ignored, and callers pass null.
        /// </summary>
        private void UpdatePatientStatus(object sender, EventArgs args)
        {
            if (!initialized)
                return;

            PatientStatusObject root = new PatientStatusObject("root");
            PatientStatusObject PS_bleedings_root = new PatientStatusObject("Bleeding");
            PatientStatusObject PS_urineFlow_root = new PatientStatusObject("Urine flow");

            root.next.Add(PS_bleedings_root);

            foreach (var pso in PS_bleeding.Values)
                PS_bleedings_root.next.Add(pso);

            root.next.Add(PS_urineFlow_root);

            PS_urineFlow_root.next.Add(PS_urineFlowType);

            root.MergeBranches();

            List<PatientStatusObject> greenList  = new List<PatientStatusObject>();
            MakeColorList(greenList, root, GREEN);

            List<PatientStatusObject> orangeList = new List<PatientStatusObject>();
            MakeColorList(orangeList, root, ORANGE);

            List<PatientStatusObject> redList    = new List<PatientStatusObject>();
            MakeColorList(redList, root, RED);

            List<PatientStatusObject> blueList   = new List<PatientStatusObject>();
            MakeColorList(blueList, root, BLUE);

            greenList.Sort();
            orangeList.Sort();
            redList.Sort();
            blueList.Sort();

            // Nodes are cleared before BeginUpdate, so only the additions are batched.
            patientStatusTreeView.Nodes.Clear();
            patientStatusTreeView.BeginUpdate();

            foreach (var node in redList)
                AddNode(node, RED);

            foreach (var node in orangeList)
                AddNode(node, ORANGE);

            foreach (var node in greenList)
                AddNode(node, GREEN);

            foreach (var node in blueList)
                AddNode(node, BLUE);

            patientStatusTreeView.EndUpdate();

            patientStatusTreeView.ShowNodeToolTips = true;
        }


        /// <summary>
        /// Walks the hierarchy depth first and adds a node when it is visible, has a non-empty
        /// value and has exactly aColor. Green nodes are added only when their eventType is
        /// AllPulses. Children are searched even when their parent is hidden or skipped.
        /// </summary>
        private void MakeColorList(List<PatientStatusObject> list, PatientStatusObject root, Color aColor)
        {
            if (root.IsVisible)
            {
                if (root.severityColor != GREEN || root.eventType == PatientStatusItems.AllPulses)
                {
                    if (root.eventValue.Length > 0 && root.severityColor == aColor)
                    {
                        list.Add(root);
                    }
                }
            }

            foreach (var child in root.next)
                MakeColorList(list, child, aColor);
        }


        /// <summary>
        /// Adds one top-level line of the form "name: value unit". The name and unit are
        /// translated, the value is shown as is, and the unit is left out when null or empty. The
        /// tooltip repeats the text, so a line cut off by the missing horizontal scroll bar can
        /// still be read.
        /// </summary>
        private void AddNode(PatientStatusObject root, Color aColor)
        {
            TreeNode node = new TreeNode(
                    SapsCommonResources.Translator.gettextTranslate(root.eventName) + ": " + root.eventValue +
                    (root.eventUnit != null && root.eventUnit.Length > 0 ? " " + SapsCommonResources.Translator.gettextTranslate(root.eventUnit) : ""));

            node.ForeColor = root.severityColor;
            node.BackColor = Color.Black;
            node.ToolTipText = node.Text;
            patientStatusTreeView.Nodes.Add(node);
            node.Expand();
        }

        /// <summary>
        /// Clears the selection as soon as it is made, so clicking never highlights a line.
        /// </summary>
        private void patientStatusTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            patientStatusTreeView.SelectedNode = null;
        }

        /// <summary>
        /// Switches the control, the tree, its existing nodes, both panels and both WPF views
        /// between the default and pause backgrounds. WPF needs its own brush built from the same
        /// ARGB values. Disabling the control also pauses the circulation view.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            Color clr = Enabled ? CommonStyles.DefaultBackgroundColor : CommonStyles.PauseBackgroundColor;

            patientStatusTreeView.BackColor = clr;
            foreach (TreeNode node in patientStatusTreeView.Nodes)
                node.BackColor = clr;

            BackColor = clr;
            headRoundedPanel.BackColor = clr;
            bodyRoundedPanel.BackColor = clr;

            this.fluids.Background = this.circulation.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(clr.A, clr.R, clr.G, clr.B));
            this.circulation.Paused = !Enabled;

            this.Invalidate(true);
        }

        /// <summary>
        /// Lets the circulation view adapt to the current manikin type.
        /// </summary>
        public override void UpdateGUIFromCapabilities()
        {
            circulation.UpdateGUIFromCapabilities(LUtil.SessionManager.@get().ManikinType);
        }

        #endregion

        #region Dipose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer layout for a 351x194 extension panel; OnResize later recomputes the sizes and
        /// positions of these three controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.patientStatusTreeView = new System.Windows.Forms.TreeView();
            bodyRoundedPanel = new RoundedPanel();
            headRoundedPanel = new RoundedPanel();
            topExtensionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            this.topExtensionPanel.Controls.Add(this.headRoundedPanel);
            this.topExtensionPanel.Controls.Add(this.bodyRoundedPanel);
            this.topExtensionPanel.Controls.Add(this.patientStatusTreeView);
            this.topExtensionPanel.Size = new System.Drawing.Size(351, 194);
            // 
            // patientStatusTreeView
            // 
            this.patientStatusTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.patientStatusTreeView.BackColor = System.Drawing.Color.Black;
            this.patientStatusTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.patientStatusTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patientStatusTreeView.ForeColor = System.Drawing.SystemColors.Info;
            this.patientStatusTreeView.Location = new System.Drawing.Point(198, 111);
            this.patientStatusTreeView.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.patientStatusTreeView.Name = "patientStatusTreeView";
            this.patientStatusTreeView.ShowLines = false;
            this.patientStatusTreeView.ShowNodeToolTips = true;
            this.patientStatusTreeView.ShowPlusMinus = false;
            this.patientStatusTreeView.ShowRootLines = false;
            this.patientStatusTreeView.Size = new System.Drawing.Size(153, 83);
            this.patientStatusTreeView.TabIndex = 0;
            this.patientStatusTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.patientStatusTreeView_AfterSelect);
            // 
            // bodyRoundedPanel
            //
            this.bodyRoundedPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.bodyRoundedPanel.BackColor = System.Drawing.Color.Black;
            this.bodyRoundedPanel.BorderColor = System.Drawing.Color.Gray;
            this.bodyRoundedPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bodyRoundedPanel.Curvature = 10;
            this.bodyRoundedPanel.Location = new System.Drawing.Point(0, 0);
            this.bodyRoundedPanel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.bodyRoundedPanel.Name = "bodyRoundedPanel";
            this.bodyRoundedPanel.PaintBevel = false;
            this.bodyRoundedPanel.Size = new System.Drawing.Size(192, 194);
            this.bodyRoundedPanel.TabIndex = 5;
            // 
            // headRoundedPanel
            // 
            this.headRoundedPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.headRoundedPanel.BackColor = System.Drawing.Color.Black;
            this.headRoundedPanel.BorderColor = System.Drawing.Color.Gray;
            this.headRoundedPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.headRoundedPanel.Curvature = 10;
            this.headRoundedPanel.Location = new System.Drawing.Point(198, 0);
            this.headRoundedPanel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.headRoundedPanel.Name = "headRoundedPanel";
            this.headRoundedPanel.PaintBevel = false;
            this.headRoundedPanel.Size = new System.Drawing.Size(153, 105);
            this.headRoundedPanel.TabIndex = 6;
            // 
            // CirculationAndFluidsStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "CirculationAndFluidsStatus";
            this.Size = new System.Drawing.Size(375, 232);
            this.Load += new System.EventHandler(this.CirculationAndFluidsStatus_Load);
            topExtensionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

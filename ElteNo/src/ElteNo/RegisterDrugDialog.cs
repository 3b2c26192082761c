/*
 * Runs a modal form where the user picks a drug, an administration route and a concentration, then
 * enters either an amount and dose or an infusion rate, and sends the result to DrugManager as a
 * new, changed or ended administration. The constructors store the drug list and an optional index
 * key, and Initialize builds the route maps, takes one snapshot of the active infusions,
 * nebulizers and dermals, fills the lists and picks a startup state. Choices cascade from drug
 * list to SetConcentration, route buttons, concentration list and panels, and each step refreshes
 * the dose summary. Amount and dose stay in step through the concentration's conversions, guarded
 * by noAmountOrDoseRecalculation. Rate, cap total and give-over time are tied by rate = cap /
 * (giveOver × units per minute), guarded by noRatePanelUpdate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObsaVex;
using NetCommonLib;
using NetClientLib;
using NetRpcLib;
using NetDataLib;
using NetParamLibCS;
using Lleap.Ui.Base.Bases.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
    public partial class RegisterDrugDialog : LleapBaseForm
    {
        /// <summary>
        /// Source for every lookup in the dialog: category names, drug lists, the autocomplete
        /// entries and conversion of an index key to a concentration.
        /// </summary>
        private DrugList allDrugs;
        /// <summary>
        /// Route of the checked route button, set only in routeButton_CheckedChanged; it filters
        /// the concentration list, chooses the amount or rate panel and decides whether registering
        /// changes an active administration.
        /// </summary>
        private FocusPictureType selectedRoutePicture;
        private Drug selectedDrug;
        /// <summary>
        /// Cached rate, written by the RateValue setter when the box text changes and by
        /// rateComboBox_Changed; UpdateDoseSummary uses it for the rate-mode summary and to enable
        /// the register button.
        /// </summary>
        private double selectedRate;
        private Concentration selectedConcentration;
        /// <summary>
        /// Fixed left-to-right order of route buttons, shared by all instances; SetConcentration
        /// walks it, so a route of the drug that is not in this list never gets a button.
        /// </summary>
        private static List<FocusPictureType> buttonOrder;
        private AutoCompleteStringCollection autoCompleteCollection = new AutoCompleteStringCollection();
        /// <summary>
        /// -1 means no drug was preselected; any other value is a concentration index key used to
        /// find active administrations and to show that drug at startup.
        /// </summary>
        int indexKey = -1;
        /// <summary>
        /// Placeholder entry in the category combo; picking it, or the blank first entry, leaves
        /// the drug list as it is.
        /// </summary>
        string separatorString = "-----------------------------";

        /// <summary>
        /// Route to button image; variants such as SOC and the sized auto-injector routes reuse the
        /// image of their base route.
        /// </summary>
        Dictionary<FocusPictureType, Image> pictureImageMap;
        /// <summary>
        /// Route to translated display name, used for the label under each button, its tooltip and
        /// the route part of the dose summary.
        /// </summary>
        Dictionary<FocusPictureType, string> pictureNameMap;
        List<RadioButton> routeButtons;
        List<Label> routeLabels;

        /// <summary>
        /// Number of route button and label pairs on the form; SetConcentration throws when a drug
        /// has more routes in buttonOrder than this.
        /// </summary>
        const int MaxRoutes = 8;
        Image selectedButtonBackground;
        Image normalButtonBackground;

        /// <summary>
        /// Server-mirrored weight parameter from DrugManager's parameter list; only shown in the
        /// rate panel here.
        /// </summary>
        ParameterVariableDouble weight;
        /// <summary>
        /// Snapshots fetched once in Initialize and not refreshed while the dialog is open; the
        /// isActive* methods search these arrays.
        /// </summary>
        InfusionInfo[] activeInfusions;
        NebulizerInfo[] activeNebulizers;
        DermalInfo[] activeDermals;
        /// <summary>
        /// Matches for the current index key; infusion and nebulizer are looked up again whenever a
        /// concentration is chosen, while the dermal match is set only in Initialize.
        /// </summary>
        InfusionInfo activeInfusion;
        NebulizerInfo activeNebulizer;
        DermalInfo activeDermal;
        /// <summary>
        /// Chosen once in Initialize; it decides the initial route, whether route buttons and lists
        /// stay enabled and where focus goes when the dialog is shown.
        /// </summary>
        StartupStates startupState;

        /// <summary>
        /// Passed unchanged to DrugManager.registerDrugAdm; changeDrugAdm does not receive it.
        /// </summary>
        bool activatedByRFID = false;

        /// <summary>
        /// Digits kept when amount, dose, rate and the largest list entry are rounded.
        /// </summary>
        public const int DefaultSignificantDigits = 3;

        /// <summary>
        /// Change the ActivatedByRFID property to true if the dose manager was activated by an RFID tag and not drug browser etc. 
        /// </summary>
        public bool ActivatedByRFID
        {
            // Write-only; the value is read only when a new administration is registered.
            set
            {
                activatedByRFID = value;
            }
        }

        /// <summary>
        /// Picked in priority order nebulizer, infusion, dermal, preselected, plain add; the three
        /// edit states lock the category combo, the search box and the route buttons.
        /// </summary>
        private enum StartupStates
        {
            editNebulizer,
            editInfusion,
            editDermal,
            addPreselectedDrug,
            addDrug
        }

        /// <summary>
        /// Drug list entry tying a display title to a drug and the concentration to use when it is
        /// picked; ListBox shows ToString, and search and route code compare that text.
        /// </summary>
        public class DrugItem
        {
            /// <summary>
            /// Display text returned by ToString; for drug-name entries it is the translated drug
            /// name, otherwise a concentration's translated display name.
            /// </summary>
            private string _title;

            public Drug Drug { get; set; }
            public Concentration Concentration { get; set; }

            public DrugItem(string title, Drug drug, Concentration conc)
            {
                _title = title;
                Drug = drug;
                Concentration = conc;
            }

            public override string ToString()
            {
                return _title;
            }
        }

        /// <summary>
        /// Runs once before first use of the class and builds buttonOrder; the order added here is
        /// the order buttons fill on the form.
        /// </summary>
        static RegisterDrugDialog()
        {
            buttonOrder = new List<FocusPictureType>();

            List<Unit> units = new List<Unit>();
            List<Unit> concUnits = new List<Unit>();

            // Fifteen routes are listed but only MaxRoutes buttons exist, so a drug may use at
            // most eight of these routes.
            buttonOrder.Add(FocusPictureType.IV_Bolus);
            buttonOrder.Add(FocusPictureType.IM_Bolus);
            buttonOrder.Add(FocusPictureType.Auto_Injector);
            buttonOrder.Add(FocusPictureType.Subcutaneous);
            buttonOrder.Add(FocusPictureType.IV_Dur);
            buttonOrder.Add(FocusPictureType.Oral);
            buttonOrder.Add(FocusPictureType.Rectal);
            buttonOrder.Add(FocusPictureType.Pharyngeal_Spray);
            buttonOrder.Add(FocusPictureType.O2_Mask);
            buttonOrder.Add(FocusPictureType.Nebulized);
            buttonOrder.Add(FocusPictureType.Drink);
            buttonOrder.Add(FocusPictureType.RO_Bolus);
            buttonOrder.Add(FocusPictureType.Gastric_Tube);
            buttonOrder.Add(FocusPictureType.Dermal_Patch);
            buttonOrder.Add(FocusPictureType.Dermal_Paste);

            UnitElement perKg = new UnitElement(UnitTypeEnum.UNIT_WEIGHT, UnitPrefix.UNIT_KILO, -1);
            UnitElement perHour = new UnitElement(UnitTypeEnum.UNIT_HOUR, UnitPrefix.UNIT_NONE, -1);
            UnitElement perMinute = new UnitElement(UnitTypeEnum.UNIT_MINUTE, UnitPrefix.UNIT_NONE, -1);
            UnitElement perSecond = new UnitElement(UnitTypeEnum.UNIT_SECOND, UnitPrefix.UNIT_NONE, -1);
            UnitElement microLiter = new UnitElement(UnitTypeEnum.UNIT_LITER, UnitPrefix.UNIT_MICRO, 1);
            UnitElement milliLiter = new UnitElement(UnitTypeEnum.UNIT_LITER, UnitPrefix.UNIT_MILLI, 1);
            UnitElement liter = new UnitElement(UnitTypeEnum.UNIT_LITER, UnitPrefix.UNIT_NONE, 1);
            UnitElement microGram = new UnitElement(UnitTypeEnum.UNIT_GRAM, UnitPrefix.UNIT_MICRO, 1);
            UnitElement milliGram = new UnitElement(UnitTypeEnum.UNIT_GRAM, UnitPrefix.UNIT_MILLI, 1);

            Unit u;
            u = new Unit(milliLiter);
            u.addElement(perHour);
            units.Add(u);
            u = new Unit(milliLiter);
            u.addElement(perMinute);
            units.Add(u);
            u = new Unit(milliLiter);
            u.addElement(perSecond);
            units.Add(u);

            u = new Unit(microGram);
            u.addElement(perKg);
            u.addElement(perHour);
            units.Add(u);
            u = new Unit(microGram);
            u.addElement(perKg);
            u.addElement(perMinute);
            units.Add(u);

            u = new Unit(milliGram);
            u.addElement(perHour);
            units.Add(u);
            u = new Unit(milliGram);
            u.addElement(perMinute);
            units.Add(u);
            u = new Unit(microGram);
            u.addElement(perMinute);
            units.Add(u);

            u = new Unit(liter);
            u.addElement(perHour);
            units.Add(u);
            u = new Unit(liter);
            u.addElement(perMinute);
            units.Add(u);
            u = new Unit(liter);
            u.addElement(perSecond);
            units.Add(u);

            concUnits.Add(new Unit(liter));
            concUnits.Add(new Unit(milliLiter));
            concUnits.Add(new Unit(microLiter));
        }

        /// <summary>
        /// Plain add dialog: index key -1 leads Initialize to the addDrug state with "All drugs"
        /// listed.
        /// </summary>
        public RegisterDrugDialog(DrugList allDrugs_, LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            allDrugs = allDrugs_;
            indexKey = -1;
            Initialize();
        }
        /// <summary>
        /// After the plain add setup, runs the given name through the same search the search box
        /// uses, narrowing the list to that drug and selecting its entry.
        /// </summary>
        public RegisterDrugDialog(DrugList allDrugs_, string drugName, LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            allDrugs = allDrugs_;

            indexKey = -1;
            Initialize();
            ProcessSearchBoxContents(drugName);
        }
        /// <summary>
        /// The index key lets Initialize choose between editing an active administration and adding
        /// a preselected drug.
        /// </summary>
        public RegisterDrugDialog(DrugList allDrugs_, int indexKey_, LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            allDrugs = allDrugs_;

            indexKey = indexKey_;
            Initialize();
        }
        /// <summary>
        /// A key equal to DrugManager.RFID_NOTAG_TAG_ID is treated as no preselection; the given
        /// dose is then written into the amount box, and an ArgumentOutOfRangeException from that
        /// step is ignored, keeping the values set by Initialize.
        /// </summary>
        public RegisterDrugDialog(DrugList allDrugs_, int indexKey_, double dose, LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            allDrugs = allDrugs_;
            if (indexKey_ == DrugManager.RFID_NOTAG_TAG_ID)
            {
                indexKey = -1;
            }
            else
            {
                indexKey = indexKey_;
            }
            Initialize();
            try
            {
                AmountValue = dose;
            }
            catch (ArgumentOutOfRangeException) { }
        }

        /// <summary>
        /// Order matters: the designer controls must exist before the maps and button lists, the
        /// button lists before ClearButtons, and the active administration arrays before the
        /// isActive* lookups that pick the startup state.
        /// </summary>
        public void Initialize()
        {
            InitializeComponent();

            pictureImageMap = new Dictionary<FocusPictureType, Image>();
            pictureImageMap[FocusPictureType.IV_Bolus] = SapsCommonResources.Translator.drugImageTranslate("RouteIVBolusButton");
            pictureImageMap[FocusPictureType.IM_Bolus] = SapsCommonResources.Translator.drugImageTranslate("RouteIMuscularButton");
            // SOC shares the intramuscular image, as the name map below shares its name.
            pictureImageMap[FocusPictureType.SOC] = pictureImageMap[FocusPictureType.IM_Bolus];
            pictureImageMap[FocusPictureType.Auto_Injector] = SapsCommonResources.Translator.drugImageTranslate("RouteAutoInjectorButton");
            pictureImageMap[FocusPictureType.Auto_Injector_100ml] = pictureImageMap[FocusPictureType.Auto_Injector];
            pictureImageMap[FocusPictureType.Auto_Injector_200ml] = pictureImageMap[FocusPictureType.Auto_Injector];
            pictureImageMap[FocusPictureType.Auto_Injector_300ml] = pictureImageMap[FocusPictureType.Auto_Injector];
            pictureImageMap[FocusPictureType.Auto_Injector_400ml] = pictureImageMap[FocusPictureType.Auto_Injector];
            pictureImageMap[FocusPictureType.IV_Dur] = SapsCommonResources.Translator.drugImageTranslate("RouteIVDripButton");
            pictureImageMap[FocusPictureType.Nebulized] = SapsCommonResources.Translator.drugImageTranslate("RouteNebulizedButton");
            pictureImageMap[FocusPictureType.Oral] = SapsCommonResources.Translator.drugImageTranslate("RouteOralButton");
            pictureImageMap[FocusPictureType.Drink] = SapsCommonResources.Translator.drugImageTranslate("RouteDrinkButton");
            pictureImageMap[FocusPictureType.Oral_Gelcap] = pictureImageMap[FocusPictureType.Drink];
            pictureImageMap[FocusPictureType.Rectal] = SapsCommonResources.Translator.drugImageTranslate("RouteRectalButton");
            pictureImageMap[FocusPictureType.Pharyngeal_Spray] = SapsCommonResources.Translator.drugImageTranslate("RouteSprayButton");
            pictureImageMap[FocusPictureType.Subcutaneous] = SapsCommonResources.Translator.drugImageTranslate("RouteSubcutaneousButton");
            pictureImageMap[FocusPictureType.RO_Bolus] = SapsCommonResources.Translator.drugImageTranslate("RouteTrachealButton");
            pictureImageMap[FocusPictureType.O2_Mask] = SapsCommonResources.Translator.drugImageTranslate("RouteInhalerButton");
            pictureImageMap[FocusPictureType.Gastric_Tube] = SapsCommonResources.Translator.drugImageTranslate("RouteGastricButton");
            pictureImageMap[FocusPictureType.Dermal_Paste] = SapsCommonResources.Translator.drugImageTranslate("RouteDermalPaste");
            // Dermal paste and patch have separate images but, in the name map, the same name.
            pictureImageMap[FocusPictureType.Dermal_Patch] = SapsCommonResources.Translator.drugImageTranslate("RouteDermalPatch");

            selectedButtonBackground = SapsCommonResources.Translator.drugImageTranslate("SelectedButtonBackground");
            normalButtonBackground   = SapsCommonResources.Translator.drugImageTranslate("NormalButtonBackground");

            pictureNameMap = new Dictionary<FocusPictureType, string>();
            pictureNameMap[FocusPictureType.IV_Bolus] = SapsCommonResources.Translator.drugStringTranslate("AdminType_BOLUS");
            pictureNameMap[FocusPictureType.IM_Bolus] = SapsCommonResources.Translator.drugStringTranslate("AdminType_INTRAMUSCULAR");
            pictureNameMap[FocusPictureType.SOC] = pictureNameMap[FocusPictureType.IM_Bolus];
            pictureNameMap[FocusPictureType.Auto_Injector] = SapsCommonResources.Translator.drugStringTranslate("AdminType_AUTO_INJECTION");
            pictureNameMap[FocusPictureType.Auto_Injector_100ml] = pictureNameMap[FocusPictureType.Auto_Injector];
            pictureNameMap[FocusPictureType.Auto_Injector_200ml] = pictureNameMap[FocusPictureType.Auto_Injector];
            pictureNameMap[FocusPictureType.Auto_Injector_300ml] = pictureNameMap[FocusPictureType.Auto_Injector];
            pictureNameMap[FocusPictureType.Auto_Injector_400ml] = pictureNameMap[FocusPictureType.Auto_Injector];
            pictureNameMap[FocusPictureType.IV_Dur] = SapsCommonResources.Translator.drugStringTranslate("AdminType_MEDICINE_INFUSION");
            pictureNameMap[FocusPictureType.Nebulized] = SapsCommonResources.Translator.drugStringTranslate("AdminType_NEBULIZED");
            pictureNameMap[FocusPictureType.Oral] = SapsCommonResources.Translator.drugStringTranslate("AdminType_ORAL");
            // Drink and oral share one display name; only the button images differ.
            pictureNameMap[FocusPictureType.Drink] = SapsCommonResources.Translator.drugStringTranslate("AdminType_ORAL");
            pictureNameMap[FocusPictureType.Oral_Gelcap] = pictureNameMap[FocusPictureType.Drink];
            pictureNameMap[FocusPictureType.Rectal] = SapsCommonResources.Translator.drugStringTranslate("AdminType_RECTAL");
            pictureNameMap[FocusPictureType.Pharyngeal_Spray] = SapsCommonResources.Translator.drugStringTranslate("AdminType_SPRAY");
            pictureNameMap[FocusPictureType.Subcutaneous] = SapsCommonResources.Translator.drugStringTranslate("AdminType_SUBCUTAN");
            pictureNameMap[FocusPictureType.RO_Bolus] = SapsCommonResources.Translator.drugStringTranslate("AdminType_ENDOTRACHEAL");
            pictureNameMap[FocusPictureType.O2_Mask] = SapsCommonResources.Translator.drugStringTranslate("AdminType_NEBULIZED");
            pictureNameMap[FocusPictureType.Gastric_Tube] = SapsCommonResources.Translator.drugStringTranslate("AdminType_GASTRIC_TUBE");
            pictureNameMap[FocusPictureType.Dermal_Paste] = SapsCommonResources.Translator.drugStringTranslate("AdminType_DERMAL");
            pictureNameMap[FocusPictureType.Dermal_Patch] = SapsCommonResources.Translator.drugStringTranslate("AdminType_DERMAL");

            // List positions match the designer numbering, so index i is button i+1 and its label
            // i+1.
            routeButtons = new List<RadioButton>();
            routeButtons.Add(routeButton1);
            routeButtons.Add(routeButton2);
            routeButtons.Add(routeButton3);
            routeButtons.Add(routeButton4);
            routeButtons.Add(routeButton5);
            routeButtons.Add(routeButton6);
            routeButtons.Add(routeButton7);
            routeButtons.Add(routeButton8);

            routeLabels = new List<Label>();
            routeLabels.Add(routeLabel1);
            routeLabels.Add(routeLabel2);
            routeLabels.Add(routeLabel3);
            routeLabels.Add(routeLabel4);
            routeLabels.Add(routeLabel5);
            routeLabels.Add(routeLabel6);
            routeLabels.Add(routeLabel7);
            routeLabels.Add(routeLabel8);

            // Creates or fetches the mirror of the server's weight value in DrugManager's
            // parameter list.
            weight = (ParameterVariableDouble)ParameterMaker.sGet().createServerMirrorParameter(DrugManager.ParameterListName,
                "weight", ParameterType.DOUBLE_TYPE);
			weightValueUnitLabel.Text = String.Format("{0:0.##}", weight) + " kg";

            INetClient network = NetClientManager.sGet();

            // Read once here; later changes on the server are not seen until the dialog is opened
            // again.
            activeInfusions = network.getActiveInfusions();
            activeNebulizers = network.getActiveNebulizers();
            activeDermals = network.getActiveDermals();

            // The category combo is filled first so that selecting its entries later can fire the
            // change handler.
            PopulateListTypes();
            loadAllDrugs();
            InitAutoCompleteCollection();

            // All route buttons start disabled and empty until a drug is chosen.
            ClearButtons(0);

            // Each lookup returns null when the key is -1 unless an active entry carries that key,
            // so a plain add normally ends in addDrug.
            activeNebulizer = isActiveNebulizer(indexKey);
            activeInfusion = isActiveInfusion(indexKey);
            activeDermal = isActiveDermal(indexKey);

            if (activeNebulizer != null)
            {
                startupState = StartupStates.editNebulizer;
            }
            else if (activeInfusion != null)
            {
                startupState = StartupStates.editInfusion;
            }
            else if (activeDermal != null)
            {
                startupState = StartupStates.editDermal;
            }
            else if(indexKey != -1)
            {
                startupState = StartupStates.addPreselectedDrug;
            }
            else
            {
                startupState = StartupStates.addDrug;
            }
            switch(startupState)
            {
                case StartupStates.editNebulizer:
                case StartupStates.editInfusion:
                case StartupStates.editDermal:
                    // Editing locks category and search so the drug being edited cannot be swapped
                    // for another.
                    listTypeComboBox.Enabled = false;
                    searchBox.Enabled = false;
                    // Shows the edited concentration without selecting a drug list entry;
                    // SetConcentration builds the route buttons from it.
                    ShowDrugByIndex(indexKey);
                    break;
                case StartupStates.addPreselectedDrug:
                    listTypeComboBox.Enabled = true;
                    searchBox.Enabled = true;
                    ShowDrugByIndex(indexKey);
                    break;
                case StartupStates.addDrug:
                    listTypeComboBox.Enabled = true;
                    searchBox.Enabled = true;
                    // Index 1 is the "All drugs" entry added by PopulateListTypes; setting it
                    // raises listTypeComboBox_SelectedIndexChanged, which reloads all drugs and
                    // resets the lower sections.
                    listTypeComboBox.SelectedIndex = 1;
                    searchBox.Focus();
                    break;
            }
            GenericEventRegister(listTypeComboBox, new Control[]
            {
                searchBox, amountComboBox, registerButton, cancelButton, rateComboBox, capTotalComboBox, doseComboBox,
                routeButton1, routeButton2, routeButton3, routeButton4, routeButton5, routeButton6, routeButton7, routeButton8,
                setOnHoldCheckBox, removeButton, giveOverComboBox, contNebCheckBox
            });
        }
        /// <summary>
        /// Resets buttons from fromIndex up to MaxRoutes; unchecking a checked button raises
        /// routeButton_CheckedChanged, which hides removeButton. The tooltip component is cleared
        /// for every control, and tab stops are then recalculated.
        /// </summary>
        private void ClearButtons(int fromIndex)
        {
            for (int i = fromIndex; i < MaxRoutes; i++)
            {
                routeButtons[i].Checked = false;
                routeButtons[i].Enabled = false;
                routeButtons[i].Image = null;
                routeButtons[i].BackgroundImage = null;
                routeButtons[i].Tag = null;
                routeLabels[i].Text = "";
            }
            toolTip1.RemoveAll();
            SetButtonsTabStop();
        }
        /// <summary>
        /// Only the checked button is a tab stop, and only when more than one button is enabled;
        /// for example with three enabled and the second checked, only the second gets TabStop,
        /// while with one enabled none does.
        /// </summary>
        private void SetButtonsTabStop()
        {
            int buttonsCount = 0;
            for (int i = 0; i < MaxRoutes; i++)
            {
                if (routeButtons[i].Enabled)
                {
                    buttonsCount++;
                }
            }
            for (int i = 0; i < MaxRoutes; i++)
            {
                routeButtons[i].TabStop = (buttonsCount > 1 && routeButtons[i].Checked);
            }
        }

        /// <summary>
        /// Fixed layout: index 0 blank, 1 "All drugs", 2 separator, then one entry per category
        /// name from the drug list.
        /// </summary>
        private void PopulateListTypes()
        {
            listTypeComboBox.Items.Clear();

            listTypeComboBox.Items.Add("");
            listTypeComboBox.Items.Add(Properties.Resources.AllDrugs);
            listTypeComboBox.Items.Add(separatorString); // all menus contain this

            foreach (string categoryName in allDrugs.getCategoryNames())
            {
                listTypeComboBox.Items.Add(categoryName);
            }
        }

        /// <summary>
        /// Blank and separator entries change nothing in the list and keep the search text, but
        /// every choice ends in NoDrugSelected, which clears the route, concentration and dose
        /// sections.
        /// </summary>
        private void listTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string what = (string)listTypeComboBox.SelectedItem;

            if (what != separatorString && what != "")
            {
                // A real category or "All drugs" puts the placeholder back in the search box.
                ClearSearchField();
            }
            if (what == Properties.Resources.AllDrugs)
            {
                loadAllDrugs();
            }
            else if (what != separatorString && what != "")
            {
                // Any other text is taken as a category name from PopulateListTypes.
                DrugCategory category = allDrugs.nameToCategory(what);
                loadDrugsByCategory(category);
            }
            NoDrugSelected();
        }

        /// <summary>
        /// The list is not a tab stop again until AddDrugsListBoxItem sees two or more items.
        /// </summary>
        private void ClearDrugsListBox()
        {
            drugsListBox.Items.Clear();
            drugsListBox.TabStop = false;
        }
        /// <summary>
        /// Null is ignored; Contains compares DrugItem references since DrugItem has no Equals
        /// override, so only the same instance counts as a duplicate.
        /// </summary>
        private void AddDrugsListBoxItem(DrugItem ditem)
        {
            if (ditem == null)
                return;

            if (drugsListBox.Items.Contains(ditem))
                return;

            drugsListBox.Items.Add(ditem);
            drugsListBox.TabStop = drugsListBox.Items.Count > 1;
        }

        private void loadAllDrugs()
        {
            loadDrugs(allDrugs.getDrugs());
        }
        private void loadDrugsByCategory(DrugCategory category)
        {
            loadDrugs(allDrugs.getDrugsByCategory(category));
        }
        /// <summary>
        /// Clears the list, then builds a sorted map keyed by display text: one entry per drug name
        /// with its default concentration, plus one per concentration name not already present. The
        /// map is added to the list only at the end, so an exception leaves the list empty or
        /// partly filled and is reported to ClientWarningManager.
        /// </summary>
        private void loadDrugs(ArrayList list)
        {
            try
            {
                ClearDrugsListBox();
                SortedList<string, DrugItem> drugs = new SortedList<string, DrugItem>();
                foreach (Drug drug in list)
                {
                    string dname = drug.getTranslatedName();
                    // Two drugs with the same translated name keep the first; the user is told
                    // about the clash, and the second drug's concentrations are still added below
                    // if their names are free.
                    if (! drugs.ContainsKey(dname))
                    {
                        drugs.Add(dname, new DrugItem(dname, drug, drug.getDefaultConcentration()));
                    }
                    else
                    {
                        MessageBox.Show("Duplicate drug entry: " + dname + " already in list.\nThe internal name for this drug is " 
                            + drug.getId() + "\nMake sure different drug types in profile editor does not have the same display name");
                    }
                    foreach (Concentration concentration in drug.getConcentrations())
                    {
                        string conc = concentration.getTranslatedDisplayName();
                        // Only logged to the console; entries whose name differs are still added
                        // below.
                        if(conc != dname)
                        {
                            Console.WriteLine("conc differs from drugname:" + conc + " != " + dname);
                        }
                        if (!drugs.ContainsKey(conc)) // this is meant to combine conc and drugname, for instance "Midazolam" and "Midazolam 5mg" into only "Midazolam"
                        {
                            drugs.Add(conc, new DrugItem(conc, drug, concentration));
                        }
                    }
                }
                foreach (var kvpair in drugs)
                {
                    AddDrugsListBoxItem(kvpair.Value);
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Load drugs failed");
            }
        }

        /// <summary>
        /// Skips exact duplicates so a name shared by drug and concentration is offered once.
        /// </summary>
        private void AutoCompleteCollectionAdd(string name)
        {
            if (!autoCompleteCollection.Contains(name))
            {
                autoCompleteCollection.Add(name);
            }
        }
        /// <summary>
        /// Offers each drug's translated name, every concentration's raw and translated display
        /// name, and one packed alias entry per alias; alias entries go straight in without the
        /// duplicate check and are unpacked again by ExpandToOneDrug.
        /// </summary>
        private void InitAutoCompleteCollection()
        {
            foreach (Drug drug in allDrugs.getDrugs())
            {
                AutoCompleteCollectionAdd(drug.getTranslatedName());
                foreach (Concentration concentration in drug.getConcentrations())
                {
                    AutoCompleteCollectionAdd(concentration.getDisplayName());
                    AutoCompleteCollectionAdd(concentration.getTranslatedDisplayName());
                }
                foreach (string aliasName in drug.AliasNames)
                {
                    autoCompleteCollection.Add(Drug.PackAliasAndDrugName(drug.getTranslatedName(), aliasName));
                }
            }

            // Assigned after filling, so the search box gets the full set at once.
            searchBox.AutoCompleteCustomSource = autoCompleteCollection;
        }

        /// <summary>
        /// Puts the placeholder text back in a dimmed color; if the box has focus, focus moves to
        /// the drug list so the next Enter event on the box lets OnCursorInSearchBox clear the
        /// placeholder.
        /// </summary>
        private void ClearSearchField()
        {
            searchBox.ForeColor = CommonStyles.DisabledForeColor;
            searchBox.Text = Properties.Resources.TypeHereToSearch;
            if (searchBox.Focused)
                drugsListBox.Focus();
        }
        /// <summary>
        /// Enter or Escape while the search box has focus returns false, so the key reaches
        /// searchBox_KeyDown instead of the form's accept or cancel button; the Enter test is a bit
        /// mask, so it also matches Enter with modifiers such as Shift.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.Enter) == Keys.Enter || keyData == Keys.Escape)
            {
                if (searchBox.ContainsFocus)
                    return false;
            }
            if (keyData == Keys.Escape)
            {
                // Escape outside the search box cancels and closes even though CancelButton is
                // also set.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Handled stops the default key action; the search uses the text as typed or as completed
        /// by autocomplete.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                e.Handled = true;
                ProcessSearchBoxContents(searchBox.Text);
            }
        }

        /// <summary>
        /// Turns an index key into its concentration and builds the route buttons from it without
        /// selecting a drug list entry.
        /// </summary>
        private void ShowDrugByIndex(int drugIndex)
        {
			Concentration conc = allDrugs.getConcentration(drugIndex); 
            SetConcentration(conc);
        }
        /// <summary>
        /// ExpandToOneDrug narrows the list to the matched drug and returns its translated name, or
        /// "" when nothing matches; the list entry whose title equals the drug's ToString is then
        /// selected, which raises drugsListBox_SelectedIndexChanged and so SetConcentration.
        /// </summary>
        private void ProcessSearchBoxContents(string specificDrugName)
        {
            string drugName = ExpandToOneDrug(specificDrugName);
            Drug drug = allDrugs.getDrugFromDrugOrConcentrationName(drugName);
            // Unknown names leave the list as ExpandToOneDrug left it and keep focus where it is.
            if (drug == null)
            {
                return;
            }
            int i = 0;
            foreach (var kvp in drugsListBox.Items)
            {
                if (((DrugItem)kvp).ToString().Equals(drug.ToString()))
                {
                    drugsListBox.SetSelected(i, true);
                    break;
                }
                i++;
            }
            drugsListBox.Focus();
        }
        /// <summary>
        /// Clears the search box first, since the text has already been passed in, then splits off
        /// any alias packed by InitAutoCompleteCollection.
        /// </summary>
        private string ExpandToOneDrug(string specificDrugName)
        {
            this.ClearSearchField();

            // This is for the drug search field
            string drugName, alias;
            Drug.UnpackAliasAndDrugName(specificDrugName, out drugName, out alias);

            Concentration foundConcentration;
            
            // Matches either a drug name or a concentration name; the found concentration itself
            // is not used further.
            Drug drug = this.allDrugs.getDrugFromDrugOrConcentrationName(drugName, out foundConcentration);
            if (drug == null)
                return "";
            drugName = drug.getTranslatedName();
            // Index 0 is the blank category, which raises the category handler but leaves the list
            // alone, so the narrowed list built below is what stays shown.
            listTypeComboBox.SelectedIndex = 0;
            ClearDrugsListBox();
            SortedList<string, DrugItem> drugs = new SortedList<string, DrugItem>();
            bool usesConcAsDrugname = false;
            // For a drug "X" with concentrations "X 1mg" and "X 5mg", the list becomes "X", "X
            // 1mg" and "X 5mg"; if one concentration were named "x" in any case, no separate
            // drug-name entry is added.
            foreach (Concentration concentration in drug.getConcentrations())
            {
                string name = concentration.getTranslatedDisplayName();
                if (name.Equals(drugName, StringComparison.OrdinalIgnoreCase))
                {
                    usesConcAsDrugname = true;
                }

                if (!drugs.ContainsKey(name))
                {
                    drugs.Add(name, new DrugItem(name, concentration.getDrug(), concentration));
                }
            }
            if (!usesConcAsDrugname)
            {
                // The drug-name entry uses the default concentration so picking it starts from the
                // drug's default route values.
                drugs.Add(drugName, new DrugItem(drugName, drug, drug.getDefaultConcentration()));
            }
            foreach (var kvp in drugs)
            {
                AddDrugsListBoxItem(kvp.Value);
            }
            return drugName;
        }

        /// <summary>
        /// Runs on both click and focus entry; only the placeholder text is cleared, so text the
        /// user typed stays.
        /// </summary>
        private void OnCursorInSearchBox(object sender, EventArgs e)
        {
            if (searchBox.Text == Properties.Resources.TypeHereToSearch)
            {
                searchBox.Text = "";
                searchBox.ForeColor = CommonStyles.DefaultForeColor;
            }
        }

        /// <summary>
        /// Resets every section below the drug list; the drug header and list stay enabled only
        /// when the list has entries.
        /// </summary>
        private void NoDrugSelected()
        {
            selectDrugHeaderLabel.Enabled = drugsListBox.Items.Count > 0;
            drugsListBox.Enabled = drugsListBox.Items.Count > 0;

            registerButton.Enabled = false;

            selectAdmHeaderLabel.Enabled = false;
            ClearButtons(0);

            selectConcentrationHeaderLabel.Enabled = false;
            concentrationListBox.Enabled = false;
            concentrationListBox.Items.Clear();
            concentrationListBox.TabStop = false;

            selectAmountHeaderLabel.Enabled = false;
            amountPanel.Enabled = false;

            selectRateHeaderLabel.Enabled = false;
            ratePanel.Enabled = false;

            doseSummaryHeaderLabel.Enabled = false;
            doseSummaryLabel.Text = ""; 
        }

        private void drugsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null when nothing is selected, for example after the list was cleared.
            DrugItem item = drugsListBox.SelectedItem as DrugItem;
            if (item == null)
            {
                // might have selected a separator line
                return;
            }

            Concentration conc = item.Concentration;

            SetConcentration(conc);
        }

        /// <summary>
        /// Records the concentration and its drug, enables the lower sections, then fills route
        /// buttons in buttonOrder order for each route the drug supports and checks one. Buttons
        /// are enabled only in the add states; in the edit states they show the routes but cannot
        /// be changed.
        /// </summary>
        private void SetConcentration(Concentration concentration)
        {
            selectedConcentration = concentration;
            selectedDrug = concentration.getDrug();
            selectDrugHeaderLabel.Enabled = true;
            drugsListBox.Enabled = true;

            selectConcentrationHeaderLabel.Enabled = true;
            selectAdmHeaderLabel.Enabled = true;
            concentrationListBox.Enabled = true;

            doseSummaryHeaderLabel.Enabled = true;

            List<FocusPictureType> routePictures = selectedDrug.getRoutePictures();
            FocusPictureType initialDrugRouteType;
            // Starting route per state: the drug default for plain add and dermal editing, the
            // concentration's own route for a preselected drug, and the fixed infusion or
            // nebulizer route when editing those.
            switch(startupState)
            {
                default:
                case StartupStates.addDrug:
                    initialDrugRouteType = selectedDrug.getDefaultRoutePicture();
                    break;
                case StartupStates.addPreselectedDrug:
                    initialDrugRouteType = selectedConcentration.getRoutePicture();
                    break;
                case StartupStates.editInfusion:
                    initialDrugRouteType = FocusPictureType.IV_Dur;
                    break;
                case StartupStates.editNebulizer:
                    initialDrugRouteType = FocusPictureType.Nebulized;
                    break;
                case StartupStates.editDermal:
                    initialDrugRouteType = selectedDrug.getDefaultRoutePicture();
                    break;
            }
            int buttonIndex = 0;
            int indexOfCheckedButton = -1;
            int indexOfConcentrationButton = -1;

            // Each buttonOrder route gets at most one button because the inner loop stops at the
            // first match, so repeated routes in the drug's list still give one button.
            for(int bo = 0; bo < buttonOrder.Count; bo++)
            {
                var pict = buttonOrder[bo];
                foreach (FocusPictureType drugPict in routePictures)
                {
                    if (drugPict == pict)
                    {
                        if (buttonIndex >= MaxRoutes)
                        {
                            // Thrown before writing past the eighth button.
                            throw (new Exception("Internal error: Number of routes for drug " + selectedDrug.getName() + " exceeds the maximum number"));
                        }
                        routeButtons[buttonIndex].Image = pictureImageMap[drugPict];
                        routeButtons[buttonIndex].BackgroundImage = normalButtonBackground;
                        routeButtons[buttonIndex].Tag = drugPict;
                        routeButtons[buttonIndex].Checked = false;  //Bug fix 2691: Never show the pre-selected route choice

                        toolTip1.SetToolTip(routeButtons[buttonIndex], pictureNameMap[drugPict]);

                        routeButtons[buttonIndex].Enabled = (startupState == StartupStates.addDrug || startupState == StartupStates.addPreselectedDrug);
                        routeLabels[buttonIndex].Text = pictureNameMap[drugPict];
                        // When the label is more than 10 percent wider than its button and
                        // contains a space, the text is split at the last space onto two lines;
                        // for example "Medicine infusion" becomes "Medicine" over "infusion".
                        if ((routeLabels[buttonIndex].Size.Width > (float)1.1 * routeButtons[buttonIndex].Size.Width) && (routeLabels[buttonIndex].Text.Contains(" ")))
                        {
                            int index = routeLabels[buttonIndex].Text.LastIndexOf(" ");
                            string routeLabelOldText = routeLabels[buttonIndex].Text;
                            routeLabels[buttonIndex].Text = routeLabelOldText.Substring(0, index) + Environment.NewLine + routeLabelOldText.Substring(index + 1);
                        }

                        // Centers the label under the button with integer division: a button at X
                        // 100 and width 60 has center 130, so a label 80 wide is placed at X 90.
                        int centerX = routeButtons[buttonIndex].Location.X + (routeButtons[buttonIndex].Size.Width / 2);
                        routeLabels[buttonIndex].Location = new Point(centerX - routeLabels[buttonIndex].Size.Width / 2, routeLabels[buttonIndex].Location.Y);

                        // Every startup state is listed, so this picks the button whose route
                        // equals initialDrugRouteType.
                        if ((startupState == StartupStates.editNebulizer && drugPict == initialDrugRouteType) ||
                            (startupState == StartupStates.editInfusion && drugPict == initialDrugRouteType) ||
                            (startupState == StartupStates.editDermal && drugPict == initialDrugRouteType) ||
                            (startupState == StartupStates.addDrug && drugPict == initialDrugRouteType) ||
                            (startupState == StartupStates.addPreselectedDrug && drugPict == initialDrugRouteType))
                        {
                            indexOfCheckedButton = buttonIndex;
                        }

                        // The concentration's own route wins over the state's starting route when
                        // both have a button.
                        if (selectedConcentration.getRoutePicture() == drugPict)
                        {
                            indexOfConcentrationButton = buttonIndex;
                        }

                        buttonIndex++;
                        break;
                    }
                }
            }
            // Buttons after the last filled one are emptied and disabled.
            ClearButtons(buttonIndex);
            if (indexOfConcentrationButton >= 0)
            {
                indexOfCheckedButton = indexOfConcentrationButton;
            }
            // Setting Checked raises routeButton_CheckedChanged, which fills the concentration
            // list and the amount or rate values; nothing is checked when neither the starting
            // route nor the concentration's route has a button.
            if (indexOfCheckedButton >= 0)
            {
                routeButtons[indexOfCheckedButton].Checked = true;
                routeButtons[indexOfCheckedButton].PerformClick();
                routeButtons[indexOfCheckedButton].Checked = true;
            }
        }

        /// <summary>
        /// Runs for both unchecking and checking, since a radio group raises it on the old and the
        /// new button; the unchecked button only gets its normal background back and hides
        /// removeButton.
        /// </summary>
        private void routeButton_CheckedChanged(object sender, EventArgs e)
        {
            SetButtonsTabStop();

            if (!((RadioButton)sender).Checked)
            {
                removeButton.Visible = false;
                ((RadioButton)sender).BackgroundImage = normalButtonBackground;
                return;
            }
            ((RadioButton)sender).BackgroundImage = selectedButtonBackground;

            FocusPictureType pressedRouteButton = (FocusPictureType)((RadioButton)sender).Tag;
            // The first concentration of the drug on this route decides which drug list entry is
            // selected; if none exists the name stays empty and nothing is selected.
            string conName = "";
            foreach(Concentration drugCon in selectedDrug.getConcentrations())
            {
                if(drugCon.getRoutePicture() == pressedRouteButton)
                {
                    conName = drugCon.getTranslatedDisplayName();
                    break;
                }
            }
            int conIndex = 0;
            foreach (DrugItem drugItem in drugsListBox.Items)
            {
                if (conName == drugItem.ToString())
                {
                    // Changing the selection can raise drugsListBox_SelectedIndexChanged, which
                    // calls SetConcentration for that entry.
                    drugsListBox.SelectedIndex = conIndex;
                    break;
                }
                conIndex++;
            }
            this.selectedRoutePicture = pressedRouteButton;
            // Only the IV drip route uses the rate panel; every other route uses the amount panel.
            bool isInfusion = (selectedRoutePicture == FocusPictureType.IV_Dur);
            selectAmountHeaderLabel.Enabled = !isInfusion;
            amountPanel.Enabled = !isInfusion;
            selectRateHeaderLabel.Enabled = isInfusion;
            ratePanel.Enabled = isInfusion;
            FillConcentrationList();
            if (concentrationListBox.Items.Count > 0)
            {
                // Selecting the first concentration raises
                // concentrationListBox_SelectedIndexChanged, which loads the default values for
                // it.
                concentrationListBox.SelectedIndex = 0;
            }
            
            UpdateDoseSummary();
        }

        /// <summary>
        /// Lists only the concentrations on the selected route, shown through their ToString; the
        /// list is a tab stop only with more than one entry.
        /// </summary>
        private void FillConcentrationList()
        {
            concentrationListBox.Items.Clear();
            foreach (Concentration concentration in selectedDrug.getConcentrations())
            {
                if (concentration.getRoutePicture() == selectedRoutePicture)
                {
                    concentrationListBox.Items.Add(concentration);
                }
            }
            concentrationListBox.TabStop = concentrationListBox.Items.Count > 1;
        }

        /// <summary>
        /// In the edit states both lists lock after the first concentration is chosen, so only the
        /// values can change.
        /// </summary>
        private void concentrationListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            drugsListBox.Enabled = (startupState == StartupStates.addDrug || startupState == StartupStates.addPreselectedDrug);
            concentrationListBox.Enabled = (startupState == StartupStates.addDrug || startupState == StartupStates.addPreselectedDrug);

            selectedConcentration = (Concentration)concentrationListBox.SelectedItem;
            // Infusion and nebulizer lookups are redone for the chosen concentration's key;
            // activeDermal keeps the value from Initialize.
            activeNebulizer = isActiveNebulizer(selectedConcentration.getIndexKey());
            activeInfusion = isActiveInfusion(selectedConcentration.getIndexKey());
            // Remove and on-hold are offered only when the chosen route matches the kind of
            // administration already running for this concentration.
            bool inUse = ((activeInfusion != null && selectedRoutePicture == FocusPictureType.IV_Dur) ||
                          (activeNebulizer != null && selectedRoutePicture == FocusPictureType.Nebulized));


            removeButton.Visible = inUse;
            registerButton.Enabled = true;
            setOnHoldCheckBox.Enabled = inUse;
            totalInfusedLabel.Visible = (activeInfusion != null);
            totalInfusedValueUnitLabel.Visible = (activeInfusion != null);

			// Each picture shows which kind of quantity the concentration uses for amount and
			// dose.
			amountPictureBox.Visible = selectedConcentration.amountIsVolume(); 
			dosePictureBox.Visible = selectedConcentration.doseIsWeight(); 
			molPictureBox.Visible = selectedConcentration.doseIsMol(); 
			unitPictureBox.Visible = selectedConcentration.doseIsUnit();
            amountUnitLabel.Text = selectedConcentration.getAmountUnitName();
            doseUnitLabel.Text = selectedConcentration.getDoseUnitName();
            rateUnitLabel.Text = selectedConcentration.getDoseUnitName();
            capTotalUnitLabel.Text = selectedConcentration.getCapTotalUnitName();

            // Cap total is set to "No cap" and give-over to its default before the mode-specific
            // values are loaded.
            CapTotalValue = 0.0;
            GiveOverValue = GiveOverDefault;

            // Amount mode loads the default amount and derives the dose from it, or dose 0 when
            // the concentration is unspecified; rate mode zeroes amount and dose and uses the
            // default dose as the rate.
            if (amountPanel.Enabled)
            {
                rateUnitLabel.Visible = false;
                AmountValue = selectedConcentration.getDefaultAmount();
                RateValue = 0.0;
                if (selectedConcentration.IsUnspecified)
                {
                    DoseValue = 0.0;
                }
                else
                {
                    DoseValue = selectedConcentration.getDoseFromAmount(AmountValue);
                }
            }
            else 
            {
                rateUnitLabel.Visible = true;
                AmountValue = 0;
                DoseValue = 0.0;
                RateValue = selectedConcentration.getDefaultDose();
            }			
        
            // An active infusion overrides these with its hold flag, cap and accumulated dose, and
            // its rate converted to this concentration's rate unit.
            if (activeInfusion != null)
            {
                setOnHoldCheckBox.Checked = activeInfusion.putOnHold;
                CapTotalValue = activeInfusion.capTotal;
                totalInfusedValueUnitLabel.Text = activeInfusion.accDose.ToString(1);
                DoseValue = 0.0;
                RateValue = activeInfusion.rate.convertTo(selectedConcentration.getRateUnit()).value;
            }
            else if (activeNebulizer != null)
            {
                // A stored dose of -1 means continuous nebulization, the same value DoseValue
                // returns when the box is checked; the handler is called directly to enable or
                // disable the amount and dose boxes.
                contNebCheckBox.Checked = activeNebulizer.dose.value == -1.0;
                contNebCheckBox_CheckedChanged(null, null);
                DoseValue = activeNebulizer.dose.value;
            }

            // The drop-down lists are rebuilt after the values are set, so the value text is kept
            // while the list items change.
            InitializeAmountPanel();
            InitializeRatePanel();
            UpdateDoseSummary();
        }

        /// <summary>
        /// Builds "name dose, route" for the summary label and decides whether the register button
        /// is enabled; nothing happens before a drug is chosen.
        /// </summary>
        private void UpdateDoseSummary()
        {
            if (selectedDrug == null)
            {
                return;
            }

            string doseSummaryName = selectedConcentration.getTranslatedDisplayName();
            string doseSummaryRouteText = pictureNameMap[selectedRoutePicture];
 
            amountUnitLabel.Visible = amountPanel.Enabled;
            doseUnitLabel.Visible = amountPanel.Enabled;
            string doseSummaryText;
            // Unspecified concentrations need no dose: registering is allowed, and the
            // concentration list and amount panel are locked.
            if (selectedConcentration.IsUnspecified)
            {
                registerButton.Enabled = true;
                doseSummaryText = "";
                concentrationListBox.Enabled = false;
                amountPanel.Enabled = false;			
            }
            else if (amountPanel.Enabled)
			{
                // Continuous nebulization shows no number because DoseValue is -1 then.
                if(contNebCheckBox.Enabled && contNebCheckBox.Checked)
                {
                    doseSummaryText = " " + "continuous";
                }
                else
                {
                    doseSummaryText = " " + DrugSupportMethods.DefaultDoseToString(DoseValue) + " " + selectedConcentration.getDoseUnitName();
                }
                // Amount mode can register only with an amount above zero.
                registerButton.Enabled = (AmountValue > 0);
            }
            else
            {
                // Rate mode can register only with a rate above zero; the rate is converted to the
                // concentration's default unit and stored as the dose, which registerButton_Click
                // then sends.
                registerButton.Enabled = (selectedRate > 0);
				Unit rateUnit =selectedConcentration.getRateUnit(); 
				UnitValue rateValue = new UnitValue(selectedRate, rateUnit);

				DoseValue = (double)rateValue.convertTo(selectedConcentration.DefaultValue.unit).value;
                
				// Shown as entered, without a volume or weight equivalent.
				if(rateUnit.unitIsPrPt())
				{
                    doseSummaryText = " " + rateValue.value.ToString() + " " + rateValue.unit;

				} 
				else if(rateValue.unit.unitIsVolume())
				{
                    string volString = DrugSupportMethods.DefaultDoseToString(rateValue.value) + " " + rateValue.unit;
					UnitValue weightUnitRateValue = selectedConcentration.GetWeightRateFromVolRate(rateValue);
                    string weightString = DrugSupportMethods.DefaultDoseToString(weightUnitRateValue.value) + " " + weightUnitRateValue.unit;
                    doseSummaryText = " " + volString + " = " + weightString;
				}
				else 
				{
                    // A weight rate is shown in the same "volume = weight" form, with the volume
                    // derived from it.
                    string weightString = DrugSupportMethods.DefaultDoseToString(rateValue.value) + " " + rateValue.unit;
					UnitValue volUnitRateValue = selectedConcentration.GetVolRateFromWeightRate(rateValue);
                    string volString = DrugSupportMethods.DefaultDoseToString(volUnitRateValue.value) + " " + volUnitRateValue.unit;

                    doseSummaryText = " " + volString + " = " + weightString;
				} 
            }

            doseSummaryLabel.Text = doseSummaryName + doseSummaryText  + ", " + doseSummaryRouteText; 
            // For the Korean locale the summary font is set to 10 point bold.
            if (SapsCommonResources.Translator.Locale == "ko") doseSummaryLabel.Font = new Font (doseSummaryLabel.Font.FontFamily.ToString(), 10, FontStyle.Bold, GraphicsUnit.Point);
        }

        /// <summary>
        /// Fills the whole form with the dialog brush behind the controls on each paint.
        /// </summary>
        private void RegisterDrugDialog_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            e.Graphics.FillRectangle(CommonStyles.getDialogBrush(rect), rect);
        }

        /// <summary>
        /// The button's DialogResult is OK, so the dialog closes after this runs. An active
        /// administration whose kind matches the chosen route is changed in place; anything else is
        /// registered as new.
        /// </summary>
        private void registerButton_Click(object sender, EventArgs e)
        {
            if ((activeInfusion != null && selectedRoutePicture == FocusPictureType.IV_Dur) ||
                (activeNebulizer != null && selectedRoutePicture == FocusPictureType.Nebulized) ||
                (activeDermal != null && ( selectedRoutePicture == FocusPictureType.Dermal_Paste || selectedRoutePicture == FocusPictureType.Dermal_Patch)))
            {
                DrugManager.get().changeDrugAdm(selectedConcentration.getIndexKey(), DoseValue, CapTotalValue, setOnHoldCheckBox.Checked);
            }
            else
            {
                DrugManager.get().registerDrugAdm(selectedConcentration.getIndexKey(), DoseValue, false, true, -1, CapTotalValue, activatedByRFID);
            }
        }

        /// <summary>
        /// Ends the administration of the chosen concentration; this button also closes the dialog
        /// with OK.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            DrugManager.get().endDrugAdm(selectedConcentration.getIndexKey());
        }

        /// <summary>
        /// Linear search of the snapshot; returns the first entry with the key, or null when none
        /// has it.
        /// </summary>
        private InfusionInfo isActiveInfusion(int indexKey)
        {
            foreach (InfusionInfo item in activeInfusions)
            {
                if (item.indexKey == indexKey)
                {
                    return item;
                }
            }
            return null;
        }
        private NebulizerInfo isActiveNebulizer(int indexKey)
        {
            foreach (NebulizerInfo item in activeNebulizers)
            {
                if (item.indexKey == indexKey)
                {
                    return item;
                }
            }
            return null;
        }
        private DermalInfo isActiveDermal(int indexKey)
        {
            foreach (DermalInfo item in activeDermals)
            {
                if (item.indexKey == indexKey)
                {
                    return item;
                }
            }
            return null;
        }


        #region helper
        /// <summary>
        /// Builds a rising list of round values up to max, then adds max rounded to
        /// DefaultSignificantDigits if it is not already there; zero or negative max gives an empty
        /// list.
        /// </summary>
        public static List<double> CreateGoodDefaultValues(double max)
        {
            List<double> result = new List<double>();
            if (max <= 0)
                return result;

            // powerOf10_d is the power of ten at or below max and firstDigits scales max into the
            // range 1 to 10; for max 250 they are 100 and 2.5.
            double powerOf10 = Math.Floor(Math.Log10(max));
            double powerOf10_d = Math.Pow(10.0, powerOf10);
            double firstDigits = max / powerOf10_d;
            
            int digit1 = (int)Math.Floor(max / powerOf10_d);
            // Leading digit 1 gives tenths of the power then steps of half the power: max 18 gives
            // 1 to 10, then 15, then 18.
            if (digit1 == 1)
            {
                for (int i = 1; i <= 10; i++)
                {
                    result.Add(i * powerOf10_d / 10.0);
                }
                for (int i = 15; i < 10 * firstDigits; i += 5)
                {
                    result.Add(i * powerOf10_d / 10.0);
                }
            }
            else if (digit1 < 6)
            {
                for (int i = 5; i < 10 * firstDigits; i += 5)
                {
                    result.Add(i * powerOf10_d / 10.0);
                }
            }
            else
            {
                for (int i = 1; i < firstDigits; i++)
                {
                    result.Add(i * powerOf10_d);
                }
            }

            double maxRounded = DrugSupportMethods.RoundToSignificantDigits(max, DefaultSignificantDigits);
            if (!result.Contains(maxRounded))
                result.Add(maxRounded);

            return result;
        }
        /// <summary>
        /// Items are stored as doubles and shown with their default ToString.
        /// </summary>
        private static void FillGoodDefaultValues(ComboBox box, double maxValue)
        {
            box.Items.Clear();
            var values = CreateGoodDefaultValues(maxValue);
            foreach (double val in values)
            {
                box.Items.Add(val);
            }
        }
        /// <summary>
        /// Merges the default into the sorted list when it is missing: max 250 with default 75
        /// gives 50, 75, 100, 150, 200, 250; the list from CreateGoodDefaultValues has no repeats,
        /// so Add does not hit a duplicate key.
        /// </summary>
        private static void FillGoodDefaultValues(ComboBox box, double maxValue, double defaultValue)
        {
            box.Items.Clear();

            SortedList<double, double> sortedLoad = new SortedList<double, double>();
            var values = CreateGoodDefaultValues(maxValue);
            foreach (double val in values)
            {
                sortedLoad.Add(val, 0);
            }
            if (!sortedLoad.ContainsKey(defaultValue))
            {
                sortedLoad.Add(defaultValue, 0);
            }
            foreach (var kvp in sortedLoad)
            {
                box.Items.Add(kvp.Key);
            }
        }

        /// <summary>
        /// Factor that turns a per-time value into per-minute: per second 60, per minute 1, per
        /// hour 1/60; a per-kilogram element is passed over, and with no time element the factor is
        /// 1.
        /// </summary>
        private static double UnitsPerMinute(Unit u)
        {
            foreach (UnitElement elm in u.elements)
            {
                if (elm.exponent == -1)
                {
                    switch (elm.unitType)
                    {
                        case UnitTypeEnum.UNIT_SECOND:
                            return 60;
                        case UnitTypeEnum.UNIT_MINUTE:
                            return 1;
                        case UnitTypeEnum.UNIT_HOUR:
                            return (60.0 / 3600);
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Turns box text into a number of zero or more: both comma and period become the current
        /// culture's decimal separator before parsing, so "2.5" reads as 2.5 in either culture;
        /// "1,000" in a period culture also becomes 1. Null, unparseable or negative text gives 0.
        /// </summary>
        private static double GetPositiveDouble(string text)
        {
			if(text == null)
			{
				return 0.0; 
			}
            string desiredDecimalSep =  System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (desiredDecimalSep == ".")
            {
                text = text.Replace(',', '.');
            }
            else if (desiredDecimalSep == ",")
            {
                text = text.Replace('.', ',');
            }
            double btemp = 0.0;
            if (Double.TryParse(text, out btemp))
            {
                if (btemp < 0)
                {
                    btemp = 0;
                }
                return btemp;
            }
            return 0.0;
        }
		#endregion  

        #region AmountPanel
        /// <summary>
        /// max is the concentration's largest dose and amount its equivalent; fixed-dose
        /// concentrations list whole amounts 1 to ceil(amount), at least 1, with matching doses, so
        /// an amount of 2.4 gives 1, 2 and 3. Otherwise both lists use the round-value ladders with
        /// the defaults merged.
        /// </summary>
        private void InitializeAmountPanel()
        {
            double max =selectedConcentration.MaxValue.value; 
            double amount= selectedConcentration.getAmountFromDose(max); 
            if (selectedConcentration.HasFixedDose)
            {
                int amtmax = (int)(Math.Ceiling(amount));

                if (amtmax < 1) amtmax = 1;
                doseComboBox.Items.Clear();
                amountComboBox.Items.Clear();
                for (int i = 1; i <= amtmax; i++)
                {
                    amountComboBox.Items.Add(i);
                    doseComboBox.Items.Add(selectedConcentration.getDoseFromAmount(i));
                }
            }
            else
            {
                FillGoodDefaultValues(amountComboBox, amount, selectedConcentration.getDefaultAmount());
                FillGoodDefaultValues(doseComboBox, max, selectedConcentration.getDefaultDose());
            }

            // Continuous nebulization is offered only on the nebulized route; the handler then
            // resyncs the two boxes.
            contNebCheckBox.Enabled = selectedRoutePicture == FocusPictureType.Nebulized;
            contNebCheckBox_CheckedChanged(null, null);
        }

        /// <summary>
        /// Writing DoseValue changes the dose box text, which raises doseComboBox_Changed; the flag
        /// makes that handler return so the amount is not written back.
        /// </summary>
        private void amountComboBox_Changed(object sender, EventArgs e)
        {
            if (noAmountOrDoseRecalculation)
                return;

            noAmountOrDoseRecalculation = true;
            DoseValue = selectedConcentration.getDoseFromAmount(AmountValue);

            noAmountOrDoseRecalculation = false;
            UpdateDoseSummary();
        }
        private void doseComboBox_Changed(object sender, EventArgs e)
        {
            // The cap applies before the guard, so it holds even during a recalculation; writing
            // the capped value raises this handler again, which then finds the value within range.
            if (DoseValue > 1e19)
				DoseValue = 1e19; 

            if (noAmountOrDoseRecalculation)
                return;

            noAmountOrDoseRecalculation = true;
            AmountValue = selectedConcentration.getAmountFromDose(DoseValue);

            noAmountOrDoseRecalculation = false;
            UpdateDoseSummary();
        }

        /// <summary>
        /// Set while one of amount or dose is written from the other, so the echo event is ignored.
        /// </summary>
        bool noAmountOrDoseRecalculation = false;
        /// <summary>
        /// The getter parses the box text on every read; the setter writes the text only when it
        /// differs, which avoids an extra TextChanged.
        /// </summary>
        private double AmountValue
        {
            get 
            { 
                return GetPositiveDouble(amountComboBox.Text);
            }
            set
            {
                double newVal = value;
				if(newVal <= 0.0)
				{
					newVal = 0.0; 
				}
				newVal = DrugSupportMethods.RoundToSignificantDigits(newVal, DefaultSignificantDigits);
				string newText = DrugSupportMethods.DefaultDoseToString(value); 
				if (newText != (string)amountComboBox.Text) 
				{
					amountComboBox.Text = newText; 
				}
            }
        }

        /// <summary>
        /// Cache behind DoseValue; in rate mode it holds the dose converted by UpdateDoseSummary,
        /// because the dose box then shows 0.
        /// </summary>
        private double _property_dose;
        private double DoseValue
        {
            // Continuous nebulization returns -1; amount mode rereads the box; rate mode returns
            // the cache.
            get
            {
                if (contNebCheckBox.Enabled && contNebCheckBox.Checked)
                {
                    return -1.0;
                }
                else if (amountPanel.Enabled)
                {
                    _property_dose = GetPositiveDouble(doseComboBox.Text);
                }
                return _property_dose;
            }
            // Zero or negative becomes 0, then the value is rounded before it is cached and shown.
            set
            {
                double newVal = value;
                if (newVal <= 0)
                {
                    newVal = 0.0;
                }
                newVal = DrugSupportMethods.RoundToSignificantDigits(newVal, DefaultSignificantDigits);
                _property_dose = newVal;
                string newText = DrugSupportMethods.DefaultDoseToString(newVal);
                if (amountPanel.Enabled)
                {
                    if (newText != (string)doseComboBox.Text)
                    {
                        doseComboBox.Text = newText;
                    }
                }
                else
                {
                    // In rate mode the box always shows 0 while the real value stays in the cache.
                    doseComboBox.Text = "0";
                }
            }
        }
        /// <summary>
        /// Translated and shown as the first cap entry; that text reads as a cap of 0.
        /// </summary>
        const string CapTotalNotUsed = "No cap";
        /// <summary>
        /// Minutes, since give-over is multiplied by the units-per-minute factor.
        /// </summary>
        const double GiveOverDefault = 10.0;
        /// <summary>
        /// Checking continuous nebulization disables the amount and dose boxes; it is also called
        /// directly with null arguments to resync them.
        /// </summary>
        private void contNebCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            amountComboBox.Enabled = !contNebCheckBox.Checked;
            doseComboBox.Enabled = !contNebCheckBox.Checked;
            UpdateDoseSummary();
        }
        #endregion

        #region Rate
        /// <summary>
        /// The rate list uses the largest dose with the default merged. Cap total tops out at the
        /// largest rate run for GiveOverDefault minutes: 600 mL/h gives 600 × 1/60 × 10 = 100. "No
        /// cap" goes first, and give-over offers a fixed set of minutes.
        /// </summary>
        private void InitializeRatePanel()
        {
            FillGoodDefaultValues(rateComboBox, selectedConcentration.MaxValue.value, selectedConcentration.getDefaultDose()); 
            double unitsPerMin = UnitsPerMinute(selectedConcentration.DefaultValue.unit) * GiveOverDefault;
            double maxCapTot = selectedConcentration.MaxValue.value * unitsPerMin;
            FillGoodDefaultValues(capTotalComboBox, maxCapTot); 
            capTotalComboBox.Items.Insert(0, SapsCommonResources.Translator.gettextTranslate(CapTotalNotUsed, false));
            giveOverComboBox.Items.Clear();
            string[] gover = {"1","2","3","4","5","10","20","30"};
            foreach (string gstring in gover)
            {
                giveOverComboBox.Items.Add(gstring);
            }
        }

        /// <summary>
        /// The getter parses the box; the setter updates selectedRate only when the text changes.
        /// </summary>
        private double RateValue
        {
            get
            {
                return GetPositiveDouble(rateComboBox.Text);
            }
            set
            {
                double newVal = value;
                if (newVal <= 0.0)
                {
                    newVal = 0.0;
                }
                newVal = DrugSupportMethods.RoundToSignificantDigits(newVal, DefaultSignificantDigits);
                string newText = DrugSupportMethods.DefaultDoseToString(value);
                if (newText != (string)rateComboBox.Text)
                {
                    selectedRate = newVal;
                    rateComboBox.Text = newText;
                }
            }
        }
        /// <summary>
        /// "No cap" and unparseable text both read as 0; writing zero or less shows "No cap", and
        /// any other value is written only when it differs.
        /// </summary>
        private double CapTotalValue
        {
            get
            {
                if (capTotalComboBox.Text == SapsCommonResources.Translator.gettextTranslate(CapTotalNotUsed, false))
                {
                    return 0;
                }
                return GetPositiveDouble(capTotalComboBox.Text);
            }
            set
            {
                if (value <= 0)
                {
                    capTotalComboBox.Text = SapsCommonResources.Translator.gettextTranslate(CapTotalNotUsed, false);
                    return;
                }
                if (value != CapTotalValue)
                {
                    capTotalComboBox.Text = DrugSupportMethods.DefaultDoseToString(value);
                }
            }
        }
        /// <summary>
        /// Writing zero or less shows "0"; other values are written only when they differ.
        /// </summary>
        private double GiveOverValue
        {
            get
            {
                return GetPositiveDouble(giveOverComboBox.Text);
            }
            set
            {
                if (value <= 0)
                {
                    giveOverComboBox.Text = "0";
                    return;
                }
                if (value != GiveOverValue)
                {
                    giveOverComboBox.Text = DrugSupportMethods.DefaultDoseToString(value);
                }
            }
        }
        /// <summary>
        /// A new rate keeps the cap and recomputes give-over = cap / (rate × per-minute factor):
        /// cap 100 at 600 per hour gives 100 / (600 × 1/60) = 10 minutes. A zero rate resets
        /// give-over to the default; with no cap nothing is recomputed.
        /// </summary>
        private void rateComboBox_Changed(object sender, EventArgs e)
        {
            if (noRatePanelUpdate)
                return;

            selectedRate = RateValue;
            double upm = UnitsPerMinute(selectedConcentration.DefaultValue.unit);
            if (CapTotalValue != 0)
            {
                noRatePanelUpdate = true;
                if (selectedRate == 0)
                {
                    GiveOverValue = GiveOverDefault;
                }
                else
                {
                    GiveOverValue = (CapTotalValue / (selectedRate * upm));
                }
                noRatePanelUpdate = false;
            }
            UpdateDoseSummary();
        }
        /// <summary>
        /// "No cap" disables give-over and resets it; otherwise give-over is made positive and rate
        /// = cap / (give-over × per-minute factor). The flag is not set here, so writing RateValue
        /// raises rateComboBox_Changed, which recomputes give-over and refreshes the summary.
        /// </summary>
        private void capTotalComboBox_Changed(object sender, EventArgs e)
        {
            if (noRatePanelUpdate)
                return;

            double upm = UnitsPerMinute(selectedConcentration.DefaultValue.unit);

            if (CapTotalValue == 0)
            {
                giveOverComboBox.Enabled = false;
                GiveOverValue = GiveOverDefault;
                return;
            }
            giveOverComboBox.Enabled = true;
            if (GiveOverValue <= 0)
            {
                GiveOverValue = GiveOverDefault;
            }

            if (GiveOverValue == 0)
            {
                RateValue = 0;  // No division by 0, please
            }
            else
            {
                RateValue = CapTotalValue / (GiveOverValue * upm);
            }

        }
        /// <summary>
        /// Without a cap give-over is forced back to its default; otherwise the rate follows cap
        /// and give-over, with the flag stopping rateComboBox_Changed from writing give-over back.
        /// </summary>
        private void giveOverComboBox_Changed(object sender, EventArgs e)
        {
            if (noRatePanelUpdate)
                return;

            double upm = UnitsPerMinute(selectedConcentration.DefaultValue.unit);
            if (CapTotalValue == 0)
            {
                GiveOverValue = GiveOverDefault;
                return;
            }

            noRatePanelUpdate = true;
            if (GiveOverValue == 0)
            {
                RateValue = 0;  // No division by 0, please
            }
            else
            {
                RateValue = CapTotalValue / (GiveOverValue * upm);
            }
            noRatePanelUpdate = false;
            UpdateDoseSummary();
        }
        /// <summary>
        /// Leaving a box writes its parsed value back, so the text is shown in normal form; for cap
        /// total, "-3" or "abc" reads as 0 and is shown as "No cap".
        /// </summary>
        private void rateComboBox_Validating(object sender, CancelEventArgs e)
        {
            RateValue = RateValue;
        }
        private void capTotalComboBox_Validating(object sender, CancelEventArgs e)
        {
            CapTotalValue = CapTotalValue;
        }
        private void giveOverComboBox_Validating(object sender, CancelEventArgs e)
        {
            GiveOverValue = GiveOverValue;
        }
        /// <summary>
        /// Set while one of rate, cap or give-over is written from the others, so the TextChanged
        /// handlers skip their own recalculation.
        /// </summary>
        bool noRatePanelUpdate = false;
        #endregion

        /// <summary>
        /// In the preselected and edit states focus goes to the value box of the enabled panel; a
        /// plain add keeps focus in the search box, where Initialize put it.
        /// </summary>
        private void RegisterDrugDialog_Shown(object sender, EventArgs e)
        {
            if (startupState != StartupStates.addDrug)
            {
                if (amountPanel.Enabled)
                {
                    amountComboBox.Focus();
                }
                else
                {
                    rateComboBox.Focus();
                }
            }
        }

        /// <summary>
        /// The tooltip shows the control's own Text, so it is set on buttons and labels alike when
        /// the mouse enters.
        /// </summary>
        private void routeButton_MouseEnter(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(sender as Control,(sender as Control).Text);
        }

        private void routeButton_MouseLeave(object sender, EventArgs e)
        {
            // Removes every tooltip of the component, including the route names set in
            // SetConcentration.
            toolTip1.RemoveAll();
        }
    }
}

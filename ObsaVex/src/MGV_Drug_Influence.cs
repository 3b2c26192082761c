/*
 * Turns one drug administration entry into the relation between dose and amount given, plus the
 * step sizes and decimal places used to show both. Concentration fills its fields lazily in init
 * on the first accessor call, after normalising the picture and decimals of the shared
 * DrugAdminInfo. Dose and amount then convert through the concentration by multiplying or
 * dividing, depending on whether the dose is a volume; entries counted per dose bypass the
 * concentration entirely. DrugManager is a singleton whose SetupParameters must run once. It makes
 * server-mirrored parameters raise the infusion, nebulizer and dermal events, and clears the
 * cached drug list whenever the started-simulation flag is false.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using NetCommonLib;
using NetRpcLib;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using SapsCommonResources;
using NetLicenses;

namespace ObsaVex
{
    /// <summary>
    /// Public instance members call init before reading fields. The exceptions are setDrug, getDrug
    /// and the two display-name getters, which read stored values directly.
    /// </summary>
    public class Concentration
    {
        int indexKey;
        UnitValue  defaultValue;
        UnitValue  maxValue;
        UnitValue defaultAmount;
        UnitValue concentrationValue;
        AdminType route;
        int amountDecimals;
        int doseDecimals;
        double amountIncrement;
        double doseIncrement;

		double conversionFactorToISO;

        Drug drug;
        DrugAdminInfo dInfo;
        FocusPictureType routePicture;
        bool hasFixedDose;
        bool multiplyDefValWithConcentration;
        private string RF_ID = "";
        /// <summary>
        /// Ensures the derived fields are computed only once per instance.
        /// </summary>
        bool inited;

        public Concentration( DrugAdminInfo dInfo_)
        {
            inited = false;
            dInfo = dInfo_;
        }

        private void init()
        {
            if( inited){
                return;
            }
            // The flag is set before any work is done. That way getAmountFromDose, which is called
            // further down and itself calls init, returns straight into the calculation instead of
            // recursing.
            inited = true;
            // Runs first because it may rewrite dInfo.picture and dInfo.displayDecimals, which are
            // read just below. It changes the passed DrugAdminInfo object itself.
            fixAdminInfo( dInfo);
            indexKey = dInfo.indexKey;
            doseDecimals = dInfo.displayDecimals;
            defaultValue = dInfo.defaultValue;
            maxValue = dInfo.maxValue;
            route = dInfo.adminType;
            routePicture = dInfo.picture;
            // RFID
            RF_ID = dInfo.RFID;

			conversionFactorToISO = dInfo.conversionFactorToISO;

            // A zero concentration, or a route counted per dose, makes this a fixed dose. The
            // per-dose routes are nebulizer, patch, gas, swallowed and the inhaler picture. In
            // this mode the amount is a count of doses rather than something derived from a
            // concentration.
            hasFixedDose = (dInfo.concentrationValue.value == 0 ||
                route == AdminType.NEBULIZER ||
                route == AdminType.PATCH ||
                route == AdminType.GAS ||
                route == AdminType.SWALLOWED ||
                routePicture == FocusPictureType.PICTURE_INHALER);
	
            if (hasFixedDose) {
                // In fixed-dose mode one amount unit is one dose. The concentration therefore
                // becomes the default dose per dose, and the dose step equals the default dose.
                defaultAmount = new UnitValue(1, new Unit());
                concentrationValue = defaultValue;
                doseIncrement = concentrationValue.value;
                if (doseIncrement == 0) {
                    doseDecimals = 0;
                }
                else {
                    // The number of decimals comes from the rounded power of ten of the step. For
                    // example, step 0.25 has log10 of about -0.60, which Convert.ToInt32 rounds to
                    // -1, giving 1 decimal; step 0.01 gives 2.
                    doseDecimals = -Convert.ToInt32( Math.Log10( doseIncrement));
                }
                if (doseDecimals < 0) {
                    doseDecimals = 0;
                }
                // Steps of 1 or more still show one decimal. For example, 500 gives -3, is clamped
                // to 0 and then raised to 1.
                if (doseDecimals == 0) {
		            doseDecimals = 1;
                }
                amountIncrement = 1;
                amountDecimals = 0;
            }
            else {
                concentrationValue = dInfo.concentrationValue;
                // A volume dose, or a volumetric picture, is multiplied by the concentration to
                // reach the amount. Any other dose is divided by it, e.g. 10 mg at 2 mg/mL gives 5
                // mL.
                multiplyDefValWithConcentration = routePicture == FocusPictureType.PICTURE_VOLUMETRIC || defaultValue.unit.unitIsVolume();
                if( multiplyDefValWithConcentration){
                    defaultAmount = defaultValue.mul(concentrationValue);
                } else {
                    defaultAmount = defaultValue.div(concentrationValue);
                }
                if (doseDecimals > 0) {	
                    // Configured decimals set the dose step directly, e.g. 2 decimals give 0.01.
                    doseIncrement = Math.Pow( 10, -Convert.ToDouble( doseDecimals));

                }
                else {
                    if (defaultValue.value == 0) {
                        doseIncrement = 0;
                    }
                    else {
                        // Without configured decimals, the step is one power of ten below the
                        // rounded magnitude of the default dose. For example, a default of 50 has
                        // log10 1.70, which rounds to 2, so the step is 10.
                        int toBeParsed = Convert.ToInt32(Math.Log10(defaultValue.value));
                        doseIncrement = Math.Pow(10, toBeParsed-1);
                    }
                }
                // The amount step is the dose step converted through the concentration, so one
                // dose step matches one amount step.
                amountIncrement = getAmountFromDose( doseIncrement);
                if (amountIncrement == 0) {
                    amountDecimals = 0;
                }
                else {
                    // Uses the same rounded-log rule as the dose, e.g. an amount step of 0.2 gives
                    // 1 decimal; large steps are clamped to 0 decimals.
                    amountDecimals = -Convert.ToInt32(Math.Log10(amountIncrement));
                
                }
                if(amountDecimals < 0){
                    amountDecimals = 0;
                }

                // For injected and similar routes whose default amount comes out directly in
                // millilitres, the amount moves in fixed 0.1 steps with one decimal. This replaces
                // the derived step.
                if (dInfo.adminType == AdminType.INTRAVENOUS || dInfo.adminType == AdminType.SUBCUTANEOUS || 
                    dInfo.adminType == AdminType.INTRAMUSCULAR || dInfo.adminType == AdminType.DIALOW ||
                    dInfo.adminType == AdminType.INFILTRATION || dInfo.adminType == AdminType.INTRAOSSEOUS) {

                    if (isAmountVolumeML(dInfo))
                    {
                        amountDecimals = 1;
                        amountIncrement = 0.1;
                    }
                }
            }
        }

        /// <summary>
        /// Stored as given, with no call to init.
        /// </summary>
        public void setDrug( Drug drug_){
            drug = drug_;
        }

        public Drug getDrug(){
            return drug;
        }

        public AdminType getRoute(){
            init();
            return route;
        }

        public int getIndexKey(){
            init();
            return indexKey;
        }

        public String getDisplayName(){
            return dInfo.drugDisplayName;
        }

        public String getTranslatedDisplayName()
        {
            return SapsCommonResources.Translator.drugNameTranslate(dInfo.drugDisplayName);
        }

        public UnitValue getUnitValue(){
            init();
            return concentrationValue;
        }

        public double getValue(){
            init();
            return concentrationValue.value;
        }

        public double getDefaultAmount(){
            init();
            return defaultAmount.value;
        }

        public double getDefaultDose(){
            init();
            return defaultValue.value;
        }

		public double getConversionFactorToISO()
		{
			init();
			return conversionFactorToISO;
		}

        /// <summary>
        /// The limit is 100 default amounts; this calls init() before reading defaultAmount.
        /// </summary>
        public double getMaxAmount(){
            init();
            return 100 * defaultAmount.value;
        }

        public UnitValue MaxValue {
            get { init(); return maxValue;}
        }

        public UnitValue DefaultValue
        {
            get { init(); return defaultValue; }
        }

        /// <summary>
        /// A zero maximum marks the entry as unspecified; like the members below, this calls
        /// init() before reading fields.
        /// </summary>
        public bool IsUnspecified
        {
            get { init(); return maxValue.value == 0; }
        }

        public double getMaxDose(){
            init();
            return maxValue.value;
        }

        public Unit getRateUnit(){
            init();
            return defaultValue.unit;
        }

        // Calculate amount in user unit from microlitre
        public double convertAmountFromMicroL(double amountMicroL) {
            // Convert microlitres into SI unit. 
            UnitValue uv = new UnitValue(amountMicroL, new Unit(new UnitElement(UnitTypeEnum.UNIT_LITER, UnitPrefix.UNIT_MICRO, 1)));
            // Calculate dose if one SI volume unit is given.
            double dosePerUnit = getValue() * amountMicroL;
            // Calculate dose in user unit if one SI volume unit is given.
            double doseUser = getUnitValue().mul(uv).value;
            // Scale microlitre amount if amount was given in user unit.
            return amountMicroL * doseUser / dosePerUnit;
        }




        public double getDoseFromAmount(double amount){
            init();
            // A volumetric picture always yields a dose of 1.0, whatever the amount.
            if (routePicture == FocusPictureType.PICTURE_VOLUMETRIC) {
                return 1.0;
            }
            if (hasFixedDose) {
                // For example, a default dose of 2 per dose and an amount of 3 doses gives 6.
                return concentrationValue.value * amount;
            }
            else {
                UnitValue ua = new UnitValue( amount, defaultAmount.unit);
                if( multiplyDefValWithConcentration) {
                    // Wraps the amount in the amount unit and undoes the multiply or divide chosen
                    // in init, returning the result in the dose unit.
                    return ua.div(concentrationValue).convertTo(defaultValue.unit).value;
                } else {
                    return ua.mul(concentrationValue).convertTo(defaultValue.unit).value;
                }
           }
        }

        public double getAmountFromDose(double dose){
            init();
            // A zero or negative concentration passes the dose through unchanged, which also
            // avoids dividing by zero.
            if( concentrationValue.value <= 0){
                return dose;
            }

            if (hasFixedDose) {
                // For example, a dose of 6 with a default dose of 2 per dose gives 3 doses.
                return dose / concentrationValue.value;
            }
            else {
                UnitValue ud = new UnitValue( dose, defaultValue.unit);
                if( multiplyDefValWithConcentration) {
                    return ud.mul(concentrationValue).convertTo(defaultAmount.unit).value;
                } else {
                    return ud.div(concentrationValue).convertTo(defaultAmount.unit).value;
                }
            }
        }

        public UnitValue GetWeightRateFromVolRate(UnitValue volRate) {
            init();
            // Multiplies a volume rate by the concentration; GetVolRateFromWeightRate divides
            // instead. The result units follow UnitValue's arithmetic.
            return volRate.mul(concentrationValue);
        }

        public UnitValue GetVolRateFromWeightRate(UnitValue weightRate) {
            init();
            return weightRate.div(concentrationValue);
        }

        public FocusPictureType getRoutePicture() {
            init();
            return routePicture;
        }

        // RFID
        public string getRF_ID() {
            init();
            return RF_ID;
        }

        override public string ToString(){
            init();
            // A zero concentration prints as "Unspecified", which includes a fixed dose whose
            // default dose is 0.
            if (concentrationValue.value == 0) {
                return "Unspecified";
            }
            return DrugSupportMethods.DefaultDoseToString(concentrationValue.value) + " " + concentrationValue.unit;
        }


        /// <summary>
        /// Counts every character except '.' from the first one that is not '0', and reports
        /// whether a '.' was seen. For example, "0.0250" gives 3: the 2, the 5 and the trailing 0.
        /// </summary>
        private int countSignificantDigits( string s, out bool decimalPointFound){
	        decimalPointFound = false;
	        bool valInd = false;
	        int result = 0;
	        for( int i=0; i < s.Length; i++){
		        if (s[i] == '.') {
			        decimalPointFound = true;
		        }
		        else {
			        if (s[i] != '0') {
				        valInd = true;
			        }
			        if (valInd) {
				        result++;
                    }
		        }
	        }
	        return result;

        }

        /// <summary>
        /// Rounds to sigdigits significant digits by scaling with a power of ten. For example,
        /// 1234.5 with 2 digits has floor(log10) of 3, so the factor is 10^(3-2+1)=100;
        /// Math.Round(12.345) is 12, and the result is 1200. Zero is returned unchanged, and the
        /// sign is restored after rounding the magnitude. Math.Round rounds halves to even by
        /// default.
        /// </summary>
        public static double roundToSignificantDigits(double value, int sigdigits)
        {
		    double factor;
		    bool isNegative;
	        if( value == 0.0){
		        return value;
	        }
		    isNegative = value < 0;
		    if (value < 0) {
			    value = -value;
		    }
		    factor = Math.Log10(value);
		    factor = Math.Pow(10, Math.Floor(factor) - sigdigits + 1);
		    value =  Math.Round( value / factor) * factor;
		    if (isNegative) {
			    value = -value;
		    }
	        return value;
        }


        /// <summary>
        /// The dividend and divisor together split the concentration unit into a numerator part and
        /// a single final denominator element.
        /// </summary>
        public String getConcentrationUnitDividend()
        {
            return dividend(getUnitValue().unit.elements).ToString();
        }

        public String getConcentrationUnitDivisor()
        {
            return divisor(getUnitValue().unit.elements).ToString();
        }

        /// <summary>
        /// Keeps every element with a positive exponent and every non-positive one except the last,
        /// which is left for divisor. For example, mg, mL^-1, min^-1 gives mg·mL^-1 here and min
        /// from divisor.
        /// </summary>
        public static Unit dividend(UnitElement[] elements)
        {
            List<UnitElement> ues = new List<UnitElement>();

            //Test som plockar ut bara de med pluss-exponenter
            foreach (UnitElement ue in elements)
            {
                if (ue.exponent > 0)
                {
                    ues.Add(ue);
                }
            }

            //Test som plockar ut de med -exponenter
            int numberOfMinuses = elements.Length;
            // After this loop, numberOfMinuses holds the count of elements whose exponent is zero
            // or negative.
            foreach (UnitElement ue in elements)
            {
                if (ue.exponent > 0)
                {
                    numberOfMinuses--;
                }
            }

            Unit unit = new Unit();
            
            foreach (UnitElement ue in elements)
            {
                if (ue.exponent <= 0)
                {
                    numberOfMinuses--;
                    // The last non-positive element brings the counter to 0 and is not added.
                    if (numberOfMinuses > 0)
                    {
                        ues.Add(ue);
                    }
                }
            }
            unit.elements = ues.ToArray();
            return unit;
        }

        /// <summary>
        /// Returns only the last element with a non-positive exponent, with its exponent set to 1,
        /// so min^-1 becomes min. With no such element, the unit has no elements.
        /// </summary>
        public static Unit divisor(UnitElement[] elements)
        {
            List<UnitElement> ues = new List<UnitElement>();
            
            //Test som plockar ut de med -exponenter
            int numberOfMinuses = elements.Length;
            foreach (UnitElement ue in elements)
            {
                if (ue.exponent > 0)
                {
                    numberOfMinuses--;
                }
            }

            UnitElement uelement = new UnitElement();
            Unit unit = new Unit();

            foreach (UnitElement ue in elements)
            {
                if (ue.exponent <= 0)
                {
                    numberOfMinuses--;
                    // This matches only the last non-positive element, so the single uelement
                    // instance is added at most once.
                    if (numberOfMinuses == 0)
                    {
                        uelement.unitType = ue.unitType;
                        uelement.prefix = ue.prefix;
                        uelement.exponent = 1;
                        ues.Add(uelement);
                    }
                }
            }
            unit.elements = ues.ToArray();
            return unit;
        }




        public String getConcentrationUnitName(){
            init();
            return getUnitValue().unit.ToString();
        }

        public String getDoseUnitName(){
            init();
            return defaultValue.unit.ToString();
        }

        /// <summary>
        /// Builds a unit from all dose-unit elements except the last, e.g. mg, kg^-1, h^-1 gives
        /// mg·kg^-1. Fewer than two elements give an empty string, and exactly two leave only the
        /// first element.
        /// </summary>
        public String getCapTotalUnitName()
        {
            init();

            if (defaultValue.unit.elements.GetLength(0) < 2)
            {
                return "";
            }
            else
            {
                Unit ngUnit = new Unit(defaultValue.unit.elements[0]);

                for (int i = 1; i < defaultValue.unit.elements.GetLength(0) - 1; i++)
                {
                    ngUnit.addElement(defaultValue.unit.elements[i]);
                }
                return ngUnit.ToString();
            }
        }



        public bool amountIsVolume(){
            init();
            // A fixed-dose amount is a count of doses, so it never counts as a volume.
            return !hasFixedDose && defaultAmount.unit.unitIsVolume();
        }

        public bool doseIsWeight(){
            init();
            return defaultValue.unit.unitIsWeight();
        }

        public bool doseIsUnit(){
            init();
            return defaultValue.unit.unitIsUnit();
        }

        public bool doseIsMol(){
            init();
            return defaultValue.unit.unitIsMol();
        }

        public bool HasFixedDose{
            get { init(); return hasFixedDose; }
        }

        public String getAmountUnitName(){
            init();
            if( hasFixedDose){
                // Fixed-dose amounts are counted in doses, so a translated "Doses" label replaces
                // the unit name.
                return SapsCommonResources.Translator.drugStringTranslate( "Doses");
            }
            return defaultAmount.unit.ToString();
        }

        public double getAmountIncrement(){
            init();
            return amountIncrement;
        }

        public double getDoseIncrement(){
            init();
            return doseIncrement;
        }

        public int getDoseDecimals(){
            init();
            return doseDecimals;
        }

        public int getAmountDecimals() {
            init();
            return amountDecimals;
        }

        /// <summary>
        /// Folds several picture variants into one shared picture each; all other pictures pass
        /// through unchanged.
        /// </summary>
        private FocusPictureType mapPicture( FocusPictureType picture) {
            switch ( picture) {
                case FocusPictureType.PICTURE_EYEDROP: return FocusPictureType.PICTURE_PIPETTE;
                case FocusPictureType.PICTURE_INJ_LIGHT: return FocusPictureType.PICTURE_INJ_SYRINGE;
                case FocusPictureType.PICTURE_INJ_MEDIUM: return FocusPictureType.PICTURE_INJ_SYRINGE;
                case FocusPictureType.PICTURE_INJ_HEAVY: return FocusPictureType.PICTURE_INJ_SYRINGE;
                case FocusPictureType.PICTURE_SYRINGE_RED: return FocusPictureType.PICTURE_INJ_SYRINGE;
                case FocusPictureType.PICTURE_TABLET: return FocusPictureType.PICTURE_POSTPILL;
                default: return picture;
            }
        }

        /// <summary>
        /// Recomputes the default amount the way init does, but decides multiply or divide by the
        /// dose unit alone and ignores the picture. Returns true only when that amount is a volume
        /// whose number stays the same after conversion to millilitres. For example, 5 mL
        /// qualifies, but 0.005 L converts to 5 and does not.
        /// </summary>
        private bool isAmountVolumeML(DrugAdminInfo dInfo)
        {
            UnitValue uv = dInfo.defaultValue;
            UnitValue uvAmount;

            if (uv.unit.unitIsVolume())
            {
                uvAmount = uv.mul(dInfo.concentrationValue);
            }
            else
            {
                uvAmount = uv.div(dInfo.concentrationValue);                
            }

            if (uvAmount.unit.unitIsVolume())
            {
                double defaultAmountValue = uvAmount.value;
                Unit ml = new Unit(new UnitElement(UnitTypeEnum.UNIT_LITER, UnitPrefix.UNIT_MILLI, 1));
                if ((uvAmount.unit.compatibleWith(ml)) && (uvAmount.convertTo(ml).value == defaultAmountValue))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Mutates the shared dInfo, so any later reader of the same object sees the mapped picture
        /// and the cleared decimals.
        /// </summary>
        private void fixAdminInfo(DrugAdminInfo dInfo) {
            // Fix picture type.
            dInfo.picture = mapPicture( dInfo.picture);
            // A picture still unset after mapping falls back to the bottle picture, and a trace
            // names the drug id.
            if (dInfo.picture == FocusPictureType.PICTURE_AUTO) {
                dInfo.picture = FocusPictureType.PICTURE_MEDICATION_BOTTLE;
                ClientWarningManager.get().reportTrace("Picture missing for drug " + dInfo.drugId.ToString());
            }
            if (dInfo.displayDecimals > 0 && dInfo.concentrationValue.value == 0) {
                // Because && binds tighter than ||, a patch route counts here only together with
                // the patch picture. The nebulizer, swallowed and gas routes and the inhaler
                // picture each count on their own.
                if (dInfo.adminType == AdminType.PATCH && dInfo.picture == FocusPictureType.PICTURE_PATCH ||
                        dInfo.adminType == AdminType.NEBULIZER || dInfo.adminType == AdminType.SWALLOWED || dInfo.adminType == AdminType.GAS ||
                        dInfo.picture == FocusPictureType.PICTURE_INHALER) {
                    dInfo.displayDecimals = 0;
                }
            }
        }
    }

    /// <summary>
    /// Carries the index key of the drug an event refers to; the setter lets the key be replaced
    /// after construction.
    /// </summary>
    public class DrugEventArgs : EventArgs
    {
        private int drugIndexKey;
        public DrugEventArgs(int indexKey)
        {
            this.drugIndexKey = indexKey;
        }

        public int DrugIndexKey
        {
            get { return drugIndexKey; }
            set { drugIndexKey = value; }
        }
    }

    /// <summary>
    /// Holds the cached drug list and sends administration calls through the client manager.
    /// </summary>
    public sealed class DrugManager{
         
        public static int RFID_NOTAG_TAG_ID = 65535;

        private DrugList allDrugs_;

        public DrugList AllDrugs
        {
            get {
                // A new list is created on first access and again after clearDrugList.
                if (allDrugs_ == null)
                   allDrugs_ = new DrugList();
                return allDrugs_;            
            }
        }

        // this is the singleton
        private static readonly DrugManager instance = new DrugManager();


        // NetClientLib tools
        private NetClientLib.ParameterMaker pm = NetClientLib.ParameterMaker.sGet();

        private ParameterDocEvent infusionsUpdatedDoc;
        private ParameterDocEvent nebulizersUpdatedDoc;
        private ParameterDocEvent dermalUpdatedDoc;
        private ParameterDocEventBool startNewSessionEvent;

        public const string ParameterListName = "CL";

        // Private constructor
        private DrugManager (){
        }

        public static DrugManager get(){
            return instance;
        }

        public void SetupParameters()
        {
            // Each mirrored parameter is server-only, and a change to it is forwarded as the
            // matching public event below.
            infusionsUpdatedDoc = (ParameterDocEvent)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "SAPS_activeInfusionsUpdated", ParameterType.DOUBLE, SendBehavior.SERVER_ONLY);
            infusionsUpdatedDoc.AddEventListener(infusionChanged);
            nebulizersUpdatedDoc = (ParameterDocEvent)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "SAPS_activeNebulizersUpdated", ParameterType.DOUBLE, SendBehavior.SERVER_ONLY);
            nebulizersUpdatedDoc.AddEventListener(nebulizerChanged);
            dermalUpdatedDoc = (ParameterDocEvent)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "SAPS_activeDermalsUpdated", ParameterType.DOUBLE, SendBehavior.SERVER_ONLY);
            dermalUpdatedDoc.AddEventListener(dermalChanged);

            startNewSessionEvent = (ParameterDocEventBool)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "Started Simulation", ParameterType.DOUBLE, SendBehavior.SERVER_ONLY);
            startNewSessionEvent.AddValueListener(OnStartSession);
            // Called once directly so the current flag takes effect at setup instead of waiting
            // for the next change. This needs startNewSessionEvent to be assigned first, as on the
            // line above.
            OnStartSession(null, null);
        }


        // register a new administration
        public void registerDrugAdm(int drugIndexKey, double amount, bool slow, bool usingPump, int temperature, double capTotal,  bool activatedByRFID)
        {
            NetClientLib.INetClient ncm = NetClientLib.NetClientManager.sGet();
            NetRpcLib.DrugAdministration da = new NetRpcLib.DrugAdministration();
            da.indexKey = drugIndexKey;
            // The amount argument is sent as the administered dose.
            da.adminDose = amount;
            da.slow = slow;
            da.usingPump = usingPump;
            da.temperature = temperature;
            da.capTotal = capTotal;

            da.activatedByRFID = activatedByRFID;

            ncm.administerDrug(da);

        }


        //modify an existent administration i.e. changing from pump to byhand administration
        public void changeDrugAdm(int drugIndexKey, double newRate, double newCapTotal, bool putOnHold)
        {
            NetClientLib.INetClient ncm = NetClientLib.NetClientManager.sGet();
            ncm.changeDrugAdministration(drugIndexKey, newRate, newCapTotal, putOnHold);
        }

        // ends an administration. This is done by re-setting the rate to 0 and also calling endDrugAdministration
        public void endDrugAdm(int drugIndexKey)
        {
            NetClientLib.INetClient ncm = NetClientLib.NetClientManager.sGet();
            // Rate and cap total are zeroed without hold before the administration is ended.
            ncm.changeDrugAdministration(drugIndexKey, 0, 0, false);
            ncm.endDrugAdministration(drugIndexKey);
        }

        // USE THIS METHOD IN ORDER TO RESET THE LOCAL DRUGLIST, e.g. WHEN A PATIENT IS EDITED
        public void clearDrugList()
        {
            // The next read of AllDrugs builds a fresh DrugList.
            allDrugs_ = null;
        }

        public delegate void InfusionEventHandler(object sender, EventArgs ea);

        public delegate void NebulizerEventHandler(object sender, EventArgs ea);
        public delegate void DermalEventHandler(object sender, EventArgs ea);        
        
        public event InfusionEventHandler InfusionEvent;
        public event NebulizerEventHandler NebulizerEvent;
        public event DermalEventHandler DermalEvent;
             
        /// <summary>
        /// These raise events only when a subscriber is attached.
        /// </summary>
        private void infusionChanged(object sender, EventArgs args){
            // The delegate is copied to a local before the null check. A handler removed between
            // the check and the call then cannot cause a call through null.
            InfusionEventHandler handler = InfusionEvent;
            // The incoming sender and args are replaced by this manager and a new EventArgs.
            if (handler != null) handler(this, new EventArgs());
        }

        private void nebulizerChanged(object sender, EventArgs args)
        {
            NebulizerEventHandler handler = NebulizerEvent;
            if (handler != null) handler(this, new EventArgs());
        }

        private void dermalChanged(object sender, EventArgs args)
        {
            DermalEventHandler handler = DermalEvent;
            if (handler != null) handler(this, new EventArgs());
        }

        private void OnStartSession(object sender, EventArgs args)
        {
            // Clears the cached list whenever the started-simulation flag is false.
            if (!startNewSessionEvent.paramValue)
            {
                clearDrugList();
            }
        }
    }
}

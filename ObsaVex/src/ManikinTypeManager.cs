/*
 * Converts manikin types between the manikin-name enum, its integer value, its member name, a
 * display name from session resources and the integer codes of a separate SimPad enum, and builds
 * the virtual-manikin command-line argument. All members are static and keep no state.
 */
namespace ObsaVex
{
    public class ManikinTypeManager
    {
        /// <summary>
        /// Builds the resource key from the enum type name and member, e.g. SimMom gives
        /// ManikinNameEnum_SimMom, and returns whatever text the translation writes out; it starts
        /// empty.
        /// </summary>
        public static string GetManikinDisplayName(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum type)
        {
            string displayName = "";
            SapsCommonResources.SessionResources.Get().TranslatePresentation(typeof(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum).Name + "_" + type.ToString(), out displayName);
            return displayName;
        }

        /// <summary>
        /// Returns the enum member name, which is also the suffix of the key used for display
        /// names; an undefined value gives its number as text.
        /// </summary>
        public static string GetManikinTypeName(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum type)
        {
            return type.ToString();
        }

        /// <summary>
        /// A plain cast with no range check, so an integer outside the defined members yields an
        /// unnamed enum value rather than an error; GetManikinIntFromType is its inverse.
        /// </summary>
        public static Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum GetManikinTypeFromInt(int manikinTypeAsInt)
        {
            return (Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum)manikinTypeAsInt;
        }

        /// <summary>
        /// The integer is read as a SimPad code, not as a manikin-name value; both SimNewB codes
        /// map to SimNewB and any unlisted code to NotDefined, so this mapping cannot be reversed
        /// exactly.
        /// </summary>
        public static Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum GetManikinTypeFromSimPadInt(int a_SimPadManikintype)
        {
            SimPadManikinType simPadEnum = (SimPadManikinType)a_SimPadManikintype;
            switch (simPadEnum)
            {
                case SimPadManikinType.ALS_SIM:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.ALSSim;
                case SimPadManikinType.MCK_BASIC:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.MCK_Basic;
                case SimPadManikinType.MCK_ADULT_MALE:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.MCKAM;
                case SimPadManikinType.MCK_ADULT_FEMALE:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.MCKAF;
                case SimPadManikinType.MCK_CHILD:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.MCKC;
                case SimPadManikinType.MCK_INFANT:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.MCKI;
                case SimPadManikinType.RA_SIM:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.RAViewer;
                case SimPadManikinType.SIM_JUNIOR:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimJunior;
                case SimPadManikinType.SIM_MOM:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimMom;
                case SimPadManikinType.SIMMAN_ALS:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimManALS;
                case SimPadManikinType.ADV_SKILLTRAINER:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimulatorMonitor;
                case SimPadManikinType.SIM_NEW_B:
                case SimPadManikinType.SIM_NEW_B_ADV:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimNewB;
                case SimPadManikinType.BP_TRAINER:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.BPTrainer;
                case SimPadManikinType.ECG_TRAINER:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.EcgTrainer;
                case SimPadManikinType.SOUNDS_TRAINER:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SoundsTrainer;
                case SimPadManikinType.PREMATURE_ANNE:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.PrematureAnne;
                default:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.NotDefined;
            }
        }

        public static int GetManikinIntFromType(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum name)
        {
            return (int)name;
        }

        /// <summary>
        /// A value gives its member name, e.g. SimMom yields VirtualManikin: manikinmode:SimMom;
        /// null falls back to SimMan3G.
        /// </summary>
        public static string GetVirtualManikinTypeCommandLine(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum? type)
        {
            if (type != null)
                return "VirtualManikin: manikinmode:" + type.ToString();

            return "VirtualManikin: manikinmode:SimMan3G";
        }
    }
}

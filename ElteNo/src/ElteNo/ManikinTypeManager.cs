/*
 * Converts between manikin type enum values, integers, display names and a virtual-manikin
 * command-line argument. Every member is static. Conversions from int are plain casts, except for
 * SimPadManikinType codes, which are mapped case by case with a fallback.
 */
using ObsaVex;
using NetDataLib;

namespace ElteNo
{
    public class ManikinTypeManager
    {
        public static Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum Manikin;

        /// <summary>
        /// With extensionOnly set, three types get short suffix names and any other type returns
        /// its enum name. Without it, the enum name is returned. For example, SimMan3G with
        /// extensionOnly true yields "3G"; with false it yields "SimMan3G".
        /// </summary>
        static public string GetManikinName(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum type, bool extensionOnly)
        {
            string manikinName = "ERROR";

            if (extensionOnly)
            {
                switch (type)
                {
                    case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimMan3G:
                        manikinName = "3G";
                        break;
					case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimMan:
						manikinName = "Essential";
						break;
					case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimManBleeding:
						manikinName = "Essential Bleeding";
						break;
                    default:
                        {
                            return type.ToString();
                        }
                }

                return manikinName;
            }
            else
            {
                return type.ToString();
            }
        }

        /// <summary>
        /// Plain cast: any int is accepted. A value with no named member prints as its number.
        /// </summary>
        public static Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum GetManikinTypeFromInt(int SimMan3GManikinType)
        {
            return (Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum)SimMan3GManikinType;
        }


        /// <summary>
        /// SIM_NEW_B and SIM_NEW_B_ADV map to the same member. Any code not listed falls back to
        /// SimPadBasic.
        /// </summary>
        public static Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum GetManikinTypeFromSimPadInt(int a_SimPadManikintype)
        {
            switch ((SimPadManikinType)a_SimPadManikintype)
            {
                case SimPadManikinType.ALS_SIM:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimPadALS;
                case SimPadManikinType.MCK_BASIC:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimPadBasic;
                case SimPadManikinType.MCK_ADULT_MALE:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimPadMCKAdultMale;
                case SimPadManikinType.MCK_ADULT_FEMALE:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimPadMCKAdultFemale;
                case SimPadManikinType.MCK_CHILD:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimPadMCKChild;
                case SimPadManikinType.MCK_INFANT:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimPadMCKInfant;
                case SimPadManikinType.RA_SIM:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimPadRA;
                case SimPadManikinType.SIM_JUNIOR:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimJunior;
                case SimPadManikinType.SIM_MOM:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimMom;
                case SimPadManikinType.SIM_NEW_B:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimNewB;
                case SimPadManikinType.SIM_NEW_B_ADV:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimNewB;
                default:
                    return Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimPadBasic;
            }

        }

        /// <summary>
        /// Inverse of GetManikinTypeFromInt: returns the enum's underlying value.
        /// </summary>
        public static int GetManikinIntFromType(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum name)
        {
            return (int)name;
        }

        /// <summary>
        /// A null type gives "VirtualManikin:SimMan3G". Otherwise the enum name is appended, so
        /// SimMom gives "VirtualManikin:SimMom".
        /// </summary>
        public static string GetVirtualManikinTypeCommandLine(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum? type)
        {
            if (type != null)
            {
                return "VirtualManikin:" + type.ToString();
            }
            return "VirtualManikin:SimMan3G";
        }

        /// <summary>
        /// Accepts every licence for every manikin type.
        /// </summary>
        public static bool CheckLicenseAgainstManikinType(SimManLicense license, Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum type)
        {
            return true;
        }

    }

}

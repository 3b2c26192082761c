/*
 * Declares three enums: delivery methods, manikin families and numbered SimPad manikin types. The
 * members of the last two carry System.ComponentModel DescriptionAttribute strings, which can be
 * read back through reflection.
 */
using System.ComponentModel;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Delivery method enumerator.
    /// </summary>
    internal enum DeliveryMethodEnum
    {
        /// <summary>
        /// These members have no explicit values, so they are numbered 0 to 3 in declaration order,
        /// and reordering them changes their numbers.
        /// </summary>
        AutomaticDelivery,
        ManualDelivery,
        /// <summary>LjSim run as the BLS manikin.</summary>
        BLSMode,
        /// <summary>LjSim run as the ACLS manikin.</summary>
        ACLSMode
    }

    /// <summary>
    /// Manikin family types.
    /// </summary>
    internal enum ManikinFamilyType
    {
        /// <summary>
        /// Family members are also implicitly numbered, from 0 to 6 in declaration order.
        /// </summary>
        [Description("SimMan 3G/Essential/Bleeding")]
        SimMan3GFamily,
        [Description("SimMan/SimBaby")]
        SimManBaby,
        [Description("SimNewB/ALS/SimJunior")]
        VitalSim,
        [Description("SimPad over USB")]
        SimPadUSB,
        [Description("SimPad")]
        SimPad,
        [Description("SimPad Link Box")]
        LinkBox,
        [Description("Virtual Simulator")]
        VirtualSimulator,
    }

    /// <summary>
    /// Values are explicit and non-contiguous (1–9, 20–23, 30–32, 40–43, 50 and 255), so casting
    /// any other integer gives an unnamed value of this type.
    /// </summary>
    public enum SimPadManikinType
    {
        [Description("ALS Simulator")]
        ALS_SIM = 1,
        [Description("MegaCode Kelly Basic")]
        MCK_BASIC = 2,
        [Description("Sounds Trainer")]
        SOUNDS_TRAINER = 3,
        [Description("MegaCode Kelly Adv.")]
        MCK_ADULT_MALE = 4,
        [Description("Nursing Anne")]
        MCK_ADULT_FEMALE = 5,
        [Description("MegaCode Kid")]
        MCK_CHILD = 6,
        [Description("BP Trainer")]
        BP_TRAINER = 7,
        [Description("Nursing Baby")]
        MCK_INFANT = 8,
        [Description("ECG Trainer")]
        ECG_TRAINER = 9,
        [Description("Resusci Anne Simulator")]
        RA_SIM = 20,
        [Description("SimJunior")]
        SIM_JUNIOR = 21,
        [Description("SimMom")]
        SIM_MOM = 22,
        [Description("Resusci Anne Advanced Skilltrainer")]
        ADV_SKILLTRAINER = 23,
        [Description("SimNewB")]
        SIM_NEW_B = 30,
        /// <summary>
        /// Has the same description as SIM_NEW_B, so the description text alone cannot tell these
        /// two members apart.
        /// </summary>
        [Description("SimNewB")]
        SIM_NEW_B_ADV = 31,
        [Description("SimMan ALS")]
        SIMMAN_ALS = 32,
        [Description("Resusci Anne Plus")]
        RESUSCI_ANNE_PLUS = 40,
        [Description("Resusci Baby")]
        RESUSCI_BABY = 41,
        [Description("Resusci Anne Plus CPR-D")]
        RESUSCI_ANNE_PLUS_CPR_D = 42,
        [Description("Resusci Junior")]
        RESUSCI_JUNIOR = 43,
        [Description("Premature Anne")]
        PREMATURE_ANNE = 50,
        [Description("Unknown Manikin")]
        NOT_DEFINED = 255
    }
}

// Stands in for NetCommonLib.FocusPictureType (outside library): picture of a drug's container or of
// its route.
namespace NetCommonLib
{
    public enum FocusPictureType
    {
        PICTURE_AUTO,
        PICTURE_MEDICATION_BOTTLE,
        PICTURE_VOLUMETRIC,
        PICTURE_INHALER,
        PICTURE_PATCH,
        PICTURE_EYEDROP,
        PICTURE_PIPETTE,
        PICTURE_INJ_LIGHT,
        PICTURE_INJ_MEDIUM,
        PICTURE_INJ_HEAVY,
        PICTURE_INJ_SYRINGE,
        PICTURE_SYRINGE_RED,
        PICTURE_TABLET,
        PICTURE_POSTPILL,
        // Route pictures (the route buttons of the drug dialog)
        IV_Bolus,
        IM_Bolus,
        SOC,
        Auto_Injector,
        Auto_Injector_100ml,
        Auto_Injector_200ml,
        Auto_Injector_300ml,
        Auto_Injector_400ml,
        IV_Dur,
        Nebulized,
        Oral,
        Drink,
        Oral_Gelcap,
        Rectal,
        Pharyngeal_Spray,
        Subcutaneous,
        RO_Bolus,
        O2_Mask,
        Gastric_Tube,
        Dermal_Paste,
        Dermal_Patch,
    }
}

// Stands in for NetCommonLib.FocusPictureType (outside library): picture of a drug's container.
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
    }
}

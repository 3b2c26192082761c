/*
 * Shared enumerations for chest procedures, bandage kinds, bleeding sites and rounded-corner
 * choices. Two of them, BleedingLocation and CornerCurveMode, are numbered as bit flags.
 */
namespace ElteNo
{
    public enum ChestAction
    {
        ChestTubeLeft,
        ChestTubeRight,
        NeedleInsertedLeft,
        NeedleInsertedRight,
        Pacing,
        CPR,
        /// <summary>
        /// Count comes last, so its value, 6, equals the number of actions before it.
        /// </summary>
        Count,
    };

    public enum BandageType
    {
        None,
        Dressing,
        Tourniquet,
        DirectPressure,
        Pliers,
    };

    /// <summary>
    /// Each site is its own power of two, so sites can be combined; Abdomen | Neck is 1 | 4 = 5.
    /// </summary>
    public enum BleedingLocation
    {
        None = 0,
        Abdomen = 1 << 0,
        Thorax = 1 << 1,
        Neck = 1 << 2,
        Head = 1 << 3,
        UpperArm = 1 << 4,
        LowerArm = 1 << 5,
        Hand = 1 << 6,
        Pelvis = 1 << 7,
        Femur = 1 << 8,
        LowerLeg =  1 << 9,
        Foot =  1 << 10,
        Retroperitoneal = 1 << 11,
    };

    /// <summary>
    /// The members follow bit numbering with TopLeft 1, TopRight 2, BottomLeft 4 and BottomRight 8,
    /// so TopRight_BottomLeft is 6 and All is 15.
    /// </summary>
    public enum CornerCurveMode
    {
        None,
        TopLeft,
        TopRight,
        TopLeft_TopRight,
        BottomLeft,
        TopLeft_BottomLeft,
        TopRight_BottomLeft,
        TopLeft_TopRight_BottomLeft,
        BottomRight,
        BottomRight_TopLeft,
        BottomRight_TopRight,
        BottomRight_TopLeft_TopRight,
        BottomRight_BottomLeft,
        BottomRight_TopLeft_BottomLeft,
        BottomRight_TopRight_BottomLeft,
        All
    };
}

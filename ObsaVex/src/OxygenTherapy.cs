/*
 * Numbers mask and oxygen-delivery options with explicit values. The two negative members, Unknown
 * at -2 and MaskNoMask at -1, sit below the 0 to 18 range of the mask kinds. Code that stores
 * these as integers must keep the same numbers, because each member's value is fixed here rather
 * than implied by its position.
 */
namespace ObsaVex
{
    public enum OxygenTherapy
    {
        Unknown                     = -2,
        MaskNoMask	                = -1,
        MaskMouth_to_mouth          = 0,
        MaskPocketmask              = 1,
        MaskBVM                     = 2,
        MaskBag                     = 3,
        MaskSimple                  = 4,
        MaskVenturi24               = 5,
        MaskVenturi28               = 6,
        MaskVenturi36               = 7,
        MaskVenturi40               = 8,
        MaskVenturi60               = 9,
        MaskPartialRebreathing      = 10,
        Mask_w_reservoir            = 11,
        Mask_w_nebulizer            = 12,
        MaskCPAP                    = 13,
        MaskBiPAP                   = 14,
        MaskNasal                   = 15,
        MaskVentilator              = 16,
        MaskNoVentilator            = 17,
        MaskSelect_Type             = 18
    }
}

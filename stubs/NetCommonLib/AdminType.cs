// Stands in for NetCommonLib.AdminType (outside library): route of a drug administration.
namespace NetCommonLib
{
    public enum AdminType
    {
        INTRAVENOUS,
        SUBCUTANEOUS,
        INTRAMUSCULAR,
        DIALOW,
        INFILTRATION,
        INTRAOSSEOUS,
        NEBULIZER,
        PATCH,
        GAS,
        SWALLOWED,
        INJECT,
        INJECTION_IM,
        INJECTION_SC,
        INFUSION,
        DEPOT,
        IV_DRIP,
    }
}

/*
 * Four neck actions; Count is 4, the number of members before it.
 */
namespace ElteNo
{
    public enum NeckAction
    {
        HeadTilt = 0,
        JawThrust,
        ManualStab,
        CervicalCollar,
        Count
    }
}

namespace ElteNo
{
    /// <summary>
    /// The AddonWindowLocation enumeration specifies the position of the Status Window
    /// </summary>
    public enum AddonWindowLocation { None, Right, Bottom };
}

using System;

namespace NetRpcLib
{
    /// <summary>
    /// A model variable the instructor can control; postFix selects the control type.
    /// </summary>
    [Serializable]
    public class ModelControlVariable
    {
        public string name = "";
        public string postFix = "";
        public bool hasUnit;
        public bool hasUnitFactor;
    }
}

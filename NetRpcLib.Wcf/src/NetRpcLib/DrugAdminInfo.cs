using System;
using NetCommonLib;

namespace NetRpcLib
{
    /// <summary>
    /// How one drug can be given (one entry per drug and route).
    /// </summary>
    [Serializable]
    public class DrugAdminInfo
    {
        public int indexKey;
        public int drugId;
        public string drugDisplayName = "";
        public int displayDecimals;
        public string RFID = "";
        public double conversionFactorToISO;
        public AdminType adminType;
        public FocusPictureType picture;
        public UnitValue defaultValue;
        public UnitValue maxValue;
        public UnitValue concentrationValue;
    }
}

using System.Reflection.Emit;
using System.Windows.Forms;
using ObsaVex;
using NetDataLib;

namespace ElteNo
{
    public enum Intubation
    {
        Unknown = -2,
        Extubated = -1,  
        Endotracheal = 0,
        Combitube = 1,
        LMA = 2,
        LMAFastrach = 3,
        Oropharyngeal = 4,
        Nasopharyngeal = 5,
        Nasogastric = 6,
        Orogastric = 7,
        SurgicalCrico = 8,
        NeedleCrico = 9
    }
    public enum OtherDevice
    {
        DeviceNoDevice = -1,
        DeviceTubeHolder = 0,
        DeviceMagillForceps = 1,
        DeviceSuction = 2,
        DeviceRespirator = 3,
        DeviceNasogastricTube = 4,
        DeviceOrogastricTube = 5,
        DeviceForeignBody = 6,
        DeviceIncentiveSpirometer = 7
    }
    public enum OxygenTherapy
    {
        Unknown = -2,
        MaskNoMask = -1,
        MaskMouth_to_mouth = 0,
        MaskPocketmask = 1,
        MaskBVM = 2,
        MaskBag = 3,
        MaskSimple = 4,
        MaskVenturi24 = 5,
        MaskVenturi28 = 6,
        MaskVenturi36 = 7,
        MaskVenturi40 = 8,
        MaskVenturi60 = 9,
        MaskPartialRebreathing = 10,
        Mask_w_reservoir = 11,
        Mask_w_nebulizer = 12,
        MaskCPAP = 13,
        MaskBiPAP = 14,
        MaskNasal = 15,
        MaskVentilator = 16,
        MaskNoVentilator = 17,
        MaskSelect_Type =18
    }

    public enum SimPadManikinType
    {
        ALS_SIM = 1,
        MCK_BASIC = 2,
        SOUNDS_TRAINER = 3,
        MCK_ADULT_MALE = 4,
        MCK_ADULT_FEMALE = 5,
        MCK_CHILD = 6,
        BP_TRAINER = 7,
        MCK_INFANT = 8,
        ECG_TRAINER = 9,
        RA_SIM = 20,    
        SIM_JUNIOR = 21,
        SIM_MOM = 22,
        SIM_NEW_B = 30,
        SIM_NEW_B_ADV = 31,
        //others
        NOT_DEFINED = 255
    }

    public enum HelpDialogId
    {
        HelpAutoMode = 0,
        HelpInstructorMode = 1,
        HelpOffline = 2,
        HelpMonitorClient = 3,
        HelpWlanSetup = 4
    }
}

namespace ObsaVex
{
    public enum SimPadManikinType
    {
        /// <summary>
        /// The numbers are explicit and have gaps, such as 10 to 19, so a member's position in the
        /// list does not give its value. 255 marks an undefined type.
        /// </summary>
        ALS_SIM = 1,
        MCK_BASIC = 2,
        SOUNDS_TRAINER = 3,
        MCK_ADULT_MALE = 4,
        MCK_ADULT_FEMALE = 5,
        MCK_CHILD = 6,
        BP_TRAINER = 7,
        MCK_INFANT = 8,
        ECG_TRAINER = 9,
        //Add for SIM 5.0, copy from ULS.Client.MannequinType --BEGIN
        RA_SIM = 20,
        SIM_JUNIOR = 21,
        SIM_MOM = 22,
        ADV_SKILLTRAINER = 23,
        SIM_NEW_B = 30,
        SIM_NEW_B_ADV = 31,
        SIMMAN_ALS = 32,
        RESUSCI_ANNE_PLUS_CPR_D = 42,
        RESUSCI_JUNIOR = 43,
        PREMATURE_ANNE = 50,
        //Add for SIM 5.0, copy from ULS.Client.MannequinType --END
        NOT_DEFINED = 255
    }
}

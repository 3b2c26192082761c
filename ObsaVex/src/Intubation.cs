namespace ObsaVex
{
    /// <summary>
    /// Negative values mark states with no airway device fitted; the numbers from 0 upward identify
    /// device kinds.
    /// </summary>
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
        NeedleCrico = 9,
        // Airway items of the newer device list; they take only a stop action in the popups.
        Alma = 10,
        BagMask = 11,
        Extraglottic = 12,
        SurgicalAirway = 13,
        Checklist = 14,
        Etco2 = 15
    }
}

namespace ElteNo
{
    /// <summary>The ABC (airway, breathing, circulation, ...) group of a manikin event menu item.</summary>
    public enum ABCCategory
    {
        A,
        E,
        DE,
        B,
        C,
        BC,
        D,
        Exposure,
        Arms,
        General,
        Circulation,
        Breathing,
        Airway,
        Disability,
        None,
        Oxygenation,
        Medicines,
        Supporting,
        Reevaluation,
        Competenceindicators
    }

    /// <summary>How a manikin event menu item acts when chosen (once, toggled on and off, ...).</summary>
    public enum ActionType
    {
        None,
        OnOff,
        Repetitive,
        Attach,
        NONE,
        GUI_Action,
        BINARY_STATUSLOCKED,
        CONTINUOUS,
        Click,
        Repeat,
        Toggle,
        Once,
        OnAndOff,
        Momentary,
        OnAndOffAutoDeactivate
    }

    /// <summary>The kind of a manikin event menu item.</summary>
    public enum ItemCategory
    {
        Normal,
        AutomaticEvents,
        MechanicalRprogramming,
        AutomatedDrugAndFluidGiving,
        InsertTubeOrCannula,
        ManikinAssessment,
        Fluids,
        BleedingOrEmbolism,
        Utilities,
        CommonMenu,
        Assessment,
        Equipment,
        PunctureActions,
        AutoButtons,
        Injections,
        DiagnosticProcedures,
        IntactManikin,
        Manual,
        ComputerControlled,
        Artificial,
        Auto
    }

    /// <summary>The 1-2-3 group of a manikin event menu item.</summary>
    public enum One23Category
    {
        ABCAirWay1,
        ExtraDocumentation,
        None,
        Global,
        Order,
        MedicalInterventionsAndTreatment,
        Evaluation,
        Artificial
    }

    /// <summary>The component that owns the parameter a menu item is bound to.</summary>
    public enum ComponentType
    {
        Zalrevel,
        ManikinServer,
        Main,
        Computer
    }

    /// <summary>The where the parameter a menu item is bound to lives (on the server or local).</summary>
    public enum ConnectionType
    {
        Server,
        Local,
        Zalrevel,
        LocalConnection,
        HTTP,
        ToCompHardware
    }
}

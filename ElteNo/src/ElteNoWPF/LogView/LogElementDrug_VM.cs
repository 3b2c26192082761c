namespace ElteNoWPF.LogView
{
    /// <summary>A drug given in the session, with the route it was given by.</summary>
    public class LogElementDrug_VM : LogElementBase_VM
    {
        public string DrugId { get; set; } = "";
        public string RouteId { get; set; } = "";
    }
}

namespace LordaLor
{
    /// <summary>
    /// An event of the event library: its id and the values it can carry.
    /// </summary>
    public class EventInfoType
    {
        public string Id { get; set; }
        public string[] Values { get; set; }
    }
}

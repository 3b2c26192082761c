// Stands in for the SimManager web API's data types (HSTM.OS.API, outside library): a scheduled
// class session in a search result.
using System;

namespace HSTM.OS.API
{
    public class ClassSessionSearchResultDTO
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string CourseName { get; set; }
        public string ClassName { get; set; }
        public Guid SessionId { get; set; }
    }
}

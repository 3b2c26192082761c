// Stands in for the SimManager web API's data types (HSTM.OS.API, outside library): an institution.
using System;

namespace HSTM.OS.API
{
    public class InstitutionDTO
    {
        public string InstitutionName { get; set; }
        public Guid OrganizationId { get; set; }
        public string CountryName { get; set; }
        public string StateAbbreviation { get; set; }
    }
}

// Stands in for the SimManager web API's data types (HSTM.OS.API, outside library): one page of
// search results.
using System.Collections.Generic;

namespace HSTM.OS.API
{
    public class SearchResultDTO<T>
    {
        public List<T> Items { get; set; } = new List<T>();
    }
}

using System.Collections.Generic;

namespace ObsaVex
{
    /// <summary>A named group of drugs of the drug list (by drug id).</summary>
    public class DrugCategory
    {
        public DrugCategory(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public HashSet<int> DrugIds { get; } = new HashSet<int>();
    }
}

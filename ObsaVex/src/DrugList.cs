using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NetClientLib;
using NetCommonLib;
using NetRpcLib;

namespace ObsaVex
{
    /// <summary>
    /// The simulator's drug list, cached by DrugManager.AllDrugs: one Concentration per drug
    /// administration info the server gives, grouped into drugs by drug id.
    /// </summary>
    public class DrugList
    {
        private readonly List<Drug> drugs = new List<Drug>();
        private readonly Dictionary<int, Concentration> concentrations = new Dictionary<int, Concentration>();
        private readonly List<DrugCategory> categories = new List<DrugCategory>();

        public DrugList()
            : this(NetClientManager.sGet().getDrugAdminInfo())
        {
        }

        public DrugList(DrugAdminInfo[] infos)
        {
            foreach (DrugAdminInfo info in infos ?? new DrugAdminInfo[0])
            {
                Drug drug = drugs.FirstOrDefault(d => d.getId() == info.drugId);
                if (drug == null)
                {
                    drug = new Drug(info.drugId, info.drugDisplayName);
                    drugs.Add(drug);
                }
                Concentration concentration = new Concentration(info);
                concentration.setDrug(drug);
                drug.AddConcentration(concentration);
                concentrations[info.indexKey] = concentration;
            }
        }

        public ArrayList getDrugs()
        {
            return new ArrayList(drugs);
        }

        /// <summary>The concentration of an administration index key; null when unknown.</summary>
        public Concentration getConcentration(int indexKey)
        {
            Concentration concentration;
            return concentrations.TryGetValue(indexKey, out concentration) ? concentration : null;
        }

        /// <summary>The drug of a name as events and actions give it (untranslated); null when unknown.</summary>
        public Drug getDrugFromDrugEnumString(string name)
        {
            return drugs.FirstOrDefault(d => string.Equals(d.getName(), name, StringComparison.OrdinalIgnoreCase));
        }

        public Drug getDrugFromDrugOrConcentrationName(string name)
        {
            Concentration concentration;
            return getDrugFromDrugOrConcentrationName(name, out concentration);
        }

        /// <summary>
        /// The drug whose (translated) name or one of whose concentrations' display names is the
        /// name; the concentration is set when a concentration matched.
        /// </summary>
        public Drug getDrugFromDrugOrConcentrationName(string name, out Concentration concentration)
        {
            concentration = null;
            foreach (Drug drug in drugs)
            {
                if (string.Equals(drug.getName(), name, StringComparison.OrdinalIgnoreCase) || string.Equals(drug.getTranslatedName(), name, StringComparison.OrdinalIgnoreCase))
                    return drug;
            }
            foreach (Drug drug in drugs)
            {
                foreach (Concentration c in drug.getConcentrations())
                {
                    if (string.Equals(c.getDisplayName(), name, StringComparison.OrdinalIgnoreCase) || string.Equals(c.getTranslatedDisplayName(), name, StringComparison.OrdinalIgnoreCase))
                    {
                        concentration = c;
                        return drug;
                    }
                }
            }
            return null;
        }

        /// <summary>The route of its name (e.g. "INTRAVENOUS"), in any case.</summary>
        public AdminType enumStringToRoute(string route)
        {
            return (AdminType)Enum.Parse(typeof(AdminType), route, true);
        }

        public string getTranslatedRouteName(AdminType route)
        {
            return SapsCommonResources.Translator.gettextTranslate("Route_" + route, false);
        }

        public List<string> getCategoryNames()
        {
            return categories.Select(c => c.Name).ToList();
        }

        public DrugCategory nameToCategory(string name)
        {
            return categories.FirstOrDefault(c => c.Name == name);
        }

        public ArrayList getDrugsByCategory(DrugCategory category)
        {
            return new ArrayList(category == null ? new List<Drug>() : drugs.Where(d => category.DrugIds.Contains(d.getId())).ToList());
        }
    }
}

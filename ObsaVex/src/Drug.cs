using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NetCommonLib;

namespace ObsaVex
{
    /// <summary>
    /// A drug of the simulator's drug list; a Concentration refers to the drug it belongs to. The
    /// administration infos carry no drug name of their own, so a drug is named by its first
    /// concentration's display name.
    /// </summary>
    public class Drug
    {
        private const string AliasSeparator = " / ";
        private readonly int id;
        private readonly string name;
        private readonly List<Concentration> concentrations = new List<Concentration>();

        public Drug(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        /// <summary>Other names the drug is searched by.</summary>
        public List<string> AliasNames { get; } = new List<string>();

        public int getId()
        {
            return id;
        }

        public string getName()
        {
            return name;
        }

        public string getTranslatedName()
        {
            return SapsCommonResources.Translator.drugNameTranslate(name);
        }

        public void AddConcentration(Concentration concentration)
        {
            concentrations.Add(concentration);
        }

        public ArrayList getConcentrations()
        {
            return new ArrayList(concentrations);
        }

        public Concentration getDefaultConcentration()
        {
            return concentrations.FirstOrDefault();
        }

        public FocusPictureType getDefaultRoutePicture()
        {
            Concentration concentration = getDefaultConcentration();
            return concentration == null ? FocusPictureType.PICTURE_AUTO : concentration.getRoutePicture();
        }

        public List<FocusPictureType> getRoutePictures()
        {
            return concentrations.Select(c => c.getRoutePicture()).Distinct().ToList();
        }

        /// <summary>"Drug / alias", as search lists show an alias.</summary>
        public static string PackAliasAndDrugName(string drugName, string alias)
        {
            return drugName + AliasSeparator + alias;
        }

        public static void UnpackAliasAndDrugName(string packed, out string drugName, out string alias)
        {
            int i = packed.IndexOf(AliasSeparator);
            drugName = i < 0 ? packed : packed.Substring(0, i);
            alias = i < 0 ? "" : packed.Substring(i + AliasSeparator.Length);
        }

        public override string ToString()
        {
            return getTranslatedName();
        }
    }
}

/*
 * Keeps the set of secretions that are on and shows them as text, one enum name per line; the
 * indexer is the only way to change the set.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace ElteNoWPF
{
    /// <summary>The patient's head and body with the secretions that are on.</summary>
    public class Fluids : UserControl
    {
        public enum SecretionType
        {
            BLOOD_RIGHT_EAR,
            BLOOD_LEFT_EAR,
            BLOOD_RIGHT_EYE,
            BLOOD_LEFT_EYE,
            BLOOD_NOSE,
            BLOOD_MOUTH,
            FROTH,
            SWEAT_FOREHEAD,
            SWEAT_CHEST,
            SWEAT_LOWER_ABDOMEN,
            SWEAT_CORPUS
        }

        private readonly HashSet<SecretionType> on = new HashSet<SecretionType>();
        private readonly TextBlock text = new TextBlock();

        public Fluids()
        {
            Content = text;
        }

        public bool this[SecretionType secretion]
        {
            get { return on.Contains(secretion); }
            set
            {
                if (value)
                    on.Add(secretion);
                else
                    on.Remove(secretion);
                // The text is rebuilt from the whole set after each change; setting a secretion
                // that is already on, or clearing one that is off, leaves the set as it was.
                text.Text = string.Join("\n", on);
            }
        }
    }
}

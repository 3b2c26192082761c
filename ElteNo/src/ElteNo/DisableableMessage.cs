/*
 * Shows a modal OK/Cancel message whose answer can be saved per key, so later calls answer without
 * a form. All choices live in one settings string. Load parses it into a dictionary, and
 * SaveChoice and ClearAllChoices rewrite it through Store. Every read goes back to the setting, so
 * a choice saved by one instance is seen by all of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElteNo.Properties;

namespace ElteNo
{
    /// <summary>
    /// A message with OK (and Cancel) that the user can switch off with "save my choice". Saved
    /// choices are kept per key in the DisableableMessage user setting, one "choice key" a line;
    /// a message whose key has a saved choice IsDisabled and answers with it.
    /// </summary>
    public class DisableableMessage : IDisableableMessage
    {
        private readonly string key;

        private DisableableMessage(string key)
        {
            this.key = key;
            Title = "";
            Message = "";
            OkText = "OK";
            CancelText = "Cancel";
            SaveChoiceText = "Do not show this message again";
            EnableCancel = true;
            // Read once here. ShowDialog updates it after each answer, including a saved one.
            LastChoice = GetChoice(key);
        }

        public static IDisableableMessage Create(string key)
        {
            return new DisableableMessage(key);
        }

        public bool? LastChoice { get; private set; }

        public bool IsDisabled
        {
            // Reads the setting on each access, so it reflects choices saved after construction.
            get { return GetChoice(key).HasValue; }
        }

        public bool EnableCancel { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
        public string SaveChoiceText { get; set; }
        public Icon Icon { get; set; }

        /// <summary>True for OK, false for Cancel, null when closed otherwise; a saved choice answers without showing.</summary>
        public bool? ShowDialog()
        {
            bool? saved = GetChoice(key);
            if (saved.HasValue)
                return LastChoice = saved;

            using (Form form = new Form())
            {
                form.Text = Title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new Size(420, 160);
                if (Icon != null)
                    form.Icon = Icon;
                Label text = new Label { Text = Message, Location = new Point(12, 12), Size = new Size(396, 80) };
                CheckBox save = new CheckBox { Text = SaveChoiceText, Location = new Point(12, 96), AutoSize = true };
                // Without Cancel, OK moves to the right-hand slot where Cancel would sit.
                Button ok = new Button { Text = OkText, DialogResult = DialogResult.OK, Location = new Point(EnableCancel ? 252 : 333, 124) };
                Button cancel = new Button { Text = CancelText, DialogResult = DialogResult.Cancel, Location = new Point(333, 124), Visible = EnableCancel };
                form.Controls.AddRange(new Control[] { text, save, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                DialogResult result = form.ShowDialog();
                // Closing with the title-bar button gives Cancel in WinForms, so it counts as
                // false. Any other result maps to null.
                bool? choice = result == DialogResult.OK ? true : result == DialogResult.Cancel ? (bool?)false : null;
                // Only a definite answer is saved, and only when the box is ticked.
                if (choice.HasValue && save.Checked)
                    SaveChoice(key, choice.Value);
                return LastChoice = choice;
            }
        }

        /// <summary>The saved choice of a key; null when none is saved.</summary>
        public static bool? GetChoice(string key)
        {
            bool choice;
            // Example: a stored line "True intro" makes GetChoice("intro") return true, and an
            // unknown key returns null.
            return Load().TryGetValue(key, out choice) ? choice : (bool?)null;
        }

        public static void SaveChoice(string key, bool choice)
        {
            Dictionary<string, bool> choices = Load();
            // Overwrites any earlier choice for the same key and keeps all other keys.
            choices[key] = choice;
            Store(choices);
        }

        public static void ClearAllChoices()
        {
            Store(new Dictionary<string, bool>());
        }

        private static Dictionary<string, bool> Load()
        {
            Dictionary<string, bool> choices = new Dictionary<string, bool>();
            // Each line holds the choice, a space, then the key. Only the first space splits the
            // line, so keys may contain spaces.
            foreach (string line in (ElteNoSettings.Default.DisableableMessage ?? "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int space = line.IndexOf(' ');
                bool choice;
                // Lines with no word before the space, or with an unparsable choice, are skipped.
                // For a duplicate key, the later line wins.
                if (space > 0 && bool.TryParse(line.Substring(0, space), out choice))
                    choices[line.Substring(space + 1)] = choice;
            }
            return choices;
        }

        private static void Store(Dictionary<string, bool> choices)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, bool> entry in choices)
                lines.Add(entry.Value + " " + entry.Key);
            ElteNoSettings.Default.DisableableMessage = string.Join("\n", lines);
            // Saved at once so choices persist across runs.
            ElteNoSettings.Default.Save();
        }
    }
}

/*
 * Rebuilds the popup each time dermalUpdated fires. Old rows are removed, one row is added per
 * active dermal, and each row's click is re-raised through MenuClick with that drug's key, so
 * listeners get the key rather than the row.
 */
using System;
using System.Collections.Generic;
using NetClientLib;
using NetRpcLib;
using ObsaVex;

namespace ElteNo
{
    /// <summary>
    /// Popup listing the running dermal (patch) administrations; each row's Stop item raises
    /// MenuClick with the tag StopDrug and a DrugEventArgs of the drug's index key.
    /// </summary>
    public class DermalPopUp : ResizablePopUp
    {
        public event EventHandler MenuClick;

        private readonly List<NeckInfoControl> rows = new List<NeckInfoControl>();

        public void dermalUpdated(object sender, EventArgs args)
        {
            // Old rows are removed before the rebuild, so repeated updates never stack duplicate
            // rows.
            foreach (NeckInfoControl row in rows)
            {
                RemoveSubControl(row);
            }
            rows.Clear();

            // A null list counts as empty, which leaves no rows and hides the popup.
            DermalInfo[] infos = NetClientManager.sGet().getActiveDermals() ?? new DermalInfo[0];
            foreach (DermalInfo info in infos)
            {
                Concentration conc = DrugManager.get().AllDrugs.getConcentration(info.indexKey);
                // When no concentration matches the key, the row shows the key's number instead of
                // a drug name.
                string name = conc != null ? conc.getDrug().getTranslatedName() : info.indexKey.ToString();
                NeckInfoControl row = new NeckInfoControl(name, Properties.Resources.StopString, "StopDrug");
                // Copied into a local so each row's handler reports its own drug key.
                int indexKey = info.indexKey;
                row.MenuClick += delegate (object s, EventArgs e)
                {
                    if (MenuClick != null)
                        MenuClick(s, new DrugEventArgs(indexKey));
                };
                AddSubControl(row);
                rows.Add(row);
            }

            Visible = rows.Count > 0;
            // Example: one row keeps the image, while two or more rows drop it.
            ShowImage = rows.Count < 2;
            statusChanged(true);
            Manikin_Resize(this, null);
        }
    }
}

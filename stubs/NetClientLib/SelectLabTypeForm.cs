// Stands in for NetClientLib.SelectLabTypeForm (outside library): the lab order form. The user
// ticks the panels of a venous blood test and orders it; the simulator then produces the lab
// report. Panels are bit flags, in list order.
using System;
using System.Drawing;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace NetClientLib
{
    public class SelectLabTypeForm : Form
    {
        private static readonly string[] PanelNames = { "Blood gas", "Electrolytes", "Hematology", "Coagulation", "Cardiac markers", "Liver", "Kidney" };
        private readonly LleapEventHubHandlerService eventHub;
        private readonly CheckedListBox panelList;
        private readonly Button orderButton;
        private INetClient netClient;

        public SelectLabTypeForm(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            eventHub = lleapEventHubHandlerService;
            Text = "Order labs";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 220);
            panelList = new CheckedListBox { Location = new Point(12, 12), Size = new Size(236, 160), CheckOnClick = true };
            panelList.Items.AddRange(PanelNames);
            orderButton = new Button { Text = "Order", Location = new Point(173, 184) };
            orderButton.Click += new EventHandler(orderButton_Click);
            Controls.Add(panelList);
            Controls.Add(orderButton);
        }

        /// <summary>Instructor-application mode: ordering closes the form.</summary>
        public bool IAMode { get; private set; }

        public void setIAMode()
        {
            IAMode = true;
        }

        public void SetupParameters()
        {
            netClient = NetClientManager.sGet();
        }

        /// <summary>Panels ticked, as bit flags (first item = bit 0).</summary>
        public int SelectedPanels
        {
            get
            {
                int panels = 0;
                foreach (int index in panelList.CheckedIndices)
                    panels |= 1 << index;
                return panels;
            }
        }

        private void orderButton_Click(object sender, EventArgs e)
        {
            if (netClient == null || SelectedPanels == 0)
                return;
            netClient.orderVenousBloodTest(SelectedPanels, new int[0]);
            for (int i = 0; i < panelList.Items.Count; i++)
                panelList.SetItemChecked(i, false);
            if (IAMode)
                Hide();
        }
    }
}

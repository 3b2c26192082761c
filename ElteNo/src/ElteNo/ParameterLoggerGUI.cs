/*
 * A form for choosing parameters to log. It lists the current loggings and shows the selected one
 * in a property grid, with both bound to the ParameterLogger and ParameterManager singletons.
 * Logging is on only while the form is loaded, and a timer refreshes the grid every second. The
 * selected logging can be reset, deleted or exported as XML.
 */
using System;
using System.Windows.Forms;
using NetDataLib;

using NetParamLibCS;

namespace ElteNo
{
    public partial class ParameterLoggerGUI : Lleap.Ui.Base.Bases.Forms.LleapBaseForm
    {
        public ParameterLoggerGUI(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService)
        : base(lleapEventHubHandlerService)
        {
            InitializeComponent();
            // Any failure while binding the data sources is ignored, and the lists stay empty.
            try
            {
                loggersList.DataSource = ParameterLogger.Get().LogItems;
                paramNameCombo.DataSource = ParameterManager.sGet().GetAvailableParameters();
                // Nothing is preselected, so the combo text starts empty.
                paramNameCombo.SelectedIndex = -1;
            }
            catch (Exception)
            {
            }

            base.GenericEventRegister(this.addLoggingButton,
            this.deleteLoggingButton,
            this.resetLoggingButton,
            this.exportButton,
            this.paramNameCombo);
        }

        private void addLoggingButton_Click(object sender, EventArgs e)
        {
            // This is checked before adding, because after the add the list already holds the new
            // item.
            bool firstLog = ParameterLogger.Get().LogItems.Count == 0;

            ParameterLogger.Get().AddLogging(this.paramNameCombo.Text);

            if (firstLog)
            {
                // Setting -1 and then 0 makes SelectedIndexChanged fire even if index 0 was
                // already selected, so the grid shows the first logging.
                loggersList.SelectedIndex = -1;
                loggersList.SelectedIndex = 0;
            }
        }

        private void loggersList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedValue is null when nothing is selected, and the grid then keeps its
                // previous object.
                if (this.loggersList.SelectedValue != null)
                {
                    this.propertyGrid1.SelectedObject = ParameterLogger.Get().GetLogging(this.loggersList.SelectedValue.ToString());
                }
            }
            catch (Exception)
            {
                // When deleting, the values go temporary missing and we will throw...
            }
        }

        private void deleteLoggingButton_Click(object sender, EventArgs e)
        {
            try
            {
                ParameterLogger.Get().DeleteLogging(this.loggersList.SelectedValue.ToString());
            }
            catch (Exception)
            {
                // When deleting, the values go temporary missing and we will throw...
            }
        }

        private void resetLoggingButton_Click(object sender, EventArgs e)
        {
            try
            {
                int index = loggersList.SelectedIndex;
                ParameterLogger.Get().ResetLogging(this.loggersList.SelectedValue.ToString());

                // The same deselect-and-reselect step as when adding, so the grid reloads the
                // logging that was just reset.
                loggersList.SelectedIndex = -1;
                loggersList.SelectedIndex = index;
            }
            catch (Exception)
            {
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // This runs every 1000 ms; assigning the grid's SelectedObject to itself makes the
            // grid reread the logging's current values.
            ObsaVex.Profiler.Report("ParameterLogger");
            // Update property grid
            this.propertyGrid1.SelectedObject = this.propertyGrid1.SelectedObject;

        }

        private void parameterNameEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Pressing Enter in the combo adds the typed name, the same as clicking the
                // button.
                addLoggingButton.PerformClick();
            }
        }

        private void exportButton_Click(object sender, EventArgs e)
        {

            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = ".xml";
                dlg.Filter = "XML|*.xml";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The selected logging is looked up only after a file is chosen; a null item
                    // writes nothing.
                    ParameterLogger.ParameterLoggerItem item = ParameterLogger.Get().GetLogging(loggersList.SelectedValue.ToString());
                    if (item != null)
                    {
                        System.Xml.Serialization.XmlSerializer writer = new System.Xml.Serialization.XmlSerializer(typeof(ParameterLogger.ParameterLoggerItem));
                        System.IO.StreamWriter file = System.IO.File.CreateText(dlg.FileName);
                        writer.Serialize(file, item);
                        file.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including having no logging selected, is shown to the user and not
                // rethrown.
                MessageBox.Show(this, ex.Message, "Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void paramNameCombo_TextChanged(object sender, EventArgs e)
        {

        }

        private void ParameterLoggerGUI_Load(object sender, EventArgs e)
        {
            // Logging is enabled while this form is open and disabled again when it closes.
            ParameterLogger.Get().LoggingEnabled = true;
        }

        private void ParameterLoggerGUI_FormClosed(object sender, FormClosedEventArgs e)
        {
            ParameterLogger.Get().LoggingEnabled = false;
        }

    }
}

/*
 * A lung valve calibration dialog whose values live in server-mirrored parameters rather than in
 * the form. SetupParameters creates those parameters and listens for left and right value changes,
 * which update the progress bars and value boxes. InitCalibration is expected after construction:
 * it saves the current respiration rate, overrides it to 0 and sends "Start". Each arrow button
 * sends a command string. OK sends "Commit" and Cancel or Escape sends "Cancel"; both write the
 * saved rate back through the override parameter and close the dialog.
 */
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Forms;
using NetParamLibCS;
using System;
using System.Windows.Forms;
using ObsaVex;
using NetClientLib;

namespace ElteNo
{
   /// <summary>
   /// NetParam-enabled Lung calibration dialog
   /// </summary>
   public partial class LungCalibrationDialog : LleapBaseForm
   {
      // to "hook up" behavior of sending parameters,
      // we define the name (which is unique within our parameter list),
      // the type of params and the behavior they should hand-in back to the Manikin Control Module.
      private static string ParameterListName = SessionManager.GetApplicationParameterListName("CL");

      /// <summary>
      /// Calibration positions reported back from the server side; the listeners added in
      /// SetupParameters copy them into the matching progress bar and text box.
      /// </summary>
      private ParameterDocValue<int> lungVentLeft; 
      private ParameterDocValue<int> lungVentRight;
      /// <summary>
      /// Every command is written as an empty string first and then the command. Pressing the same
      /// button twice therefore gives two value changes instead of assigning an identical string
      /// again.
      /// </summary>
      private ParameterDocValue<string> lungVentCommand;
      /// <summary>
      /// The rate read by InitCalibration; it stays 0 if InitCalibration was never called, and OK
      /// or Cancel then writes 0.
      /// </summary>
      private double origRR;
      private ParameterVariableDouble respRateParam;
      private ParameterVariableDouble overrideRespRateParam;

      /// <summary>
      /// Override the RespRate parameter temporarily
      /// </summary>
      public double RespRateParam
      {
         // The getter and setter use different parameters. Reading reads the mirrored respRate,
         // while writing goes to overrideRespRate, so a value just set is not what the getter
         // returns.
         get { return respRateParam.paramValue; }
         set { overrideRespRateParam.paramValue = value; }
      }

      public LungCalibrationDialog(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
      {
         InitializeComponent();

         // Parameters are created only at run time, so in the designer every parameter field stays
         // null.
         if (!Global.IsDesignMode)
         {
            this.SetupParameters();
         }

         ManualTranslation();
         GenericEventRegister(OKButton, addLeftButton, subtractLeftButton, addRightButton, subtractRightButton, Cancel);
      }

      private void ManualTranslation() {
          Text = Properties.Resources.LungCalibrationDialog_Text;
          infoText.Text = Properties.Resources.LungCalibrationDialog_infoText_Text;
          label1.Text = Properties.Resources.LungCalibrationDialog_leftLabel_Text;
          label2.Text = Properties.Resources.LungCalibrationDialog_rightLabel_Text;
          OKButton.Text = Properties.Resources.LungCalibrationDialog_OKButton_Text;
          Cancel.Text = Properties.Resources.LungCalibrationDialog_CancelButton_Text;
      }

      private void SetupParameters()
      {
         ParameterMaker pm = ParameterMaker.sGet();

         lungVentLeft = (ParameterDocValue<int>)
             pm.createServerMirrorParameter
             (
                  ParameterListName, "MM lungVentCalibLeft", ParameterType.MT_INT,
                  SendBehavior.SB_PROPAGATE
             );
         lungVentRight = (ParameterDocValue<int>)
             pm.createServerMirrorParameter
             (
                  ParameterListName, "MM lungVentCalibRight", ParameterType.MT_INT,
                  SendBehavior.SB_PROPAGATE
             );
         lungVentCommand = (ParameterDocValue<string>)
             pm.createServerMirrorParameter
             (
                  ParameterListName, "MM lungVentCalibCommand", ParameterType.STRING,
                  SendBehavior.SB_PROPAGATE
             );

         respRateParam = (ParameterVariableDouble)
             pm.createServerMirrorParameter
             (
                  ParameterListName, "respRate", ParameterType.MT_DOUBLE,
                  SendBehavior.SB_PROPAGATE
             );

         overrideRespRateParam = (ParameterVariableDouble)
             pm.createServerMirrorParameter
             (
                  ParameterListName, "overrideRespRate", ParameterType.MT_DOUBLE,
                  SendBehavior.SB_PROPAGATE
             );

         // Only the two calibration values are watched; the command and rate parameters are only
         // written from this form.
         lungVentLeft.AddValueListener(CalibrationStateLeftChanged);
         lungVentRight.AddValueListener(CalibrationStateRightChanged);
         
      }

      /// <summary>
      /// Initial calibration setup (reset) & save current RespRate
      /// </summary>
      public void InitCalibration() {
          // This read must come before the override on the next line. If respRate is 12, origRR
          // becomes 12, the override becomes 0, and OK or Cancel later writes 12 back.
          origRR = RespRateParam;
          RespRateParam = 0;
          lungVentCommand.paramValue = "";
          lungVentCommand.paramValue = "Start";
      }

      /// <summary>
      /// Called when the left lung calibration value has changed
      /// </summary>
      private void CalibrationStateLeftChanged(object sender, EventArgs args)
      {
          int lvL = lungVentLeft.paramValue;
          // The bar's range only widens, never shrinks, so Value always lies inside it. A value of
          // 95 against Minimum 100 moves Minimum to 95; otherwise ProgressBar would throw
          // ArgumentOutOfRangeException.
          if (lvL < leftProgress.Minimum) {
              leftProgress.Minimum = lvL;
          }
          if (lvL > leftProgress.Maximum) {
              leftProgress.Maximum = lvL;
          }
          leftProgress.Value = lvL;
          leftValue.Text = lvL.ToString();
      }

      /// <summary>
      /// Called when the right lung calibration value has changed
      /// </summary>
      private void CalibrationStateRightChanged(object sender, EventArgs args)
      {
          // The same range widening as on the left side, applied to the right bar.
          int lvR = lungVentRight.paramValue;
          if (lvR < rightProgress.Minimum)
          {
              rightProgress.Minimum = lvR;
          }
          if (lvR > rightProgress.Maximum)
          {
              rightProgress.Maximum = lvR;
          }
          rightProgress.Value = lvR;
          rightValue.Text = lvR.ToString();
      }

      private void subtractLeftButton_Click(object sender, EventArgs e)
      {
          lungVentCommand.paramValue = "";
          lungVentCommand.paramValue = "SubLeft";
      }

      private void subtractRightButton_Click(object sender, EventArgs e)
      {
          lungVentCommand.paramValue = "";
          lungVentCommand.paramValue = "SubRight";
      }

      private void addLeftButton_Click(object sender, EventArgs e)
      {
          lungVentCommand.paramValue = "";
          lungVentCommand.paramValue = "AddLeft";
      }

      private void addRightButton_Click(object sender, EventArgs e)
      {
          lungVentCommand.paramValue = "";
          lungVentCommand.paramValue = "AddRight";
      }

      private void OKButton_Click(object sender, EventArgs e)
      {
          lungVentCommand.paramValue = "";
          lungVentCommand.paramValue = "Commit";
          // DialogResult is set before Close so the caller of ShowDialog sees OK.
          DialogResult = DialogResult.OK;
          RespRateParam = origRR;
          this.Close();
      }

      private void CancelButton_Click(object sender, EventArgs e)
      {
          lungVentCommand.paramValue = "";
          lungVentCommand.paramValue = "Cancel";
          DialogResult = DialogResult.Cancel;
          RespRateParam = origRR;
          this.Close();
      }

      protected override bool ProcessDialogKey(Keys keyData)
      {
          // Escape behaves like the Cancel button: sends "Cancel", restores the saved
          // respiration rate and closes the dialog.
          if (keyData == Keys.Escape)
          {
              CancelButton_Click(this, EventArgs.Empty);
          }
          // Escape is still passed on to the base handling after the cancel steps.
          return base.ProcessDialogKey(keyData);
      }

   }// class
}// namespace

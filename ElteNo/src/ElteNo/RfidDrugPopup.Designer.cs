using System.Collections.Generic;
using System.Drawing;
using Microsoft.Samples;

namespace ElteNo;

public class RfidDrugPopup : ResizablePopUp
{
    

    #region Designer
private System.ComponentModel.IContainer components = null;

#endregion

    #region public event System.EventHandler MenuClick;
public event System.EventHandler MenuClick;
#endregion
    
    #region public RfidDrugPopup()
public RfidDrugPopup()
    {
        InitializeComponent();     
    }

#endregion

    #region public void Init()
public void Init()
    {
        drugInfoControl = new RfidDrugInfoControl();
        actionControl = new RfidDrugActionControl();
        countDownControl = new RfidDrugCountDownControl();
        selectionControl = new RfidSelectionInfoControl();

        this.AddSubControl(drugInfoControl);
        this.AddSubControl(selectionControl);        
        this.AddSubControl(actionControl);
        this.AddSubControl(countDownControl);                                        

        Manikin_Resize(this, null);
    }

#endregion        

    #region public override void show(bool enable)
public override void show(bool enable)
    {
        if (!Visible & enable)
        {
            Visible = enable;            
            statusChanged(true);
        }
        else if(!enable)
        {
            statusChanged(false);
            Visible = enable;
        }
        else
        {
            Visible = enable;            
        }
        
    }

#endregion
    
    #region public void SetRemoveTagMode(bool removing)
public void SetRemoveTagMode(bool removing)
    {
        removingTagMode = removing;
    }


#endregion

    #region public void UpdatePendingRfids(string selectionString)
public void UpdatePendingRfids(string selectionString)
    {
        List<string> items = [];

        while (selectionString.Length >= 5)
        {            
            items.Add(selectionString.Substring(0, 5));
            selectionString = selectionString.Substring(5);
        }

        statusChanged(true);
        drugInfoControl.Visible = false;         
        selectionControl.Visible = true;
        actionControl.Visible = true;
        countDownControl.Visible = false;

        if (!menuClickInit)
        {
            actionControl.MenuClick += MenuClick;

            menuClickInit = true;
        }

        ChangeHeaderAndImage ( string.Empty, null );        
        selectionControl.UpdateData(items);
        actionControl.ViewAsSingleButton(SapsCommonResources.Translator.gettextTranslate("Select"), "RfidSelected" );
        mainCurvedPanel.LowerLeftCornerType = CornerTypes.Arrow;
        mainCurvedPanel.UpperRightCornerType = CornerTypes.Round;
        Manikin_Resize(this, null);
    }
    #endregion

    #region public void UpdateAirwayDeviceData(ObsaVex.OxygenTherapy mask)
public void UpdateAirwayDeviceData(ObsaVex.OxygenTherapy mask)
    { 
        if (removingTagMode)
        {           
            actionControl.ViewAsTripleButton(SapsCommonResources.Translator.gettextTranslate("RFID_OK", false),"AcceptRFID",SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreShort", false),"IgnoreRfidDrug", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreSessionShort", false), "IgnoreSessionRfidDrug" );

            headerLabel.Text = SapsCommonResources.Translator.gettextTranslate("RFID_OxygenRemoved", false);            
        }

        if (mask == ObsaVex.OxygenTherapy.MaskNoMask)
        {
            actionControl.Visible = true;
            drugInfoControl.Visible = false;            
            imageChanged ( null );
            return;
        }    

        statusChanged(true);
        drugInfoControl.Visible = true;        
        selectionControl.Visible = false;
        actionControl.Visible = true;
        

        if (!menuClickInit)
        {
            actionControl.MenuClick += MenuClick;

            menuClickInit = true;
        }


        Image img = VentilationAndOxygenTherapyDialog.getOxygenMaskImage( mask );
        ChangeHeaderAndImage(removingTagMode ? SapsCommonResources.Translator.gettextTranslate("RFID_OxygenRemoved", false) : SapsCommonResources.Translator.gettextTranslate("RFID_OxygenGiven", false), img);

        drugInfoControl.UpdateSimpleString(VentilationAndOxygenTherapyDialog.getOxygenMaskNameByType(mask));        
        actionControl.ViewAsTripleButton(SapsCommonResources.Translator.gettextTranslate("RFID_OK", false), "AcceptRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreShort", false), "RejectRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreSessionShort", false), "IgnoreSessionRFID");
        mainCurvedPanel.LowerLeftCornerType = CornerTypes.Round;
        mainCurvedPanel.UpperRightCornerType = CornerTypes.Softened;
        mainCurvedPanel.SideArrowOffset = -50;
        mainCurvedPanel.SideArrowSize = 20;
        Manikin_Resize(this, null);   
    }

#endregion

    #region public void UpdateIntubationData(ObsaVex.Intubation tube)
public void UpdateIntubationData(ObsaVex.Intubation tube)
    { 
        if (removingTagMode)
        {           
            actionControl.ViewAsTripleButton(SapsCommonResources.Translator.gettextTranslate("RFID_OK", false), "AcceptRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreShort", false), "RejectRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreSessionShort", false), "IgnoreSessionRFID");   

            headerLabel.Text = SapsCommonResources.Translator.gettextTranslate("RFID_AdvancedAirwayRemoved", false);                           
        }

        if (tube == ObsaVex.Intubation.Extubated)
        {
            actionControl.Visible = true;
            drugInfoControl.Visible = false;
            imageChanged ( null );
            return;
        }    

        statusChanged(true);     
        

        if (!menuClickInit)
        {
            actionControl.MenuClick += MenuClick;

            menuClickInit = true;
        }


        Image img = IntubationDialog.getTubeImage( tube );
        ChangeHeaderAndImage ( removingTagMode ? SapsCommonResources.Translator.gettextTranslate("RFID_AdvancedAirwayRemoved", false) : SapsCommonResources.Translator.gettextTranslate("RFID_AdvancedAirwayGiven", false), img );

        drugInfoControl.UpdateSimpleString(IntubationDialog.getTubeText(tube));

        drugInfoControl.Visible = true;         
        selectionControl.Visible = false;
        actionControl.ViewAsTripleButton(SapsCommonResources.Translator.gettextTranslate("OK", false), "AcceptRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreShort", false), "RejectRFID", SapsCommonResources.Translator.gettextTranslate("Ignore Session", false), "IgnoreSessionRFID");
        countDownControl.Visible = true;
        mainCurvedPanel.LowerLeftCornerType = CornerTypes.Round;
        mainCurvedPanel.UpperRightCornerType = CornerTypes.Softened;
        mainCurvedPanel.SideArrowOffset = -50;
        mainCurvedPanel.SideArrowSize = 20;
        Manikin_Resize(this, null);   
    }

#endregion
    
    #region public void UpdateOtherDeviceData(ObsaVex.OtherDevice device)
public void UpdateOtherDeviceData(ObsaVex.OtherDevice device)
    { 
        if (removingTagMode)
        {            
            actionControl.ViewAsTripleButton (SapsCommonResources.Translator.gettextTranslate("RFID_OK", false), "AcceptRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreShort", false), "RejectRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreSessionShort", false), "IgnoreSessionRFID" );
            headerLabel.Text = SapsCommonResources.Translator.gettextTranslate("RFID_OutOfRange", false);            
        }

        if (device == ObsaVex.OtherDevice.DeviceNoDevice)
        {
            actionControl.Visible = true;
            drugInfoControl.Visible = false;
            selectionControl.Visible = false;
            imageChanged ( null );
            return;
        }    

        statusChanged(true);     
        

        if (!menuClickInit)
        {
            actionControl.MenuClick += MenuClick;

            menuClickInit = true;
        }

        ChangeHeaderAndImage(removingTagMode ? SapsCommonResources.Translator.gettextTranslate("RFID_OutOfRange", false) : SapsCommonResources.Translator.gettextTranslate("RFID_InRange", false), null);

        drugInfoControl.UpdateSimpleString(ObsaVex.OtherDeviceManager.getDeviceText(device));

        drugInfoControl.Visible = true;         
        selectionControl.Visible = false;
        actionControl.ViewAsTripleButton(SapsCommonResources.Translator.gettextTranslate("RFID_OK", false), "AcceptRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreShort", false), "RejectRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreSessionShort", false), "IgnoreSessionRFID");
        countDownControl.Visible = true;
        mainCurvedPanel.LowerLeftCornerType = CornerTypes.Round;
        mainCurvedPanel.UpperRightCornerType = CornerTypes.Softened;
        mainCurvedPanel.SideArrowOffset = -50;
        mainCurvedPanel.SideArrowSize = 20;
        Manikin_Resize(this, null);   
    }
    #endregion
    
    #region public void UpdateDrugData(int indexKey, double volume)
public void UpdateDrugData(int indexKey, double volume)
    {
        if (removingTagMode)
        {            
            actionControl.ViewAsTripleButton(SapsCommonResources.Translator.gettextTranslate("RFID_OK", false), "AcceptRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreShort", false), "RejectRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreSessionShort", false), "IgnoreSessionRFID");
            headerLabel.Text = SapsCommonResources.Translator.gettextTranslate("RFID_DrugRemoved", false);            
        }

        if (indexKey == -1)
        {
            actionControl.Visible = true;
            drugInfoControl.Visible = false;
            selectionControl.Visible = false;
            imageChanged ( null );
            return;
        }
       

        statusChanged(true);
        drugInfoControl.Visible = true;        
        selectionControl.Visible = false;
        actionControl.Visible = true;
        countDownControl.Visible = true;

        if (!menuClickInit)
        {
            actionControl.MenuClick += MenuClick;

            menuClickInit = true;
        }


        ChangeHeaderAndImage(removingTagMode ? SapsCommonResources.Translator.gettextTranslate("RFID_DrugRemoved", false) : SapsCommonResources.Translator.gettextTranslate("RFID_DrugGiven", false), null );

        drugInfoControl.UpdateData(indexKey, volume);


        if (indexKey == ObsaVex.DrugManager.RFID_NOTAG_TAG_ID)
        {
            if (!removingTagMode)
            {
                actionControl.ViewAsTripleButton(SapsCommonResources.Translator.gettextTranslate("RFID_Edit", false), "EditRfidDrug", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreShort", false), "RejectRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreSessionShort", false), "IgnoreSessionRFID");
            }
        }
        else
        {
            if (!removingTagMode)
            {
                actionControl.ViewAsQuadrupleButton(SapsCommonResources.Translator.gettextTranslate("RFID_OK", false), "AcceptRFID", SapsCommonResources.Translator.gettextTranslate("RFID_Edit", false), "EditRfidDrug", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreShort", false), "RejectRFID", SapsCommonResources.Translator.gettextTranslate("RFID_IgnoreSessionShort", false), "IgnoreSessionRFID");
            }
        }

        mainCurvedPanel.LowerLeftCornerType = CornerTypes.Arrow;
        mainCurvedPanel.UpperRightCornerType = CornerTypes.Round;
        Manikin_Resize(this, null);   
    }

#endregion
        
    #region public void UpdateTimeout(int timeout)
public void UpdateTimeout(int timeout)
    {
        statusChanged(true);        
        countDownControl.Visible = true;
        countDownControl.UpdateTimeout(timeout);        
        Manikin_Resize(this, null);
    }
    #endregion
    
    #region public void UpdateDrugData(int indexKey)
public void UpdateDrugData(int indexKey)
    {
        if (indexKey == -1)
        {
            drugInfoControl.Visible = false;
            selectionControl.Visible = false;
            imageChanged ( null );
            return;
        }
                
        
        statusChanged(true);
        drugInfoControl.Visible = true;        
        selectionControl.Visible = false;
        actionControl.Visible = true;
        countDownControl.Visible = false;
        
        HeaderString = Properties.Resources.DrugRfidDetectedString;
        imageChanged ( null );

        if (!menuClickInit)
        {
            actionControl.MenuClick += MenuClick;

            menuClickInit = true;
        }

        drugInfoControl.UpdateData(indexKey); 
        actionControl.ViewAsSingleButton(SapsCommonResources.Translator.gettextTranslate("Hide"), "HideRfidDrug" );
        mainCurvedPanel.LowerLeftCornerType = CornerTypes.Arrow;
        mainCurvedPanel.UpperRightCornerType = CornerTypes.Round;
        Manikin_Resize(this, null);   
    }

#endregion

    #region public string GetSelected()
public string GetSelected()
    {
        return selectionControl.GetSelected();
    }
#endregion
    
    #region Private

    #region protected override void Dispose(bool disposing)
protected override void Dispose(bool disposing)
    {
        if( disposing && ( components != null ) ) components.Dispose();
        
        base.Dispose(disposing);
    }

#endregion

    #region private void InitializeComponent()
private void InitializeComponent()
    {
        ((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).BeginInit();
        this.mainCurvedPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // headerLabel
        // 
        this.headerLabel.Location = new System.Drawing.Point(10, 10);        
        this.headerLabel.Size = new System.Drawing.Size(288, 18);
        // 
        // mainCurvedPanel
        // 
        this.mainCurvedPanel.LowerLeftCornerType = Microsoft.Samples.CornerTypes.Softened;
        this.mainCurvedPanel.SideArrowOffset = -110;
        this.mainCurvedPanel.Size = new System.Drawing.Size(328, 84);
        // 
        // RfidDrugPopup
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "RfidDrugPopup";
        this.Size = new System.Drawing.Size(328, 84);
        this.Controls.SetChildIndex(this.mainCurvedPanel, 0);        
        ((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).EndInit();
        this.mainCurvedPanel.ResumeLayout(false);
        this.ResumeLayout(false);

    }
#endregion

    #endregion

    #region Fields /Properties

    private RfidDrugActionControl actionControl;

    private bool menuClickInit;

    private bool removingTagMode;

    private RfidDrugInfoControl drugInfoControl;
    
    private RfidSelectionInfoControl selectionControl;

    private RfidDrugCountDownControl countDownControl;                    
#endregion
}

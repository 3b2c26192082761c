using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
    partial class StatisticsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatisticsDialog));
            this.DoneButton = new System.Windows.Forms.Button();
            this.grpManikinStat = new System.Windows.Forms.GroupBox();
            this.lblCRA = new System.Windows.Forms.Label();
            this.lblOTEP = new System.Windows.Forms.Label();
            this.lblNOP = new System.Windows.Forms.Label();
            this.lblNOC = new System.Windows.Forms.Label();
            this.lblNOV = new System.Windows.Forms.Label();
            this.lblAODG = new System.Windows.Forms.Label();
            this.lblAOB = new System.Windows.Forms.Label();
            this.lblNOS0 = new System.Windows.Forms.Label();
            this.lblNOS100 = new System.Windows.Forms.Label();
            this.lblNOS200 = new System.Windows.Forms.Label();
            this.lblNOS300 = new System.Windows.Forms.Label();
            this.lblOTB = new System.Windows.Forms.Label();
            this.lblComprRuntime = new System.Windows.Forms.Label();
            this.lblNoOfShocks300JUp = new System.Windows.Forms.Label();
            this.lblNoOfShocks300J = new System.Windows.Forms.Label();
            this.lblNoOfShocks200J = new System.Windows.Forms.Label();
            this.lblNoOfShocks100J = new System.Windows.Forms.Label();
            this.lblBlood = new System.Windows.Forms.Label();
            this.lblDrug = new System.Windows.Forms.Label();
            this.lblNoOfVent = new System.Windows.Forms.Label();
            this.lblNoOfComp = new System.Windows.Forms.Label();
            this.lblNoOfPower = new System.Windows.Forms.Label();
            this.lblOnTimeExt = new System.Windows.Forms.Label();
            this.lblOnTime = new System.Windows.Forms.Label();
            this.grpComp = new System.Windows.Forms.GroupBox();
            this.lblMBT = new System.Windows.Forms.Label();
            this.lblCT2 = new System.Windows.Forms.Label();
            this.lblCT1 = new System.Windows.Forms.Label();
            this.lblCR = new System.Windows.Forms.Label();
            this.lblT290Up = new System.Windows.Forms.Label();
            this.lblT290 = new System.Windows.Forms.Label();
            this.lblT285 = new System.Windows.Forms.Label();
            this.lblT280 = new System.Windows.Forms.Label();
            this.lblT275 = new System.Windows.Forms.Label();
            this.lblT270 = new System.Windows.Forms.Label();
            this.lblT265 = new System.Windows.Forms.Label();
            this.lblT260 = new System.Windows.Forms.Label();
            this.lblT255 = new System.Windows.Forms.Label();
            this.lblT250 = new System.Windows.Forms.Label();
            this.lblT165 = new System.Windows.Forms.Label();
            this.lblT180 = new System.Windows.Forms.Label();
            this.lblT185 = new System.Windows.Forms.Label();
            this.lblT170 = new System.Windows.Forms.Label();
            this.lblT190 = new System.Windows.Forms.Label();
            this.lblT175 = new System.Windows.Forms.Label();
            this.lblT190Up = new System.Windows.Forms.Label();
            this.lblT160 = new System.Windows.Forms.Label();
            this.lblT155 = new System.Windows.Forms.Label();
            this.lblT150 = new System.Windows.Forms.Label();
            this.lblMaxBoardTemp = new System.Windows.Forms.Label();
            this.lblT2 = new System.Windows.Forms.Label();
            this.lblT1 = new System.Windows.Forms.Label();
            this.lbl90CUp = new System.Windows.Forms.Label();
            this.lbl90C = new System.Windows.Forms.Label();
            this.lbl85C = new System.Windows.Forms.Label();
            this.lbl80C = new System.Windows.Forms.Label();
            this.lbl75C = new System.Windows.Forms.Label();
            this.lbl70C = new System.Windows.Forms.Label();
            this.lbl65C = new System.Windows.Forms.Label();
            this.lbl60C = new System.Windows.Forms.Label();
            this.lbl55C = new System.Windows.Forms.Label();
            this.lbl50C = new System.Windows.Forms.Label();
            this.lblCompRuntime = new System.Windows.Forms.Label();
            this.lblMaxComprTemp2 = new System.Windows.Forms.Label();
            this.lblMaxComprTemp1 = new System.Windows.Forms.Label();
            this.grpBattery = new System.Windows.Forms.GroupBox();
            this.lblBat2RelCStart = new System.Windows.Forms.Label();
            this.lblBat1RelCStart = new System.Windows.Forms.Label();
            this.lblBat2CurrentStart = new System.Windows.Forms.Label();
            this.lblBat1CurrentStart = new System.Windows.Forms.Label();
            this.lblBat2VoltageStart = new System.Windows.Forms.Label();
            this.lblBat1VoltageStart = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblBatRemStart = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblBat1FC = new System.Windows.Forms.Label();
            this.lblBat2DV = new System.Windows.Forms.Label();
            this.lblBat1SN = new System.Windows.Forms.Label();
            this.lblBat1DV = new System.Windows.Forms.Label();
            this.lblBat2DC = new System.Windows.Forms.Label();
            this.lblBat2SN = new System.Windows.Forms.Label();
            this.lblBat2FC = new System.Windows.Forms.Label();
            this.lblBat2Cycle = new System.Windows.Forms.Label();
            this.lblBat1DC = new System.Windows.Forms.Label();
            this.lblBat1Cycle = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblBat2StartTemp = new System.Windows.Forms.Label();
            this.lblBat1StartTemp = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblBatteryTemp = new System.Windows.Forms.Label();
            this.lblBat1Temp = new System.Windows.Forms.Label();
            this.lblBat1Current = new System.Windows.Forms.Label();
            this.lblBat2Temp = new System.Windows.Forms.Label();
            this.lblBat2RC = new System.Windows.Forms.Label();
            this.lblBat2Current = new System.Windows.Forms.Label();
            this.lblBat2RelC = new System.Windows.Forms.Label();
            this.lblBat2EmptyTime = new System.Windows.Forms.Label();
            this.lblBat2Voltage = new System.Windows.Forms.Label();
            this.lblBat1Voltage = new System.Windows.Forms.Label();
            this.lblBat1RelC = new System.Windows.Forms.Label();
            this.lblBat1RC = new System.Windows.Forms.Label();
            this.lblBat1EmptyTime = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblBattery2 = new System.Windows.Forms.Label();
            this.lblBattery1 = new System.Windows.Forms.Label();
            this.lblRemMin = new System.Windows.Forms.Label();
            this.lblRemPercent = new System.Windows.Forms.Label();
            this.groupManikinData = new System.Windows.Forms.GroupBox();
            this.lblSOM = new System.Windows.Forms.Label();
            this.lblMAC = new System.Windows.Forms.Label();
            this.lblCN = new System.Windows.Forms.Label();
            this.lblOS = new System.Windows.Forms.Label();
            this.lblManikinSN = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblWait = new System.Windows.Forms.Label();
            this.chkbOldFormat = new System.Windows.Forms.CheckBox();
            this.lblMACWifi = new System.Windows.Forms.Label();
            this.lblMACWifiTitle = new System.Windows.Forms.Label();
            this.grpManikinStat.SuspendLayout();
            this.grpComp.SuspendLayout();
            this.grpBattery.SuspendLayout();
            this.groupManikinData.SuspendLayout();
            this.SuspendLayout();
            // 
            // DoneButton
            // 
            resources.ApplyResources(this.DoneButton, "DoneButton");
            this.DoneButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.UseCompatibleTextRendering = true;
            this.DoneButton.UseVisualStyleBackColor = true;
            this.DoneButton.Click += new System.EventHandler(this.DoneButton_Click);
            // 
            // grpManikinStat
            // 
            this.grpManikinStat.BackColor = System.Drawing.Color.Transparent;
            this.grpManikinStat.Controls.Add(this.lblCRA);
            this.grpManikinStat.Controls.Add(this.lblOTEP);
            this.grpManikinStat.Controls.Add(this.lblNOP);
            this.grpManikinStat.Controls.Add(this.lblNOC);
            this.grpManikinStat.Controls.Add(this.lblNOV);
            this.grpManikinStat.Controls.Add(this.lblAODG);
            this.grpManikinStat.Controls.Add(this.lblAOB);
            this.grpManikinStat.Controls.Add(this.lblNOS0);
            this.grpManikinStat.Controls.Add(this.lblNOS100);
            this.grpManikinStat.Controls.Add(this.lblNOS200);
            this.grpManikinStat.Controls.Add(this.lblNOS300);
            this.grpManikinStat.Controls.Add(this.lblOTB);
            this.grpManikinStat.Controls.Add(this.lblComprRuntime);
            this.grpManikinStat.Controls.Add(this.lblNoOfShocks300JUp);
            this.grpManikinStat.Controls.Add(this.lblNoOfShocks300J);
            this.grpManikinStat.Controls.Add(this.lblNoOfShocks200J);
            this.grpManikinStat.Controls.Add(this.lblNoOfShocks100J);
            this.grpManikinStat.Controls.Add(this.lblBlood);
            this.grpManikinStat.Controls.Add(this.lblDrug);
            this.grpManikinStat.Controls.Add(this.lblNoOfVent);
            this.grpManikinStat.Controls.Add(this.lblNoOfComp);
            this.grpManikinStat.Controls.Add(this.lblNoOfPower);
            this.grpManikinStat.Controls.Add(this.lblOnTimeExt);
            this.grpManikinStat.Controls.Add(this.lblOnTime);
            this.grpManikinStat.Controls.Add(this.grpComp);
            resources.ApplyResources(this.grpManikinStat, "grpManikinStat");
            this.grpManikinStat.Name = "grpManikinStat";
            this.grpManikinStat.TabStop = false;
            // 
            // lblCRA
            // 
            resources.ApplyResources(this.lblCRA, "lblCRA");
            this.lblCRA.Name = "lblCRA";
            // 
            // lblOTEP
            // 
            resources.ApplyResources(this.lblOTEP, "lblOTEP");
            this.lblOTEP.Name = "lblOTEP";
            // 
            // lblNOP
            // 
            resources.ApplyResources(this.lblNOP, "lblNOP");
            this.lblNOP.Name = "lblNOP";
            // 
            // lblNOC
            // 
            resources.ApplyResources(this.lblNOC, "lblNOC");
            this.lblNOC.Name = "lblNOC";
            // 
            // lblNOV
            // 
            resources.ApplyResources(this.lblNOV, "lblNOV");
            this.lblNOV.Name = "lblNOV";
            // 
            // lblAODG
            // 
            resources.ApplyResources(this.lblAODG, "lblAODG");
            this.lblAODG.Name = "lblAODG";
            // 
            // lblAOB
            // 
            resources.ApplyResources(this.lblAOB, "lblAOB");
            this.lblAOB.Name = "lblAOB";
            // 
            // lblNOS0
            // 
            resources.ApplyResources(this.lblNOS0, "lblNOS0");
            this.lblNOS0.Name = "lblNOS0";
            // 
            // lblNOS100
            // 
            resources.ApplyResources(this.lblNOS100, "lblNOS100");
            this.lblNOS100.Name = "lblNOS100";
            // 
            // lblNOS200
            // 
            resources.ApplyResources(this.lblNOS200, "lblNOS200");
            this.lblNOS200.Name = "lblNOS200";
            // 
            // lblNOS300
            // 
            resources.ApplyResources(this.lblNOS300, "lblNOS300");
            this.lblNOS300.Name = "lblNOS300";
            // 
            // lblOTB
            // 
            resources.ApplyResources(this.lblOTB, "lblOTB");
            this.lblOTB.Name = "lblOTB";
            // 
            // lblComprRuntime
            // 
            resources.ApplyResources(this.lblComprRuntime, "lblComprRuntime");
            this.lblComprRuntime.Name = "lblComprRuntime";
            // 
            // lblNoOfShocks300JUp
            // 
            resources.ApplyResources(this.lblNoOfShocks300JUp, "lblNoOfShocks300JUp");
            this.lblNoOfShocks300JUp.Name = "lblNoOfShocks300JUp";
            // 
            // lblNoOfShocks300J
            // 
            resources.ApplyResources(this.lblNoOfShocks300J, "lblNoOfShocks300J");
            this.lblNoOfShocks300J.Name = "lblNoOfShocks300J";
            // 
            // lblNoOfShocks200J
            // 
            resources.ApplyResources(this.lblNoOfShocks200J, "lblNoOfShocks200J");
            this.lblNoOfShocks200J.Name = "lblNoOfShocks200J";
            // 
            // lblNoOfShocks100J
            // 
            resources.ApplyResources(this.lblNoOfShocks100J, "lblNoOfShocks100J");
            this.lblNoOfShocks100J.Name = "lblNoOfShocks100J";
            // 
            // lblBlood
            // 
            resources.ApplyResources(this.lblBlood, "lblBlood");
            this.lblBlood.Name = "lblBlood";
            // 
            // lblDrug
            // 
            resources.ApplyResources(this.lblDrug, "lblDrug");
            this.lblDrug.Name = "lblDrug";
            // 
            // lblNoOfVent
            // 
            resources.ApplyResources(this.lblNoOfVent, "lblNoOfVent");
            this.lblNoOfVent.Name = "lblNoOfVent";
            // 
            // lblNoOfComp
            // 
            resources.ApplyResources(this.lblNoOfComp, "lblNoOfComp");
            this.lblNoOfComp.Name = "lblNoOfComp";
            // 
            // lblNoOfPower
            // 
            resources.ApplyResources(this.lblNoOfPower, "lblNoOfPower");
            this.lblNoOfPower.Name = "lblNoOfPower";
            // 
            // lblOnTimeExt
            // 
            resources.ApplyResources(this.lblOnTimeExt, "lblOnTimeExt");
            this.lblOnTimeExt.Name = "lblOnTimeExt";
            // 
            // lblOnTime
            // 
            resources.ApplyResources(this.lblOnTime, "lblOnTime");
            this.lblOnTime.Name = "lblOnTime";
            // 
            // grpComp
            // 
            this.grpComp.Controls.Add(this.lblMBT);
            this.grpComp.Controls.Add(this.lblCT2);
            this.grpComp.Controls.Add(this.lblCT1);
            this.grpComp.Controls.Add(this.lblCR);
            this.grpComp.Controls.Add(this.lblT290Up);
            this.grpComp.Controls.Add(this.lblT290);
            this.grpComp.Controls.Add(this.lblT285);
            this.grpComp.Controls.Add(this.lblT280);
            this.grpComp.Controls.Add(this.lblT275);
            this.grpComp.Controls.Add(this.lblT270);
            this.grpComp.Controls.Add(this.lblT265);
            this.grpComp.Controls.Add(this.lblT260);
            this.grpComp.Controls.Add(this.lblT255);
            this.grpComp.Controls.Add(this.lblT250);
            this.grpComp.Controls.Add(this.lblT165);
            this.grpComp.Controls.Add(this.lblT180);
            this.grpComp.Controls.Add(this.lblT185);
            this.grpComp.Controls.Add(this.lblT170);
            this.grpComp.Controls.Add(this.lblT190);
            this.grpComp.Controls.Add(this.lblT175);
            this.grpComp.Controls.Add(this.lblT190Up);
            this.grpComp.Controls.Add(this.lblT160);
            this.grpComp.Controls.Add(this.lblT155);
            this.grpComp.Controls.Add(this.lblT150);
            this.grpComp.Controls.Add(this.lblMaxBoardTemp);
            this.grpComp.Controls.Add(this.lblT2);
            this.grpComp.Controls.Add(this.lblT1);
            this.grpComp.Controls.Add(this.lbl90CUp);
            this.grpComp.Controls.Add(this.lbl90C);
            this.grpComp.Controls.Add(this.lbl85C);
            this.grpComp.Controls.Add(this.lbl80C);
            this.grpComp.Controls.Add(this.lbl75C);
            this.grpComp.Controls.Add(this.lbl70C);
            this.grpComp.Controls.Add(this.lbl65C);
            this.grpComp.Controls.Add(this.lbl60C);
            this.grpComp.Controls.Add(this.lbl55C);
            this.grpComp.Controls.Add(this.lbl50C);
            this.grpComp.Controls.Add(this.lblCompRuntime);
            this.grpComp.Controls.Add(this.lblMaxComprTemp2);
            this.grpComp.Controls.Add(this.lblMaxComprTemp1);
            resources.ApplyResources(this.grpComp, "grpComp");
            this.grpComp.Name = "grpComp";
            this.grpComp.TabStop = false;
            // 
            // lblMBT
            // 
            resources.ApplyResources(this.lblMBT, "lblMBT");
            this.lblMBT.Name = "lblMBT";
            // 
            // lblCT2
            // 
            resources.ApplyResources(this.lblCT2, "lblCT2");
            this.lblCT2.Name = "lblCT2";
            // 
            // lblCT1
            // 
            resources.ApplyResources(this.lblCT1, "lblCT1");
            this.lblCT1.Name = "lblCT1";
            // 
            // lblCR
            // 
            resources.ApplyResources(this.lblCR, "lblCR");
            this.lblCR.Name = "lblCR";
            // 
            // lblT290Up
            // 
            resources.ApplyResources(this.lblT290Up, "lblT290Up");
            this.lblT290Up.Name = "lblT290Up";
            // 
            // lblT290
            // 
            resources.ApplyResources(this.lblT290, "lblT290");
            this.lblT290.Name = "lblT290";
            // 
            // lblT285
            // 
            resources.ApplyResources(this.lblT285, "lblT285");
            this.lblT285.Name = "lblT285";
            // 
            // lblT280
            // 
            resources.ApplyResources(this.lblT280, "lblT280");
            this.lblT280.Name = "lblT280";
            // 
            // lblT275
            // 
            resources.ApplyResources(this.lblT275, "lblT275");
            this.lblT275.Name = "lblT275";
            // 
            // lblT270
            // 
            resources.ApplyResources(this.lblT270, "lblT270");
            this.lblT270.Name = "lblT270";
            // 
            // lblT265
            // 
            resources.ApplyResources(this.lblT265, "lblT265");
            this.lblT265.Name = "lblT265";
            // 
            // lblT260
            // 
            resources.ApplyResources(this.lblT260, "lblT260");
            this.lblT260.Name = "lblT260";
            // 
            // lblT255
            // 
            resources.ApplyResources(this.lblT255, "lblT255");
            this.lblT255.Name = "lblT255";
            // 
            // lblT250
            // 
            resources.ApplyResources(this.lblT250, "lblT250");
            this.lblT250.Name = "lblT250";
            // 
            // lblT165
            // 
            resources.ApplyResources(this.lblT165, "lblT165");
            this.lblT165.Name = "lblT165";
            // 
            // lblT180
            // 
            resources.ApplyResources(this.lblT180, "lblT180");
            this.lblT180.Name = "lblT180";
            // 
            // lblT185
            // 
            resources.ApplyResources(this.lblT185, "lblT185");
            this.lblT185.Name = "lblT185";
            // 
            // lblT170
            // 
            resources.ApplyResources(this.lblT170, "lblT170");
            this.lblT170.Name = "lblT170";
            // 
            // lblT190
            // 
            resources.ApplyResources(this.lblT190, "lblT190");
            this.lblT190.Name = "lblT190";
            // 
            // lblT175
            // 
            resources.ApplyResources(this.lblT175, "lblT175");
            this.lblT175.Name = "lblT175";
            // 
            // lblT190Up
            // 
            resources.ApplyResources(this.lblT190Up, "lblT190Up");
            this.lblT190Up.Name = "lblT190Up";
            // 
            // lblT160
            // 
            resources.ApplyResources(this.lblT160, "lblT160");
            this.lblT160.Name = "lblT160";
            // 
            // lblT155
            // 
            resources.ApplyResources(this.lblT155, "lblT155");
            this.lblT155.Name = "lblT155";
            // 
            // lblT150
            // 
            resources.ApplyResources(this.lblT150, "lblT150");
            this.lblT150.Name = "lblT150";
            // 
            // lblMaxBoardTemp
            // 
            resources.ApplyResources(this.lblMaxBoardTemp, "lblMaxBoardTemp");
            this.lblMaxBoardTemp.Name = "lblMaxBoardTemp";
            // 
            // lblT2
            // 
            resources.ApplyResources(this.lblT2, "lblT2");
            this.lblT2.Name = "lblT2";
            // 
            // lblT1
            // 
            resources.ApplyResources(this.lblT1, "lblT1");
            this.lblT1.Name = "lblT1";
            // 
            // lbl90CUp
            // 
            resources.ApplyResources(this.lbl90CUp, "lbl90CUp");
            this.lbl90CUp.Name = "lbl90CUp";
            // 
            // lbl90C
            // 
            resources.ApplyResources(this.lbl90C, "lbl90C");
            this.lbl90C.Name = "lbl90C";
            // 
            // lbl85C
            // 
            resources.ApplyResources(this.lbl85C, "lbl85C");
            this.lbl85C.Name = "lbl85C";
            // 
            // lbl80C
            // 
            resources.ApplyResources(this.lbl80C, "lbl80C");
            this.lbl80C.Name = "lbl80C";
            // 
            // lbl75C
            // 
            resources.ApplyResources(this.lbl75C, "lbl75C");
            this.lbl75C.Name = "lbl75C";
            // 
            // lbl70C
            // 
            resources.ApplyResources(this.lbl70C, "lbl70C");
            this.lbl70C.Name = "lbl70C";
            // 
            // lbl65C
            // 
            resources.ApplyResources(this.lbl65C, "lbl65C");
            this.lbl65C.Name = "lbl65C";
            // 
            // lbl60C
            // 
            resources.ApplyResources(this.lbl60C, "lbl60C");
            this.lbl60C.Name = "lbl60C";
            // 
            // lbl55C
            // 
            resources.ApplyResources(this.lbl55C, "lbl55C");
            this.lbl55C.Name = "lbl55C";
            // 
            // lbl50C
            // 
            resources.ApplyResources(this.lbl50C, "lbl50C");
            this.lbl50C.Name = "lbl50C";
            // 
            // lblCompRuntime
            // 
            resources.ApplyResources(this.lblCompRuntime, "lblCompRuntime");
            this.lblCompRuntime.Name = "lblCompRuntime";
            // 
            // lblMaxComprTemp2
            // 
            resources.ApplyResources(this.lblMaxComprTemp2, "lblMaxComprTemp2");
            this.lblMaxComprTemp2.Name = "lblMaxComprTemp2";
            // 
            // lblMaxComprTemp1
            // 
            resources.ApplyResources(this.lblMaxComprTemp1, "lblMaxComprTemp1");
            this.lblMaxComprTemp1.Name = "lblMaxComprTemp1";
            // 
            // grpBattery
            // 
            this.grpBattery.BackColor = System.Drawing.Color.Transparent;
            this.grpBattery.Controls.Add(this.lblBat2RelCStart);
            this.grpBattery.Controls.Add(this.lblBat1RelCStart);
            this.grpBattery.Controls.Add(this.lblBat2CurrentStart);
            this.grpBattery.Controls.Add(this.lblBat1CurrentStart);
            this.grpBattery.Controls.Add(this.lblBat2VoltageStart);
            this.grpBattery.Controls.Add(this.lblBat1VoltageStart);
            this.grpBattery.Controls.Add(this.label7);
            this.grpBattery.Controls.Add(this.label6);
            this.grpBattery.Controls.Add(this.label5);
            this.grpBattery.Controls.Add(this.lblBatRemStart);
            this.grpBattery.Controls.Add(this.label4);
            this.grpBattery.Controls.Add(this.lblBat1FC);
            this.grpBattery.Controls.Add(this.lblBat2DV);
            this.grpBattery.Controls.Add(this.lblBat1SN);
            this.grpBattery.Controls.Add(this.lblBat1DV);
            this.grpBattery.Controls.Add(this.lblBat2DC);
            this.grpBattery.Controls.Add(this.lblBat2SN);
            this.grpBattery.Controls.Add(this.lblBat2FC);
            this.grpBattery.Controls.Add(this.lblBat2Cycle);
            this.grpBattery.Controls.Add(this.lblBat1DC);
            this.grpBattery.Controls.Add(this.lblBat1Cycle);
            this.grpBattery.Controls.Add(this.label24);
            this.grpBattery.Controls.Add(this.label23);
            this.grpBattery.Controls.Add(this.label22);
            this.grpBattery.Controls.Add(this.label10);
            this.grpBattery.Controls.Add(this.label9);
            this.grpBattery.Controls.Add(this.lblBat2StartTemp);
            this.grpBattery.Controls.Add(this.lblBat1StartTemp);
            this.grpBattery.Controls.Add(this.label2);
            this.grpBattery.Controls.Add(this.label21);
            this.grpBattery.Controls.Add(this.label20);
            this.grpBattery.Controls.Add(this.label3);
            this.grpBattery.Controls.Add(this.lblBatteryTemp);
            this.grpBattery.Controls.Add(this.lblBat1Temp);
            this.grpBattery.Controls.Add(this.lblBat1Current);
            this.grpBattery.Controls.Add(this.lblBat2Temp);
            this.grpBattery.Controls.Add(this.lblBat2RC);
            this.grpBattery.Controls.Add(this.lblBat2Current);
            this.grpBattery.Controls.Add(this.lblBat2RelC);
            this.grpBattery.Controls.Add(this.lblBat2EmptyTime);
            this.grpBattery.Controls.Add(this.lblBat2Voltage);
            this.grpBattery.Controls.Add(this.lblBat1Voltage);
            this.grpBattery.Controls.Add(this.lblBat1RelC);
            this.grpBattery.Controls.Add(this.lblBat1RC);
            this.grpBattery.Controls.Add(this.lblBat1EmptyTime);
            this.grpBattery.Controls.Add(this.label102);
            this.grpBattery.Controls.Add(this.label93);
            this.grpBattery.Controls.Add(this.label92);
            this.grpBattery.Controls.Add(this.label91);
            this.grpBattery.Controls.Add(this.label88);
            this.grpBattery.Controls.Add(this.label86);
            this.grpBattery.Controls.Add(this.label1);
            this.grpBattery.Controls.Add(this.lblBattery2);
            this.grpBattery.Controls.Add(this.lblBattery1);
            this.grpBattery.Controls.Add(this.lblRemMin);
            this.grpBattery.Controls.Add(this.lblRemPercent);
            resources.ApplyResources(this.grpBattery, "grpBattery");
            this.grpBattery.Name = "grpBattery";
            this.grpBattery.TabStop = false;
            // 
            // lblBat2RelCStart
            // 
            resources.ApplyResources(this.lblBat2RelCStart, "lblBat2RelCStart");
            this.lblBat2RelCStart.Name = "lblBat2RelCStart";
            // 
            // lblBat1RelCStart
            // 
            resources.ApplyResources(this.lblBat1RelCStart, "lblBat1RelCStart");
            this.lblBat1RelCStart.Name = "lblBat1RelCStart";
            // 
            // lblBat2CurrentStart
            // 
            resources.ApplyResources(this.lblBat2CurrentStart, "lblBat2CurrentStart");
            this.lblBat2CurrentStart.Name = "lblBat2CurrentStart";
            // 
            // lblBat1CurrentStart
            // 
            resources.ApplyResources(this.lblBat1CurrentStart, "lblBat1CurrentStart");
            this.lblBat1CurrentStart.Name = "lblBat1CurrentStart";
            // 
            // lblBat2VoltageStart
            // 
            resources.ApplyResources(this.lblBat2VoltageStart, "lblBat2VoltageStart");
            this.lblBat2VoltageStart.Name = "lblBat2VoltageStart";
            // 
            // lblBat1VoltageStart
            // 
            resources.ApplyResources(this.lblBat1VoltageStart, "lblBat1VoltageStart");
            this.lblBat1VoltageStart.Name = "lblBat1VoltageStart";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lblBatRemStart
            // 
            resources.ApplyResources(this.lblBatRemStart, "lblBatRemStart");
            this.lblBatRemStart.Name = "lblBatRemStart";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblBat1FC
            // 
            resources.ApplyResources(this.lblBat1FC, "lblBat1FC");
            this.lblBat1FC.Name = "lblBat1FC";
            // 
            // lblBat2DV
            // 
            resources.ApplyResources(this.lblBat2DV, "lblBat2DV");
            this.lblBat2DV.Name = "lblBat2DV";
            // 
            // lblBat1SN
            // 
            resources.ApplyResources(this.lblBat1SN, "lblBat1SN");
            this.lblBat1SN.Name = "lblBat1SN";
            // 
            // lblBat1DV
            // 
            resources.ApplyResources(this.lblBat1DV, "lblBat1DV");
            this.lblBat1DV.Name = "lblBat1DV";
            // 
            // lblBat2DC
            // 
            resources.ApplyResources(this.lblBat2DC, "lblBat2DC");
            this.lblBat2DC.Name = "lblBat2DC";
            // 
            // lblBat2SN
            // 
            resources.ApplyResources(this.lblBat2SN, "lblBat2SN");
            this.lblBat2SN.Name = "lblBat2SN";
            // 
            // lblBat2FC
            // 
            resources.ApplyResources(this.lblBat2FC, "lblBat2FC");
            this.lblBat2FC.Name = "lblBat2FC";
            // 
            // lblBat2Cycle
            // 
            resources.ApplyResources(this.lblBat2Cycle, "lblBat2Cycle");
            this.lblBat2Cycle.Name = "lblBat2Cycle";
            // 
            // lblBat1DC
            // 
            resources.ApplyResources(this.lblBat1DC, "lblBat1DC");
            this.lblBat1DC.Name = "lblBat1DC";
            // 
            // lblBat1Cycle
            // 
            resources.ApplyResources(this.lblBat1Cycle, "lblBat1Cycle");
            this.lblBat1Cycle.Name = "lblBat1Cycle";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lblBat2StartTemp
            // 
            resources.ApplyResources(this.lblBat2StartTemp, "lblBat2StartTemp");
            this.lblBat2StartTemp.Name = "lblBat2StartTemp";
            // 
            // lblBat1StartTemp
            // 
            resources.ApplyResources(this.lblBat1StartTemp, "lblBat1StartTemp");
            this.lblBat1StartTemp.Name = "lblBat1StartTemp";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblBatteryTemp
            // 
            resources.ApplyResources(this.lblBatteryTemp, "lblBatteryTemp");
            this.lblBatteryTemp.Name = "lblBatteryTemp";
            // 
            // lblBat1Temp
            // 
            resources.ApplyResources(this.lblBat1Temp, "lblBat1Temp");
            this.lblBat1Temp.Name = "lblBat1Temp";
            // 
            // lblBat1Current
            // 
            resources.ApplyResources(this.lblBat1Current, "lblBat1Current");
            this.lblBat1Current.Name = "lblBat1Current";
            // 
            // lblBat2Temp
            // 
            resources.ApplyResources(this.lblBat2Temp, "lblBat2Temp");
            this.lblBat2Temp.Name = "lblBat2Temp";
            // 
            // lblBat2RC
            // 
            resources.ApplyResources(this.lblBat2RC, "lblBat2RC");
            this.lblBat2RC.Name = "lblBat2RC";
            // 
            // lblBat2Current
            // 
            resources.ApplyResources(this.lblBat2Current, "lblBat2Current");
            this.lblBat2Current.Name = "lblBat2Current";
            // 
            // lblBat2RelC
            // 
            resources.ApplyResources(this.lblBat2RelC, "lblBat2RelC");
            this.lblBat2RelC.Name = "lblBat2RelC";
            // 
            // lblBat2EmptyTime
            // 
            resources.ApplyResources(this.lblBat2EmptyTime, "lblBat2EmptyTime");
            this.lblBat2EmptyTime.Name = "lblBat2EmptyTime";
            // 
            // lblBat2Voltage
            // 
            resources.ApplyResources(this.lblBat2Voltage, "lblBat2Voltage");
            this.lblBat2Voltage.Name = "lblBat2Voltage";
            // 
            // lblBat1Voltage
            // 
            resources.ApplyResources(this.lblBat1Voltage, "lblBat1Voltage");
            this.lblBat1Voltage.Name = "lblBat1Voltage";
            // 
            // lblBat1RelC
            // 
            resources.ApplyResources(this.lblBat1RelC, "lblBat1RelC");
            this.lblBat1RelC.Name = "lblBat1RelC";
            // 
            // lblBat1RC
            // 
            resources.ApplyResources(this.lblBat1RC, "lblBat1RC");
            this.lblBat1RC.Name = "lblBat1RC";
            // 
            // lblBat1EmptyTime
            // 
            resources.ApplyResources(this.lblBat1EmptyTime, "lblBat1EmptyTime");
            this.lblBat1EmptyTime.Name = "lblBat1EmptyTime";
            // 
            // label102
            // 
            resources.ApplyResources(this.label102, "label102");
            this.label102.Name = "label102";
            // 
            // label93
            // 
            resources.ApplyResources(this.label93, "label93");
            this.label93.Name = "label93";
            // 
            // label92
            // 
            resources.ApplyResources(this.label92, "label92");
            this.label92.Name = "label92";
            // 
            // label91
            // 
            resources.ApplyResources(this.label91, "label91");
            this.label91.Name = "label91";
            // 
            // label88
            // 
            resources.ApplyResources(this.label88, "label88");
            this.label88.Name = "label88";
            // 
            // label86
            // 
            resources.ApplyResources(this.label86, "label86");
            this.label86.Name = "label86";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblBattery2
            // 
            resources.ApplyResources(this.lblBattery2, "lblBattery2");
            this.lblBattery2.Name = "lblBattery2";
            // 
            // lblBattery1
            // 
            resources.ApplyResources(this.lblBattery1, "lblBattery1");
            this.lblBattery1.Name = "lblBattery1";
            // 
            // lblRemMin
            // 
            resources.ApplyResources(this.lblRemMin, "lblRemMin");
            this.lblRemMin.Name = "lblRemMin";
            // 
            // lblRemPercent
            // 
            resources.ApplyResources(this.lblRemPercent, "lblRemPercent");
            this.lblRemPercent.Name = "lblRemPercent";
            // 
            // groupManikinData
            // 
            this.groupManikinData.Controls.Add(this.lblMACWifi);
            this.groupManikinData.Controls.Add(this.lblMACWifiTitle);
            this.groupManikinData.Controls.Add(this.lblSOM);
            this.groupManikinData.Controls.Add(this.lblMAC);
            this.groupManikinData.Controls.Add(this.lblCN);
            this.groupManikinData.Controls.Add(this.lblOS);
            this.groupManikinData.Controls.Add(this.lblManikinSN);
            this.groupManikinData.Controls.Add(this.label29);
            this.groupManikinData.Controls.Add(this.label28);
            this.groupManikinData.Controls.Add(this.label27);
            this.groupManikinData.Controls.Add(this.label26);
            this.groupManikinData.Controls.Add(this.label25);
            resources.ApplyResources(this.groupManikinData, "groupManikinData");
            this.groupManikinData.Name = "groupManikinData";
            this.groupManikinData.TabStop = false;
            // 
            // lblSOM
            // 
            resources.ApplyResources(this.lblSOM, "lblSOM");
            this.lblSOM.Name = "lblSOM";
            // 
            // lblMAC
            // 
            resources.ApplyResources(this.lblMAC, "lblMAC");
            this.lblMAC.Name = "lblMAC";
            // 
            // lblCN
            // 
            resources.ApplyResources(this.lblCN, "lblCN");
            this.lblCN.Name = "lblCN";
            // 
            // lblOS
            // 
            resources.ApplyResources(this.lblOS, "lblOS");
            this.lblOS.Name = "lblOS";
            // 
            // lblManikinSN
            // 
            resources.ApplyResources(this.lblManikinSN, "lblManikinSN");
            this.lblManikinSN.Name = "lblManikinSN";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // lblWait
            // 
            resources.ApplyResources(this.lblWait, "lblWait");
            this.lblWait.Name = "lblWait";
            // 
            // chkbOldFormat
            // 
            resources.ApplyResources(this.chkbOldFormat, "chkbOldFormat");
            this.chkbOldFormat.Name = "chkbOldFormat";
            this.chkbOldFormat.UseVisualStyleBackColor = true;
            this.chkbOldFormat.CheckedChanged += new System.EventHandler(this.chkbOldFormat_CheckedChanged);
            // 
            // lblMACWifi
            // 
            resources.ApplyResources(this.lblMACWifi, "lblMACWifi");
            this.lblMACWifi.Name = "lblMACWifi";
            // 
            // lblMACWifiTitle
            // 
            resources.ApplyResources(this.lblMACWifiTitle, "lblMACWifiTitle");
            this.lblMACWifiTitle.Name = "lblMACWifiTitle";
            // 
            // StatisticsDialog
            // 
            this.AcceptButton = this.DoneButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.chkbOldFormat);
            this.Controls.Add(this.lblWait);
            this.Controls.Add(this.groupManikinData);
            this.Controls.Add(this.grpBattery);
            this.Controls.Add(this.grpManikinStat);
            this.Controls.Add(this.DoneButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "StatisticsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.VisibleChanged += new System.EventHandler(this.StatisticsDialog_Shown);
            this.grpManikinStat.ResumeLayout(false);
            this.grpManikinStat.PerformLayout();
            this.grpComp.ResumeLayout(false);
            this.grpComp.PerformLayout();
            this.grpBattery.ResumeLayout(false);
            this.grpBattery.PerformLayout();
            this.groupManikinData.ResumeLayout(false);
            this.groupManikinData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                const int WS_EX_COMPOSITED = 0x02000000;
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_COMPOSITED;
                return cp;
            }
        }
        #endregion
        private System.Windows.Forms.Button DoneButton;
        private System.Windows.Forms.GroupBox grpManikinStat;
        private System.Windows.Forms.GroupBox grpBattery;
        private System.Windows.Forms.GroupBox grpComp;

        private System.Windows.Forms.Label lblComprRuntime;
        private System.Windows.Forms.Label lblNoOfShocks300JUp;
        private System.Windows.Forms.Label lblNoOfShocks300J;
        private System.Windows.Forms.Label lblNoOfShocks200J;
        private System.Windows.Forms.Label lblNoOfShocks100J;
        private System.Windows.Forms.Label lblBlood;
        private System.Windows.Forms.Label lblDrug;
        private System.Windows.Forms.Label lblNoOfVent;
        private System.Windows.Forms.Label lblNoOfComp;
        private System.Windows.Forms.Label lblNoOfPower;
        private System.Windows.Forms.Label lblOnTimeExt;
        private System.Windows.Forms.Label lblOnTime;
        private System.Windows.Forms.Label lblCRA;
        private System.Windows.Forms.Label lblOTEP;
        private System.Windows.Forms.Label lblNOP;
        private System.Windows.Forms.Label lblNOC;
        private System.Windows.Forms.Label lblNOV;
        private System.Windows.Forms.Label lblAODG;
        private System.Windows.Forms.Label lblAOB;
        private System.Windows.Forms.Label lblNOS0;
        private System.Windows.Forms.Label lblNOS100;
        private System.Windows.Forms.Label lblNOS200;
        private System.Windows.Forms.Label lblNOS300;
        private System.Windows.Forms.Label lblOTB;
        private System.Windows.Forms.Label lblMaxBoardTemp;
        private System.Windows.Forms.Label lblT2;
        private System.Windows.Forms.Label lblT1;
        private System.Windows.Forms.Label lbl90CUp;
        private System.Windows.Forms.Label lbl90C;
        private System.Windows.Forms.Label lbl85C;
        private System.Windows.Forms.Label lbl80C;
        private System.Windows.Forms.Label lbl75C;
        private System.Windows.Forms.Label lbl70C;
        private System.Windows.Forms.Label lbl65C;
        private System.Windows.Forms.Label lbl60C;
        private System.Windows.Forms.Label lbl55C;
        private System.Windows.Forms.Label lbl50C;
        private System.Windows.Forms.Label lblCompRuntime;
        private System.Windows.Forms.Label lblMaxComprTemp2;
        private System.Windows.Forms.Label lblMaxComprTemp1;
        private System.Windows.Forms.Label lblT290Up;
        private System.Windows.Forms.Label lblT290;
        private System.Windows.Forms.Label lblT285;
        private System.Windows.Forms.Label lblT280;
        private System.Windows.Forms.Label lblT275;
        private System.Windows.Forms.Label lblT270;
        private System.Windows.Forms.Label lblT265;
        private System.Windows.Forms.Label lblT260;
        private System.Windows.Forms.Label lblT255;
        private System.Windows.Forms.Label lblT165;
        private System.Windows.Forms.Label lblT180;
        private System.Windows.Forms.Label lblT185;
        private System.Windows.Forms.Label lblT170;
        private System.Windows.Forms.Label lblT190;
        private System.Windows.Forms.Label lblT175;
        private System.Windows.Forms.Label lblT190Up;
        private System.Windows.Forms.Label lblT160;
        private System.Windows.Forms.Label lblT155;
        private System.Windows.Forms.Label lblT150;
        private System.Windows.Forms.Label lblT250;
        private System.Windows.Forms.Label lblRemPercent;
        private System.Windows.Forms.Label lblRemMin;
        private System.Windows.Forms.Label lblBattery2;
        private System.Windows.Forms.Label lblBattery1;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblBat1Current;
        private System.Windows.Forms.Label lblBat2Temp;
        private System.Windows.Forms.Label lblBat2RC;
        private System.Windows.Forms.Label lblBat2Current;
        private System.Windows.Forms.Label lblBat2RelC;
        private System.Windows.Forms.Label lblBat2EmptyTime;
        private System.Windows.Forms.Label lblBat2Voltage;
        private System.Windows.Forms.Label lblBat1Voltage;
        private System.Windows.Forms.Label lblBat1RelC;
        private System.Windows.Forms.Label lblBat1RC;
        private System.Windows.Forms.Label lblBat1EmptyTime;
        private System.Windows.Forms.Label lblBat1Temp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblBatteryTemp;
        private System.Windows.Forms.Label lblBat1FC;
        private System.Windows.Forms.Label lblBat2DV;
        private System.Windows.Forms.Label lblBat1SN;
        private System.Windows.Forms.Label lblBat1DV;
        private System.Windows.Forms.Label lblBat2DC;
        private System.Windows.Forms.Label lblBat2SN;
        private System.Windows.Forms.Label lblBat2FC;
        private System.Windows.Forms.Label lblBat2Cycle;
        private System.Windows.Forms.Label lblBat1DC;
        private System.Windows.Forms.Label lblBat1Cycle;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblBat2StartTemp;
        private System.Windows.Forms.Label lblBat1StartTemp;
        private System.Windows.Forms.GroupBox groupManikinData;
        private System.Windows.Forms.Label lblSOM;
        private System.Windows.Forms.Label lblMAC;
        private System.Windows.Forms.Label lblCN;
        private System.Windows.Forms.Label lblOS;
        private System.Windows.Forms.Label lblManikinSN;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblMBT;
        private System.Windows.Forms.Label lblCT2;
        private System.Windows.Forms.Label lblCT1;
        private System.Windows.Forms.Label lblCR;
        private Label lblBatRemStart;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label lblBat2RelCStart;
        private Label lblBat1RelCStart;
        private Label lblBat2CurrentStart;
        private Label lblBat1CurrentStart;
        private Label lblBat2VoltageStart;
        private Label lblBat1VoltageStart;
        private Label lblWait;
        public CheckBox chkbOldFormat;
        private Label lblMACWifi;
        private Label lblMACWifiTitle;
    }
}

/*
 * A popup holding one NeckInfoControl per neck action; it forwards every row's menu click through
 * its own MenuClick event. Init builds the rows, then updateAction shows or hides each row as its
 * action changes and picks the header image when SubControlCount is 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElteNo
{
    public partial class NeckPopUp : ResizablePopUp
    {
        public event EventHandler MenuClick;

        /// <summary>
        /// Three parallel lists are filled together by AddControl, so one index refers to the same
        /// action's control, image and ignore flag.
        /// </summary>
        System.Collections.Generic.List<NeckInfoControl> theActionControls = new System.Collections.Generic.List<NeckInfoControl>();
        System.Collections.Generic.List<Image> images = new System.Collections.Generic.List<Image>();
        System.Collections.Generic.List<bool> ignoreActions = new System.Collections.Generic.List<bool>();

        public NeckPopUp()
        {
            InitializeComponent();

            GenericEventRegister(this.popUpEventsMenu);
        }

        public void Init()
        {
            AddControl(Properties.Resources.HeadTiltString, Properties.Resources.IgnoreNeckString, "IgnoreHeadTilt", Properties.Resources.HeadTilt);
            AddControl(Properties.Resources.JawThrustString, Properties.Resources.IgnoreNeckString, "IgnoreJawThrust", Properties.Resources.HeadTilt);
            AddControl(Properties.Resources.ManualStabilizationString, Properties.Resources.StopString, "StopManualStabilization", Properties.Resources.InlineStabilization);
            AddControl(Properties.Resources.CervicalCollarString, Properties.Resources.StopString, "StopCervicalCollar", Properties.Resources.CervicalCollar);

            ChangeHeaderAndImage("", Properties.Resources.Bandage);
        }

        private void AddControl(string ActionText, string MenuText, string TagText, Image image)
        {
            NeckInfoControl ic = new NeckInfoControl(ActionText, MenuText, TagText);
            ic.MenuClick += new EventHandler(local_MenuClick);
            AddSubControl(ic);
            theActionControls.Add(ic);
            images.Add(image);
            ignoreActions.Add(false);
        }

        private void local_MenuClick(object sender, EventArgs e)
        {
            this.MenuClick.Invoke(sender, e);
        }

        public void ignoreAction(NeckAction action)
        {
            // The action value cast to int is used as the list index, so Init must already have
            // added the rows in the order the action values are numbered.
            ignoreActions[(int)action] = true;
        }

        public void updateAction(NeckAction action, bool active)
        {
            this.SuspendLayout();

            // The popup is made visible first because a WinForms child's Visible reads false while
            // its parent is hidden, and the loop below reads the children's visibility.
            Visible = true;
            theActionControls[(int)action].Visible = active && !ignoreActions[(int)action];
            this.ShowImage = (SubControlCount > 1) ? false : true;
            Visible = SubControlCount > 0;

            if (SubControlCount == 1)
            {
                // Each visible row sets the header image in turn, so the last visible row in list
                // order decides it.
                for (int i = 0; i < images.Count; i++)
                {
                    if (theActionControls[i].Visible)
                        ChangeHeaderAndImage("", images[i]);
                }
            }

            statusChanged(true);

            this.ResumeLayout(false);
            Manikin_Resize(null, null);
        }
    }
}

/*
 * Adds an eye blink command and an RFID tag display to the generic control base. SetupParameters
 * creates two server mirror parameters. A button click writes a blink code built from the two
 * check boxes to the first one. The second is created with the read-only text box and its Text
 * property passed in.
 */
using System;
using System.Windows.Forms;

using NetParamLibCS;
using NetClientLib;
using ObsaVex;

namespace ElteNo
{
    public partial class RedPrototypeControl : GenericUserControl
    {

        public RedPrototypeControl( Form parent ) : base( parent )
        {
            InitializeComponent();
            base.GenericEventRegister( mEyeBlinkButton, new Control[] { mLeftEyeBlinkCheckBox, mRightEyeBlinkCheckBox } );
        }

        public override void SetupParameters()
        {
            ParameterMaker maker = ParameterMaker.sGet();
            mEyeBlinkDoc = ( ParameterDocValue<int> )maker.createServerMirrorParameter( ParameterListName, "SAPS_blinkEye_Command", NetParamLibCS.ParameterType.INT, SendBehavior.MULTIPLE_VIEWER ); 
            mRfidTagDoc = ( ParameterDocValue<string> )maker.createServerMirrorParameter( ParameterListName, "SAPS_ivBolusRFIDS", NetParamLibCS.ParameterType.STRING, SendBehavior.MULTIPLE_VIEWER, mRfidTagIdTextBox, "Text" );
        }

        private void mEyeBlinkButton_Click( object sender, EventArgs e )
        {
            // The codes written are 2 for both eyes, 1 for the right eye only and 0 for the left
            // eye only; with neither box checked the -1 written first stays.
            mEyeBlinkDoc.paramValue = -1;
            if ( mLeftEyeBlinkCheckBox.Checked && mRightEyeBlinkCheckBox.Checked )
            {
                mEyeBlinkDoc.paramValue = 2; // Both eyes blink
            }
            else if( mRightEyeBlinkCheckBox.Checked )
            {
                mEyeBlinkDoc.paramValue = 1; // Right eye blinks
            }
            else if( mLeftEyeBlinkCheckBox.Checked )
            {
                mEyeBlinkDoc.paramValue = 0; // Left eye blinks
            }
        }

        /// <summary>
        /// Static, so SessionManager is asked for the list name once for the type; both parameters
        /// are created in that list.
        /// </summary>
        static string ParameterListName = SessionManager.GetApplicationParameterListName( "CL" );

        ParameterDocValue<int> mEyeBlinkDoc;
        ParameterDocValue<string> mRfidTagDoc;
    }
}

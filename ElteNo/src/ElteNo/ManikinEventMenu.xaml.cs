/*
 * Holds the manikin event context menus, one set per body region. SetupParameters links each main
 * region menu to an SAPSMenuItemManager and reads two server-mirrored booleans. When eyes or
 * fluids are absent, it moves the matching item from an auto menu into the main menu, then calls
 * prepareMenu on every menu. A click on an image-map region opens that region's menu near the
 * cursor. Item clicks are passed on through the ItemClicked event.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Lleap.Ui.Base.Bases.UserControls;
using NetClientLib;
using NetParamLibCS;
using Slp.Saps.SapsMenuItems.CS;

namespace ElteNo
{
    public partial class ManikinEventMenu : LleapBaseWinFormsUserControl
    {
        /// <summary>
        /// Both flags stay null until SetupParameters runs, so that method must be called before
        /// anything reads them.
        /// </summary>
        private NetParamLibCS.ParameterDocValue<bool> mHasEyes;
        private NetParamLibCS.ParameterDocValue<bool> mHasFluids;

        public void SetupParameters()
        {
            // Each manager is built and dropped at once, and only the main menus get one. The auto
            // menus and TransferSubMenu reach prepareMenu alone.
            new SAPSMenuItemManager( this.HeadMenu ).SetupParameters();
            new SAPSMenuItemManager( this.EyesMenu ).SetupParameters();
            new SAPSMenuItemManager( this.MouthMenu ).SetupParameters();
            new SAPSMenuItemManager( this.NeckMenu ).SetupParameters();
            new SAPSMenuItemManager( this.ArmMenu ).SetupParameters();
            new SAPSMenuItemManager( this.TorsoMenu ).SetupParameters();
            new SAPSMenuItemManager( this.BowelMenu ).SetupParameters();
            new SAPSMenuItemManager( this.PelvisMenu ).SetupParameters();
            new SAPSMenuItemManager( this.ThighMenu ).SetupParameters();
            new SAPSMenuItemManager( this.OtherEventsMenu ).SetupParameters();

            var paramMaker = ParameterMaker.sGet();
            var mename = ManikinEventRegistration.ParameterListName;
            // Both flags are mirrored server parameters in the manikin event parameter list. The
            // cast assumes the maker returns a ParameterDocValue<bool> for mBoolType.
            mHasEyes = (ParameterDocValue<bool>)paramMaker.createServerMirrorParameter( mename, "MM hasEyes", NetParamLibCS.ParameterType.mBoolType );
            mHasFluids = (ParameterDocValue<bool>)paramMaker.createServerMirrorParameter( mename, "MM hasFluids", NetParamLibCS.ParameterType.mBoolType );

            // A manikin without eyes gets the eye examination item moved from HeadAutoMenu to the
            // second slot of HeadMenu. The Contains guard lets SetupParameters run again without
            // moving it a second time.
            if( !mHasEyes.paramValue )
            {
                if( !HeadMenu.Items.Contains( examineEyesSapsToolStripMenuItem ) )// Note: it will stay in the menu forever if we don't check this, since the element is still there!!
                {
                    HeadAutoMenu.Items.Remove( examineEyesSapsToolStripMenuItem );
                    HeadMenu.Items.Insert( 1, examineEyesSapsToolStripMenuItem );
                }
            }

            if( !mHasFluids.paramValue )
            {
                if( !PelvisMenu.Items.Contains( sapsToolStripMenuItem43 ) )// Note: it will stay in the menu forever if we don't check this, since the element is still there!!
                {
                    PelvisAutoMenu.Items.Remove( sapsToolStripMenuItem43 );
                    // The separator next to the fluids item leaves PelvisAutoMenu with it but is
                    // not put back anywhere.
                    PelvisAutoMenu.Items.Remove( toolStripSeparator14 );
                    PelvisMenu.Items.Insert( 1, sapsToolStripMenuItem43 );
                }
            }

            // These calls come after the moves above, so each menu is prepared with its final set
            // of items.
            prepareMenu( HeadMenu );
            prepareMenu( HeadAutoMenu );
            prepareMenu( EyesMenu );
            prepareMenu( MouthMenu );
            prepareMenu( MouthAutoMenu );
            prepareMenu( NeckMenu );
            prepareMenu( NeckAutoMenu );
            prepareMenu( ArmMenu );
            prepareMenu( ArmAutoMenu );
            prepareMenu( TorsoMenu );
            prepareMenu( TorsoAutoMenu );
            prepareMenu( BowelMenu );
            prepareMenu( BowelAutoMenu );
            prepareMenu( PelvisMenu );
            prepareMenu( PelvisAutoMenu );
            prepareMenu( ThighMenu );
            prepareMenu( ThighAutoMenu );
            prepareMenu( OtherEventsMenu );
            prepareMenu( TransferSubMenu );
            prepareMenu( OtherEventsAutoMenu );
        }

        private void ManikinImageMap_Load( object sender, System.EventArgs e )
        {
        }
        public void showGeneralActionsMenu( System.Drawing.Point position )
        {
            OtherEventsMenu.Show( position );
        }

        private void ManikinImageMap_RegionClick( int index, string key )
        {
            // The cursor position is in screen coordinates. With the cursor at (500, 300), the
            // menu opens at (492 - checkMargin, 297).
            System.Drawing.Point p = System.Windows.Forms.Cursor.Position;
            p.X = p.X - checkMargin - 8; // 20 is right margin of a Check 
            p.Y = p.Y - 3;

            // Region keys are compared with translated labels, so the image map must use the
            // current UI language. Left and right arm share ArmMenu, and both legs share
            // ThighMenu. A key that matches no label opens nothing.
            if( key == CultureConverter.translate( "Head" ) )
            {
                HeadMenu.Show( p );
            }
            else if( key == CultureConverter.translate( "Eyes" ) )
            {
                EyesMenu.Show( p );
            }
            else if( key == CultureConverter.translate( "Mouth and nose" ) )
            {
                MouthMenu.Show( p );
            }
            else if( key == CultureConverter.translate( "Neck" ) )
            {
                NeckMenu.Show( p );
            }
            else if( key == CultureConverter.translate( "Right arm" ) )
            {
                ArmMenu.Show( p );
            }
            else if( key == CultureConverter.translate( "Left arm" ) )
            {
                ArmMenu.Show( p );
            }
            else if( key == CultureConverter.translate( "Torso" ) )
            {
                TorsoMenu.Show( p );
            }
            else if( key == CultureConverter.translate( "Bowel" ) )
            {
                BowelMenu.Show( p );
            }
            else if( key == CultureConverter.translate( "Pelvis" ) )
            {
                PelvisMenu.Show( p );
            }
            else if( key == CultureConverter.translate( "Right leg" ) )
            {
                ThighMenu.Show( p );
            }
            else if( key == CultureConverter.translate( "Left leg" ) )
            {
                ThighMenu.Show( p );
            }
        }

        /// <summary>
        /// Passes the menu strip's click on unchanged, so subscribers get the strip as sender and
        /// the clicked item in e.
        /// </summary>
        private void MenuItemClicked( object sender, ToolStripItemClickedEventArgs e )
        {
            if( this.ItemClicked != null )
                this.ItemClicked( sender, e );
        }
        [Description( "Issued when a menuitem is clicked" )]
        [Category( "Action" )]
        public event ToolStripItemClickedEventHandler ItemClicked;

        private void ArmMenu_Opening( object sender, System.ComponentModel.CancelEventArgs e )
        {
        }

        /// <summary>
        /// Collects every ContextMenuStrip held in the designer components container, in container
        /// order. Other component types are skipped.
        /// </summary>
        public List<ContextMenuStrip> GetMenuItems()
        {
            List<ContextMenuStrip> lst = new List<ContextMenuStrip>();
            foreach( var cont in components.Components )
            {
                if( cont is ContextMenuStrip )
                    lst.Add( cont as ContextMenuStrip );
            }
            return lst;
        }
        
        /// <summary>
        /// Gives outside code direct access to the bleeding-control items without exposing the
        /// menus themselves.
        /// </summary>
        public SAPSToolStripMenuItem getStopUpperBleedingMenuItem()
        {
            return this.sapsToolStripMenuItem33;
        }
        public SAPSToolStripMenuItem getStopLowerBleedingMenuItem()
        {
            return this.sapsToolStripMenuItem34;
        }

        /// <summary>
        /// Disposing the designer container also disposes every menu it holds, before the base
        /// control is torn down.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}

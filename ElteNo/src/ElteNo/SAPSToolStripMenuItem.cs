/*
 * Menu item that mirrors a networked document parameter: its Enabled, Visible and Checked state
 * follow the parameter, and a click writes to the parameter or triggers it. After construction the
 * owner must call initialize. That method does nothing unless ParameterName is set, and otherwise
 * binds the parameter from the server or from a named local component, depending on
 * DocConnectionType. It registers paramDoc_PropertyChanged for show, enabled and value changes,
 * and that handler re-reads every state from the parameter, so all listeners share one path.
 * Clicked is raised after each click.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NetDataLib;
using UnifiedTools_CS;
using NetCommonLib;
using NetClientLib;
using NetParamLibCS;
using Slp.Saps.SapsMenuItems.CS;

namespace ElteNo
{
	/// <summary>
	/// Description of SAPSToolStripMenuItem.
	/// </summary>
	public class SAPSToolStripMenuItem : SAPSToolStripMenuItemBase
	{
		public static String ParameterListName = ObsaVex.SessionManager.GetApplicationParameterListName ("CL");
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Raised at the end of OnClick with null EventArgs, so handlers must not read the second
		/// argument.
		/// </summary>
		public event EventHandler Clicked;

		// Menu grouping and binding of the item, set by the menu designers.
		public ItemCategory Category { get; set; }
		public ActionType ActionActivationType { get; set; }
		public ABCCategory ABC_Category { get; set; }
		public One23Category One23_Category { get; set; }
		public ComponentType DocComponentType { get; set; }
		public ConnectionType DocConnectionType { get; set; }
		
		public SAPSToolStripMenuItem() : base()
		{
			InitializeComponent();
		}
		
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}
		
		/// <summary>
		/// Get log binding doc.
		/// </summary>
		/// <returns>Binding doc.</returns>
		public NetParamLibCS.ParameterDoc getParamDoc () 
		{
			// Returns null until initialize has bound a parameter, and stays null if binding
			// failed.
			return paramDoc;
		}
		
		private NetParamLibCS.ParameterDoc paramDoc; 
		
		public override void initialize ()
		{
			//if there is a paramName do forth
			if (this.ParameterName.Length > 0)
			{
				if (this.DocConnectionType == ConnectionType.Server)
				{
					initializeServerDocInit ();
				}
				else
				{
					initializeLocalDocInit ();
				}
				// Called once by hand so the item shows the parameter's current state at once,
				// without waiting for the first change notification. If binding failed, paramDoc
				// is null and the call reports a low-priority warning.
				paramDoc_PropertyChanged (null, null);
			}
		}
		
		/// <summary>
		/// Binds through the component named DocComponentName. A failure is reported as an error
		/// and leaves paramDoc as it was.
		/// </summary>
		private void initializeLocalDocInit()
		{
			ParameterMaker	pMaker = ParameterMaker.sGet();			
			
			//createMirrorParameter connects the event to the callback method. 
			NetParamLibCS.Parameter newParam = 
				pMaker.createMirrorParameter (this.DocComponentName,
											  SAPSToolStripMenuItem.ParameterListName, 
											  this.ParameterName,
											  NetParamLibCS.ParameterType.DOC);
			
			if (newParam == null)
			{
				ClientWarningManager.@get().reportError("Not able to retrieve networked parameter '" + this.ParameterName + "' for use in listviewItem");
				return;
			}
			
			if (newParam is NetParamLibCS.ParameterDoc)
			{
				paramDoc = (NetParamLibCS.ParameterDoc) newParam;
			}
			else
			{
				ClientWarningManager.@get ().reportError ("The parameter " + this.parameterName + " is not a ParameterDoc. Only docs are supported.");
				return;
			}
			
			if (paramDoc == null)
			{
				ClientWarningManager.@get().reportError("Could not connect parameter: " + this.ParameterName);
			}
			else
			{
				this.Enabled = this.paramDoc.Enabled;
				this.paramDoc.AddShowListener (new PropertyChangedEventHandler (this.paramDoc_PropertyChanged));
				this.paramDoc.AddEnabledListener (new PropertyChangedEventHandler (this.paramDoc_PropertyChanged));
				
				if (this.paramDoc is NetParamLibCS.ParameterDocEventBool)
				{
					NetParamLibCS.ParameterDocEventBool pdeb = (NetParamLibCS.ParameterDocEventBool)this.paramDoc; 
					// For a boolean parameter Checked is set here too, and the
					// paramDoc_PropertyChanged call that follows in initialize sets it again from
					// the same value.
					this.Checked = pdeb.paramValue; //set it
					pdeb.AddValueListener (new PropertyChangedEventHandler (this.paramDoc_PropertyChanged));
				}
				if (this.paramDoc is NetParamLibCS.ParameterDocValue<int>)
				{
					NetParamLibCS.ParameterDocValue<int> pdeb = (NetParamLibCS.ParameterDocValue<int>)this.paramDoc; 
					// An int value counts as checked when it is non-zero, so both 1 and -1 show a
					// tick.
					this.Checked = pdeb.paramValue != 0;
					pdeb.AddValueListener (new PropertyChangedEventHandler (this.paramDoc_PropertyChanged));
				}
			}
		}
		

		
		/// <summary>
		/// Follows the same steps as the local variant, but failures are reported as low-priority
		/// warnings. Checked for a boolean parameter is left to the paramDoc_PropertyChanged call
		/// that follows in initialize.
		/// </summary>
		private void initializeServerDocInit()
		{			
			//createServerMirrorParameter connects the event to the callback method
			NetParamLibCS.Parameter  newParam = 
				ParameterMaker.sGet().createServerMirrorParameter (SAPSToolStripMenuItem.ParameterListName ,
																   this.ParameterName,
																   NetParamLibCS.ParameterType.DOC);
			
			if (newParam == null) 
			{
				ClientWarningManager.@get().reportWarning (ClientWarningManager.warning_enum.SAPS_WarningNoSAplsByName,
															"%param=" + parameterName,
															"initializeServerDocInit",
															System.Environment.StackTrace,
															"",
															ExceptionData.prio_enum.PRIO_LOW);
				return;
			}
			
			if (newParam is NetParamLibCS.ParameterDoc) 
			{
				paramDoc = (NetParamLibCS.ParameterDoc) newParam;
			}
			else 
			{
				ClientWarningManager.@get().reportWarning (ClientWarningManager.warning_enum.SAPS_WarningPropertyGeneral,
															"%param=" + parameterName);
				return;
			}
			this.Enabled = this.paramDoc.Enabled;
			this.paramDoc.AddShowListener (new PropertyChangedEventHandler (this.paramDoc_PropertyChanged));
			this.paramDoc.AddEnabledListener (new PropertyChangedEventHandler (this.paramDoc_PropertyChanged));
			
			if (this.paramDoc is NetParamLibCS.ParameterDocEventBool)
			{
				NetParamLibCS.ParameterDocEventBool pdeb = (NetParamLibCS.ParameterDocEventBool)this.paramDoc; 
				pdeb.AddValueListener( new PropertyChangedEventHandler (this.paramDoc_PropertyChanged));
			}
			if (this.paramDoc is NetParamLibCS.ParameterDocValue<int>)
			{
				NetParamLibCS.ParameterDocValue<int> pdeb = (NetParamLibCS.ParameterDocValue<int>)this.paramDoc; 
				this.Checked =  pdeb.paramValue != 0;
				pdeb.AddValueListener (new PropertyChangedEventHandler (this.paramDoc_PropertyChanged));
			}
		}
		
		protected override void OnClick(EventArgs e)
		{
			if (this.paramDoc is NetParamLibCS.ParameterDocEventBool)
			{
				NetParamLibCS.ParameterDocEventBool pdeb = (NetParamLibCS.ParameterDocEventBool)this.paramDoc; 
				
				// A local boolean is flipped here before the event fires. For a server connection
				// the value is not changed here, and only the event is triggered.
				if (this.DocConnectionType == ConnectionType.Local) 
				{
					pdeb.paramValue = !pdeb.paramValue; 
				}
				pdeb.TriggerEvent( this, e); 
			} 
			else if (this.paramDoc is NetParamLibCS.ParameterDocEvent)
			{
				((NetParamLibCS.ParameterDocEvent)this.paramDoc).TriggerEvent (this, e); 
			}
			else if (this.paramDoc is NetParamLibCS.ParameterDocValue<int>) 
			{
				NetParamLibCS.ParameterDocValue<int> pdv = (NetParamLibCS.ParameterDocValue<int>)this.paramDoc; 
				// Toggles between 0 and 1: 0 becomes 1, any positive value such as 3 becomes 0,
				// and a negative value is left unchanged.
				if (pdv.paramValue == 0)
				{
					pdv.paramValue = 1;
				}
				else if (pdv.paramValue > 0)
				{
					pdv.paramValue = 0;
				}
			}
			if ( Clicked != null)
			{
				Clicked( this, null);
			}
		}

		private void paramDoc_PropertyChanged( object sender, EventArgs args)
		{
			if (this.paramDoc == null) 
			{
				ClientWarningManager.@get().reportWarning (ClientWarningManager.warning_enum.SAPS_WarningPropertyGeneral,
															"%msg=Menu item doc variable is null " + this.Text ,
															"paramDoc_PropertyChanged",
															System.Environment.StackTrace,
															"",
															ExceptionData.prio_enum.PRIO_LOW);
				return;
			}
			
			this.Enabled = this.paramDoc.Enabled;
			// Visibility follows the parameter's Show flag only here, so it is first applied by
			// the manual call in initialize.
			this.Visible = this.paramDoc.Show; 
			if (this.paramDoc is NetParamLibCS.ParameterDocEventBool)
			{
				NetParamLibCS.ParameterDocEventBool pdeb = (NetParamLibCS.ParameterDocEventBool)this.paramDoc; 
				// Checked is written only when it differs, so a show or enabled notification that
				// leaves the value alone does not reassign it.
				if ( this.Checked != pdeb.paramValue)
				{
					this.Checked = pdeb.paramValue;
				}
			}
			if (this.paramDoc is NetParamLibCS.ParameterDocValue<int>)
			{
				bool valueChanged = ((ParameterDocValue<int>)paramDoc).paramValue != 0;
				if ( this.Checked != valueChanged)
				{
					this.Checked = valueChanged;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}

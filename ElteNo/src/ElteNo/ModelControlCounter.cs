/*
 * Shows a named counter whose value is kept by the caller. An arrow click on the box works out the
 * next value from counterValue and passes it to changeCallback. The caller then calls newValue,
 * which stores that value and shows it in the box. The arrows do not step the box themselves, so a
 * click changes nothing on screen until newValue runs.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;

using UnifiedTools_CS;


namespace ElteNo
{
	/// <summary>
	/// Counter row: the name and an up/down box that steps by one. The caller owns the value and
	/// returns it through newValue.
	/// </summary>
	public class ModelControlCounter : Lleap.Ui.Base.Bases.UserControls.LleapBaseWinFormsUserControl
	{
		public delegate void UpDownClicked();

		protected int counterValue;
		protected CounterChanged changeCallback;

		/// <summary>
		/// Up/down box whose arrow clicks are forwarded to the row. setUpDownCallback must be
		/// called before the first click.
		/// </summary>
		public class CounterControl : System.Windows.Forms.DomainUpDown
		{
			protected new UpDownClicked upCallback;
			protected new UpDownClicked downCallback;

			/// <summary>
			/// The base stepping is never called, so the box does not move through its item list
			/// and the row decides the value.
			/// </summary>
			public override void DownButton()
			{
				downCallback();
			}
			public override void UpButton()
			{
				upCallback();
			}

			public void setUpDownCallback(UpDownClicked _upcallback, UpDownClicked _downcallback)
			{
				this.upCallback = _upcallback;
				this.downCallback = _downcallback;
			}
		}

		public ModelControlCounter(string _name, CounterChanged _changeCallback)
		{
			InitializeComponent();
			counterName.Text = _name;
			counterValue = 0;
			changeCallback = _changeCallback;
			// This must follow InitializeComponent, which creates counterUpDown, and it binds the
			// box's arrows to this row's step methods.
			counterUpDown.setUpDownCallback(new UpDownClicked(upClicked), new UpDownClicked(downClicked));

			GenericEventRegister(counterUpDown);
		}

		/// <summary>
		/// Only updates the display and the base for the next step; this method does not raise the
		/// change callback.
		/// </summary>
		public void newValue(int value)
		{
			counterValue = value;
			counterUpDown.Text = counterValue.ToString();
		}

		public void upClicked()
		{
			// For example, at counterValue 4 this asks for 5. counterValue stays 4 until newValue
			// runs, so two clicks with no newValue between them both ask for 5.
			changeCallback(counterValue + 1);
		}

		/// <summary>
		/// The counter never asks for a value below zero.
		/// </summary>
		public void downClicked()
		{
			// At 0 this gives -1, which is clamped to 0, so changeCallback still runs with 0.
			int change = counterValue - 1;
			if (change < 0)
				change = 0;

			changeCallback(change);
		}

		public virtual string CounterName
		{
			get
			{
				return counterName.Text;
			}

			set
			{
				counterName.Text = value;
			}
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;
		private Label counterName;
		private Panel panel1;
		private TableLayoutPanel tableLayoutPanel1;
		private CounterControl counterUpDown;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.counterName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.counterUpDown = new ElteNo.ModelControlCounter.CounterControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // counterName
            // 
            this.counterName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.counterName.AutoEllipsis = true;
            this.counterName.Font = new System.Drawing.Font("Tahoma", 9F);
            this.counterName.Location = new System.Drawing.Point(0, 6);
            this.counterName.Margin = new System.Windows.Forms.Padding(0);
            this.counterName.Name = "counterName";
            this.counterName.Size = new System.Drawing.Size(324, 20);
            this.counterName.TabIndex = 1;
            this.counterName.Text = "Name";
            this.counterName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 2);
            this.panel1.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 81F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19F));
            this.tableLayoutPanel1.Controls.Add(this.counterName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.counterUpDown, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(400, 32);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // counterUpDown
            // 
            this.counterUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.counterUpDown.Location = new System.Drawing.Point(324, 6);
            this.counterUpDown.Margin = new System.Windows.Forms.Padding(0);
            this.counterUpDown.Name = "counterUpDown";
            this.counterUpDown.Size = new System.Drawing.Size(54, 20);
            this.counterUpDown.TabIndex = 2;
            this.counterUpDown.Text = "1";
            this.counterUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ModelControlCounter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ModelControlCounter";
            this.Size = new System.Drawing.Size(400, 32);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
}

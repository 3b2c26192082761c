namespace ElteNo
{
    partial class ModelControlSlider
    {
        private System.ComponentModel.IContainer components;
        private SAPSslider slider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label sliderName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.slider = new SAPSslider();
            this.sliderName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.slider, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.sliderName, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(404, 32);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // slider
            // 
            this.slider.BackColor = System.Drawing.Color.Transparent;
            this.slider.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.slider.BarInnerColor = System.Drawing.Color.Maroon;
            this.slider.BarPenColor = System.Drawing.Color.Black;
            this.slider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slider.LargeChange = 5u;
            this.slider.Location = new System.Drawing.Point(205, 3);
            this.slider.MouseEffects = false;
            this.slider.Name = "slider";
            this.slider.NumericDisplay = true;
            this.slider.Size = new System.Drawing.Size(196, 21);
            this.slider.SmallChange = 1u;
            this.slider.StepSpeed = 200;
            this.slider.TabIndex = 1;
            this.slider.ThumbInnerColor = System.Drawing.Color.DimGray;
            this.slider.ThumbPenColor = System.Drawing.Color.Black;
            this.slider.ThumbSize = 10;
            // 
            // sliderName
            // 
            this.sliderName.AutoEllipsis = true;
            this.sliderName.AutoSize = true;
            this.sliderName.BackColor = System.Drawing.Color.Transparent;
            this.sliderName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sliderName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderName.Location = new System.Drawing.Point(3, 0);
            this.sliderName.Name = "sliderName";
            this.sliderName.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.sliderName.Size = new System.Drawing.Size(196, 27);
            this.sliderName.TabIndex = 0;
            this.sliderName.Text = "Label";
            this.sliderName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(404, 2);
            this.panel1.TabIndex = 0;
            // 
            // ModelControlSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ModelControlSlider";
            this.Size = new System.Drawing.Size(404, 32);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

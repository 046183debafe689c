namespace PelvaNex.Selralia.Workshop.Analyse
{
    partial class MassProperties
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MassProperties));
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.recalculateBtn = new System.Windows.Forms.Button();
            this.borderPanel = new System.Windows.Forms.Panel();
            this.mainGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.massComboBox = new System.Windows.Forms.ComboBox();
            this.boundsComboBox = new System.Windows.Forms.ComboBox();
            this.peripheryCheckBox = new System.Windows.Forms.CheckBox();
            this.alternativeFacetingCheckBox = new System.Windows.Forms.CheckBox();
            this.toleranceTxt = new System.Windows.Forms.TextBox();
            this.toleranceLbl = new System.Windows.Forms.Label();
            this.massLbl = new System.Windows.Forms.Label();
            this.boundsLbl = new System.Windows.Forms.Label();
            this.accuracyTxt = new System.Windows.Forms.TextBox();
            this.accuracyLbl = new System.Windows.Forms.Label();
            this.massPropertiesTxt = new System.Windows.Forms.TextBox();
            this.OKBtn = new System.Windows.Forms.Button();
            this.backgroundGradientPanel.SuspendLayout();
            this.borderPanel.SuspendLayout();
            this.mainGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90F;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.backgroundGradientPanel.Controls.Add(this.recalculateBtn);
            this.backgroundGradientPanel.Controls.Add(this.borderPanel);
            this.backgroundGradientPanel.Controls.Add(this.OKBtn);
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(444, 366);
            this.backgroundGradientPanel.TabIndex = 0;
            // 
            // recalculateBtn
            // 
            this.recalculateBtn.Location = new System.Drawing.Point(246, 308);
            this.recalculateBtn.Name = "recalculateBtn";
            this.recalculateBtn.Size = new System.Drawing.Size(75, 23);
            this.recalculateBtn.TabIndex = 3;
            this.recalculateBtn.Text = "Recalculate";
            this.recalculateBtn.UseVisualStyleBackColor = true;
            this.recalculateBtn.Click += new System.EventHandler(this.recalculateBtn_Click);
            // 
            // borderPanel
            // 
            this.borderPanel.BackColor = System.Drawing.Color.White;
            this.borderPanel.Controls.Add(this.mainGradientPanel);
            this.borderPanel.Location = new System.Drawing.Point(11, 11);
            this.borderPanel.Name = "borderPanel";
            this.borderPanel.Size = new System.Drawing.Size(392, 292);
            this.borderPanel.TabIndex = 2;
            // 
            // mainGradientPanel
            // 
            this.mainGradientPanel.Angle = 90F;
            this.mainGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.mainGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.mainGradientPanel.Controls.Add(this.massComboBox);
            this.mainGradientPanel.Controls.Add(this.boundsComboBox);
            this.mainGradientPanel.Controls.Add(this.peripheryCheckBox);
            this.mainGradientPanel.Controls.Add(this.alternativeFacetingCheckBox);
            this.mainGradientPanel.Controls.Add(this.toleranceTxt);
            this.mainGradientPanel.Controls.Add(this.toleranceLbl);
            this.mainGradientPanel.Controls.Add(this.massLbl);
            this.mainGradientPanel.Controls.Add(this.boundsLbl);
            this.mainGradientPanel.Controls.Add(this.accuracyTxt);
            this.mainGradientPanel.Controls.Add(this.accuracyLbl);
            this.mainGradientPanel.Controls.Add(this.massPropertiesTxt);
            this.mainGradientPanel.ForeColor = System.Drawing.Color.Black;
            this.mainGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.mainGradientPanel.Location = new System.Drawing.Point(1, 1);
            this.mainGradientPanel.Name = "mainGradientPanel";
            this.mainGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.mainGradientPanel.Size = new System.Drawing.Size(390, 290);
            this.mainGradientPanel.TabIndex = 1;
            // 
            // massComboBox
            // 
            this.massComboBox.FormattingEnabled = true;
            this.massComboBox.Items.AddRange(new object[] {
            "No Mass Data",
            "Amount and Mass",
            "+ Centre of Gravity",
            "+ Moments of Inertia"});
            this.massComboBox.Location = new System.Drawing.Point(67, 257);
            this.massComboBox.Name = "massComboBox";
            this.massComboBox.Size = new System.Drawing.Size(122, 21);
            this.massComboBox.TabIndex = 12;
            // 
            // boundsComboBox
            // 
            this.boundsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.boundsComboBox.FormattingEnabled = true;
            this.boundsComboBox.Items.AddRange(new object[] {
            "No Bounds",
            "Modulus",
            "Interval"});
            this.boundsComboBox.Location = new System.Drawing.Point(67, 230);
            this.boundsComboBox.Name = "boundsComboBox";
            this.boundsComboBox.Size = new System.Drawing.Size(122, 21);
            this.boundsComboBox.TabIndex = 11;
            // 
            // peripheryCheckBox
            // 
            this.peripheryCheckBox.AutoSize = true;
            this.peripheryCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.peripheryCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.peripheryCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.peripheryCheckBox.Location = new System.Drawing.Point(217, 206);
            this.peripheryCheckBox.Name = "peripheryCheckBox";
            this.peripheryCheckBox.Size = new System.Drawing.Size(72, 17);
            this.peripheryCheckBox.TabIndex = 10;
            this.peripheryCheckBox.Text = "Periphery";
            this.peripheryCheckBox.UseVisualStyleBackColor = false;
            // 
            // alternativeFacetingCheckBox
            // 
            this.alternativeFacetingCheckBox.AutoSize = true;
            this.alternativeFacetingCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.alternativeFacetingCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alternativeFacetingCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.alternativeFacetingCheckBox.Location = new System.Drawing.Point(217, 233);
            this.alternativeFacetingCheckBox.Name = "alternativeFacetingCheckBox";
            this.alternativeFacetingCheckBox.Size = new System.Drawing.Size(123, 17);
            this.alternativeFacetingCheckBox.TabIndex = 9;
            this.alternativeFacetingCheckBox.Text = "Alternative Faceting";
            this.alternativeFacetingCheckBox.UseVisualStyleBackColor = false;
            this.alternativeFacetingCheckBox.CheckedChanged += new System.EventHandler(this.alternativeFacetingCheckBox_CheckedChanged);
            // 
            // toleranceTxt
            // 
            this.toleranceTxt.Location = new System.Drawing.Point(278, 257);
            this.toleranceTxt.Name = "toleranceTxt";
            this.toleranceTxt.Size = new System.Drawing.Size(100, 20);
            this.toleranceTxt.TabIndex = 7;
            // 
            // toleranceLbl
            // 
            this.toleranceLbl.AutoSize = true;
            this.toleranceLbl.BackColor = System.Drawing.Color.Transparent;
            this.toleranceLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toleranceLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.toleranceLbl.Location = new System.Drawing.Point(214, 260);
            this.toleranceLbl.Name = "toleranceLbl";
            this.toleranceLbl.Size = new System.Drawing.Size(58, 13);
            this.toleranceLbl.TabIndex = 5;
            this.toleranceLbl.Text = "Tolerance:";
            // 
            // massLbl
            // 
            this.massLbl.AutoSize = true;
            this.massLbl.BackColor = System.Drawing.Color.Transparent;
            this.massLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.massLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.massLbl.Location = new System.Drawing.Point(3, 260);
            this.massLbl.Name = "massLbl";
            this.massLbl.Size = new System.Drawing.Size(35, 13);
            this.massLbl.TabIndex = 4;
            this.massLbl.Text = "Mass:";
            // 
            // boundsLbl
            // 
            this.boundsLbl.AutoSize = true;
            this.boundsLbl.BackColor = System.Drawing.Color.Transparent;
            this.boundsLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boundsLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.boundsLbl.Location = new System.Drawing.Point(3, 233);
            this.boundsLbl.Name = "boundsLbl";
            this.boundsLbl.Size = new System.Drawing.Size(46, 13);
            this.boundsLbl.TabIndex = 3;
            this.boundsLbl.Text = "Bounds:";
            // 
            // accuracyTxt
            // 
            this.accuracyTxt.Location = new System.Drawing.Point(67, 204);
            this.accuracyTxt.Name = "accuracyTxt";
            this.accuracyTxt.Size = new System.Drawing.Size(100, 20);
            this.accuracyTxt.TabIndex = 2;
            // 
            // accuracyLbl
            // 
            this.accuracyLbl.AutoSize = true;
            this.accuracyLbl.BackColor = System.Drawing.Color.Transparent;
            this.accuracyLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.accuracyLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.accuracyLbl.Location = new System.Drawing.Point(3, 207);
            this.accuracyLbl.Name = "accuracyLbl";
            this.accuracyLbl.Size = new System.Drawing.Size(55, 13);
            this.accuracyLbl.TabIndex = 1;
            this.accuracyLbl.Text = "Accuracy:";
            // 
            // massPropertiesTxt
            // 
            this.massPropertiesTxt.Location = new System.Drawing.Point(4, 4);
            this.massPropertiesTxt.Multiline = true;
            this.massPropertiesTxt.Name = "massPropertiesTxt";
            this.massPropertiesTxt.ReadOnly = true;
            this.massPropertiesTxt.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.massPropertiesTxt.Size = new System.Drawing.Size(383, 194);
            this.massPropertiesTxt.TabIndex = 0;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(327, 308);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // MassProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 343);
            this.Controls.Add(this.backgroundGradientPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(422, 377);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(422, 377);
            this.Name = "MassProperties";
            this.Text = "Mass Properties";
            this.backgroundGradientPanel.ResumeLayout(false);
            this.borderPanel.ResumeLayout(false);
            this.mainGradientPanel.ResumeLayout(false);
            this.mainGradientPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel backgroundGradientPanel;
        private System.Windows.Forms.Button OKBtn;
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel mainGradientPanel;
        private System.Windows.Forms.TextBox toleranceTxt;
        private System.Windows.Forms.Label toleranceLbl;
        private System.Windows.Forms.Label massLbl;
        private System.Windows.Forms.Label boundsLbl;
        private System.Windows.Forms.TextBox accuracyTxt;
        private System.Windows.Forms.Label accuracyLbl;
        private System.Windows.Forms.TextBox massPropertiesTxt;
        private System.Windows.Forms.ComboBox boundsComboBox;
        private System.Windows.Forms.CheckBox peripheryCheckBox;
        private System.Windows.Forms.CheckBox alternativeFacetingCheckBox;
        private System.Windows.Forms.ComboBox massComboBox;
        private System.Windows.Forms.Panel borderPanel;
        private System.Windows.Forms.Button recalculateBtn;
    }
}

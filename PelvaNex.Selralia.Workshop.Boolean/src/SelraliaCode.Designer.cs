namespace PelvaNex.Selralia.Workshop.Boolean
{
    partial class SelraliaCode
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelraliaCode));
            this.backgroundGradientPanel2 = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.backgroundGradientPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel2
            // 
            this.backgroundGradientPanel2.Angle = 90F;
            this.backgroundGradientPanel2.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.backgroundGradientPanel2.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.backgroundGradientPanel2.Controls.Add(this.codeTextBox);
            this.backgroundGradientPanel2.Controls.Add(this.okButton);
            this.backgroundGradientPanel2.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel2.Location = new System.Drawing.Point(0, -2);
            this.backgroundGradientPanel2.Name = "backgroundGradientPanel2";
            this.backgroundGradientPanel2.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel2.Size = new System.Drawing.Size(611, 478);
            this.backgroundGradientPanel2.TabIndex = 4;
            // 
            // codeTextBox
            // 
            this.codeTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.codeTextBox.Location = new System.Drawing.Point(12, 14);
            this.codeTextBox.Multiline = true;
            this.codeTextBox.Name = "codeTextBox";
            this.codeTextBox.ReadOnly = true;
            this.codeTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.codeTextBox.Size = new System.Drawing.Size(584, 418);
            this.codeTextBox.TabIndex = 1;
            this.codeTextBox.Text = "Code:";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(523, 438);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // SelraliaCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 471);
            this.Controls.Add(this.backgroundGradientPanel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SelraliaCode";
            this.Text = "View Code";
            this.backgroundGradientPanel2.ResumeLayout(false);
            this.backgroundGradientPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.TextBox codeTextBox;
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel backgroundGradientPanel2;
        private System.Windows.Forms.Button okButton;
    }
}

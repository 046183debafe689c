namespace PelvaNex.Selralia.Workshop.Boolean
{
    partial class Results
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
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.resultsLabel = new System.Windows.Forms.Label();
            this.resultsListBox = new System.Windows.Forms.ListBox();
            this.viewCodeButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.backgroundGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90F;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.backgroundGradientPanel.Controls.Add(this.resultsLabel);
            this.backgroundGradientPanel.Controls.Add(this.resultsListBox);
            this.backgroundGradientPanel.Controls.Add(this.viewCodeButton);
            this.backgroundGradientPanel.Controls.Add(this.okButton);
            this.backgroundGradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.TabIndex = 3;
            // 
            // resultsLabel
            // 
            this.resultsLabel.AutoSize = true;
            this.resultsLabel.BackColor = System.Drawing.Color.Transparent;
            this.resultsLabel.Location = new System.Drawing.Point(12, 9);
            this.resultsLabel.Name = "resultsLabel";
            this.resultsLabel.Size = new System.Drawing.Size(74, 13);
            this.resultsLabel.TabIndex = 3;
            this.resultsLabel.Text = "Result Bodies";
            // 
            // resultsListBox
            // 
            this.resultsListBox.BackColor = System.Drawing.Color.AliceBlue;
            this.resultsListBox.FormattingEnabled = true;
            this.resultsListBox.Location = new System.Drawing.Point(12, 26);
            this.resultsListBox.Name = "resultsListBox";
            this.resultsListBox.Size = new System.Drawing.Size(236, 108);
            this.resultsListBox.TabIndex = 2;
            // 
            // viewCodeButton
            // 
            this.viewCodeButton.Location = new System.Drawing.Point(92, 142);
            this.viewCodeButton.Name = "viewCodeButton";
            this.viewCodeButton.Size = new System.Drawing.Size(75, 23);
            this.viewCodeButton.TabIndex = 1;
            this.viewCodeButton.Text = "View Code";
            this.viewCodeButton.UseVisualStyleBackColor = true;
            this.viewCodeButton.Click += new System.EventHandler(this.btn_ViewCode_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(173, 142);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // Results
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 175);
            this.Controls.Add(this.backgroundGradientPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Results";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Boolean Results";
            this.backgroundGradientPanel.ResumeLayout(false);
            this.backgroundGradientPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel backgroundGradientPanel;
        private System.Windows.Forms.Label resultsLabel;
        private System.Windows.Forms.ListBox resultsListBox;
        private System.Windows.Forms.Button viewCodeButton;
        private System.Windows.Forms.Button okButton;
    }
}

using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    partial class EntityDetails
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityDetails));
            this.backgroundGradientPanel = new GradientPanel();
            this.BackBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.entityDetailsTextBox = new System.Windows.Forms.TextBox();
            this.backgroundGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90F;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(163, 191, 233);
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(74, 122, 201);
            this.backgroundGradientPanel.Controls.Add(this.BackBtn);
            this.backgroundGradientPanel.Controls.Add(this.OKBtn);
            this.backgroundGradientPanel.Controls.Add(this.entityDetailsTextBox);
            this.backgroundGradientPanel.GradientStyle = GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(459, 399);
            this.backgroundGradientPanel.TabIndex = 0;
            // 
            // BackBtn
            // 
            this.BackBtn.Enabled = false;
            this.BackBtn.Location = new System.Drawing.Point(12, 329);
            this.BackBtn.Name = "BackBtn";
            this.BackBtn.Size = new System.Drawing.Size(79, 24);
            this.BackBtn.TabIndex = 2;
            this.BackBtn.Text = "Back";
            this.BackBtn.UseVisualStyleBackColor = true;
            this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(343, 330);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 1;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // entityDetailsTextBox
            // 
            this.entityDetailsTextBox.Location = new System.Drawing.Point(12, 12);
            this.entityDetailsTextBox.Multiline = true;
            this.entityDetailsTextBox.Name = "entityDetailsTextBox";
            this.entityDetailsTextBox.ReadOnly = true;
            this.entityDetailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.entityDetailsTextBox.Size = new System.Drawing.Size(405, 311);
            this.entityDetailsTextBox.TabIndex = 0;
            this.entityDetailsTextBox.WordWrap = false;
            this.entityDetailsTextBox.DoubleClick += new System.EventHandler(this.entityDetailsTextBox_DoubleClick);
            // 
            // EntityDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 372);
            this.Controls.Add(this.backgroundGradientPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(438, 399);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(438, 399);
            this.Name = "EntityDetails";
            this.Text = "More Entity Details";
            this.backgroundGradientPanel.ResumeLayout(false);
            this.backgroundGradientPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private GradientPanel backgroundGradientPanel;
        private System.Windows.Forms.TextBox entityDetailsTextBox;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button BackBtn;
    }
}

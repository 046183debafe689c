using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers;

namespace PelvaNex.Selralia.Workshop.BodyCreation
{
    partial class CreateBody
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
            this.gradientPanel1 = new GradientPanel();
            this.createBodyButton = new System.Windows.Forms.Button();
            this.gradientPanel3 = new GradientPanel();
            this.axisTextBox = new System.Windows.Forms.TextBox();
            this.refDirTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.gradientPanel2 = new GradientPanel();
            this.locationTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dimZTextBox = new System.Windows.Forms.TextBox();
            this.dimZLabel = new System.Windows.Forms.Label();
            this.dimYTextBox = new System.Windows.Forms.TextBox();
            this.dimYLabel = new System.Windows.Forms.Label();
            this.dimXTextBox = new System.Windows.Forms.TextBox();
            this.dimXLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gradientPanel1.SuspendLayout();
            this.gradientPanel3.SuspendLayout();
            this.gradientPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Angle = 0F;
            this.gradientPanel1.Color1 = System.Drawing.Color.FromArgb(163, 191, 233);
            this.gradientPanel1.Color2 = System.Drawing.Color.FromArgb(74, 122, 201);
            this.gradientPanel1.Controls.Add(this.createBodyButton);
            this.gradientPanel1.Controls.Add(this.gradientPanel3);
            this.gradientPanel1.Controls.Add(this.gradientPanel2);
            this.gradientPanel1.GradientStyle = GradientType.Linear;
            this.gradientPanel1.Location = new System.Drawing.Point(-1, -1);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.RadialCentre = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Size = new System.Drawing.Size(308, 267);
            this.gradientPanel1.TabIndex = 0;
            // 
            // createBodyButton
            // 
            this.createBodyButton.Location = new System.Drawing.Point(174, 233);
            this.createBodyButton.Name = "createBodyButton";
            this.createBodyButton.Size = new System.Drawing.Size(109, 30);
            this.createBodyButton.TabIndex = 2;
            this.createBodyButton.Text = "Create Block";
            this.createBodyButton.UseVisualStyleBackColor = true;
            this.createBodyButton.Click += new System.EventHandler(this.createBodyButton_Click);
            // 
            // gradientPanel3
            // 
            this.gradientPanel3.Angle = 0F;
            this.gradientPanel3.Color1 = System.Drawing.Color.FromArgb(221, 236, 254);
            this.gradientPanel3.Color2 = System.Drawing.Color.FromArgb(186, 208, 241);
            this.gradientPanel3.Controls.Add(this.axisTextBox);
            this.gradientPanel3.Controls.Add(this.refDirTextBox);
            this.gradientPanel3.Controls.Add(this.label12);
            this.gradientPanel3.Controls.Add(this.label16);
            this.gradientPanel3.GradientStyle = GradientType.Linear;
            this.gradientPanel3.Location = new System.Drawing.Point(0, 129);
            this.gradientPanel3.Name = "gradientPanel3";
            this.gradientPanel3.RadialCentre = new System.Drawing.Point(0, 0);
            this.gradientPanel3.Size = new System.Drawing.Size(308, 98);
            this.gradientPanel3.TabIndex = 1;
            // 
            // axisTextBox
            // 
            this.axisTextBox.Location = new System.Drawing.Point(34, 64);
            this.axisTextBox.Name = "axisTextBox";
            this.axisTextBox.Size = new System.Drawing.Size(247, 20);
            this.axisTextBox.TabIndex = 16;
            this.axisTextBox.Text = "(0, 0, 1)";
            // 
            // refDirTextBox
            // 
            this.refDirTextBox.Location = new System.Drawing.Point(34, 25);
            this.refDirTextBox.Name = "refDirTextBox";
            this.refDirTextBox.Size = new System.Drawing.Size(247, 20);
            this.refDirTextBox.TabIndex = 15;
            this.refDirTextBox.Text = "(1, 0, 0)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(13, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(26, 13);
            this.label12.TabIndex = 7;
            this.label12.Text = "Axis";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(13, 9);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(102, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Reference Direction";
            // 
            // gradientPanel2
            // 
            this.gradientPanel2.Angle = 0F;
            this.gradientPanel2.Color1 = System.Drawing.Color.FromArgb(221, 236, 254);
            this.gradientPanel2.Color2 = System.Drawing.Color.FromArgb(186, 208, 241);
            this.gradientPanel2.Controls.Add(this.locationTextBox);
            this.gradientPanel2.Controls.Add(this.label8);
            this.gradientPanel2.Controls.Add(this.dimZTextBox);
            this.gradientPanel2.Controls.Add(this.dimZLabel);
            this.gradientPanel2.Controls.Add(this.dimYTextBox);
            this.gradientPanel2.Controls.Add(this.dimYLabel);
            this.gradientPanel2.Controls.Add(this.dimXTextBox);
            this.gradientPanel2.Controls.Add(this.dimXLabel);
            this.gradientPanel2.Controls.Add(this.label1);
            this.gradientPanel2.GradientStyle = GradientType.Linear;
            this.gradientPanel2.Location = new System.Drawing.Point(0, 14);
            this.gradientPanel2.Name = "gradientPanel2";
            this.gradientPanel2.RadialCentre = new System.Drawing.Point(0, 0);
            this.gradientPanel2.Size = new System.Drawing.Size(308, 98);
            this.gradientPanel2.TabIndex = 0;
            // 
            // locationTextBox
            // 
            this.locationTextBox.Location = new System.Drawing.Point(34, 64);
            this.locationTextBox.Name = "locationTextBox";
            this.locationTextBox.Size = new System.Drawing.Size(247, 20);
            this.locationTextBox.TabIndex = 14;
            this.locationTextBox.Text = "(0, 0, 0)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(13, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Location";
            // 
            // dimZTextBox
            // 
            this.dimZTextBox.Location = new System.Drawing.Point(238, 25);
            this.dimZTextBox.Name = "dimZTextBox";
            this.dimZTextBox.Size = new System.Drawing.Size(43, 20);
            this.dimZTextBox.TabIndex = 6;
            this.dimZTextBox.Text = "1";
            this.dimZTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dimZLabel
            // 
            this.dimZLabel.AutoSize = true;
            this.dimZLabel.BackColor = System.Drawing.Color.Transparent;
            this.dimZLabel.Location = new System.Drawing.Point(194, 28);
            this.dimZLabel.Name = "dimZLabel";
            this.dimZLabel.Size = new System.Drawing.Size(38, 13);
            this.dimZLabel.TabIndex = 5;
            this.dimZLabel.Text = "Height";
            // 
            // dimYTextBox
            // 
            this.dimYTextBox.Location = new System.Drawing.Point(145, 25);
            this.dimYTextBox.Name = "dimYTextBox";
            this.dimYTextBox.Size = new System.Drawing.Size(43, 20);
            this.dimYTextBox.TabIndex = 4;
            this.dimYTextBox.Text = "1";
            this.dimYTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dimYLabel
            // 
            this.dimYLabel.AutoSize = true;
            this.dimYLabel.BackColor = System.Drawing.Color.Transparent;
            this.dimYLabel.Location = new System.Drawing.Point(103, 28);
            this.dimYLabel.Name = "dimYLabel";
            this.dimYLabel.Size = new System.Drawing.Size(36, 13);
            this.dimYLabel.TabIndex = 3;
            this.dimYLabel.Text = "Depth";
            // 
            // dimXTextBox
            // 
            this.dimXTextBox.Location = new System.Drawing.Point(54, 25);
            this.dimXTextBox.Name = "dimXTextBox";
            this.dimXTextBox.Size = new System.Drawing.Size(43, 20);
            this.dimXTextBox.TabIndex = 2;
            this.dimXTextBox.Text = "1";
            this.dimXTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dimXLabel
            // 
            this.dimXLabel.AutoSize = true;
            this.dimXLabel.BackColor = System.Drawing.Color.Transparent;
            this.dimXLabel.Location = new System.Drawing.Point(13, 28);
            this.dimXLabel.Name = "dimXLabel";
            this.dimXLabel.Size = new System.Drawing.Size(35, 13);
            this.dimXLabel.TabIndex = 1;
            this.dimXLabel.Text = "Width";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Dimensions";
            // 
            // CreateBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(307, 266);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "CreateBody";
            this.Opacity = 0.9;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Block";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CreateBody_FormClosed);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel3.ResumeLayout(false);
            this.gradientPanel3.PerformLayout();
            this.gradientPanel2.ResumeLayout(false);
            this.gradientPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private GradientPanel gradientPanel1;
        private GradientPanel gradientPanel2;
        private System.Windows.Forms.Button createBodyButton;
        private GradientPanel gradientPanel3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox dimZTextBox;
        private System.Windows.Forms.TextBox dimYTextBox;
        private System.Windows.Forms.Label dimYLabel;
        private System.Windows.Forms.TextBox dimXTextBox;
        private System.Windows.Forms.Label dimXLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label dimZLabel;
        private System.Windows.Forms.TextBox locationTextBox;
        private System.Windows.Forms.TextBox refDirTextBox;
        private System.Windows.Forms.TextBox axisTextBox;
    }
}

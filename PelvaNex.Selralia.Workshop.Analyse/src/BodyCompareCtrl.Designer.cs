using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    partial class BodyCompareCtrl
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
            this.borderPanel = new System.Windows.Forms.Panel();
            this.bodyCompareTitleLabel = new GradientLabel();
            this.SuspendLayout();
            // 
            // borderPanel
            // 
            this.borderPanel.BackColor = System.Drawing.Color.White;
            this.borderPanel.Location = new System.Drawing.Point(0, 25);
            this.borderPanel.Name = "borderPanel";
            this.borderPanel.Size = new System.Drawing.Size(209, 335);
            this.borderPanel.TabIndex = 3;
            // 
            // bodyCompareTitleLabel
            // 
            this.bodyCompareTitleLabel.Angle = 0F;
            this.bodyCompareTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.bodyCompareTitleLabel.Color1 = System.Drawing.Color.FromArgb(194, 217, 248);
            this.bodyCompareTitleLabel.Color2 = System.Drawing.Color.FromArgb(102, 144, 224);
            this.bodyCompareTitleLabel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bodyCompareTitleLabel.ForeColor = System.Drawing.Color.FromArgb(0, 45, 134);
            this.bodyCompareTitleLabel.GradientStyle = GradientType.Linear;
            this.bodyCompareTitleLabel.Location = new System.Drawing.Point(3, 0);
            this.bodyCompareTitleLabel.Name = "bodyCompareTitleLabel";
            this.bodyCompareTitleLabel.RadialCentre = new System.Drawing.Point(0, 0);
            this.bodyCompareTitleLabel.RoundedCorners = new Corner[0];
            this.bodyCompareTitleLabel.Size = new System.Drawing.Size(206, 22);
            this.bodyCompareTitleLabel.TabIndex = 1;
            this.bodyCompareTitleLabel.Text = "Body Compare";
            this.bodyCompareTitleLabel.UseRoundedCorners = true;
            // 
            // BodyCompareCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.borderPanel);
            this.Controls.Add(this.bodyCompareTitleLabel);
            this.Name = "BodyCompareCtrl";
            this.Size = new System.Drawing.Size(223, 398);
            this.ResumeLayout(false);
        }

        private GradientLabel bodyCompareTitleLabel;
        private System.Windows.Forms.Panel borderPanel;
    }
}

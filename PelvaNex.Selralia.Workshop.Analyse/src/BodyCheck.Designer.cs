namespace PelvaNex.Selralia.Workshop.Analyse
{
    partial class BodyCheck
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BodyCheck));
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.gradientPanel1 = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.checkSummaryLbl = new System.Windows.Forms.Label();
            this.positionWarningGradientLbl = new System.Windows.Forms.Label();
            this.faultsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.OKBtn = new System.Windows.Forms.Button();
            this.backgroundGradientPanel.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90F;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.backgroundGradientPanel.Controls.Add(this.gradientPanel1);
            this.backgroundGradientPanel.Controls.Add(this.faultsFlowLayoutPanel);
            this.backgroundGradientPanel.Controls.Add(this.OKBtn);
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(446, 399);
            this.backgroundGradientPanel.TabIndex = 2;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Angle = 90F;
            this.gradientPanel1.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.gradientPanel1.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.gradientPanel1.Controls.Add(this.checkSummaryLbl);
            this.gradientPanel1.Controls.Add(this.positionWarningGradientLbl);
            this.gradientPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.gradientPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.gradientPanel1.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.gradientPanel1.Location = new System.Drawing.Point(12, 331);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.RadialCentre = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Size = new System.Drawing.Size(301, 55);
            this.gradientPanel1.TabIndex = 3;
            // 
            // checkSummaryLbl
            // 
            this.checkSummaryLbl.BackColor = System.Drawing.Color.Transparent;
            this.checkSummaryLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkSummaryLbl.Location = new System.Drawing.Point(3, 3);
            this.checkSummaryLbl.Name = "checkSummaryLbl";
            this.checkSummaryLbl.Size = new System.Drawing.Size(295, 17);
            this.checkSummaryLbl.TabIndex = 5;
            this.checkSummaryLbl.Text = "X/X bodies are invalid.";
            this.checkSummaryLbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // positionWarningGradientLbl
            // 
            this.positionWarningGradientLbl.BackColor = System.Drawing.Color.Transparent;
            this.positionWarningGradientLbl.Location = new System.Drawing.Point(3, 20);
            this.positionWarningGradientLbl.Name = "positionWarningGradientLbl";
            this.positionWarningGradientLbl.Size = new System.Drawing.Size(296, 35);
            this.positionWarningGradientLbl.TabIndex = 4;
            this.positionWarningGradientLbl.Text = "Note: A position of (0, 0, 0) may indicate a default value for errors where a pos" +
                "ition is not relevent.";
            // 
            // faultsFlowLayoutPanel
            // 
            this.faultsFlowLayoutPanel.AutoScroll = true;
            this.faultsFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.faultsFlowLayoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.faultsFlowLayoutPanel.Location = new System.Drawing.Point(12, 11);
            this.faultsFlowLayoutPanel.Name = "faultsFlowLayoutPanel";
            this.faultsFlowLayoutPanel.Size = new System.Drawing.Size(406, 314);
            this.faultsFlowLayoutPanel.TabIndex = 1;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(343, 363);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // BodyCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 398);
            this.Controls.Add(this.backgroundGradientPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(438, 432);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(438, 432);
            this.Name = "BodyCheck";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Body Check Results";
            this.backgroundGradientPanel.ResumeLayout(false);
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.FlowLayoutPanel faultsFlowLayoutPanel;
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel backgroundGradientPanel;
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label checkSummaryLbl;
        private System.Windows.Forms.Label positionWarningGradientLbl;

    }
}

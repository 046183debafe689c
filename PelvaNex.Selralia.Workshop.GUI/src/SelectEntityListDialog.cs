/*
 * A modal dialog where the user types integer identifiers into a multiline text box and gets them
 * back as an array. The OK and Cancel buttons carry DialogResult values, so ShowDialog closes with
 * that result. GetNodeIDs then parses whatever text the box currently holds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PelvaNex.Selralia.Workshop.GUI
{
    public class SelectEntityListDialog : Form
    {
        Button OKBtn;
        PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel backgroundGradientPanel;
        Button cancelBtn;
        PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel mainGradientPanel;
        Label listOfNodeIDsToSelectLbl;
        TextBox selectEntityListTxt;
        private System.ComponentModel.IContainer components;

        public SelectEntityListDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns a list of nodeIDs
        /// </summary>
        /// <returns></returns>
        public int[] GetNodeIDs()
        {
            try
            {
                // nodeIDs
                List<int> nodeIDsToSelect = new List<int>();

                // Spaces, line breaks, parentheses and commas all become ';' so that one Split
                // handles every separator. For example, "1, 2 (3)" then a newline then "x" becomes
                // "1;;2;;3;;;x".
                string tempStr = selectEntityListTxt.Text;

                // now convert these 
                tempStr = tempStr.Replace(" ", ";");
                tempStr = tempStr.Replace(Environment.NewLine, ";");
                tempStr = tempStr.Replace("(", ";");
                tempStr = tempStr.Replace(")", ";");
                tempStr = tempStr.Replace(",", ";");

                // now find each component 
                string[] tempStrs = tempStr.Split(new char[] { ';' });
                for (int i = 0; i < tempStrs.Length; i++)
                {
                    // Runs of separators leave empty tokens, which are skipped here. Tokens that
                    // don't parse as Int32, such as "x" or numbers outside its range, are dropped
                    // silently, so the example yields [1, 2, 3]. Duplicates and input order are
                    // kept.
                    if (tempStrs[i].Trim() != "")
                    {
                        int nodeID = -1;
                        if (Int32.TryParse(tempStrs[i], out nodeID) == true)
                        {
                            nodeIDsToSelect.Add(nodeID);
                        }
                    }
                }

                return nodeIDsToSelect.ToArray();
            }
            catch (Exception ex)
            {
                // Any unexpected failure is rethrown as a SelectionException that carries the
                // original as its inner exception.
                throw new Exceptions.SelectionException(Properties.Resources.CouldNotGetNodeIDsFromSelectedEntityList,
                    Properties.Resources.CouldNotGetNodeIDsFromSelectedEntityListDebug, ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectEntityListDialog));
            this.OKBtn = new System.Windows.Forms.Button();
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.mainGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.listOfNodeIDsToSelectLbl = new System.Windows.Forms.Label();
            this.selectEntityListTxt = new System.Windows.Forms.TextBox();
            this.backgroundGradientPanel.SuspendLayout();
            this.mainGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(295, 202);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(80, 22);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.backgroundGradientPanel.Controls.Add(this.cancelBtn);
            this.backgroundGradientPanel.Controls.Add(this.OKBtn);
            this.backgroundGradientPanel.Controls.Add(this.mainGradientPanel);
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(391, 232);
            this.backgroundGradientPanel.TabIndex = 2;
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(214, 202);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // mainGradientPanel
            // 
            this.mainGradientPanel.Angle = 90;
            this.mainGradientPanel.BackColor = System.Drawing.Color.Transparent;
            this.mainGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.mainGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.mainGradientPanel.Controls.Add(this.listOfNodeIDsToSelectLbl);
            this.mainGradientPanel.Controls.Add(this.selectEntityListTxt);
            this.mainGradientPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mainGradientPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.mainGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.mainGradientPanel.Location = new System.Drawing.Point(13, 12);
            this.mainGradientPanel.Name = "mainGradientPanel";
            this.mainGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.mainGradientPanel.Size = new System.Drawing.Size(362, 184);
            this.mainGradientPanel.TabIndex = 2;
            // 
            // listOfNodeIDsToSelectLbl
            // 
            this.listOfNodeIDsToSelectLbl.Location = new System.Drawing.Point(6, 4);
            this.listOfNodeIDsToSelectLbl.Name = "listOfNodeIDsToSelectLbl";
            this.listOfNodeIDsToSelectLbl.Size = new System.Drawing.Size(350, 32);
            this.listOfNodeIDsToSelectLbl.TabIndex = 1;
            this.listOfNodeIDsToSelectLbl.Text = "Select a list of entities by identifier. These can be separated by comma, space or" +
                " semi-colon:";
            // 
            // selectEntityListTxt
            // 
            this.selectEntityListTxt.Location = new System.Drawing.Point(6, 39);
            this.selectEntityListTxt.Multiline = true;
            this.selectEntityListTxt.Name = "selectEntityListTxt";
            this.selectEntityListTxt.Size = new System.Drawing.Size(350, 139);
            this.selectEntityListTxt.TabIndex = 0;
            // 
            // SelectEntityListDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 228);
            this.Controls.Add(this.backgroundGradientPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(398, 266);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(398, 266);
            this.Name = "SelectEntityListDialog";
            this.Text = "Select A List Of Entities";
            this.backgroundGradientPanel.ResumeLayout(false);
            this.mainGradientPanel.ResumeLayout(false);
            this.mainGradientPanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

/*
 * A dialog that lists the product descriptions in the installed licence file and lets the user
 * copy in a new one. On construction it builds the controls, then fills the list box from the file
 * named by the LicenceFileName global setting. Failures there go to
 * ExceptionManager.RaiseAndRecover instead of leaving the constructor. Clicking the underlined
 * label picks a .lic file, copies it beside the entry assembly as licence.lic, and reloads the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Cryptography;
using PelvaNex.Selralia.Workshop.GUI.Properties;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Cryptography.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings;

namespace PelvaNex.Selralia.Workshop.GUI
{
    public class ViewLicenceDetails : Form
    {
        private System.ComponentModel.IContainer components;

        GradientPanel backgroundGradientPanel;
        Button OKBtn;
        GradientPanel mainGradientPanel;
        Label installNewLicenceLbl;
        ListBox licenceListBox;
        Label currentlyInstalledLicencesLbl;
        /// <summary>
        /// Set up in InitializeComponent to filter for *.lic files and to suggest licence.lic as
        /// the name.
        /// </summary>
        OpenFileDialog openFileDialog;

        public ViewLicenceDetails()
        {
            try
            {
                // InitializeComponent must run first, because LoadLicenceInfo writes into
                // licenceListBox.
                InitializeComponent();
                LoadLicenceInfo();
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new LicenceFileException(Resources.CouldNotGetWorkshopLicenceDetails, Resources.CouldNotGetWorkshopLicenceDetailsDebug, ex));
            }
        }

        /// <summary>
        /// Reads the licence path from a new GlobalApplicationSettings instance. A null or empty
        /// value counts as failure, and every failure, that one included, leaves this method as a
        /// LicenceFileException.
        /// </summary>
        private string GetLicenceFileName()
        {
            try
            {
                string filename = "";

                GlobalApplicationSettings globalApplicationSettings = new GlobalApplicationSettings();
                filename = (string)globalApplicationSettings.GetSetting("LicenceFileName");

                if (filename == null || filename.Length == 0)
                {
                    throw new LicenceFileException(Resources.CouldNotGetLicenceFileName,
                        Resources.CouldNotGetLicenceFileNameDebug);
                }

                return filename;
            }
            catch(Exception ex)
            {
                throw new LicenceFileException(Resources.CouldNotGetLicenceFileName,
                    Resources.CouldNotGetLicenceFileNameDebug, ex);
            }
        }

        /// <summary>
        /// Replaces the list box contents with one line per string from
        /// LicenceFile.GetLicenceDescription. When no file exists at the configured path it does
        /// nothing, so earlier entries stay visible. Load or parse errors are wrapped and rethrown
        /// to the caller.
        /// </summary>
        private void LoadLicenceInfo()
        {
            try
            {
                string filename = GetLicenceFileName();
                if (File.Exists(filename) == true)
                {
                    LicenceFile licenceFile = LicenceFile.LoadLicenceFile(filename);
                    string[] productLicenceStrings = licenceFile.GetLicenceDescription();
                    licenceListBox.Items.Clear();
                    for (int i = 0; i < productLicenceStrings.Length; i++)
                    {
                        licenceListBox.Items.Add(productLicenceStrings[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LicenceFileException(Resources.CouldNotGetWorkshopLicenceDetails,
                    Resources.CouldNotGetWorkshopLicenceDetailsDebug, ex);
            }
        }

        /// <summary>
        /// Wired to the label's Click event in InitializeComponent, so the label works as a link.
        /// </summary>
        private void installNewLicenceLbl_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    FileInfo info = new FileInfo(openFileDialog.FileName);
                    FileInfo exeInfo = new FileInfo(Assembly.GetEntryAssembly().Location); 
                    // The target is always licence.lic in the entry assembly's folder, whatever
                    // name the picked file had.
                    string destFileName = exeInfo.Directory.FullName + "\\licence.lic";

                    // Starts as Yes so a missing target is copied without asking; only an existing
                    // target brings up the overwrite prompt.
                    DialogResult res = DialogResult.Yes;
                    if (File.Exists(destFileName) == true)
                    {
                        res = MessageBox.Show(Resources.DoYouWantToOverwriteExistingLicenceFile,
                            "Overwrite File?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }

                    // The copy is skipped when the user answers No, or when the picked file
                    // already is the target, which avoids copying a file onto itself.
                    if (res == DialogResult.Yes && info.FullName != destFileName)
                    {
                        info.CopyTo(destFileName, true);
                    }

                    // The list is reloaded and the restart notice shown even when no copy took
                    // place. LoadLicenceInfo reads its path from the setting, not from
                    // destFileName.
                    LoadLicenceInfo();
                    MessageBox.Show(Resources.WorkshopNeedsToBeRestartedForLicenceFileToTakeEffect, 
                        "Licence Installed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new LicenceFileException(Resources.CouldNotInstallLicenceFile, 
                    Resources.CouldNotInstallLicenceFileDebug, ex));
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewLicenceDetails));
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.OKBtn = new System.Windows.Forms.Button();
            this.mainGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.installNewLicenceLbl = new System.Windows.Forms.Label();
            this.licenceListBox = new System.Windows.Forms.ListBox();
            this.currentlyInstalledLicencesLbl = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.backgroundGradientPanel.SuspendLayout();
            this.mainGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.backgroundGradientPanel.Controls.Add(this.OKBtn);
            this.backgroundGradientPanel.Controls.Add(this.mainGradientPanel);
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(479, 201);
            this.backgroundGradientPanel.TabIndex = 2;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(385, 170);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(80, 22);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // mainGradientPanel
            // 
            this.mainGradientPanel.Angle = 90;
            this.mainGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.mainGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.mainGradientPanel.Controls.Add(this.installNewLicenceLbl);
            this.mainGradientPanel.Controls.Add(this.licenceListBox);
            this.mainGradientPanel.Controls.Add(this.currentlyInstalledLicencesLbl);
            this.mainGradientPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mainGradientPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.mainGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.mainGradientPanel.Location = new System.Drawing.Point(13, 12);
            this.mainGradientPanel.Name = "mainGradientPanel";
            this.mainGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.mainGradientPanel.Size = new System.Drawing.Size(452, 152);
            this.mainGradientPanel.TabIndex = 2;
            // 
            // installNewLicenceLbl
            // 
            this.installNewLicenceLbl.AutoSize = true;
            this.installNewLicenceLbl.BackColor = System.Drawing.Color.Transparent;
            this.installNewLicenceLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.installNewLicenceLbl.Location = new System.Drawing.Point(10, 125);
            this.installNewLicenceLbl.Name = "installNewLicenceLbl";
            this.installNewLicenceLbl.Size = new System.Drawing.Size(117, 13);
            this.installNewLicenceLbl.TabIndex = 3;
            this.installNewLicenceLbl.Text = "Install New Licence File";
            this.installNewLicenceLbl.Click += new System.EventHandler(this.installNewLicenceLbl_Click);
            // 
            // licenceListBox
            // 
            this.licenceListBox.FormattingEnabled = true;
            this.licenceListBox.Location = new System.Drawing.Point(13, 27);
            this.licenceListBox.Name = "licenceListBox";
            this.licenceListBox.Size = new System.Drawing.Size(424, 95);
            this.licenceListBox.TabIndex = 2;
            // 
            // currentlyInstalledLicencesLbl
            // 
            this.currentlyInstalledLicencesLbl.AutoSize = true;
            this.currentlyInstalledLicencesLbl.BackColor = System.Drawing.Color.Transparent;
            this.currentlyInstalledLicencesLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentlyInstalledLicencesLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.currentlyInstalledLicencesLbl.Location = new System.Drawing.Point(10, 10);
            this.currentlyInstalledLicencesLbl.Name = "currentlyInstalledLicencesLbl";
            this.currentlyInstalledLicencesLbl.Size = new System.Drawing.Size(143, 13);
            this.currentlyInstalledLicencesLbl.TabIndex = 1;
            this.currentlyInstalledLicencesLbl.Text = "Currently Installed Licences:";
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "lic";
            this.openFileDialog.FileName = "licence.lic";
            this.openFileDialog.Filter = "Licence Files|*.lic";
            this.openFileDialog.Title = "Open Licence File";
            // 
            // ViewLicenceDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 198);
            this.Controls.Add(this.backgroundGradientPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(485, 232);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(485, 232);
            this.Name = "ViewLicenceDetails";
            this.Text = "Selralia Workshop.Net Licence Details";
            this.backgroundGradientPanel.ResumeLayout(false);
            this.mainGradientPanel.ResumeLayout(false);
            this.mainGradientPanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

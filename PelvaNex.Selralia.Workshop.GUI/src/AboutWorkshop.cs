/*
 * Builds the about dialog, which shows a picture, the Workshop version taken from this assembly
 * and the kernel version asked from the Selralia session. A failed kernel query is reported
 * through ExceptionManager and recovered, so the dialog still opens with that label empty.
 */
using System;
using System.Windows.Forms;

using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Properties;
using PelvaNex.Selralia.PK_.Unsafe;

namespace PelvaNex.Selralia.Workshop.GUI
{
    /// <summary>
    /// The about box: the Workshop picture, the Workshop version and the version of the Selralia
    /// kernel it runs on.
    /// </summary>
    public class AboutWorkshop : Form
    {
        private System.ComponentModel.IContainer components = null;

        PictureBox aboutPictureBox;
        Label workshopVersionLbl;
        Label selraliaVersionLbl;
        Button OKBtn;

        /// <summary>
        /// A failure to get the kernel version is reported and recovered, so the box still shows.
        /// </summary>
        public AboutWorkshop()
        {
            InitializeComponent();

            // The version is the one stamped on the assembly that holds AboutWorkshop.
            workshopVersionLbl.Text = "Selralia Workshop.Net " + typeof(AboutWorkshop).Assembly.GetName().Version.ToString();
            // The failure is raised and recovered rather than thrown, so the constructor finishes
            // and the kernel label stays blank.
            try
            {
                selraliaVersionLbl.Text = "Selralia kernel " + GetSelraliaVersion();
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new MainGUIException(Resources.CouldNotGetSelraliaVersion,
                    Resources.CouldNotGetSelraliaVersionDebug, ex));
            }
        }

        /// <summary>
        /// Asks the kernel for its version.
        /// </summary>
        /// <returns>The version as major.minor.build.</returns>
        private unsafe string GetSelraliaVersion()
        {
            SESSION.kernel_version_t version;
            // The kernel fills the struct through the pointer, and any code other than no_errors
            // throws with the error's name appended to the debug text.
            ERROR.code_t error = SESSION.ask_kernel_version(&version);
            if (error != ERROR.code_t.no_errors)
            {
                throw new MainGUIException(Resources.CouldNotGetSelraliaVersion,
                    Resources.CouldNotGetSelraliaVersionDebug + " " + error.ToString());
            }
            // A kernel reporting major 3, minor 1, build 200 gives "3.1.200".
            return version.major_version + "." + version.minor_version + "." + version.build;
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

        /// <summary>
        /// OK has no click handler: its DialogResult of OK, together with being both Accept and
        /// Cancel button, closes the dialog on click, Enter or Escape when it is shown with
        /// ShowDialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.aboutPictureBox = new System.Windows.Forms.PictureBox();
            this.workshopVersionLbl = new System.Windows.Forms.Label();
            this.selraliaVersionLbl = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.aboutPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // aboutPictureBox
            // 
            this.aboutPictureBox.Image = Resources.AboutBox;
            this.aboutPictureBox.Location = new System.Drawing.Point(12, 12);
            this.aboutPictureBox.Name = "aboutPictureBox";
            this.aboutPictureBox.Size = new System.Drawing.Size(360, 160);
            this.aboutPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.aboutPictureBox.TabIndex = 0;
            this.aboutPictureBox.TabStop = false;
            // 
            // workshopVersionLbl
            // 
            this.workshopVersionLbl.AutoSize = true;
            this.workshopVersionLbl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.workshopVersionLbl.Location = new System.Drawing.Point(12, 182);
            this.workshopVersionLbl.Name = "workshopVersionLbl";
            this.workshopVersionLbl.Size = new System.Drawing.Size(0, 13);
            this.workshopVersionLbl.TabIndex = 1;
            // 
            // selraliaVersionLbl
            // 
            this.selraliaVersionLbl.AutoSize = true;
            this.selraliaVersionLbl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.selraliaVersionLbl.Location = new System.Drawing.Point(12, 202);
            this.selraliaVersionLbl.Name = "selraliaVersionLbl";
            this.selraliaVersionLbl.Size = new System.Drawing.Size(0, 13);
            this.selraliaVersionLbl.TabIndex = 2;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(292, 226);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(80, 22);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // AboutWorkshop
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.OKBtn;
            this.ClientSize = new System.Drawing.Size(384, 260);
            this.Controls.Add(this.aboutPictureBox);
            this.Controls.Add(this.workshopVersionLbl);
            this.Controls.Add(this.selraliaVersionLbl);
            this.Controls.Add(this.OKBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Resources.Workshop;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutWorkshop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About Selralia Workshop.Net";
            ((System.ComponentModel.ISupportInitialize)(this.aboutPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

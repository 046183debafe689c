/*
 * Sidebar control that lets the user pick a body type and opens a CreateBody form for it, holding
 * at most one such form at a time in m_frmCreateBody. The Create button and every change of the
 * combo's text both go through createBodyCreationForm, which closes a live form before showing a
 * new one built from the selected text. When the control becomes visible again, an open, enabled
 * form is closed. Ticking the existing-window box sends its state out as the SetExistingWindow
 * plugin event, so the handler of that event keeps the flag, not this control. Failures in the
 * constructor, in showing the form and in the checkbox handler are wrapped in
 * BodyCreationException and passed to ExceptionManager.RaiseAndRecover.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Workshop.BodyCreation.Properties;
using PelvaNex.Selralia.Workshop.BodyCreation.Exceptions;


#endregion

namespace PelvaNex.Selralia.Workshop.BodyCreation
{
    public class CreationCtrl : UserControl
    {
        #region Data

        /// <summary>
        /// The creation form this control owns. It is null until the first creation, and is also
        /// checked with IsDisposed because a form the user has closed is still referenced here.
        /// </summary>
        private Form m_frmCreateBody = null;

        private System.ComponentModel.IContainer components = null;
        private GradientPanel gradientPanel1;
        private GradientLabel gradientLabel1;
        private ComboBox bodyTypeCombo;
        private Button createBodyButton;
        private CheckBox existingWinCheck;
        private Label label1;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CreationCtrl()
        {
            try
            {
                InitializeComponent();

                // Transparent support must be turned on before BackColor is set to
                // Color.Transparent, since WinForms rejects a transparent back colour on a control
                // without this style.
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);  
                this.BackColor = Color.Transparent;   
            }
            catch (Exception exception)
            {
                // Only the original exception's message is kept, as the detail text. The exception
                // object is not attached as the inner exception.
                ExceptionManager.RaiseAndRecover(new BodyCreationException(Properties.Resources.SideBarFailure, exception.Message));
            }
        }
        #endregion

        #region Private Methods

        private Form CreateFormOfType(string bodyType)
        {
            try
            {
                Form createForm = null;

                // The combo is a DropDownList, so the text passed here is "Block", "Sphere", or
                // empty when nothing is selected yet.
                createForm = new CreateBody(bodyType);

                return createForm;
            }
            catch (Exception exception)
            {
                // The wrapper is rethrown to createBodyCreationForm, which catches it and reports
                // DisplayFormFailure with this wrapper's message as the detail.
                throw new BodyCreationException(Properties.Resources.FormCreationFailure, exception.Message);
            }
        }

        private void createBodyCreationForm()
        {
            try
            {
                if ((m_frmCreateBody == null) ||
                    (m_frmCreateBody.IsDisposed))
                {
                    m_frmCreateBody = CreateFormOfType(this.bodyTypeCombo.Text);

                    m_frmCreateBody.Show();
                }
                else
                {
                    // Closing first keeps only one form open. For example, switching from Block to
                    // Sphere closes the Block form and opens a Sphere form.
                    m_frmCreateBody.Close();
                    m_frmCreateBody = CreateFormOfType(this.bodyTypeCombo.Text);
                    m_frmCreateBody.Show();
                }
            }
            catch (Exception exception)
            {
                ExceptionManager.RaiseAndRecover(new BodyCreationException(Properties.Resources.DisplayFormFailure, exception.Message));
            }
        }

        #endregion

        #region Private Events

        private void createBodyButton_Click(object sender, EventArgs e)
        {
            createBodyCreationForm();
        }

        private void CreationCtrl_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // The form is closed only if it is both enabled and visible. A hidden or disabled
                // form is left alone.
                if (this.Visible &&
                    (m_frmCreateBody != null) &&
                    m_frmCreateBody.Enabled && m_frmCreateBody.Visible)
                {
                    m_frmCreateBody.Close();

                }
            }
            catch (Exception exception)
            {
                throw new BodyCreationException(Properties.Resources.FormClosureFailure, exception.Message);
            }
        }

        /// <summary>
        /// Change if we  will create the new in an existing window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void existingWinCheck_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The event is sent synchronously, so the stored flag is updated before this
                // returns. The returned result is not checked.
                PluginManager.SendSynchronousEvent(new PluginEvent("SetExistingWindow", new PluginEventArgument(this.existingWinCheck.Checked)));
            }
            catch (Exception exception)
            {
                ExceptionManager.RaiseAndRecover(new BodyCreationException(Properties.Resources.ExistingWindowControlFailure, exception.Message));
            }
        }


        private void bodyTypeCombo_TextChanged(object sender, EventArgs e)
        {
            // Every text change opens a form, so picking a type in the combo shows its form
            // without pressing Create.
            createBodyCreationForm();
        }


        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null if the designer has added components. The child controls
            // are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a gradient panel holding the title, the label, a combo limited to Block and
        /// Sphere, the checkbox and the button, and wires the Click, CheckedChanged, TextChanged
        /// and VisibleChanged handlers. Layout is suspended during setup and resumed once at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            this.gradientPanel1 = new GradientPanel();
            this.createBodyButton = new Button();
            this.existingWinCheck = new CheckBox();
            this.label1 = new Label();
            this.bodyTypeCombo = new ComboBox();
            this.gradientLabel1 = new GradientLabel();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Angle = 0F;
            this.gradientPanel1.Color1 = Color.FromArgb(221, 236, 254);
            this.gradientPanel1.Color2 = Color.FromArgb(186, 208, 241);
            this.gradientPanel1.Controls.Add(this.createBodyButton);
            this.gradientPanel1.Controls.Add(this.existingWinCheck);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.bodyTypeCombo);
            this.gradientPanel1.Controls.Add(this.gradientLabel1);
            this.gradientPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gradientPanel1.GradientStyle = GradientType.Linear;
            this.gradientPanel1.Location = new Point(1, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.RadialCentre = new Point(0, 0);
            this.gradientPanel1.Size = new Size(196, 180);
            this.gradientPanel1.TabIndex = 0;
            // 
            // createBodyButton
            // 
            this.createBodyButton.Location = new Point(100, 125);
            this.createBodyButton.Name = "createBodyButton";
            this.createBodyButton.Size = new Size(92, 36);
            this.createBodyButton.TabIndex = 4;
            this.createBodyButton.Text = "Create";
            this.createBodyButton.UseVisualStyleBackColor = true;
            this.createBodyButton.Click += new EventHandler(this.createBodyButton_Click);
            // 
            // existingWinCheck
            // 
            this.existingWinCheck.AutoSize = true;
            this.existingWinCheck.BackColor = Color.Transparent;
            this.existingWinCheck.Location = new Point(7, 91);
            this.existingWinCheck.Name = "existingWinCheck";
            this.existingWinCheck.Size = new Size(153, 17);
            this.existingWinCheck.TabIndex = 3;
            this.existingWinCheck.Text = "Create In Existing Window";
            this.existingWinCheck.UseVisualStyleBackColor = false;
            this.existingWinCheck.CheckedChanged += new EventHandler(this.existingWinCheck_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(4, 48);
            this.label1.Name = "label1";
            this.label1.Size = new Size(58, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Body Type";
            // 
            // bodyTypeCombo
            // 
            this.bodyTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bodyTypeCombo.FormattingEnabled = true;
            this.bodyTypeCombo.Items.AddRange(new object[] {
            "Block",
            "Sphere"});
            this.bodyTypeCombo.Location = new Point(33, 64);
            this.bodyTypeCombo.Name = "bodyTypeCombo";
            this.bodyTypeCombo.Size = new Size(160, 21);
            this.bodyTypeCombo.TabIndex = 1;
            this.bodyTypeCombo.TextChanged += new EventHandler(this.bodyTypeCombo_TextChanged);
            // 
            // gradientLabel1
            // 
            this.gradientLabel1.Angle = 0F;
            this.gradientLabel1.BackColor = Color.Transparent;
            this.gradientLabel1.Color1 = Color.FromArgb(194, 217, 248);
            this.gradientLabel1.Color2 = Color.FromArgb(102, 144, 224);
            this.gradientLabel1.Font = new Font("Tahoma", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gradientLabel1.GradientStyle = GradientType.Linear;
            this.gradientLabel1.Location = new Point(3, 12);
            this.gradientLabel1.Name = "gradientLabel1";
            this.gradientLabel1.RadialCentre = new Point(0, 0);
            this.gradientLabel1.RoundedCorners = null;
            this.gradientLabel1.Size = new Size(193, 25);
            this.gradientLabel1.TabIndex = 0;
            this.gradientLabel1.Text = "Body Creation";
            this.gradientLabel1.UseRoundedCorners = false;
            // 
            // CreationCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.Name = "CreationCtrl";
            this.Size = new Size(198, 180);
            this.VisibleChanged += new EventHandler(this.CreationCtrl_VisibleChanged);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

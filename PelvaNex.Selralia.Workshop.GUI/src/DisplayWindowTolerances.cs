/*
 * Shows nine rendering tolerance values as editable text and reads them back as numbers. The
 * constructor writes each value of a RenderingTolerances into its own text box. GetTolerances
 * parses every box back into a new RenderingTolerances. OK and Cancel set the form's DialogResult,
 * so a caller can show it modally and read the values after OK. MinimumSize equals MaximumSize,
 * and maximize and minimize are off, so the window has one fixed size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;

using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;


namespace PelvaNex.Selralia.Workshop.GUI {
    public class DisplayWindowTolerances : Form {
        #region Class Variables
        #region Components
        private IContainer components;
        #endregion
        #region Buttons
        private Button OKBtn;
        private Button cancelBtn;
        #endregion
        #region Panels
        private GradientPanel backgroundGradientPanel;
        private GradientPanel mainGradientPanel;
        #endregion
        #region Labels
        private Label curveChordAngleLbl;
        private Label curveChordToleranceLbl;
        private Label surfacePlaneToleranceLbl;
        private Label surfacePlaneAngleLbl;
        private Label facetPlaneToleranceLbl;
        private Label facetPlaneAngleLbl;
        private Label minFacetWidthLbl;
        private Label maxFacetWidthLbl;
        private Label curveChordMaxLbl;
        /// <summary>
        /// This label only tells the user that a redraw is needed; nothing in this form redraws the
        /// view.
        /// </summary>
        private GradientLabel mustRedrawToTakeEffectLbl;
        #endregion
        #region TextBoxes
        /// <summary>
        /// Inside mainGradientPanel the text boxes take odd TabIndex values 1 to 17, which follow
        /// their on-screen order from top to bottom.
        /// </summary>
        private TextBox curveChordAngleTxt;
        private TextBox curveChordToleranceTxt;
        private TextBox surfacePlaneToleranceTxt;
        private TextBox minFacetWidthTxt;
        private TextBox maxFacetWidthTxt;
        private TextBox curveChordMaxTxt;
        private TextBox facetPlaneAngleTxt;
        private TextBox facetPlaneToleranceTxt;
        private TextBox surfacePlaneAngleTxt;
        #endregion
        #endregion
        #region Constructors
        public DisplayWindowTolerances(RenderingTolerances tolerances) {
            // InitializeComponent must run first because it creates the text boxes; assigning Text
            // before it would hit null fields.
            InitializeComponent();
            // A null tolerances argument throws NullReferenceException here. ToString and
            // double.Parse both use the current culture, so values round-trip while the culture
            // stays the same.
            this.curveChordToleranceTxt.Text = tolerances.CurveChordTolerance.ToString();
            this.curveChordAngleTxt.Text = tolerances.CurveChordAng.ToString();
            this.curveChordMaxTxt.Text = tolerances.CurveChordMax.ToString();
            this.surfacePlaneToleranceTxt.Text = tolerances.SurfacePlaneTolerance.ToString();
            this.surfacePlaneAngleTxt.Text = tolerances.SurfacePlaneAng.ToString();
            this.facetPlaneToleranceTxt.Text = tolerances.FacetPlaneTolerance.ToString();
            this.facetPlaneAngleTxt.Text = tolerances.FacetPlaneAng.ToString();
            this.maxFacetWidthTxt.Text = tolerances.MaxFacetWidth.ToString();
            this.minFacetWidthTxt.Text = tolerances.MinFacetWidth.ToString();
        }
        #endregion
        #region Accessors
        /// <summary>
        /// Returns the tolerances currently in the input fields.
        /// </summary>
        /// <returns></returns>
        public RenderingTolerances GetTolerances() {
            try {
                // Either all nine fields parse or nothing is returned, so a caller never gets a
                // half-filled object. For example, "0.5" becomes 0.5, while an empty or
                // non-numeric box makes double.Parse throw.
                return new RenderingTolerances() {
                    CurveChordTolerance = double.Parse(this.curveChordToleranceTxt.Text),
                    CurveChordAng = double.Parse(this.curveChordAngleTxt.Text),
                    CurveChordMax = double.Parse(this.curveChordMaxTxt.Text),
                    SurfacePlaneTolerance = double.Parse(this.surfacePlaneToleranceTxt.Text),
                    SurfacePlaneAng = double.Parse(this.surfacePlaneAngleTxt.Text),
                    FacetPlaneTolerance = double.Parse(this.facetPlaneToleranceTxt.Text),
                    FacetPlaneAng = double.Parse(this.facetPlaneAngleTxt.Text),
                    MaxFacetWidth = double.Parse(this.maxFacetWidthTxt.Text),
                    MinFacetWidth = double.Parse(this.minFacetWidthTxt.Text)
                };
            }
            catch (Exception e) {
                // Every failure in the block is rethrown as ToleranceException with a user
                // message, debug detail and the original exception as inner exception.
                throw new ToleranceException(Properties.Resources.CouldNotGetDisplayWindowTolerancesValues,
                    Properties.Resources.CouldNotGetDisplayWindowTolerancesValuesDebug, e);
            }
        }
        #endregion
        #region Methods
        #region Designer
        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing) {
            // disposing is true only on an explicit Dispose call, so the components container is
            // touched only then.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            // The base call runs in both branches and releases the form's own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayWindowTolerances));
            this.OKBtn = new System.Windows.Forms.Button();
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.mustRedrawToTakeEffectLbl = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous.GradientLabel();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.mainGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.minFacetWidthTxt = new System.Windows.Forms.TextBox();
            this.minFacetWidthLbl = new System.Windows.Forms.Label();
            this.maxFacetWidthTxt = new System.Windows.Forms.TextBox();
            this.maxFacetWidthLbl = new System.Windows.Forms.Label();
            this.curveChordMaxTxt = new System.Windows.Forms.TextBox();
            this.curveChordMaxLbl = new System.Windows.Forms.Label();
            this.facetPlaneAngleTxt = new System.Windows.Forms.TextBox();
            this.facetPlaneAngleLbl = new System.Windows.Forms.Label();
            this.facetPlaneToleranceTxt = new System.Windows.Forms.TextBox();
            this.facetPlaneToleranceLbl = new System.Windows.Forms.Label();
            this.surfacePlaneAngleTxt = new System.Windows.Forms.TextBox();
            this.surfacePlaneAngleLbl = new System.Windows.Forms.Label();
            this.surfacePlaneToleranceTxt = new System.Windows.Forms.TextBox();
            this.surfacePlaneToleranceLbl = new System.Windows.Forms.Label();
            this.curveChordAngleTxt = new System.Windows.Forms.TextBox();
            this.curveChordAngleLbl = new System.Windows.Forms.Label();
            this.curveChordToleranceTxt = new System.Windows.Forms.TextBox();
            this.curveChordToleranceLbl = new System.Windows.Forms.Label();
            this.backgroundGradientPanel.SuspendLayout();
            this.mainGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(385, 275);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(80, 22);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90F;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.backgroundGradientPanel.Controls.Add(this.mustRedrawToTakeEffectLbl);
            this.backgroundGradientPanel.Controls.Add(this.cancelBtn);
            this.backgroundGradientPanel.Controls.Add(this.OKBtn);
            this.backgroundGradientPanel.Controls.Add(this.mainGradientPanel);
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(479, 309);
            this.backgroundGradientPanel.TabIndex = 3;
            // 
            // mustRedrawToTakeEffectLbl
            // 
            this.mustRedrawToTakeEffectLbl.Angle = 90F;
            this.mustRedrawToTakeEffectLbl.BackColor = System.Drawing.Color.Transparent;
            this.mustRedrawToTakeEffectLbl.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.mustRedrawToTakeEffectLbl.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.mustRedrawToTakeEffectLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mustRedrawToTakeEffectLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.mustRedrawToTakeEffectLbl.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.mustRedrawToTakeEffectLbl.Location = new System.Drawing.Point(13, 269);
            this.mustRedrawToTakeEffectLbl.Name = "mustRedrawToTakeEffectLbl";
            this.mustRedrawToTakeEffectLbl.RadialCentre = new System.Drawing.Point(0, 0);
            this.mustRedrawToTakeEffectLbl.RoundedCorners = null;
            this.mustRedrawToTakeEffectLbl.Size = new System.Drawing.Size(286, 28);
            this.mustRedrawToTakeEffectLbl.TabIndex = 5;
            this.mustRedrawToTakeEffectLbl.Text = "Note: Tolerance changes will not take effect until you redraw the current view.";
            this.mustRedrawToTakeEffectLbl.UseRoundedCorners = false;
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(305, 274);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // mainGradientPanel
            // 
            this.mainGradientPanel.Angle = 90F;
            this.mainGradientPanel.BackColor = System.Drawing.Color.Transparent;
            this.mainGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.mainGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.mainGradientPanel.Controls.Add(this.minFacetWidthTxt);
            this.mainGradientPanel.Controls.Add(this.minFacetWidthLbl);
            this.mainGradientPanel.Controls.Add(this.maxFacetWidthTxt);
            this.mainGradientPanel.Controls.Add(this.maxFacetWidthLbl);
            this.mainGradientPanel.Controls.Add(this.curveChordMaxTxt);
            this.mainGradientPanel.Controls.Add(this.curveChordMaxLbl);
            this.mainGradientPanel.Controls.Add(this.facetPlaneAngleTxt);
            this.mainGradientPanel.Controls.Add(this.facetPlaneAngleLbl);
            this.mainGradientPanel.Controls.Add(this.facetPlaneToleranceTxt);
            this.mainGradientPanel.Controls.Add(this.facetPlaneToleranceLbl);
            this.mainGradientPanel.Controls.Add(this.surfacePlaneAngleTxt);
            this.mainGradientPanel.Controls.Add(this.surfacePlaneAngleLbl);
            this.mainGradientPanel.Controls.Add(this.surfacePlaneToleranceTxt);
            this.mainGradientPanel.Controls.Add(this.surfacePlaneToleranceLbl);
            this.mainGradientPanel.Controls.Add(this.curveChordAngleTxt);
            this.mainGradientPanel.Controls.Add(this.curveChordAngleLbl);
            this.mainGradientPanel.Controls.Add(this.curveChordToleranceTxt);
            this.mainGradientPanel.Controls.Add(this.curveChordToleranceLbl);
            this.mainGradientPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mainGradientPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.mainGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.mainGradientPanel.Location = new System.Drawing.Point(13, 12);
            this.mainGradientPanel.Name = "mainGradientPanel";
            this.mainGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.mainGradientPanel.Size = new System.Drawing.Size(452, 251);
            this.mainGradientPanel.TabIndex = 2;
            // 
            // minFacetWidthTxt
            // 
            this.minFacetWidthTxt.Location = new System.Drawing.Point(136, 223);
            this.minFacetWidthTxt.Name = "minFacetWidthTxt";
            this.minFacetWidthTxt.Size = new System.Drawing.Size(313, 21);
            this.minFacetWidthTxt.TabIndex = 17;
            // 
            // minFacetWidthLbl
            // 
            this.minFacetWidthLbl.AutoSize = true;
            this.minFacetWidthLbl.Location = new System.Drawing.Point(3, 226);
            this.minFacetWidthLbl.Name = "minFacetWidthLbl";
            this.minFacetWidthLbl.Size = new System.Drawing.Size(88, 13);
            this.minFacetWidthLbl.TabIndex = 16;
            this.minFacetWidthLbl.Text = "Min Facet Width:";
            // 
            // maxFacetWidthTxt
            // 
            this.maxFacetWidthTxt.Location = new System.Drawing.Point(136, 196);
            this.maxFacetWidthTxt.Name = "maxFacetWidthTxt";
            this.maxFacetWidthTxt.Size = new System.Drawing.Size(313, 21);
            this.maxFacetWidthTxt.TabIndex = 15;
            // 
            // maxFacetWidthLbl
            // 
            this.maxFacetWidthLbl.AutoSize = true;
            this.maxFacetWidthLbl.Location = new System.Drawing.Point(3, 199);
            this.maxFacetWidthLbl.Name = "maxFacetWidthLbl";
            this.maxFacetWidthLbl.Size = new System.Drawing.Size(92, 13);
            this.maxFacetWidthLbl.TabIndex = 14;
            this.maxFacetWidthLbl.Text = "Max Facet Width:";
            // 
            // curveChordMaxTxt
            // 
            this.curveChordMaxTxt.Location = new System.Drawing.Point(136, 61);
            this.curveChordMaxTxt.Name = "curveChordMaxTxt";
            this.curveChordMaxTxt.Size = new System.Drawing.Size(313, 21);
            this.curveChordMaxTxt.TabIndex = 13;
            // 
            // curveChordMaxLbl
            // 
            this.curveChordMaxLbl.AutoSize = true;
            this.curveChordMaxLbl.BackColor = System.Drawing.Color.Transparent;
            this.curveChordMaxLbl.Location = new System.Drawing.Point(3, 64);
            this.curveChordMaxLbl.Name = "curveChordMaxLbl";
            this.curveChordMaxLbl.Size = new System.Drawing.Size(95, 13);
            this.curveChordMaxLbl.TabIndex = 12;
            this.curveChordMaxLbl.Text = "Curve Chord Max:";
            // 
            // facetPlaneAngleTxt
            // 
            this.facetPlaneAngleTxt.Location = new System.Drawing.Point(136, 169);
            this.facetPlaneAngleTxt.Name = "facetPlaneAngleTxt";
            this.facetPlaneAngleTxt.Size = new System.Drawing.Size(313, 21);
            this.facetPlaneAngleTxt.TabIndex = 11;
            // 
            // facetPlaneAngleLbl
            // 
            this.facetPlaneAngleLbl.AutoSize = true;
            this.facetPlaneAngleLbl.BackColor = System.Drawing.Color.Transparent;
            this.facetPlaneAngleLbl.Location = new System.Drawing.Point(3, 172);
            this.facetPlaneAngleLbl.Name = "facetPlaneAngleLbl";
            this.facetPlaneAngleLbl.Size = new System.Drawing.Size(97, 13);
            this.facetPlaneAngleLbl.TabIndex = 10;
            this.facetPlaneAngleLbl.Text = "Facet Plane Angle:";
            // 
            // facetPlaneToleranceTxt
            // 
            this.facetPlaneToleranceTxt.Location = new System.Drawing.Point(136, 142);
            this.facetPlaneToleranceTxt.Name = "facetPlaneToleranceTxt";
            this.facetPlaneToleranceTxt.Size = new System.Drawing.Size(313, 21);
            this.facetPlaneToleranceTxt.TabIndex = 9;
            // 
            // facetPlaneToleranceLbl
            // 
            this.facetPlaneToleranceLbl.AutoSize = true;
            this.facetPlaneToleranceLbl.BackColor = System.Drawing.Color.Transparent;
            this.facetPlaneToleranceLbl.Location = new System.Drawing.Point(3, 145);
            this.facetPlaneToleranceLbl.Name = "facetPlaneToleranceLbl";
            this.facetPlaneToleranceLbl.Size = new System.Drawing.Size(117, 13);
            this.facetPlaneToleranceLbl.TabIndex = 8;
            this.facetPlaneToleranceLbl.Text = "Facet Plane Tolerance:";
            // 
            // surfacePlaneAngleTxt
            // 
            this.surfacePlaneAngleTxt.Location = new System.Drawing.Point(136, 115);
            this.surfacePlaneAngleTxt.Name = "surfacePlaneAngleTxt";
            this.surfacePlaneAngleTxt.Size = new System.Drawing.Size(313, 21);
            this.surfacePlaneAngleTxt.TabIndex = 7;
            // 
            // surfacePlaneAngleLbl
            // 
            this.surfacePlaneAngleLbl.AutoSize = true;
            this.surfacePlaneAngleLbl.BackColor = System.Drawing.Color.Transparent;
            this.surfacePlaneAngleLbl.Location = new System.Drawing.Point(3, 118);
            this.surfacePlaneAngleLbl.Name = "surfacePlaneAngleLbl";
            this.surfacePlaneAngleLbl.Size = new System.Drawing.Size(107, 13);
            this.surfacePlaneAngleLbl.TabIndex = 6;
            this.surfacePlaneAngleLbl.Text = "Surface Plane Angle:";
            // 
            // surfacePlaneToleranceTxt
            // 
            this.surfacePlaneToleranceTxt.Location = new System.Drawing.Point(136, 88);
            this.surfacePlaneToleranceTxt.Name = "surfacePlaneToleranceTxt";
            this.surfacePlaneToleranceTxt.Size = new System.Drawing.Size(313, 21);
            this.surfacePlaneToleranceTxt.TabIndex = 5;
            // 
            // surfacePlaneToleranceLbl
            // 
            this.surfacePlaneToleranceLbl.AutoSize = true;
            this.surfacePlaneToleranceLbl.BackColor = System.Drawing.Color.Transparent;
            this.surfacePlaneToleranceLbl.Location = new System.Drawing.Point(3, 91);
            this.surfacePlaneToleranceLbl.Name = "surfacePlaneToleranceLbl";
            this.surfacePlaneToleranceLbl.Size = new System.Drawing.Size(127, 13);
            this.surfacePlaneToleranceLbl.TabIndex = 4;
            this.surfacePlaneToleranceLbl.Text = "Surface Plane Tolerance:";
            // 
            // curveChordAngleTxt
            // 
            this.curveChordAngleTxt.Location = new System.Drawing.Point(136, 34);
            this.curveChordAngleTxt.Name = "curveChordAngleTxt";
            this.curveChordAngleTxt.Size = new System.Drawing.Size(313, 21);
            this.curveChordAngleTxt.TabIndex = 3;
            // 
            // curveChordAngleLbl
            // 
            this.curveChordAngleLbl.AutoSize = true;
            this.curveChordAngleLbl.BackColor = System.Drawing.Color.Transparent;
            this.curveChordAngleLbl.Location = new System.Drawing.Point(3, 37);
            this.curveChordAngleLbl.Name = "curveChordAngleLbl";
            this.curveChordAngleLbl.Size = new System.Drawing.Size(102, 13);
            this.curveChordAngleLbl.TabIndex = 2;
            this.curveChordAngleLbl.Text = "Curve Chord Angle:";
            // 
            // curveChordToleranceTxt
            // 
            this.curveChordToleranceTxt.Location = new System.Drawing.Point(136, 7);
            this.curveChordToleranceTxt.Name = "curveChordToleranceTxt";
            this.curveChordToleranceTxt.Size = new System.Drawing.Size(313, 21);
            this.curveChordToleranceTxt.TabIndex = 1;
            // 
            // curveChordToleranceLbl
            // 
            this.curveChordToleranceLbl.AutoSize = true;
            this.curveChordToleranceLbl.BackColor = System.Drawing.Color.Transparent;
            this.curveChordToleranceLbl.Location = new System.Drawing.Point(3, 10);
            this.curveChordToleranceLbl.Name = "curveChordToleranceLbl";
            this.curveChordToleranceLbl.Size = new System.Drawing.Size(122, 13);
            this.curveChordToleranceLbl.TabIndex = 0;
            this.curveChordToleranceLbl.Text = "Curve Chord Tolerance:";
            // 
            // DisplayWindowTolerances
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 308);
            this.Controls.Add(this.backgroundGradientPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(486, 342);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(486, 342);
            this.Name = "DisplayWindowTolerances";
            this.Text = "Display Window Tolerances";
            this.backgroundGradientPanel.ResumeLayout(false);
            this.mainGradientPanel.ResumeLayout(false);
            this.mainGradientPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #region Helpers
        #endregion
        #endregion
    }
}

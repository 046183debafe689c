/*
 * Keeps the chosen test settings in private fields that outlive each showing of the dialog, and
 * exposes them through read-only properties for the caller to read afterwards. Load copies the
 * fields into the controls, OK copies the controls back into the fields and closes, and Cancel
 * closes without copying. A cancelled edit is therefore undone the next time the dialog opens. The
 * All Tests check box enables or disables the whole group of single test check boxes through its
 * CheckedChanged handler.
 */
using System;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Workshop.Analyse.Exceptions;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    /// <summary>
    /// The body compare options dialog: which tests the comparison runs and how many local
    /// differences it reports. The values are kept when OK is pressed; Cancel shows the kept values
    /// again the next time the dialog opens.
    /// </summary>
    public class BodyCompareOptions : Form
    {
        #region Private Fields

        /// <summary>
        /// Starts at 10, which matches the initial value of the control and lies inside its range
        /// of 1 to 10000; after that it is only ever read from that control.
        /// </summary>
        private int m_MaxDifferences = 10;
        private bool m_AllTests = true;
        private bool m_AccurateDeviationTests = true;
        private bool m_ClassTests = true;
        private bool m_MissingEntityTests = true;
        private bool m_NonMatchedPairsTests = true;
        private bool m_NumericTests = true;
        private bool m_SenseTests = true;
        private bool m_TolerantDeviationTests = true;
        private bool m_ToleranceTests = true;

        #endregion

        #region Constructor

        public BodyCompareOptions()
        {
            InitializeComponent();

            // Stretches the panel from its fixed design size to the current outer size of the
            // form, so the gradient covers the whole dialog.
            backgroundGradientPanel.Left = 0;
            backgroundGradientPanel.Top = 0;
            backgroundGradientPanel.Width = Width;
            backgroundGradientPanel.Height = Height;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The most differences a local comparison reports.
        /// </summary>
        public int MaxDifferences { get { return m_MaxDifferences; } }

        /// <summary>
        /// When true every test is run, whatever the single tests say.
        /// </summary>
        public bool AllTests { get { return m_AllTests; } }

        public bool AccurateDeviationTests { get { return m_AccurateDeviationTests; } }

        public bool ClassTests { get { return m_ClassTests; } }

        public bool MissingEntityTests { get { return m_MissingEntityTests; } }

        public bool NonMatchedPairsTests { get { return m_NonMatchedPairsTests; } }

        public bool NumericTests { get { return m_NumericTests; } }

        public bool SenseTests { get { return m_SenseTests; } }

        public bool TolerantDeviationTests { get { return m_TolerantDeviationTests; } }

        public bool ToleranceTests { get { return m_ToleranceTests; } }

        #endregion

        #region Events

        /// <summary>
        /// Shows the kept values each time the dialog opens.
        /// </summary>
        private void BodyCompareOptions_Load(object sender, EventArgs e)
        {
            maxDifferencesNumericUpDown.Value = m_MaxDifferences;
            // CheckedChanged fires only when the value actually changes, and the handler then sets
            // testsGroupBox.Enabled. On the first opening the designer default of false turns to
            // true, so the group box starts disabled.
            allTestsCheckBox.Checked = m_AllTests;
            accurateDeviationCheckBox.Checked = m_AccurateDeviationTests;
            classCheckBox.Checked = m_ClassTests;
            missingEntityCheckBox.Checked = m_MissingEntityTests;
            nonMatchedPairsCheckBox.Checked = m_NonMatchedPairsTests;
            numericCheckBox.Checked = m_NumericTests;
            senseCheckBox.Checked = m_SenseTests;
            tolerantDeviationCheckBox.Checked = m_TolerantDeviationTests;
            toleranceCheckBox.Checked = m_ToleranceTests;
        }

        /// <summary>
        /// While all tests are chosen the single tests cannot be changed.
        /// </summary>
        private void allTestsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Disabled check boxes keep their values and OK still stores them; AllTests is what
            // tells callers to ignore them.
            testsGroupBox.Enabled = !allTestsCheckBox.Checked;
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The range of the control is 1 to 10000, so the cast from decimal always fits in
                // an int.
                m_MaxDifferences = (int)maxDifferencesNumericUpDown.Value;
                m_AllTests = allTestsCheckBox.Checked;
                m_AccurateDeviationTests = accurateDeviationCheckBox.Checked;
                m_ClassTests = classCheckBox.Checked;
                m_MissingEntityTests = missingEntityCheckBox.Checked;
                m_NonMatchedPairsTests = nonMatchedPairsCheckBox.Checked;
                m_NumericTests = numericCheckBox.Checked;
                m_SenseTests = senseCheckBox.Checked;
                m_TolerantDeviationTests = tolerantDeviationCheckBox.Checked;
                m_ToleranceTests = toleranceCheckBox.Checked;

                // All fields are written before the form closes, so a caller reading the
                // properties after the dialog returns sees the new values.
                Close();
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new AnalyseException(Properties.Resource.CouldNotSetBodyCompareOptions, Properties.Resource.CouldNotSetBodyCompareOptionsDebug, ex));
            }
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // Nothing is stored, so the properties keep their last OK values and the next Load
            // shows those again.
            Close();
        }

        #endregion

        #region Windows Designer Generated Code

        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel backgroundGradientPanel;
        private System.Windows.Forms.Label maxDifferencesLbl;
        private System.Windows.Forms.NumericUpDown maxDifferencesNumericUpDown;
        private System.Windows.Forms.CheckBox allTestsCheckBox;
        private System.Windows.Forms.GroupBox testsGroupBox;
        private System.Windows.Forms.CheckBox accurateDeviationCheckBox;
        private System.Windows.Forms.CheckBox classCheckBox;
        private System.Windows.Forms.CheckBox missingEntityCheckBox;
        private System.Windows.Forms.CheckBox nonMatchedPairsCheckBox;
        private System.Windows.Forms.CheckBox numericCheckBox;
        private System.Windows.Forms.CheckBox senseCheckBox;
        private System.Windows.Forms.CheckBox tolerantDeviationCheckBox;
        private System.Windows.Forms.CheckBox toleranceCheckBox;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;

        /// <summary>
        /// One check box per test in the group box, laid out in a column 20 pixels apart.
        /// </summary>
        private CheckBox NewTestCheckBox(string name, string text, int index)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.AutoSize = true;
            checkBox.BackColor = System.Drawing.Color.Transparent;
            // Each check box sits 20 pixels below the one before: index 3 gives y = 20 + 20 * 3 =
            // 80, and its tab index is also 3.
            checkBox.Location = new System.Drawing.Point(10, 20 + 20 * index);
            checkBox.Name = name;
            checkBox.TabIndex = index;
            checkBox.Text = text;
            testsGroupBox.Controls.Add(checkBox);
            return checkBox;
        }

        /// <summary>
        /// The test check boxes are made by NewTestCheckBox, which adds each one to testsGroupBox,
        /// so these calls must come after the group box is created.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.maxDifferencesLbl = new System.Windows.Forms.Label();
            this.maxDifferencesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.allTestsCheckBox = new System.Windows.Forms.CheckBox();
            this.testsGroupBox = new System.Windows.Forms.GroupBox();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.backgroundGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90F;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.backgroundGradientPanel.Controls.Add(this.maxDifferencesLbl);
            this.backgroundGradientPanel.Controls.Add(this.maxDifferencesNumericUpDown);
            this.backgroundGradientPanel.Controls.Add(this.allTestsCheckBox);
            this.backgroundGradientPanel.Controls.Add(this.testsGroupBox);
            this.backgroundGradientPanel.Controls.Add(this.OKBtn);
            this.backgroundGradientPanel.Controls.Add(this.CancelBtn);
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(290, 330);
            this.backgroundGradientPanel.TabIndex = 0;
            // 
            // maxDifferencesLbl
            // 
            this.maxDifferencesLbl.AutoSize = true;
            this.maxDifferencesLbl.BackColor = System.Drawing.Color.Transparent;
            this.maxDifferencesLbl.Location = new System.Drawing.Point(12, 14);
            this.maxDifferencesLbl.Name = "maxDifferencesLbl";
            this.maxDifferencesLbl.Text = "Maximum local differences:";
            // 
            // maxDifferencesNumericUpDown
            // 
            this.maxDifferencesNumericUpDown.Location = new System.Drawing.Point(180, 12);
            this.maxDifferencesNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.maxDifferencesNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.maxDifferencesNumericUpDown.Name = "maxDifferencesNumericUpDown";
            this.maxDifferencesNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.maxDifferencesNumericUpDown.TabIndex = 0;
            this.maxDifferencesNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // allTestsCheckBox
            // 
            this.allTestsCheckBox.AutoSize = true;
            this.allTestsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.allTestsCheckBox.Location = new System.Drawing.Point(12, 40);
            this.allTestsCheckBox.Name = "allTestsCheckBox";
            this.allTestsCheckBox.TabIndex = 1;
            this.allTestsCheckBox.Text = "All Tests";
            this.allTestsCheckBox.CheckedChanged += new System.EventHandler(this.allTestsCheckBox_CheckedChanged);
            // 
            // testsGroupBox
            // 
            this.testsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.testsGroupBox.Location = new System.Drawing.Point(12, 64);
            this.testsGroupBox.Name = "testsGroupBox";
            this.testsGroupBox.Size = new System.Drawing.Size(248, 204);
            this.testsGroupBox.TabIndex = 2;
            this.testsGroupBox.TabStop = false;
            this.testsGroupBox.Text = "Tests";
            this.accurateDeviationCheckBox = NewTestCheckBox("accurateDeviationCheckBox", "Accurate Deviation", 0);
            this.classCheckBox = NewTestCheckBox("classCheckBox", "Class", 1);
            this.missingEntityCheckBox = NewTestCheckBox("missingEntityCheckBox", "Missing Entity", 2);
            this.nonMatchedPairsCheckBox = NewTestCheckBox("nonMatchedPairsCheckBox", "Non-Matched Pairs", 3);
            this.numericCheckBox = NewTestCheckBox("numericCheckBox", "Numeric", 4);
            this.senseCheckBox = NewTestCheckBox("senseCheckBox", "Sense", 5);
            this.tolerantDeviationCheckBox = NewTestCheckBox("tolerantDeviationCheckBox", "Tolerant Deviation", 6);
            this.toleranceCheckBox = NewTestCheckBox("toleranceCheckBox", "Tolerance", 7);
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(104, 278);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(185, 278);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // BodyCompareOptions
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(274, 312);
            this.Controls.Add(this.backgroundGradientPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BodyCompareOptions";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Body Compare Options";
            this.Load += new System.EventHandler(this.BodyCompareOptions_Load);
            this.backgroundGradientPanel.ResumeLayout(false);
            this.backgroundGradientPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * A Windows Forms panel for picking two bodies to compare and for building the options for that
 * comparison. UpdateActivePartsList asks plugins for their open parts through the "GetOpenParts"
 * event and turns them into bodies; an assembly is levelled and each of its parts is added. It
 * then fills the checked list with one line per body: a resource prefix followed by the body's tag
 * number. Clicking Compare recovers the two tags from the checked lines with
 * GetTagFromEntityString and sends them to plugins as events. GetBodyCompareOptions combines the
 * radio buttons with settings kept in a persistent options dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using PelvaNex.Selralia.PK_;
using PelvaNex.Selralia.PK_.Unsafe;

using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers;
using PelvaNex.Selralia.Framework.Plugins;

using PelvaNex.Selralia.Workshop.Analyse.Exceptions;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    public class BodyCompareMainCtrl : UserControl
    {
        #region Private Fields

        private IContainer components;

        /// <summary>
        /// Created once with the control and kept, so settings chosen in the dialog last between
        /// openings and are read later by GetBodyCompareOptions.
        /// </summary>
        private BodyCompareOptions m_OptionsForm = new BodyCompareOptions();

        #endregion

        #region Constructors

        public BodyCompareMainCtrl()
        {
            InitializeComponent();
        }

        #endregion

        #region IDisposable Overrides

        /// <summary>
        /// Disposes designer-created components only when called from Dispose, not from the
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region GetBodyCompareOptions() Method

        /// <summary>
        /// Wraps any failure in an AnalyseException carrying a user message and a debug message.
        /// </summary>
        public PK_DEBUG_.Unsafe.BODY.compare_o_t GetBodyCompareOptions()
        {
            try
            {
                // Starts from the structure's constructed values; only the fields assigned below
                // are changed.
                PK_DEBUG_.Unsafe.BODY.compare_o_t options = new PK_DEBUG_.Unsafe.BODY.compare_o_t(true);

                // Global mode sets max_diffs to 0, while local mode takes the limit from the
                // options dialog; if neither radio button is checked, max_diffs keeps its
                // constructed value.
                if (globalDifferencesRadioButton.Checked)
                {
                    options.max_diffs = 0;
                }
                else if (localDifferencesRadioButton.Checked)
                {
                    options.max_diffs = m_OptionsForm.MaxDifferences;
                }

                options.all_tests = m_OptionsForm.AllTests;
                options.acc_dev_tests = m_OptionsForm.AccurateDeviationTests;
                options.class_tests = m_OptionsForm.ClassTests;
                options.missing_tests = m_OptionsForm.MissingEntityTests;
                options.non_match_tests = m_OptionsForm.NonMatchedPairsTests;
                options.num_tests = m_OptionsForm.NumericTests;
                options.sense_tests = m_OptionsForm.SenseTests;
                options.tol_dev_tests = m_OptionsForm.TolerantDeviationTests;
                options.tol_tests = m_OptionsForm.ToleranceTests;

                return options;
            }
            catch (Exception e)
            {
                throw new AnalyseException(Properties.Resource.CouldNotBuildBodyCompareMainOptions,
                                           Properties.Resource.CouldNotBuildBodyCompareMainOptionsDebug, e);
            }
        }
        #endregion

        #region GetTagFromEntityString() Method

        /// <summary>
        /// Returns the number formed by the run of digits at the end of a list line, such as the
        /// tag that UpdateActivePartsList appended.
        /// </summary>
        private int GetTagFromEntityString(String entityString)
        {
            try
            {
                Int32 number = -1;

                // Scans from the end; only the first non-digit met from the right sets number,
                // because later hits see number != -1. For "abc42", index 2 ('c') gives number =
                // 3, and Substring(3, 2) is "42".
                for (int count = entityString.Length - 1; count >= 0; count--)
                {
                    if (!Char.IsDigit(entityString[count]) && number == -1)
                        number = count + 1;
                }

                // A line with no trailing digits yields an empty substring, which Int32.Parse
                // rejects, so an AnalyseException is thrown.
                int result = Int32.Parse(entityString.Substring(number, entityString.Length - number),
                    CultureInfo.InvariantCulture);

                return result;
            }
            catch (Exception e)
            {
                throw new AnalyseException(Properties.Resource.CouldNotExtractBodyCompareMainEntityTag,
                    Properties.Resource.CouldNotExtractBodyCompareMainEntityTagDebug, e);
            }
        }
        #endregion

        #region Updating Active Parts Methods

        #region UpdateActivePartsList() Method

        /// <summary>
        /// Rebuilds the body list from every part that plugins report as open.
        /// </summary>
        public unsafe void UpdateActivePartsList()
        {
            new SelraliaSession();

            try
            {
                PK_.Unsafe.ERROR.code_t errorCode = 0;

                // Each plugin may answer; only results whose ResultType is exactly PART_t[] and
                // whose Result is non-null are gathered, so a null or empty answer leaves allParts
                // empty.
                PluginEventResult[] activePartsEventResult = PluginManager.SendSynchronousEvent
                    (new PluginEvent("GetOpenParts"));

                List<PK_.Unsafe.PART_t> allParts = new List<PK_.Unsafe.PART_t>();

                if (activePartsEventResult != null && activePartsEventResult.Length > 0)
                {
                    for (int count = 0; count < activePartsEventResult.Length; count++)
                    {
                        if (activePartsEventResult[count].ResultType == typeof(PART_t[]) &&
                            activePartsEventResult[count].Result != null)
                        {
                            PK_.Unsafe.PART_t[] activeParts = (PK_.Unsafe.PART_t[])((object)activePartsEventResult[count].Result);

                            for (int count2 = 0; count2 < activeParts.Length; count2++)
                            {
                                allParts.Add(activeParts[count2]);
                            }
                        }
                    }
                }

                List<PK_.Unsafe.BODY_t> bodies = new List<BODY_t>();

                for (int count = 0; count < allParts.Count; count++)
                {
                    PK_.Unsafe.CLASS_t entityClass = PK_.Unsafe.CLASS_t.PK_ENTITY_null;
                    // A nonzero code throws with an empty user message; the outer catch wraps it
                    // again with the list-building messages.
                    errorCode = PK_.Unsafe.ENTITY.ask_class(allParts[count], &entityClass);

                    if (errorCode != 0)
                    {
                        throw new AnalyseException("",
                            Properties.Resource.CouldNotGetBodyCompareMainEntityClassDebug);
                    }

                    if (entityClass == PK_.Unsafe.CLASS_t.PK_CLASS_body)
                    {
                        bodies.Add((BODY_t)allParts[count]);
                    }
                    else if (entityClass == PK_.Unsafe.CLASS_t.PK_CLASS_assembly)
                    {
                        // Levelling creates a new assembly, which this method owns and must delete
                        // below.
                        PK_.Unsafe.ASSEMBLY_t levelledAssembly = (ASSEMBLY_t)ENTITY_t.@null;
                        errorCode = ASSEMBLY.make_level_assembly((ASSEMBLY_t)allParts[count], &levelledAssembly);

                        if (errorCode != 0)
                        {
                            throw new AnalyseException("",
                                Properties.Resource.CouldNotLevelBodyCompareMainAssemblyDebug);
                        }

                        int n_parts = 0;
                        PART_t* assemblyParts = null;

                        // ask_parts returns a count and an array allocated by the modeller, which
                        // is released with MEMORY.free.
                        errorCode = ASSEMBLY.ask_parts(levelledAssembly, &n_parts, &assemblyParts);

                        if (errorCode != 0)
                        {
                            throw new AnalyseException("",
                                Properties.Resource.CouldNotGetPartsFromBodyCompareMainAssemblyDebug);
                        }

                        // Every part of the levelled assembly is cast to BODY_t and listed without
                        // its own class check.
                        for (int count2 = 0; count2 < n_parts; count2++)
                        {
                            bodies.Add((BODY_t)assemblyParts[count2]);
                        }

                        // The array is freed only when parts were returned; with zero parts,
                        // errorCode still holds the successful ask_parts result, so the check
                        // below passes.
                        if (n_parts > 0)
                        {
                            errorCode = MEMORY.free(assemblyParts);
                        }

                        if (errorCode != 0)
                        {
                            throw new AnalyseException("",
                                Properties.Resource.CouldNotFreeBodyCompareMainMemoryDebug);
                        }

                        // ENTITY.delete takes a count and a pointer, so the one entity is placed
                        // in an array and pinned with fixed for the call.
                        ENTITY_t[] entities = new ENTITY_t[] { levelledAssembly };

                        fixed (ENTITY_t* entityPointer = entities)
                        {
                            errorCode = ENTITY.delete(1, entityPointer);

                            if (errorCode != 0)
                            {
                                throw new AnalyseException("",
                                    Properties.Resource.CouldNotDeleteBodyCompareMainTemporaryEntitiesDebug);
                            }
                        }
                    }
                    else
                    {
                        // Any other class aborts the whole rebuild. The list is cleared only after
                        // the loop, so a failure leaves the previous lines on screen.
                        throw new AnalyseException("",
                            Properties.Resource.UnknownBodyCompareMainPartTypeDebug);
                    }
                }

                compareCheckedListBox.Items.Clear();

                for (int count = 0; count < bodies.Count; count++)
                {
                    // Each line ends with the body's tag value; compareLbl_Click depends on this
                    // because GetTagFromEntityString reads the trailing digits.
                    compareCheckedListBox.Items.Add(Properties.Resource.BodyEntityPrefix + bodies[count].Value.ToString(), false);
                }

                // When there are exactly two bodies, both are checked so Compare can be used at
                // once.
                if (compareCheckedListBox.Items.Count == 2)
                {
                    compareCheckedListBox.SetItemCheckState(0, CheckState.Checked);
                    compareCheckedListBox.SetItemCheckState(1, CheckState.Checked);
                }
            }
            catch (Exception e)
            {
                throw new AnalyseException(Properties.Resource.CouldNotBuildBodyCompareMainBodiesList,
                    Properties.Resource.CouldNotBuildBodyCompareMainBodiesListDebug, e);
            }
        }
        #endregion

        #endregion

        #region InitializeComponent() Method

        /// <summary>
        /// Designer layout; global differences and "Only Display Significant Differences" start
        /// checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.localDifferencesRadioButton = new System.Windows.Forms.RadioButton();
            this.globalDifferencesRadioButton = new System.Windows.Forms.RadioButton();
            this.compareLbl = new System.Windows.Forms.Label();
            this.optionsLbl = new System.Windows.Forms.Label();
            this.significantDifferencesCheckBox = new System.Windows.Forms.CheckBox();
            this.compareCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.backgroundGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90F;
            this.backgroundGradientPanel.Color1 = Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.backgroundGradientPanel.Color2 = Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.backgroundGradientPanel.Controls.Add(this.localDifferencesRadioButton);
            this.backgroundGradientPanel.Controls.Add(this.globalDifferencesRadioButton);
            this.backgroundGradientPanel.Controls.Add(this.compareLbl);
            this.backgroundGradientPanel.Controls.Add(this.optionsLbl);
            this.backgroundGradientPanel.Controls.Add(this.significantDifferencesCheckBox);
            this.backgroundGradientPanel.Controls.Add(this.compareCheckedListBox);
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(200, 324);
            this.backgroundGradientPanel.TabIndex = 0;
            // 
            // localDifferencesRadioButton
            // 
            this.localDifferencesRadioButton.AutoSize = true;
            this.localDifferencesRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.localDifferencesRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.localDifferencesRadioButton.ForeColor = Color.FromArgb(0, 61, 178);
            this.localDifferencesRadioButton.Location = new System.Drawing.Point(5, 225);
            this.localDifferencesRadioButton.Name = "localDifferencesRadioButton";
            this.localDifferencesRadioButton.Size = new System.Drawing.Size(107, 17);
            this.localDifferencesRadioButton.TabIndex = 5;
            this.localDifferencesRadioButton.Text = "Local Differences";
            this.localDifferencesRadioButton.UseVisualStyleBackColor = false;
            // 
            // globalDifferencesRadioButton
            // 
            this.globalDifferencesRadioButton.AutoSize = true;
            this.globalDifferencesRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.globalDifferencesRadioButton.Checked = true;
            this.globalDifferencesRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.globalDifferencesRadioButton.ForeColor = Color.FromArgb(0, 61, 178);
            this.globalDifferencesRadioButton.Location = new System.Drawing.Point(5, 202);
            this.globalDifferencesRadioButton.Name = "globalDifferencesRadioButton";
            this.globalDifferencesRadioButton.Size = new System.Drawing.Size(112, 17);
            this.globalDifferencesRadioButton.TabIndex = 4;
            this.globalDifferencesRadioButton.TabStop = true;
            this.globalDifferencesRadioButton.Text = "Global Differences";
            this.globalDifferencesRadioButton.UseVisualStyleBackColor = false;
            // 
            // compareLbl
            // 
            this.compareLbl.AutoSize = true;
            this.compareLbl.BackColor = System.Drawing.Color.Transparent;
            this.compareLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.compareLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.compareLbl.ForeColor = Color.FromArgb(0, 61, 178);
            this.compareLbl.Location = new System.Drawing.Point(136, 305);
            this.compareLbl.Name = "compareLbl";
            this.compareLbl.Size = new System.Drawing.Size(61, 13);
            this.compareLbl.TabIndex = 3;
            this.compareLbl.Text = "Compare >";
            this.compareLbl.Click += new System.EventHandler(this.compareLbl_Click);
            // 
            // optionsLbl
            // 
            this.optionsLbl.AutoSize = true;
            this.optionsLbl.BackColor = System.Drawing.Color.Transparent;
            this.optionsLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.optionsLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsLbl.ForeColor = Color.FromArgb(0, 61, 178);
            this.optionsLbl.Location = new System.Drawing.Point(3, 246);
            this.optionsLbl.Name = "optionsLbl";
            this.optionsLbl.Size = new System.Drawing.Size(44, 13);
            this.optionsLbl.TabIndex = 2;
            this.optionsLbl.Text = "Options";
            this.optionsLbl.Click += new System.EventHandler(this.optionsLbl_Click);
            // 
            // significantDifferencesCheckBox
            // 
            this.significantDifferencesCheckBox.AutoSize = true;
            this.significantDifferencesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.significantDifferencesCheckBox.Checked = true;
            this.significantDifferencesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.significantDifferencesCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.significantDifferencesCheckBox.ForeColor = Color.FromArgb(0, 61, 178);
            this.significantDifferencesCheckBox.Location = new System.Drawing.Point(5, 179);
            this.significantDifferencesCheckBox.Name = "significantDifferencesCheckBox";
            this.significantDifferencesCheckBox.Size = new System.Drawing.Size(195, 17);
            this.significantDifferencesCheckBox.TabIndex = 1;
            this.significantDifferencesCheckBox.Text = "Only Display Significant Differences";
            this.significantDifferencesCheckBox.UseVisualStyleBackColor = false;
            // 
            // compareCheckedListBox
            // 
            this.compareCheckedListBox.CheckOnClick = true;
            this.compareCheckedListBox.FormattingEnabled = true;
            this.compareCheckedListBox.Location = new System.Drawing.Point(4, 4);
            this.compareCheckedListBox.Name = "compareCheckedListBox";
            this.compareCheckedListBox.Size = new System.Drawing.Size(193, 169);
            this.compareCheckedListBox.TabIndex = 0;
            // 
            // BodyCompareMainCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.backgroundGradientPanel);
            this.Name = "BodyCompareMainCtrl";
            this.Size = new System.Drawing.Size(200, 324);
            this.backgroundGradientPanel.ResumeLayout(false);
            this.backgroundGradientPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private GradientPanel backgroundGradientPanel;
        private CheckedListBox compareCheckedListBox;
        private Label optionsLbl;
        private Label compareLbl;
        private CheckBox significantDifferencesCheckBox;
        private RadioButton globalDifferencesRadioButton;
        private RadioButton localDifferencesRadioButton;

        #region OnlyShowSignificantDifferences Property

        /// <summary>
        /// Read-only view of the checkbox, for callers that filter the comparison results.
        /// </summary>
        public bool OnlyShowSignificantDifferences
        {
            get { return significantDifferencesCheckBox.Checked; }
        }
        #endregion

        #region "Compare" Label Events

        /// <summary>
        /// Needs exactly two checked lines; any other count only shows an information message and
        /// sends nothing.
        /// </summary>
        private void compareLbl_Click(object sender, EventArgs e)
        {
            try
            {
                if (compareCheckedListBox.CheckedItems.Count != 2)
                {
                    MessageBox.Show(Properties.Resource.SelectTwoBodies, "Body Compare",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // CheckedItems follow list order, so body1 is the checked line nearer the top.
                    BODY_t body1 = (BODY_t)GetTagFromEntityString(((String)compareCheckedListBox.CheckedItems[0]));
                    BODY_t body2 = (BODY_t)GetTagFromEntityString(((String)compareCheckedListBox.CheckedItems[1]));

                    // The pair of bodies is sent first, then the event to switch controls, in that
                    // order.
                    PluginManager.SendSynchronousEvent(new PluginEvent("BodyCompareSetBodies",
                        new PluginEventArgument(new Pair<PK_.Unsafe.BODY_t, PK_.Unsafe.BODY_t>(body1, body2),
                        typeof(Pair<PK_.Unsafe.BODY_t, PK_.Unsafe.BODY_t>))));

                    PluginManager.SendSynchronousEvent(new PluginEvent("BodyCompareSwitchControls",
                        new PluginEventArgument(null, typeof(object))));
                }
            }
            catch (Exception ex)
            {
                throw new AnalyseException(Properties.Resource.CouldNotChangeBodyCompareMainPages,
                    Properties.Resource.CouldNotChangeBodyCompareMainPagesDebug, ex);
            }
        }
        #endregion

        #region "Options" Label Events

        /// <summary>
        /// Modal dialog; its settings take effect the next time GetBodyCompareOptions is called.
        /// </summary>
        private void optionsLbl_Click(object sender, EventArgs e)
        {
            m_OptionsForm.ShowDialog();
        }
        #endregion
    }
}

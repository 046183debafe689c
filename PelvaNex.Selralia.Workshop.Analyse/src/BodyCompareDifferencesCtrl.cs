/*
 * Shows the result of one body comparison as a list of text rows. The owning panel calls
 * SetBodyCompareOptions to store the options and the significance filter, then
 * CalculateBodyDifferences reads them on its next run. That run calls BODY.compare through
 * pointers, copies each difference it keeps into m_Differences and adds one list row for it, so
 * the row index finds the entities again. The double-click handler sends select and zoom events
 * through PluginManager. The back link hands control to the owner by clearing its page flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using PelvaNex.Selralia.PK_.Unsafe;

using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers;
using PelvaNex.Selralia.Framework.Plugins;

using PelvaNex.Selralia.Workshop.Analyse.Exceptions;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    /// <summary>
    /// The differences page of the body compare panel: lists the differences between the master and
    /// the similar body, found with the options of the main page. Double-clicking a difference
    /// selects its entities in the view and zooms to the first; "&lt; Back" returns to the main page.
    /// </summary>
    public class BodyCompareDifferencesCtrl : UserControl
    {
        #region Private Fields

        private IContainer components;

        /// <summary>
        /// Set once in the constructor and used only by the back link, which switches the owner's
        /// page.
        /// </summary>
        private BodyCompareCtrl m_Owner;

        /// <summary>
        /// Read only at the start of each calculation; SetBodyCompareOptions replaces it as a
        /// whole.
        /// </summary>
        private PK_DEBUG_.Unsafe.BODY.compare_o_t m_Options = new PK_DEBUG_.Unsafe.BODY.compare_o_t(true);

        /// <summary>
        /// When true, a difference whose significant flag is false gets neither a list row nor an
        /// entry in m_Differences.
        /// </summary>
        private bool m_OnlySignificantDifferences = true;

        /// <summary>
        /// The differences in list order, so a list row gives back its entities.
        /// </summary>
        private List<PK_DEBUG_.Unsafe.BODY.compare_diff_t> m_Differences = new List<PK_DEBUG_.Unsafe.BODY.compare_diff_t>();

        #endregion

        #region Constructors

        public BodyCompareDifferencesCtrl(BodyCompareCtrl owner)
        {
            m_Owner = owner;

            InitializeComponent();
        }

        #endregion

        #region IDisposable Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the options the next calculation uses.
        /// </summary>
        public void SetBodyCompareOptions(PK_DEBUG_.Unsafe.BODY.compare_o_t options, bool onlySignificantDifferences)
        {
            try
            {
                // Only stored here; the list on screen keeps its old rows until
                // CalculateBodyDifferences runs again.
                m_Options = options;
                m_OnlySignificantDifferences = onlySignificantDifferences;
            }
            catch (Exception e)
            {
                throw new AnalyseException(Properties.Resource.CouldNotSetBodyCompareDifferencesOptions,
                    Properties.Resource.CouldNotSetBodyCompareDifferencesOptionsDebug, e);
            }
        }

        /// <summary>
        /// Compares the two bodies and lists their differences, only the significant ones if so
        /// chosen. A null body (none chosen, or deleted since) lists the request to select two bodies.
        /// </summary>
        public unsafe void CalculateBodyDifferences(BODY_t masterBody, BODY_t similarBody)
        {
            new SelraliaSession();

            try
            {
                // Both are cleared together so that list row i keeps matching m_Differences[i].
                // The message rows added further down have no entry, which is why the double-click
                // handler checks the index against m_Differences.Count.
                differencesListBox.Items.Clear();
                m_Differences.Clear();

                // With either body missing, the title becomes "--", one prompt row is shown and
                // BODY.compare is not called, so m_Differences stays empty and double-clicks do
                // nothing.
                if (masterBody == ENTITY_t.@null || similarBody == ENTITY_t.@null)
                {
                    titleLbl.Text = "--";
                    differencesListBox.Items.Add(Properties.Resource.SelectTwoBodies);
                    return;
                }

                titleLbl.Text = BuildEntityString(masterBody) + " / " + BuildEntityString(similarBody);

                // The native call needs the address of the options, and a field of a class
                // instance cannot be addressed without fixed, so a local copy is passed instead;
                // anything the call writes into it never reaches m_Options.
                PK_DEBUG_.Unsafe.BODY.compare_o_t options = m_Options;
                int n_diffs = 0;
                // Both are outputs of BODY.compare: the count and a block of n_diffs entries that
                // is released below with MEMORY.free.
                PK_DEBUG_.Unsafe.BODY.compare_diff_t* diffs = null;

                // Any code other than no_errors throws; the catch below wraps that exception again
                // with the user-facing message.
                ERROR.code_t errorCode = PK_DEBUG_.Unsafe.BODY.compare(masterBody, similarBody, &options, &n_diffs, &diffs);
                if (errorCode != ERROR.code_t.no_errors)
                {
                    throw new AnalyseException("", Properties.Resource.CouldNotCompareBodiesDebug);
                }

                // Example: with n_diffs = 5, of which 2 are significant, and the filter on, the
                // list gets 2 rows and m_Differences the same 2 entries in the same order.
                for (int i = 0; i < n_diffs; i++)
                {
                    if (!m_OnlySignificantDifferences || diffs[i].significant)
                    {
                        // The element type of a pointer is an unmanaged struct, so the list holds
                        // a copy that stays usable after the native block is freed.
                        m_Differences.Add(diffs[i]);
                        differencesListBox.Items.Add(BuildDifferenceString(diffs[i]));
                    }
                }

                // Freed only after every kept entry has been copied out; when the call returned no
                // differences, nothing is freed.
                if (n_diffs > 0)
                {
                    MEMORY.free(diffs);
                }

                // Empty when the comparison found nothing or the filter removed every difference;
                // the message row added then has no entry in m_Differences.
                if (differencesListBox.Items.Count == 0)
                {
                    differencesListBox.Items.Add("No Differences Found!");
                }
            }
            catch (Exception e)
            {
                throw new AnalyseException(Properties.Resource.CouldNotCompareBodies, Properties.Resource.CouldNotCompareBodiesDebug, e);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// One line per difference: what differs, then the entity of the master and of the similar
        /// body ("--" where a body has none).
        /// </summary>
        private string BuildDifferenceString(PK_DEBUG_.Unsafe.BODY.compare_diff_t difference)
        {
            // Only face and edge are tested; every other class is written as "vertices".
            string entities = difference.entity_class == CLASS_t.face ? "faces" : difference.entity_class == CLASS_t.edge ? "edges" : "vertices";
            string text;

            // Every type not named here, including any added later, falls to the default text.
            // Deviations use G6, six significant digits in the current culture: 0.000123456789 is
            // shown as 0.000123457 with a point separator.
            switch (difference.type)
            {
                case PK_DEBUG_.Unsafe.BODY.compare_diff_type_t.numeric_c:
                    text = "Number of " + entities + " differs by " + difference.value.ToString(CultureInfo.CurrentCulture);
                    break;
                case PK_DEBUG_.Unsafe.BODY.compare_diff_type_t.missing_c:
                    text = "No match among the " + entities;
                    break;
                case PK_DEBUG_.Unsafe.BODY.compare_diff_type_t.class_c:
                    text = "Different geometry class";
                    break;
                case PK_DEBUG_.Unsafe.BODY.compare_diff_type_t.non_match_c:
                    text = "Not matched, deviation " + difference.value.ToString("G6", CultureInfo.CurrentCulture);
                    break;
                case PK_DEBUG_.Unsafe.BODY.compare_diff_type_t.acc_dev_c:
                    text = "Deviation " + difference.value.ToString("G6", CultureInfo.CurrentCulture);
                    break;
                default:
                    text = "Opposite sense";
                    break;
            }

            // Example: a deviation of 0.5 with no entity on the similar side gives "Deviation 0.5:
            // " + the master entity text + " / --".
            return text + ": " + BuildEntityString(difference.entity_1) + " / " + BuildEntityString(difference.entity_2);
        }

        /// <summary>
        /// The class prefix and tag of an entity, with its identifier when it has one; "--" for the
        /// null tag.
        /// </summary>
        private unsafe string BuildEntityString(ENTITY_t entity)
        {
            try
            {
                // Checked first, so the null tag is never passed to ask_class or ask_identifier.
                if (entity == ENTITY_t.@null)
                {
                    return "--";
                }

                CLASS_t entityClass = CLASS_t.@null;
                ERROR.code_t errorCode = ENTITY.ask_class(entity, &entityClass);
                if (errorCode != ERROR.code_t.no_errors)
                {
                    throw new AnalyseException("", Properties.Resource.CouldNotGetBodyCompareDifferencesEntityClassDebug);
                }

                string prefix;

                // Only these eight classes get a prefix; any other class throws, and the catch
                // below wraps it.
                if (entityClass == CLASS_t.body) prefix = Properties.Resource.BodyEntityPrefix;
                else if (entityClass == CLASS_t.region) prefix = Properties.Resource.RegionEntityPrefix;
                else if (entityClass == CLASS_t.shell) prefix = Properties.Resource.ShellEntityPrefix;
                else if (entityClass == CLASS_t.face) prefix = Properties.Resource.FaceEntityPrefix;
                else if (entityClass == CLASS_t.loop) prefix = Properties.Resource.LoopEntityPrefix;
                else if (entityClass == CLASS_t.fin) prefix = Properties.Resource.FinEntityPrefix;
                else if (entityClass == CLASS_t.edge) prefix = Properties.Resource.EdgeEntityPrefix;
                else if (entityClass == CLASS_t.vertex) prefix = Properties.Resource.VertexEntityPrefix;
                else throw new AnalyseException("", Properties.Resource.UnknownBodyCompareEntityClassDebug);

                int identifier = 0;
                errorCode = ENTITY.ask_identifier(entity, &identifier);
                if (errorCode != ERROR.code_t.no_errors)
                {
                    throw new AnalyseException("", Properties.Resource.CouldNotGetBodyCompareNodeIDDebug);
                }

                // Example: tag 42 with identifier 7 gives prefix + "42 (Identifier: 7)";
                // identifier 0 gives prefix + "42".
                return prefix + entity.Value.ToString() + (identifier != 0 ? " (Identifier: " + identifier.ToString() + ")" : "");
            }
            catch (Exception e)
            {
                // Every failure, the AnalyseExceptions thrown above included, is wrapped once
                // more, so callers get the specific cause as the inner exception.
                throw new AnalyseException(Properties.Resource.CouldNotBuildBodyCompareEntityString,
                    Properties.Resource.CouldNotBuildBodyCompareEntityStringDebug, e);
            }
        }

        private void differencesListBox_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Rejects -1 (no selection) and the message rows, which lie beyond the entries in
                // m_Differences.
                if (differencesListBox.SelectedIndex >= 0 && differencesListBox.SelectedIndex < m_Differences.Count)
                {
                    PK_DEBUG_.Unsafe.BODY.compare_diff_t difference = m_Differences[differencesListBox.SelectedIndex];

                    // The select events go out first, master entity then similar entity, and each
                    // returns before the next, so both are selected before the zoom event is sent.
                    foreach (ENTITY_t entity in new ENTITY_t[] { difference.entity_1, difference.entity_2 })
                    {
                        if (entity != ENTITY_t.@null)
                        {
                            PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.SelectEntity,
                                new PluginEventArgument(new Pair<ENTITY_t, TRANSF_t>(entity, (TRANSF_t)ENTITY_t.@null))));
                        }
                    }

                    // Zooms to the master entity, or to the similar one when the master has none;
                    // the transform slot always gets the null tag.
                    PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.ZoomToEntity,
                        new PluginEventArgument(new Pair<ENTITY_t, TRANSF_t>(difference.entity_1 != ENTITY_t.@null ? difference.entity_1 : difference.entity_2, (TRANSF_t)ENTITY_t.@null))));
                }
            }
            catch (Exception ex)
            {
                // Reported through RaiseAndRecover instead of thrown, so no exception leaves the
                // event handler.
                ExceptionManager.RaiseAndRecover(new AnalyseException(Properties.Resource.CouldNotZoomToOrSelectBodyCompareEntity,
                    Properties.Resource.CouldNotZoomToOrSelectBodyCompareEntityDebug, ex));
            }
        }

        private void backLbl_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is set before UpdateUIElements so that the owner reads the new page
                // state when it refreshes.
                m_Owner.IsShowingDifferences = false;
                m_Owner.UpdateUIElements();
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new AnalyseException(Properties.Resource.CouldNotChangeBodyCompareDifferencesPages,
                    Properties.Resource.CouldNotChangeBodyCompareDifferencesPagesDebug, ex));
            }
        }

        #endregion

        #region InitializeComponent() Method

        private void InitializeComponent()
        {
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.titleLbl = new System.Windows.Forms.Label();
            this.differencesListBox = new System.Windows.Forms.ListBox();
            this.backLbl = new System.Windows.Forms.Label();
            this.backgroundGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90F;
            this.backgroundGradientPanel.Color1 = Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.backgroundGradientPanel.Color2 = Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.backgroundGradientPanel.Controls.Add(this.titleLbl);
            this.backgroundGradientPanel.Controls.Add(this.differencesListBox);
            this.backgroundGradientPanel.Controls.Add(this.backLbl);
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(200, 324);
            this.backgroundGradientPanel.TabIndex = 0;
            // 
            // titleLbl
            // 
            this.titleLbl.BackColor = System.Drawing.Color.Transparent;
            this.titleLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLbl.ForeColor = Color.FromArgb(0, 61, 178);
            this.titleLbl.Location = new System.Drawing.Point(3, 4);
            this.titleLbl.Name = "titleLbl";
            this.titleLbl.Size = new System.Drawing.Size(194, 28);
            this.titleLbl.TabIndex = 0;
            this.titleLbl.Text = "--";
            // 
            // differencesListBox
            // 
            this.differencesListBox.FormattingEnabled = true;
            this.differencesListBox.HorizontalScrollbar = true;
            this.differencesListBox.Location = new System.Drawing.Point(4, 35);
            this.differencesListBox.Name = "differencesListBox";
            this.differencesListBox.Size = new System.Drawing.Size(193, 264);
            this.differencesListBox.TabIndex = 1;
            this.differencesListBox.DoubleClick += new System.EventHandler(this.differencesListBox_DoubleClick);
            // 
            // backLbl
            // 
            this.backLbl.AutoSize = true;
            this.backLbl.BackColor = System.Drawing.Color.Transparent;
            this.backLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.backLbl.ForeColor = Color.FromArgb(0, 61, 178);
            this.backLbl.Location = new System.Drawing.Point(3, 305);
            this.backLbl.Name = "backLbl";
            this.backLbl.Size = new System.Drawing.Size(44, 13);
            this.backLbl.TabIndex = 2;
            this.backLbl.Text = "< Back";
            this.backLbl.Click += new System.EventHandler(this.backLbl_Click);
            // 
            // BodyCompareDifferencesCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.backgroundGradientPanel);
            this.Name = "BodyCompareDifferencesCtrl";
            this.Size = new System.Drawing.Size(200, 324);
            this.backgroundGradientPanel.ResumeLayout(false);
            this.backgroundGradientPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private GradientPanel backgroundGradientPanel;
        private Label titleLbl;
        private ListBox differencesListBox;
        private Label backLbl;
    }
}

/*
 * Hosts a titled panel that shows either the body-compare options control or the differences
 * control, switching between them when UpdateUIElements runs. Callers set IsShowingDifferences,
 * MasterBody and SimilarBody, then call UpdateUIElements. It swaps the child inside borderPanel,
 * recomputes differences when needed, and calls ResizeCtrl to size the panel, the title and this
 * control around the larger child. Setting DisableUIElementsUpdate to true makes UpdateUIElements
 * do nothing, so several properties can be changed before a single refresh. Failures are wrapped
 * in AnalyseException.
 */
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.Analyse.Exceptions;
using PelvaNex.Selralia.Workshop.Analyse.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    public unsafe partial class BodyCompareCtrl : UserControl
    {
        /// <summary>
        /// Sets the children's x offset (1 when true, 0 when false) and whether the title has
        /// square corners. Only ResizeCtrl reads it.
        /// </summary>
        private bool m_LeftLayout = true;

        private bool m_DisableUIElementsUpdate;

        /// <summary>
        /// Both child controls live as long as this control, but only one of them is inside
        /// borderPanel at a time.
        /// </summary>
        private BodyCompareMainCtrl m_BodyCompareMainCtrl = new BodyCompareMainCtrl();

        private bool m_IsShowingDifferences;

        private BodyCompareDifferencesCtrl m_BodyCompareDifferencesCtrl;

        /// <summary>
        /// Both bodies start as the null entity. Before computing differences, UpdateUIElements
        /// resets either one to null if it no longer exists.
        /// </summary>
        private BODY_t m_MasterBody = ENTITY_t.@null;

        private BODY_t m_SimilarBody = ENTITY_t.@null;

        public BodyCompareCtrl()
        {
            // Created before InitializeComponent and given this control as its owner. It must
            // exist before UpdateUIElements runs at the end of the constructor.
            m_BodyCompareDifferencesCtrl = new BodyCompareDifferencesCtrl(this);

            InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            // IsShowingDifferences starts false, so this call places the main control in
            // borderPanel and sizes everything around it.
            UpdateUIElements();
        }

        void ResizeCtrl()
        {
            try
            {
                if (m_LeftLayout)
                {
                    m_BodyCompareMainCtrl.Left = 1;
                    m_BodyCompareDifferencesCtrl.Left = 1;
                }
                else
                {
                    m_BodyCompareMainCtrl.Left = 0;
                    m_BodyCompareDifferencesCtrl.Left = 0;
                }
                m_BodyCompareMainCtrl.Top = 1;
                m_BodyCompareDifferencesCtrl.Top = 1;

                // The panel takes the size of the larger child, so swapping children never leaves
                // it too small. Heights of 300 and 250 give 302, and widths of 200 and 180 give
                // 201.
                if (m_BodyCompareMainCtrl.Height > m_BodyCompareDifferencesCtrl.Height)
                    borderPanel.Height = m_BodyCompareMainCtrl.Height + 2;
                else borderPanel.Height = m_BodyCompareDifferencesCtrl.Height + 2;
                if (m_BodyCompareMainCtrl.Width > m_BodyCompareDifferencesCtrl.Width)
                    borderPanel.Width = m_BodyCompareMainCtrl.Width + 1;
                else borderPanel.Width = m_BodyCompareDifferencesCtrl.Width + 1;


                bodyCompareTitleLabel.Left = 0;
                bodyCompareTitleLabel.Top = 14;
                bodyCompareTitleLabel.Width = borderPanel.Width;
                if (m_LeftLayout)
                {
                    bodyCompareTitleLabel.RoundedCorners = new Corner[0];
                }
                else
                {
                    bodyCompareTitleLabel.RoundedCorners = new Corner[] { Corner.TopLeft };
                }

                borderPanel.Left = 0;
                // Places the panel directly under the title, which sits 14 pixels down. With a
                // 22-pixel title the panel top is 36, and the control height becomes 302 + 22 + 14
                // = 338.
                borderPanel.Top = bodyCompareTitleLabel.Height + bodyCompareTitleLabel.Top;
                Width = borderPanel.Width;
                Height = borderPanel.Height + bodyCompareTitleLabel.Height + bodyCompareTitleLabel.Top;
            }
            catch (Exception ex)
            {
                throw new AnalyseException(Resource.CouldNotResizeBodyCompareControl, Resource.CouldNotResizeBodyCompareControlDebug, ex);
            }
        }
       
        public unsafe void UpdateUIElements()
        {
            if (!m_DisableUIElementsUpdate)
            {
                try
                {
                    if (m_IsShowingDifferences)
                    {
                        // The options are copied from the main control on every refresh, so the
                        // differences follow its current settings.
                        m_BodyCompareDifferencesCtrl.SetBodyCompareOptions(m_BodyCompareMainCtrl.GetBodyCompareOptions(), m_BodyCompareMainCtrl.OnlyShowSignificantDifferences);

                        ERROR.code_t errorCode = ERROR.code_t.ok;
                        LOGICAL_t isMasterBody = LOGICAL_t.@false;
                        LOGICAL_t isSimilarBody = LOGICAL_t.@false;
                        errorCode = ENTITY.@is(m_MasterBody, &isMasterBody);
                        if (errorCode != ERROR.code_t.ok)
                        {
                            throw new AnalyseException("", Resource.CouldNotDetermineIfBodyCompareBodyExistsDebug);
                        }
                        errorCode = ENTITY.@is(m_SimilarBody, &isSimilarBody);
                        if (errorCode != ERROR.code_t.ok)
                        {
                            throw new AnalyseException("", Resource.CouldNotDetermineIfBodyCompareBodyExistsDebug);
                        }
                        // A body that has been deleted since it was set is passed on as null.
                        if (isMasterBody == LOGICAL_t.@false)
                            m_MasterBody = ENTITY_t.@null;

                        if (isSimilarBody == LOGICAL_t.@false)
                            m_SimilarBody = ENTITY_t.@null;

                        m_BodyCompareDifferencesCtrl.CalculateBodyDifferences(m_MasterBody, m_SimilarBody);
                        // Adds the child being shown, then removes the other one from the panel.
                        borderPanel.Controls.Add(m_BodyCompareDifferencesCtrl);
                        borderPanel.Controls.Remove(m_BodyCompareMainCtrl);
                    }
                    else
                    {
                        borderPanel.Controls.Add(m_BodyCompareMainCtrl);
                        borderPanel.Controls.Remove(m_BodyCompareDifferencesCtrl);
                        m_BodyCompareMainCtrl.UpdateActivePartsList();
                    }

                    ResizeCtrl();
                }
                catch (Exception ex)
                {
                    // Every failure is wrapped again with the user-facing message, including the
                    // AnalyseExceptions thrown above.
                    throw new AnalyseException(Resource.CouldNotUpdateBodyCompareUIElements, Resource.CouldNotUpdateBodyCompareUIElementsDebug, ex);
                }
            }
        }

        public bool LeftLayout
        {
            get { return m_LeftLayout; }
            // Only repaints. The new offsets and corners take effect at the next UpdateUIElements,
            // which calls ResizeCtrl.
            set { m_LeftLayout = value; Invalidate(); }
        }

        public BodyCompareMainCtrl MainControl
        {
            get { return m_BodyCompareMainCtrl; }
        }

        public BodyCompareDifferencesCtrl DifferencesControl
        {
            get { return m_BodyCompareDifferencesCtrl; }
        }

        public bool IsShowingDifferences
        {
            set { m_IsShowingDifferences = value; }
            get { return m_IsShowingDifferences; }
        }

        public BODY_t MasterBody
        {
            get { return m_MasterBody; }
            // Setting a body recomputes nothing until UpdateUIElements is called.
            set { m_MasterBody = value; }
        }

        public BODY_t SimilarBody
        {
            get { return m_SimilarBody; }
            set { m_SimilarBody = value; }
        }

        public bool DisableUIElementsUpdate
        {
            get { return m_DisableUIElementsUpdate; }
            set { m_DisableUIElementsUpdate = value; }
        }
    }
}

/*
 * Builds the body statistics dialog, with one list row per body and columns for its faces, edges,
 * vertices, surfaces, curves and points. The constructor builds the controls and then stretches
 * the background panel to the window. BuildStatstics clears the list and splits each assembly into
 * its bodies. It casts every other part straight to a body and adds one row per body, each count
 * being the length of the array a BodyUtilities call returns. Any failure while filling the list
 * is rethrown as an AnalyseException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.Analyse.Exceptions;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    /// <summary>
    /// The body statistics window: one row per body of the given parts with its numbers of faces,
    /// edges, vertices, surfaces, curves and points. Assemblies are split into their bodies.
    /// </summary>
    public class BodyStatistics : Form
    {
        #region Constructor

        public BodyStatistics()
        {
            InitializeComponent();

            // The background panel covers the whole window, as in the other analysis windows.
            backgroundGradientPanel.Left = 0;
            backgroundGradientPanel.Top = 0;
            // These use the form's Width and Height, which exist only once InitializeComponent has
            // set ClientSize, so these lines must stay after that call.
            backgroundGradientPanel.Width = Width;
            backgroundGradientPanel.Height = Height;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the list with the statistics of the bodies of the parts. With no parts (null or
        /// empty) the list holds a single "No Files Open" row.
        /// </summary>
        public unsafe void BuildStatstics(PART_t[] parts)
        {
            SelraliaSession selraliaSession = new SelraliaSession();

            try
            {
                // Clearing first makes a repeated call replace the rows instead of adding to them.
                statisticsListView.Items.Clear();

                // The "No Files Open" row is a bare string with no sub-items, so only the Body
                // column shows text.
                if (parts == null || parts.Length == 0)
                {
                    statisticsListView.Items.Add(Properties.Resource.NoFilesOpen);
                    return;
                }

                List<BODY_t> bodies = new List<BODY_t>();

                // Only the assembly class is tested, so any other part is cast to a body without a
                // further check.
                for (int i = 0; i < parts.Length; i++)
                {
                    if (EntityUtilities.IsEntityOfClass(parts[i], CLASS_t.ASSEMBLY))
                    {
                        // An assembly gives a row for each of its bodies: an assembly of three
                        // bodies plus one body part gives four rows.
                        bodies.AddRange(EntityUtilities.GetBodiesFromAssembly((ASSEMBLY_t)parts[i]));
                    }
                    else
                    {
                        bodies.Add((BODY_t)parts[i]);
                    }
                }

                foreach (BODY_t body in bodies)
                {
                    ListViewItem item = new ListViewItem(Properties.Resource.BodyEntityPrefix + body.Value.ToString());
                    // Sub-items must be added in the column order set in InitializeComponent
                    // (Faces, Edges, Vertices, Surfaces, Curves, Points) or counts land under the
                    // wrong heading.
                    item.SubItems.Add(BodyUtilities.GetFacesFromBody(body).Length.ToString());
                    item.SubItems.Add(BodyUtilities.GetEdgesFromBody(body).Length.ToString());
                    item.SubItems.Add(BodyUtilities.GetVerticesFromBody(body).Length.ToString());
                    item.SubItems.Add(BodyUtilities.GetSurfacesFromBody(body).Length.ToString());
                    item.SubItems.Add(BodyUtilities.GetCurvesFromBody(body).Length.ToString());
                    item.SubItems.Add(BodyUtilities.GetPointsFromBody(body).Length.ToString());
                    statisticsListView.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Rows added before the failure stay in the list, since the list is not cleared
                // here.
                throw new AnalyseException(Properties.Resource.CouldNotGetStatisticsForActiveAnalyseParts, Properties.Resource.CouldNotGetStatisticsForActiveAnalysePartsDebug, ex);
            }
        }

        /// <summary>
        /// Besides this handler, the button's DialogResult of OK also closes the form when it is
        /// shown with ShowDialog.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Windows Designer Generated Code

        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel backgroundGradientPanel;
        private System.Windows.Forms.ListView statisticsListView;
        private System.Windows.Forms.Button OKBtn;

        /// <summary>
        /// The seven list columns are created here, and BuildStatstics fills them by position.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.statisticsListView = new System.Windows.Forms.ListView();
            this.OKBtn = new System.Windows.Forms.Button();
            this.backgroundGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90F;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.backgroundGradientPanel.Controls.Add(this.statisticsListView);
            this.backgroundGradientPanel.Controls.Add(this.OKBtn);
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(446, 299);
            this.backgroundGradientPanel.TabIndex = 0;
            // 
            // statisticsListView
            // 
            this.statisticsListView.Columns.Add("Body", 88);
            this.statisticsListView.Columns.Add("Faces", 52);
            this.statisticsListView.Columns.Add("Edges", 52);
            this.statisticsListView.Columns.Add("Vertices", 52);
            this.statisticsListView.Columns.Add("Surfaces", 56);
            this.statisticsListView.Columns.Add("Curves", 52);
            this.statisticsListView.Columns.Add("Points", 52);
            this.statisticsListView.FullRowSelect = true;
            this.statisticsListView.Location = new System.Drawing.Point(12, 12);
            this.statisticsListView.Name = "statisticsListView";
            this.statisticsListView.Size = new System.Drawing.Size(406, 214);
            this.statisticsListView.TabIndex = 1;
            this.statisticsListView.View = System.Windows.Forms.View.Details;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(343, 234);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // BodyStatistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 269);
            this.Controls.Add(this.backgroundGradientPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BodyStatistics";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Body Statistics";
            this.backgroundGradientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

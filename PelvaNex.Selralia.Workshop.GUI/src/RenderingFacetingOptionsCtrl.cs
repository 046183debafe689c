/*
 * A WinForms options panel that loads rendering and faceting settings from the workshop settings
 * store into combo boxes, check boxes and text boxes, and writes them back on request. The
 * constructor builds the child controls and then calls GetOptions to fill them. CommitOptions
 * writes each control's value, passing combo text through FormatComboString so that GetOptions can
 * later find the matching item by comparing the normalized item text with the stored string. Each
 * read in GetOptions is guarded on its own, so a missing or unreadable setting falls back to a
 * default without affecting the others. The Paint handler draws the parent's background into this
 * control's area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Properties;

namespace PelvaNex.Selralia.Workshop.GUI
{
    /// <summary>
    /// The rendering-related GUI options for the Workshop app
    /// </summary>
    public class RenderingFacetingOptionsCtrl : UserControl, IOptionsControl
    {
        /// <summary>
        /// The cstor
        /// </summary>
        public RenderingFacetingOptionsCtrl()
        {
            // Any failure while building the controls or restoring settings is rethrown as
            // CreateOptionsException, with the original kept as the inner exception.
            try
            {
                // This must run before GetOptions, because the child control fields stay null
                // until it creates them.
                InitializeComponent();

                // Restore our last saved options
                GetOptions();
            }
            catch (Exception ex)
            {

                throw new CreateOptionsException(Resources.CouldNotCreateRenderingFacetingOptionsControl,
                    Resources.CouldNotCreateRenderingFacetingOptionsControlDebug, ex);
            }
        }

        /// <summary>
        /// Called by users when they want to save the options they've set 
        /// to the global settings
        /// </summary>
        /// <exception cref="CommitOptionsException">Thrown when the control couldn't save the options</exception>
        public void CommitOptions()
        {
            // A combo box with no selection has a null SelectedItem, and its ToString call throws.
            // That stops the remaining writes, while settings already written stay written.
            try
            {
                // Combo text is stored in normalized form, so "PK_TOPOL_facet_2" is saved as
                // "pk_topol_facet_2" and "Shaded" as "shaded".
                Utilities.SetWorkshopSetting("FacetingMethod", FormatComboString(facetingMethodComboBox.SelectedItem.ToString()));
                Utilities.SetWorkshopSetting("FacetStyle", FormatComboString(facetStyleComboBox.SelectedItem.ToString()));
                Utilities.SetWorkshopSetting("FacetShape", FormatComboString(facetShapeComboBox.SelectedItem.ToString()));
                Utilities.SetWorkshopSetting("FacetMatch", FormatComboString(facetMatchComboBox.SelectedItem.ToString()));
                // Check box states are stored as bools and read back with GetBoolWorkshopSetting.
                Utilities.SetWorkshopSetting("FacetOverWireEdges", facetOverWireEdgesCheckBox.Checked);
                Utilities.SetWorkshopSetting("PerformExtraFacetQualityChecks", performExtraFacetQualityChecksCheckBox.Checked);
                Utilities.SetWorkshopSetting("RefineFacetsAroundPointsOfInflection", refineFacetsAroundPointsOfInflectionCheckBox.Checked);
                Utilities.SetWorkshopSetting("IgnoreSmallFeatures", ignoreSmallFeaturesCheckBox.Checked);
                Utilities.SetWorkshopSetting("IgnoreScope", FormatComboString(ignoreScopeComboBox.SelectedItem.ToString()));

                // The initial 0.0 is overwritten by TryParse. If the text does not parse (for
                // example "abc" or empty), IgnoreValue is not written and the previously stored
                // value stays. Parsing uses the current culture.
                double ignoreValue = 0.0;
                if (double.TryParse(ignoreValueTxt.Text, out ignoreValue))
                {
                    Utilities.SetWorkshopSetting("IgnoreValue", ignoreValue);
                }

                // When parsing fails, nothing is saved and the 10 is not used. "12.5" fails
                // int.TryParse and is skipped, while "-3" parses and is saved.
                int numuhatch = 10;
                if (int.TryParse(numberUHatchLinesTxt.Text, out numuhatch))
                {
                    Utilities.SetWorkshopSetting("NumberUHatchLines", numuhatch);
                }
                // The V count follows the same rule as the U count.
                int numvhatch = 10;
                if (int.TryParse(numberVHatchLinesTxt.Text, out numvhatch))
                {
                    Utilities.SetWorkshopSetting("NumberVHatchLines", numvhatch);
                }
            }
            catch (Exception ex)
            {
                // Any failure during the writes surfaces as CommitOptionsException, wrapping the
                // original.
                throw new CommitOptionsException(Resources.CouldNotCommitGraphicsSettings,
                    Resources.CouldNotCommitGraphicsSettingsDebug, ex);
            }
        }

        /// <summary>
        /// Builds a comparison key from combo text by lowercasing it and removing spaces and
        /// commas, so "Foo Bar, Baz" becomes "foobarbaz". Both saving and restoring use this key
        /// for item text, so stored values line up with item keys.
        /// </summary>
        private string FormatComboString(string s)
        {
            string restoreString = s.ToLower();
            restoreString = restoreString.Replace(" ", "");
            restoreString = restoreString.Replace(",", "");

            return restoreString;
        }

        /// <summary>
        /// Called by users when they want to refresh the options displayed
        /// in this control
        /// </summary>
        /// <exception cref="GetSettingException">Thrown when the control couldn't retrieve its latest options</exception>
        public void GetOptions()
        {
            // Every inner block swallows its own read failure, so this outer catch only sees
            // exceptions thrown by the fallback assignments themselves.
            try
            {
                // The loop scans every item without breaking, so the last match wins. A stored
                // value that matches no item leaves the selection as it was, which during
                // construction means no selection.
                try
                {
                    string facettingMethod = Utilities.GetStringWorkshopSetting("FacetingMethod");
                    for (int i = 0; i < facetingMethodComboBox.Items.Count; i++)
                    {
                        if (FormatComboString(facetingMethodComboBox.Items[i].ToString()) == facettingMethod.ToLower())
                        {
                            facetingMethodComboBox.SelectedIndex = i;
                        }
                    }
                }
                catch
                {
                    // A failed read, such as an absent setting, selects the first item,
                    // "PK_TOPOL_facet_2".
                    facetingMethodComboBox.SelectedIndex = 0;
                }
                try
                {
                    string facetStyle = Utilities.GetStringWorkshopSetting("FacetStyle");
                    for (int i = 0; i < facetStyleComboBox.Items.Count; i++)
                    {
                        if (FormatComboString(facetStyleComboBox.Items[i].ToString()) == facetStyle.ToLower())
                        {
                            facetStyleComboBox.SelectedIndex = i;
                        }
                    }
                }
                catch
                {
                    // The fallback selects "Shaded".
                    facetStyleComboBox.SelectedIndex = 0;
                }
                try
                {
                    string facetShape = Utilities.GetStringWorkshopSetting("FacetShape");
                    for (int i = 0; i < facetShapeComboBox.Items.Count; i++)
                    {
                        if (FormatComboString(facetShapeComboBox.Items[i].ToString()) == facetShape.ToLower())
                        {
                            facetShapeComboBox.SelectedIndex = i;
                        }
                    }
                }
                catch
                {
                    // The fallback is index 1, "Convex", not the first item.
                    facetShapeComboBox.SelectedIndex = 1;
                }
                try
                {
                    string facetMatch = Utilities.GetStringWorkshopSetting("FacetMatch");
                    for (int i = 0; i < facetMatchComboBox.Items.Count; i++)
                    {
                        if (FormatComboString(facetMatchComboBox.Items[i].ToString()) == facetMatch.ToLower())
                        {
                            facetMatchComboBox.SelectedIndex = i;
                        }
                    }
                }
                catch
                {
                    // The fallback selects "Geometry".
                    facetMatchComboBox.SelectedIndex = 0;
                }
                try
                {
                    facetOverWireEdgesCheckBox.Checked = Utilities.GetBoolWorkshopSetting("FacetOverWireEdges");
                }
                catch
                {
                    // FacetOverWireEdges defaults to checked, while the other three check boxes
                    // default to unchecked.
                    facetOverWireEdgesCheckBox.Checked = true;
                }
                try
                {
                    performExtraFacetQualityChecksCheckBox.Checked = Utilities.GetBoolWorkshopSetting("PerformExtraFacetQualityChecks");
                }
                catch
                {
                    performExtraFacetQualityChecksCheckBox.Checked = false;
                }
                try
                {
                    refineFacetsAroundPointsOfInflectionCheckBox.Checked = Utilities.GetBoolWorkshopSetting("RefineFacetsAroundPointsOfInflection");
                }
                catch
                {
                    refineFacetsAroundPointsOfInflectionCheckBox.Checked = false;
                }
                try
                {
                    ignoreSmallFeaturesCheckBox.Checked = Utilities.GetBoolWorkshopSetting("IgnoreSmallFeatures");
                }
                catch
                {
                    ignoreSmallFeaturesCheckBox.Checked = false;
                }
                try
                {
                    string ignoreScope= Utilities.GetStringWorkshopSetting("IgnoreScope");
                    for (int i = 0; i < ignoreScopeComboBox.Items.Count; i++)
                    {
                        if (FormatComboString(ignoreScopeComboBox.Items[i].ToString()) == ignoreScope.ToLower())
                        {
                            ignoreScopeComboBox.SelectedIndex = i;
                        }
                    }
                }
                catch
                {
                    // The fallback selects "Local".
                    ignoreScopeComboBox.SelectedIndex = 0;
                }
                try
                {
                    // ToString uses the current culture, matching the culture double.TryParse uses
                    // in CommitOptions, so the value can be saved back unchanged.
                    ignoreValueTxt.Text = Utilities.GetDoubleWorkshopSetting("IgnoreValue").ToString();
                }
                catch
                {
                    // The fallback "0.0" parses to zero if committed.
                    ignoreValueTxt.Text = "0.0";
                }
                try
                {
                    // The stored integer is shown as plain digits, which int.TryParse accepts when
                    // committing.
                    numberUHatchLinesTxt.Text = Utilities.GetIntegerWorkshopSetting("NumberUHatchLines").ToString();
                }
                catch
                {
                    // The fallback "10" is also what CommitOptions would save for an untouched
                    // field.
                    numberUHatchLinesTxt.Text = "10";
                }
                try
                {
                    numberVHatchLinesTxt.Text = Utilities.GetIntegerWorkshopSetting("NumberVHatchLines").ToString();
                }
                catch
                {
                    numberVHatchLinesTxt.Text = "10";
                }
            }
            catch (Exception ex)
            {

                // Wraps unexpected failures as GetSettingException.
                throw new GetSettingException(Resources.CouldNotGetGraphicsSettings, 
                    Resources.CouldNotGetGraphicsSettingsDebug, ex); 
            }
        }


        /// <summary>
        /// Called by controls when they need to draw their background
        /// </summary>
        /// <param name="e">The arguments from the owning control</param>
        /// <exception cref="CreateOptionsException">Thrown when unable to paint</exception>
        private void PaintParentBackground(PaintEventArgs e)
        {            
            // The graphics are shifted by this control's offset in the parent, so the parent
            // paints its own background and foreground as if drawing itself. The result is clipped
            // to this control's rectangle in parent coordinates, which makes the panel look
            // transparent over its parent.
            try
            {
                // Paint the parent's background
                if (Parent != null)
                {
                    // Paint the background from this control's point of view, in parent co-ordinates
                    var clipRect = new Rectangle(Left, Top, Width, Height);

                    // Ensure painting starts in parent co-ordinates
                    e.Graphics.TranslateTransform(-clipRect.X, -clipRect.Y);

                    // The finally block reverses the translation even if the parent's painting
                    // throws, so later drawing on e.Graphics is not offset.
                    try
                    {
                        // Create a paint event that starts at the parent
                        using (var parentE = new PaintEventArgs(e.Graphics, clipRect))
                        {
                            // Set clipping to fill area
                            parentE.Graphics.SetClip(clipRect);

                            // Invoke background
                            InvokePaintBackground(Parent, parentE);

                            // Invoke foreground
                            InvokePaint(Parent, parentE);
                        }
                    }
                    finally
                    {
                        // Scope the translation transform
                        e.Graphics.TranslateTransform(clipRect.X, clipRect.Y);
                    }
                }
                else
                {
                    // Without a parent, clear to the default control colour
                    e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);	// Clear to default
                }
            }
            catch (Exception ex)
            {
                throw new CreateOptionsException(Resources.CouldNotPaintGraphicsOptionsBackground,
                    Resources.CouldNotPaintGraphicsOptionsBackgroundDebug, ex);
            }
        }


        /// <summary>
        /// Draws our background
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The paint args</param>
        private void GraphicsOptionsCtrl_Paint(object sender, PaintEventArgs e)
        {
            // InitializeComponent hooks this handler to the control's Paint event.
            PaintParentBackground(e);
        }

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only when called from Dispose(); the base
            // call then releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.facetStyleLbl = new System.Windows.Forms.Label();
            this.facetStyleComboBox = new System.Windows.Forms.ComboBox();
            this.facetShapeLbl = new System.Windows.Forms.Label();
            this.facetMatchLbl = new System.Windows.Forms.Label();
            this.facetOverWireEdgesCheckBox = new System.Windows.Forms.CheckBox();
            this.performExtraFacetQualityChecksCheckBox = new System.Windows.Forms.CheckBox();
            this.refineFacetsAroundPointsOfInflectionCheckBox = new System.Windows.Forms.CheckBox();
            this.ignoreSmallFeaturesCheckBox = new System.Windows.Forms.CheckBox();
            this.facetShapeComboBox = new System.Windows.Forms.ComboBox();
            this.facetMatchComboBox = new System.Windows.Forms.ComboBox();
            this.ignoreScopeLbl = new System.Windows.Forms.Label();
            this.ignoreScopeComboBox = new System.Windows.Forms.ComboBox();
            this.ignoreValueTxt = new System.Windows.Forms.TextBox();
            this.ignoreValueLbl = new System.Windows.Forms.Label();
            this.numberUHatchLinesTxt = new System.Windows.Forms.TextBox();
            this.numberVHatchLinesTxt = new System.Windows.Forms.TextBox();
            this.numberUHatchLinesLbl = new System.Windows.Forms.Label();
            this.numberVHatchLinesLbl = new System.Windows.Forms.Label();
            this.facetingMethodLbl = new System.Windows.Forms.Label();
            this.facetingMethodComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // facetStyleLbl
            // 
            this.facetStyleLbl.AutoSize = true;
            this.facetStyleLbl.Location = new System.Drawing.Point(10, 41);
            this.facetStyleLbl.Name = "facetStyleLbl";
            this.facetStyleLbl.Size = new System.Drawing.Size(63, 13);
            this.facetStyleLbl.TabIndex = 0;
            this.facetStyleLbl.Text = "Facet Style:";
            // 
            // facetStyleComboBox
            // 
            this.facetStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.facetStyleComboBox.FormattingEnabled = true;
            this.facetStyleComboBox.Items.AddRange(new object[] {
            "Shaded",
            "Flat",
            "Wire",
            "Point"});
            this.facetStyleComboBox.Location = new System.Drawing.Point(259, 38);
            this.facetStyleComboBox.Name = "facetStyleComboBox";
            this.facetStyleComboBox.Size = new System.Drawing.Size(185, 21);
            this.facetStyleComboBox.TabIndex = 1;
            // 
            // facetShapeLbl
            // 
            this.facetShapeLbl.AutoSize = true;
            this.facetShapeLbl.Location = new System.Drawing.Point(10, 68);
            this.facetShapeLbl.Name = "facetShapeLbl";
            this.facetShapeLbl.Size = new System.Drawing.Size(71, 13);
            this.facetShapeLbl.TabIndex = 16;
            this.facetShapeLbl.Text = "Facet Shape:";
            // 
            // facetMatchLbl
            // 
            this.facetMatchLbl.AutoSize = true;
            this.facetMatchLbl.Location = new System.Drawing.Point(10, 95);
            this.facetMatchLbl.Name = "facetMatchLbl";
            this.facetMatchLbl.Size = new System.Drawing.Size(70, 13);
            this.facetMatchLbl.TabIndex = 17;
            this.facetMatchLbl.Text = "Facet Match:";
            // 
            // facetOverWireEdgesCheckBox
            // 
            this.facetOverWireEdgesCheckBox.AutoSize = true;
            this.facetOverWireEdgesCheckBox.Location = new System.Drawing.Point(13, 119);
            this.facetOverWireEdgesCheckBox.Name = "facetOverWireEdgesCheckBox";
            this.facetOverWireEdgesCheckBox.Size = new System.Drawing.Size(137, 17);
            this.facetOverWireEdgesCheckBox.TabIndex = 18;
            this.facetOverWireEdgesCheckBox.Text = "Facet Over Wire Edges";
            this.facetOverWireEdgesCheckBox.UseVisualStyleBackColor = true;
            // 
            // performExtraFacetQualityChecksCheckBox
            // 
            this.performExtraFacetQualityChecksCheckBox.AutoSize = true;
            this.performExtraFacetQualityChecksCheckBox.Location = new System.Drawing.Point(13, 142);
            this.performExtraFacetQualityChecksCheckBox.Name = "performExtraFacetQualityChecksCheckBox";
            this.performExtraFacetQualityChecksCheckBox.Size = new System.Drawing.Size(193, 17);
            this.performExtraFacetQualityChecksCheckBox.TabIndex = 19;
            this.performExtraFacetQualityChecksCheckBox.Text = "Perform Extra Facet Quality Checks";
            this.performExtraFacetQualityChecksCheckBox.UseVisualStyleBackColor = true;
            // 
            // refineFacetsAroundPointsOfInflectionCheckBox
            // 
            this.refineFacetsAroundPointsOfInflectionCheckBox.AutoSize = true;
            this.refineFacetsAroundPointsOfInflectionCheckBox.Location = new System.Drawing.Point(259, 119);
            this.refineFacetsAroundPointsOfInflectionCheckBox.Name = "refineFacetsAroundPointsOfInflectionCheckBox";
            this.refineFacetsAroundPointsOfInflectionCheckBox.Size = new System.Drawing.Size(221, 17);
            this.refineFacetsAroundPointsOfInflectionCheckBox.TabIndex = 20;
            this.refineFacetsAroundPointsOfInflectionCheckBox.Text = "Refine Facets Around Points Of Inflection";
            this.refineFacetsAroundPointsOfInflectionCheckBox.UseVisualStyleBackColor = true;
            // 
            // ignoreSmallFeaturesCheckBox
            // 
            this.ignoreSmallFeaturesCheckBox.AutoSize = true;
            this.ignoreSmallFeaturesCheckBox.Location = new System.Drawing.Point(259, 142);
            this.ignoreSmallFeaturesCheckBox.Name = "ignoreSmallFeaturesCheckBox";
            this.ignoreSmallFeaturesCheckBox.Size = new System.Drawing.Size(128, 17);
            this.ignoreSmallFeaturesCheckBox.TabIndex = 21;
            this.ignoreSmallFeaturesCheckBox.Text = "Ignore Small Features";
            this.ignoreSmallFeaturesCheckBox.UseVisualStyleBackColor = true;
            // 
            // facetShapeComboBox
            // 
            this.facetShapeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.facetShapeComboBox.FormattingEnabled = true;
            this.facetShapeComboBox.Items.AddRange(new object[] {
            "Any",
            "Convex",
            "Cut"});
            this.facetShapeComboBox.Location = new System.Drawing.Point(259, 65);
            this.facetShapeComboBox.Name = "facetShapeComboBox";
            this.facetShapeComboBox.Size = new System.Drawing.Size(185, 21);
            this.facetShapeComboBox.TabIndex = 22;
            // 
            // facetMatchComboBox
            // 
            this.facetMatchComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.facetMatchComboBox.FormattingEnabled = true;
            this.facetMatchComboBox.Items.AddRange(new object[] {
            "Geometry",
            "Topology",
            "Trimmed"});
            this.facetMatchComboBox.Location = new System.Drawing.Point(259, 92);
            this.facetMatchComboBox.Name = "facetMatchComboBox";
            this.facetMatchComboBox.Size = new System.Drawing.Size(185, 21);
            this.facetMatchComboBox.TabIndex = 23;
            // 
            // ignoreScopeLbl
            // 
            this.ignoreScopeLbl.AutoSize = true;
            this.ignoreScopeLbl.Location = new System.Drawing.Point(10, 168);
            this.ignoreScopeLbl.Name = "ignoreScopeLbl";
            this.ignoreScopeLbl.Size = new System.Drawing.Size(74, 13);
            this.ignoreScopeLbl.TabIndex = 24;
            this.ignoreScopeLbl.Text = "Ignore Scope:";
            // 
            // ignoreScopeComboBox
            // 
            this.ignoreScopeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ignoreScopeComboBox.FormattingEnabled = true;
            this.ignoreScopeComboBox.Items.AddRange(new object[] {
            "Local",
            "Global"});
            this.ignoreScopeComboBox.Location = new System.Drawing.Point(259, 165);
            this.ignoreScopeComboBox.Name = "ignoreScopeComboBox";
            this.ignoreScopeComboBox.Size = new System.Drawing.Size(185, 21);
            this.ignoreScopeComboBox.TabIndex = 25;
            // 
            // ignoreValueTxt
            // 
            this.ignoreValueTxt.Location = new System.Drawing.Point(259, 193);
            this.ignoreValueTxt.Name = "ignoreValueTxt";
            this.ignoreValueTxt.Size = new System.Drawing.Size(185, 20);
            this.ignoreValueTxt.TabIndex = 26;
            // 
            // ignoreValueLbl
            // 
            this.ignoreValueLbl.AutoSize = true;
            this.ignoreValueLbl.Location = new System.Drawing.Point(10, 196);
            this.ignoreValueLbl.Name = "ignoreValueLbl";
            this.ignoreValueLbl.Size = new System.Drawing.Size(70, 13);
            this.ignoreValueLbl.TabIndex = 27;
            this.ignoreValueLbl.Text = "Ignore Value:";
            // 
            // numberUHatchLinesTxt
            // 
            this.numberUHatchLinesTxt.Location = new System.Drawing.Point(259, 220);
            this.numberUHatchLinesTxt.Name = "numberUHatchLinesTxt";
            this.numberUHatchLinesTxt.Size = new System.Drawing.Size(185, 20);
            this.numberUHatchLinesTxt.TabIndex = 32;
            // 
            // numberVHatchLinesTxt
            // 
            this.numberVHatchLinesTxt.Location = new System.Drawing.Point(259, 247);
            this.numberVHatchLinesTxt.Name = "numberVHatchLinesTxt";
            this.numberVHatchLinesTxt.Size = new System.Drawing.Size(185, 20);
            this.numberVHatchLinesTxt.TabIndex = 33;
            // 
            // numberUHatchLinesLbl
            // 
            this.numberUHatchLinesLbl.AutoSize = true;
            this.numberUHatchLinesLbl.Location = new System.Drawing.Point(10, 223);
            this.numberUHatchLinesLbl.Name = "numberUHatchLinesLbl";
            this.numberUHatchLinesLbl.Size = new System.Drawing.Size(130, 13);
            this.numberUHatchLinesLbl.TabIndex = 34;
            this.numberUHatchLinesLbl.Text = "Number of U Hatch Lines:";
            // 
            // numberVHatchLinesLbl
            // 
            this.numberVHatchLinesLbl.AutoSize = true;
            this.numberVHatchLinesLbl.Location = new System.Drawing.Point(10, 250);
            this.numberVHatchLinesLbl.Name = "numberVHatchLinesLbl";
            this.numberVHatchLinesLbl.Size = new System.Drawing.Size(129, 13);
            this.numberVHatchLinesLbl.TabIndex = 35;
            this.numberVHatchLinesLbl.Text = "Number of V Hatch Lines:";
            // 
            // facetingMethodLbl
            // 
            this.facetingMethodLbl.AutoSize = true;
            this.facetingMethodLbl.Location = new System.Drawing.Point(10, 14);
            this.facetingMethodLbl.Name = "facetingMethodLbl";
            this.facetingMethodLbl.Size = new System.Drawing.Size(90, 13);
            this.facetingMethodLbl.TabIndex = 44;
            this.facetingMethodLbl.Text = "Faceting Method:";
            // 
            // facetingMethodComboBox
            // 
            this.facetingMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.facetingMethodComboBox.FormattingEnabled = true;
            this.facetingMethodComboBox.Items.AddRange(new object[] {
            "PK_TOPOL_facet_2",
            "PK_TOPOL_render_facet"});
            this.facetingMethodComboBox.Location = new System.Drawing.Point(259, 11);
            this.facetingMethodComboBox.Name = "facetingMethodComboBox";
            this.facetingMethodComboBox.Size = new System.Drawing.Size(185, 21);
            this.facetingMethodComboBox.TabIndex = 45;
            // 
            // RenderingFacetingOptionsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.facetingMethodComboBox);
            this.Controls.Add(this.facetingMethodLbl);
            this.Controls.Add(this.numberVHatchLinesLbl);
            this.Controls.Add(this.numberUHatchLinesLbl);
            this.Controls.Add(this.numberVHatchLinesTxt);
            this.Controls.Add(this.numberUHatchLinesTxt);
            this.Controls.Add(this.ignoreValueLbl);
            this.Controls.Add(this.ignoreValueTxt);
            this.Controls.Add(this.ignoreScopeComboBox);
            this.Controls.Add(this.ignoreScopeLbl);
            this.Controls.Add(this.facetMatchComboBox);
            this.Controls.Add(this.facetShapeComboBox);
            this.Controls.Add(this.ignoreSmallFeaturesCheckBox);
            this.Controls.Add(this.refineFacetsAroundPointsOfInflectionCheckBox);
            this.Controls.Add(this.performExtraFacetQualityChecksCheckBox);
            this.Controls.Add(this.facetOverWireEdgesCheckBox);
            this.Controls.Add(this.facetMatchLbl);
            this.Controls.Add(this.facetShapeLbl);
            this.Controls.Add(this.facetStyleComboBox);
            this.Controls.Add(this.facetStyleLbl);
            this.Name = "RenderingFacetingOptionsCtrl";
            this.Size = new System.Drawing.Size(495, 282);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicsOptionsCtrl_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Designer component container, disposed in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label facetStyleLbl;
        /// <summary>
        /// Items are Shaded, Flat, Wire and Point, stored under the FacetStyle key.
        /// </summary>
        private System.Windows.Forms.ComboBox facetStyleComboBox;
        private System.Windows.Forms.Label facetShapeLbl;
        private System.Windows.Forms.Label facetMatchLbl;
        private System.Windows.Forms.CheckBox facetOverWireEdgesCheckBox;
        private System.Windows.Forms.CheckBox performExtraFacetQualityChecksCheckBox;
        private System.Windows.Forms.CheckBox refineFacetsAroundPointsOfInflectionCheckBox;
        private System.Windows.Forms.CheckBox ignoreSmallFeaturesCheckBox;
        /// <summary>
        /// Items are Any, Convex and Cut. Convex is the fallback when FacetShape cannot be read.
        /// </summary>
        private System.Windows.Forms.ComboBox facetShapeComboBox;
        /// <summary>
        /// Items are Geometry, Topology and Trimmed, stored under FacetMatch.
        /// </summary>
        private System.Windows.Forms.ComboBox facetMatchComboBox;
        private System.Windows.Forms.Label ignoreScopeLbl;
        /// <summary>
        /// Items are Local and Global, stored under IgnoreScope.
        /// </summary>
        private System.Windows.Forms.ComboBox ignoreScopeComboBox;
        /// <summary>
        /// Free text, saved as IgnoreValue only when it parses as a double.
        /// </summary>
        private System.Windows.Forms.TextBox ignoreValueTxt;
        private System.Windows.Forms.Label ignoreValueLbl;
        /// <summary>
        /// Free text, saved as NumberUHatchLines only when it parses as an int. The V box below
        /// follows the same rule.
        /// </summary>
        private System.Windows.Forms.TextBox numberUHatchLinesTxt;
        private System.Windows.Forms.TextBox numberVHatchLinesTxt;
        private System.Windows.Forms.Label numberUHatchLinesLbl;
        private System.Windows.Forms.Label numberVHatchLinesLbl;
        private System.Windows.Forms.Label facetingMethodLbl;
        /// <summary>
        /// Items are the two faceting method names, stored lowercased under FacetingMethod.
        /// </summary>
        private System.Windows.Forms.ComboBox facetingMethodComboBox;
    }
}

/*
 * Loads display and rendering preferences into a grid of check boxes, combo boxes and one text
 * box, and writes them back as named workshop settings. The constructor builds the controls and
 * then calls GetOptions, which reads each setting through Utilities and falls back to a
 * per-setting default when that read throws. CommitOptions does the reverse, one
 * SetWorkshopSetting call per control. The initial-view and sample-size combo boxes are matched to
 * stored values through FormatComboString, which must normalize the same way on both paths. A
 * Paint handler draws the parent's background so the control appears transparent.
 */
#region Using Directives

using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;

#endregion Using Directives

namespace PelvaNex.Selralia.Workshop.GUI
{
    public partial class DisplayOptionsCtrl : UserControl, IOptionsControl
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent must run before GetOptions, because GetOptions writes into the
        /// controls it creates. Any failure in either step is rethrown as a CreateOptionsException
        /// wrapping the original error.
        /// </summary>
        public DisplayOptionsCtrl()
        {
            try
            {
                InitializeComponent();

                GetOptions();
            }
            catch (Exception ex)
            {
                throw new CreateOptionsException(Resources.CouldNotCreateDisplayOptionsControl,
                    Resources.CouldNotCreateDisplayOptionsControlDebug, ex);
            }
        }

        #endregion Constructor

        #region CommitOptions

        /// <summary>
        /// Attempts to commit the settings it applies to.
        /// </summary>
        public void CommitOptions()
        {
            // The first exception from any write ends the method, so settings after the failing
            // one are not saved, and the error surfaces as CommitOptionsException.
            try
            {
                // The stored value is the normalized item text, e.g. "Shaded and Wireframe" is
                // saved as "shadedandwireframe". An item must be selected; a null SelectedItem
                // throws here.
                Utilities.SetWorkshopSetting(@"InitialView", FormatComboString(initialViewComboBox.SelectedItem.ToString()));
                Utilities.SetWorkshopSetting(@"DisplayAxes", displayAxesCheckBox.Checked);
                Utilities.SetWorkshopSetting(@"DisplayToleranceBubbles", displayToleranceBubblesCheckBox.Checked);
                Utilities.SetWorkshopSetting(@"OnlyShowToleranceBubblesWhenSelected",
                    onlyShowToleranceBubblesWhenSelectedCheckBox.Checked);

                // Double.TryParse replaces t whether it succeeds or not, so the 0.5 initializer is
                // never what gets saved. Parsing uses the current culture, matching the
                // double.ToString used when loading.
                double t = 0.5;
                // Text that does not parse writes nothing, so the previously stored transparency
                // is kept.
                if (Double.TryParse(toleranceBubbleTransparancyTxt.Text, out t))
                {
                    // A parsed value outside 0.0 to 1.0 is reset to 0.5 before saving, e.g. "1.5"
                    // is stored as 0.5, while "0" and "1" are kept as typed.
                    if (t < 0.0 || t > 1.0)
                    {
                        t = 0.5;
                    }
                    Utilities.SetWorkshopSetting(@"ToleranceBubbleTransparency", t);
                }

                Utilities.SetWorkshopSetting(@"ShowSurfaceNormalArrows", showSurfaceNormalArrowsCheckBox.Checked);
                Utilities.SetWorkshopSetting(@"ShowSurfacesWithinFaceBoundaries", showSurfacesWithinFaceBoundariesCheckBox.Checked);
                Utilities.SetWorkshopSetting(@"ShowCurveDirectionArrows", showCurveDirectionArrowsCheckBox.Checked);
                Utilities.SetWorkshopSetting(@"UseAntiAliasing", useAntiAliasingCheckBox.Checked);

                int s = 2;
                // Every item is a plain digit string, so "8" normalizes to "8" and parses to 8.
                // Parsing can fail only if the item list is changed to non-numeric text.
                if (int.TryParse(FormatComboString(antiAliasingSampleSizeComboBox.SelectedItem.ToString()), out s))
                {
                    Utilities.SetWorkshopSetting(@"AntiAliasingSampleSize", s);
                }

                Utilities.SetWorkshopSetting(@"UseOpenGLDisplayLists", useDisplayListsCheckBox.Checked);

                Utilities.SetWorkshopSetting(@"RenderShadedAndWireframeAsHidden",
                    renderShadedAndWireframeAsHiddenCheckBox.Checked);
                Utilities.SetWorkshopSetting(@"ReRenderOnMouseMove", reRenderViewOnMouseMoveCheckBox.Checked);
                Utilities.SetWorkshopSetting(@"UseSMPInRendering", useFacetSMPCheckBox.Checked);
                Utilities.SetWorkshopSetting(@"DoNotRender", doNotRenderCheckBox.Checked);
                Utilities.SetWorkshopSetting(@"UseShadedWireframeViewButton",
                    useDedicatedShadedWireframeViewButtonCheckBox.Checked);

                // This value is saved as the raw item text, e.g. "WPF", not normalized. That is
                // why GetOptions compares it with ToLower alone and not with FormatComboString.
                Utilities.SetWorkshopSetting(@"ChosenRenderImplementation",
                    (string)renderingImplementationComboBox.SelectedItem);
                Utilities.SetWorkshopSetting(@"DynamicHighlighting", useDynamicHighlightingCheckBox.Checked);
            }
            catch (Exception ex)
            {
                throw new CommitOptionsException(Resources.CouldNotCommitGraphicsSettings,
                    Resources.CouldNotCommitGraphicsSettingsDebug, ex);
            }
        }

        #endregion CommitOptions

        #region Helper Methods

        /// <summary>
        /// Lowercases the text and removes spaces and commas, e.g. "Wireframe, Hidden and
        /// Silhouetes" becomes "wireframehiddenandsilhouetes". Item texts that differ only in case,
        /// spaces or commas would map to the same stored value. A null argument throws.
        /// </summary>
        private string FormatComboString(string s)
        {
            string formattedString = s.ToLower();
            formattedString = formattedString.Replace(" ", "");
            formattedString = formattedString.Replace(",", "");
            return formattedString;
        }

        #endregion Helper Methods

        #region GetOptions

        /// <summary>
        /// Attempts to get the settings it applies to.
        /// </summary>
        public void GetOptions()
        {
            // Each setting has its own inner try/catch, so one unreadable setting does not stop
            // the others from loading. The outer catch sees only exceptions thrown by those
            // fallback assignments.
            try
            {
                // Repeat for each setting and corresponding control.
                try
                {
                    var currentOption = Utilities.GetStringWorkshopSetting(@"InitialView");
                    // The stored value is lowercased and compared with each normalized item. The
                    // loop does not break, so the last matching item wins. If nothing matches, no
                    // exception occurs and the selection stays as it was, which is none after
                    // construction.
                    for (int i = 0; i < initialViewComboBox.Items.Count; i++)
                    {
                        if (FormatComboString(initialViewComboBox.Items[i].ToString()) == currentOption.ToLower())
                        {
                            initialViewComboBox.SelectedIndex = i;
                        }
                    }
                }
                catch
                {
                    // Reached only when reading or comparing throws, e.g. a null stored string; it
                    // selects the first item, "Shaded".
                    initialViewComboBox.SelectedIndex = 0;
                }

                try
                {
                    displayAxesCheckBox.Checked = Utilities.GetBoolWorkshopSetting(@"DisplayAxes");
                }
                catch
                {
                    displayAxesCheckBox.Checked = false; //default
                }

                try
                {
                    displayToleranceBubblesCheckBox.Checked = Utilities.GetBoolWorkshopSetting(@"DisplayToleranceBubbles");
                }
                catch
                {
                    displayToleranceBubblesCheckBox.Checked = true; //default
                }

                try
                {
                    onlyShowToleranceBubblesWhenSelectedCheckBox.Checked =
                        Utilities.GetBoolWorkshopSetting(@"OnlyShowToleranceBubblesWhenSelected");
                }
                catch
                {
                    onlyShowToleranceBubblesWhenSelectedCheckBox.Checked = false; //default
                }

                try
                {
                    // A successfully read value is shown without range checking; the 0.0 to 1.0
                    // clamp is applied only when committing.
                    toleranceBubbleTransparancyTxt.Text =
                        Utilities.GetDoubleWorkshopSetting(@"ToleranceBubbleTransparency").ToString();
                }
                catch
                {
                    toleranceBubbleTransparancyTxt.Text = "0.5"; //default
                }

                try
                {
                    showSurfaceNormalArrowsCheckBox.Checked =
                        Utilities.GetBoolWorkshopSetting(@"ShowSurfaceNormalArrows");
                }
                catch
                {
                    showSurfaceNormalArrowsCheckBox.Checked = false; //default
                }

                try
                {
                    showSurfacesWithinFaceBoundariesCheckBox.Checked =
                        Utilities.GetBoolWorkshopSetting(@"ShowSurfacesWithinFaceBoundaries");
                }
                catch
                {
                    showSurfacesWithinFaceBoundariesCheckBox.Checked = false; //default
                }

                try
                {
                    showCurveDirectionArrowsCheckBox.Checked =
                        Utilities.GetBoolWorkshopSetting(@"ShowCurveDirectionArrows");
                }
                catch
                {
                    showCurveDirectionArrowsCheckBox.Checked = false; //default
                }

                try
                {
                    useDynamicHighlightingCheckBox.Checked =
                        Utilities.GetBoolWorkshopSetting(@"DynamicHighlighting");
                }
                catch
                {
                    useDynamicHighlightingCheckBox.Checked = false; //default
                }

                try
                {
                    useAntiAliasingCheckBox.Checked = Utilities.GetBoolWorkshopSetting(@"UseAntiAliasing");
                }
                catch
                {
                    useAntiAliasingCheckBox.Checked = false; //default
                }

                try
                {
                    // The stored integer is turned back into text to match the item strings, e.g.
                    // 8 becomes "8", which selects index 2.
                    var currentOption = Utilities.GetIntegerWorkshopSetting(@"AntiAliasingSampleSize").ToString();
                    for (int i = 0; i < antiAliasingSampleSizeComboBox.Items.Count; i++)
                    {
                        if (FormatComboString(antiAliasingSampleSizeComboBox.Items[i].ToString()) == currentOption.ToLower()
                            )
                        {
                            antiAliasingSampleSizeComboBox.SelectedIndex = i;
                        }
                    }
                }
                catch
                {
                    // Selects "2", the smallest sample size, when the read throws. A stored value
                    // that matches no item, such as 16, leaves the box unselected instead.
                    antiAliasingSampleSizeComboBox.SelectedIndex = 0;
                }

                try
                {
                    useDisplayListsCheckBox.Checked = Utilities.GetBoolWorkshopSetting(@"UseOpenGLDisplayLists");
                }
                catch
                {
                    useDisplayListsCheckBox.Checked = true; //default
                }

                try
                {
                    renderShadedAndWireframeAsHiddenCheckBox.Checked =
                        Utilities.GetBoolWorkshopSetting(@"RenderShadedAndWireframeAsHidden");
                }
                catch
                {
                    renderShadedAndWireframeAsHiddenCheckBox.Checked = true; //default
                }

                try
                {
                    reRenderViewOnMouseMoveCheckBox.Checked = Utilities.GetBoolWorkshopSetting(@"ReRenderOnMouseMove");
                }
                catch
                {
                    reRenderViewOnMouseMoveCheckBox.Checked = true; //default
                }

                try
                {
                    useFacetSMPCheckBox.Checked = Utilities.GetBoolWorkshopSetting(@"UseSMPInRendering");
                }
                catch
                {
                    useFacetSMPCheckBox.Checked = false; //default
                }

                try
                {
                    doNotRenderCheckBox.Checked = Utilities.GetBoolWorkshopSetting(@"DoNotRender");
                }
                catch
                {
                    doNotRenderCheckBox.Checked = false; //default
                }

                try
                {
                    useDedicatedShadedWireframeViewButtonCheckBox.Checked =
                        Utilities.GetBoolWorkshopSetting(@"UseShadedWireframeViewButton");
                }
                catch
                {
                    useDedicatedShadedWireframeViewButtonCheckBox.Checked = false; //default
                }

                try
                {
                    var currentOption = Utilities.GetStringWorkshopSetting(@"ChosenRenderImplementation");

                    for (int i = 0; i < renderingImplementationComboBox.Items.Count; i++)
                    {
                        // Compared case-insensitively against the raw item text, since this
                        // setting is saved unnormalized.
                        if (renderingImplementationComboBox.Items[i].ToString().ToLower() == currentOption.ToLower())
                        {
                            renderingImplementationComboBox.SelectedIndex = i;
                        }
                    }
                }
                catch
                {
                    renderingImplementationComboBox.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                throw new GetSettingException(Resources.CouldNotGetGraphicsSettings,
                    Resources.CouldNotGetGraphicsSettingsDebug, ex);
            }
        }

        #endregion GetOptions

        #region Paint Event Handler

        /// <summary>
        /// Paints The Background To Look Transparent.
        /// </summary>
        /// <param name="e">Paint Event Args</param>
        private void PaintParentBackground(PaintEventArgs e)
        {
            try
            {
                // With a parent, the parent's background and foreground are painted into this
                // control's surface. Without one, the area is filled with the system control
                // color.
                if (Parent != null)
                {
                    // The bounds are in the parent's coordinates. For a control at (20, 30), the
                    // graphics origin moves by (-20, -30), so the parent draws its region from
                    // (20, 30) to (495, 364) onto this control's pixels.
                    Rectangle bounds = new Rectangle(Left, Top, Width, Height);
                    e.Graphics.TranslateTransform(-bounds.X, -bounds.Y);
                    try
                    {
                        using (var pevent = new PaintEventArgs(e.Graphics, bounds))
                        {
                            // The clip is set after the translation, so it limits the parent's
                            // drawing to the part this control covers.
                            pevent.Graphics.SetClip(bounds);
                            InvokePaintBackground(Parent, pevent);
                            InvokePaint(Parent, pevent);
                        }
                    }
                    finally
                    {
                        // Runs in finally so the translation is undone even if the parent's
                        // painting throws. Later drawing on e.Graphics then uses this control's
                        // own coordinates again.
                        e.Graphics.TranslateTransform(bounds.X, bounds.Y);
                    }
                }
                else
                {
                    e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                }
            }
            catch (Exception ex)
            {
                // Painting failures are wrapped in CreateOptionsException, the same type the
                // constructor uses.
                throw new CreateOptionsException(Resources.CouldNotPaintGraphicsOptionsBackground,
                    Resources.CouldNotPaintGraphicsOptionsBackgroundDebug, ex);
            }
        }

        #endregion Paint Event Handler

        #region Container Dispose

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not during
            // finalization, before the base class releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Container Dispose

        #region Control Event Handlers

        /// <summary>
        /// Subscribed to Paint in InitializeComponent, so the parent's background is redrawn on
        /// every repaint of this control.
        /// </summary>
        private void GraphicsOptionsCtrl_Paint(object sender, PaintEventArgs e)
        {
            PaintParentBackground(e);
        }
        
        #endregion Control Event Handlers
    }
}

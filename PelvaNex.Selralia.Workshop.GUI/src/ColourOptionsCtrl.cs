/*
 * Loads, edits and saves the viewer's colour settings, using each colour button's BackColor both
 * as the on-screen swatch and as the only in-memory copy of that colour. The constructor fills the
 * swatches and check boxes through GetOptions, the click handlers change one swatch at a time
 * through a shared colour dialog, and CommitOptions writes every swatch and check box back to the
 * workshop settings. Reading is forgiving: each setting that fails to load is replaced by a fixed
 * default, so one bad value never blocks the others. The Paint handler draws the parent's
 * background behind the control so that it blends into whatever hosts it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Properties;
using System.Drawing;

namespace PelvaNex.Selralia.Workshop.GUI
{
    // ***************************************************************
    /// <summary>
    /// This class is the user control for viewing colour options.
    /// </summary>
    public partial class ColourOptionsCtrl : UserControl, IOptionsControl
    {
        #region Constructors

        // -----------------------------------------------------------
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ColourOptionsCtrl()
        {
            // InitializeComponent must run before GetOptions, because GetOptions writes into the
            // buttons and check boxes that InitializeComponent creates. Any failure from either
            // step is rethrown as GetSettingException with the original kept as the inner
            // exception, so no half-built control is returned.
            try
            {
                //Initialize all the components for the form.
                InitializeComponent();

                //Get the current options.
                this.GetOptions();
            }
            catch(Exception e)
            {
                throw new GetSettingException(
                    Resources.CouldNotCreateColourOptionsControl,
                    Resources.CouldNotCreateColourOptionsControlDebug, e);
            }
        }

        // -----------------------------------------------------------
        #endregion

        #region IOptionsControl Members
        // -----------------------------------------------------------
        /// <summary>
        /// Commit the options to the settings store.
        /// </summary>
        /// 
        public void CommitOptions()
        {
            // Settings are written one at a time in this order; if one write throws, the ones
            // before it are already stored and the ones after it are not written.
            try
            {
                // The standard Color converter turns a known colour into its name and any other
                // colour into its components. For example, Color.Lime becomes "Lime", and a dialog
                // pick of red 10, green 20, blue 30 becomes "10, 20, 30" when the current
                // culture's list separator is a comma.
                TypeConverter tc = TypeDescriptor.GetConverter(typeof(System.Drawing.Color));

                Utilities.SetWorkshopSetting("BackgroundColour",tc.ConvertToString(this.backgroundColourButton.BackColor)); 
                Utilities.SetWorkshopSetting("SecondaryBackgroundColour", tc.ConvertToString(this.secondaryBackgroundColourButton.BackColor));
                // The boolean flags are passed straight from the check boxes rather than being
                // converted to strings like the colours.
                Utilities.SetWorkshopSetting("EnableBackgroundGradient", this.enableBackgroundGradientCheckBox.Checked);
                Utilities.SetWorkshopSetting("BodyColour", tc.ConvertToString(this.bodyColourButton.BackColor));
                Utilities.SetWorkshopSetting("SelectedColour", tc.ConvertToString(this.selectedColourButton.BackColor));
                Utilities.SetWorkshopSetting("DynamicHighlightColour", tc.ConvertToString(this.dynamicHighlightColourbutton.BackColor));
                Utilities.SetWorkshopSetting("VisibleLineColour", tc.ConvertToString(this.visibleLineColourButton.BackColor));
                Utilities.SetWorkshopSetting("HiddenLineColour", tc.ConvertToString(this.hiddenLineColourButton.BackColor));
                Utilities.SetWorkshopSetting("UseDifferentHiddenLineColour", this.useDifferentHiddenLineColourCheckBox.Checked);
                Utilities.SetWorkshopSetting("InvisibleLineColour", tc.ConvertToString(this.invisibleLineColourButton.BackColor));
                Utilities.SetWorkshopSetting("UseDifferentInvisibleLineColour", this.useDifferentInvisibleLineColourCheckBox.Checked);
                Utilities.SetWorkshopSetting("SilhouetteLineColour", tc.ConvertToString(this.silhouetteLineColourButton.BackColor));
                Utilities.SetWorkshopSetting("UseDifferentSilhouetteLineColour", this.useDifferentSilhouetteLineColourCheckBox.Checked);
                Utilities.SetWorkshopSetting("GeometryColour", tc.ConvertToString(this.geometryColourButton.BackColor));
                Utilities.SetWorkshopSetting("CurveGeometryColour", tc.ConvertToString(this.curveGeometryColourButton.BackColor));
                Utilities.SetWorkshopSetting("SurfaceGeometryColour", tc.ConvertToString(this.surfaceGeometryColourButton.BackColor));
                // The secondary background colour and gradient flag above are hidden by the
                // designer, yet they are still committed with whatever value GetOptions loaded
                // into them.
                Utilities.SetWorkshopSetting("ToleranceBubbleColour",
                                             tc.ConvertToString(this.toleranceBubbleColourButton.BackColor));
            }
            catch (Exception e)
            {
                // The original error is kept as the inner exception so that the cause of a failed
                // save is not lost.
                throw new CommitOptionsException(Resources.CouldNotCommitColourSettings,
                                                 Resources.CouldNotCommitColourSettingsDebug, e);
            }
        }

        // -----------------------------------------------------------
        /// <summary>
        /// Get the options from the settings store.
        /// </summary>
        /// 
        public void GetOptions()
        {
            // Each setting below has its own try/catch that swallows the failure and assigns a
            // default. As a result, this outer handler only sees exceptions raised by those
            // fallback assignments themselves.
            try
            {
                // Set the background colour.
                try
                {
                    // If the stored background colour is missing or cannot be read, the swatch
                    // shows Black. Because CommitOptions saves swatch colours, that default is
                    // then stored on the next commit.
                    Color c = Utilities.GetColourWorkshopSetting("BackgroundColour");
                    this.backgroundColourButton.BackColor = c;
                }
                catch { this.backgroundColourButton.BackColor = Color.Black; }


                // Set the secondary background colour
                try
                {
                    // The fallback is White, so with no stored values the hidden secondary
                    // background differs from the Black primary background.
                    Color c = Utilities.GetColourWorkshopSetting("SecondaryBackgroundColour");
                    this.secondaryBackgroundColourButton.BackColor = c;
                }
                catch { this.secondaryBackgroundColourButton.BackColor = Color.White; }

                // Set the enable background gradient checkbox.
                try
                {
                    // An unreadable gradient flag is treated as off.
                    this.enableBackgroundGradientCheckBox.Checked = Utilities.GetBoolWorkshopSetting("EnableBackgroundGradient");
                }
                catch { this.enableBackgroundGradientCheckBox.Checked = false; }

                // Set the body colour.
                try
                {
                    // The body swatch defaults to Lime when its setting cannot be read.
                    Color c = Utilities.GetColourWorkshopSetting("BodyColour");
                    this.bodyColourButton.BackColor = c;
                }
                catch { this.bodyColourButton.BackColor = Color.Lime; }

                // Set the selected colour.
                try
                {
                    // The selected swatch defaults to Red, which keeps it distinct from the Lime
                    // body default.
                    Color c = Utilities.GetColourWorkshopSetting("SelectedColour");
                    this.selectedColourButton.BackColor = c;
                }
                catch { this.selectedColourButton.BackColor = Color.Red; }

                // Set the dynamic highlight colour
                try
                {
                    // The dynamic highlight swatch defaults to Green when its setting cannot be
                    // read.
                    Color c = Utilities.GetColourWorkshopSetting("DynamicHighlightColour");
                    this.dynamicHighlightColourbutton.BackColor = c;
                }
                catch { this.dynamicHighlightColourbutton.BackColor = Color.Green; }

                // Set the visible line colour.
                try
                {
                    // The visible, hidden, invisible and silhouette line swatches all fall back to
                    // White.
                    Color c = Utilities.GetColourWorkshopSetting("VisibleLineColour");
                    this.visibleLineColourButton.BackColor = c;
                }
                catch { this.visibleLineColourButton.BackColor = Color.White; }

                // Set the hidden line colour.
                try
                {
                    Color c = Utilities.GetColourWorkshopSetting("HiddenLineColour");
                    this.hiddenLineColourButton.BackColor = c;
                }
                catch { this.hiddenLineColourButton.BackColor = Color.White; }

                // Each line-colour flag is loaded in its own try, separately from the colour just
                // read, so a bad flag leaves the loaded colour in place and is reset to false.
                try
                {
                    this.useDifferentHiddenLineColourCheckBox.Checked = Utilities.GetBoolWorkshopSetting("UseDifferentHiddenLineColour");
                }
                catch { this.useDifferentHiddenLineColourCheckBox.Checked = false; }

                // Set the Invisible line colour.
                try
                {
                    Color c = Utilities.GetColourWorkshopSetting("InvisibleLineColour");
                    this.invisibleLineColourButton.BackColor = c;
                }
                catch { this.invisibleLineColourButton.BackColor = Color.White; }

                try
                {
                    // As with the hidden-line flag, a failure here only clears this check box.
                    this.useDifferentInvisibleLineColourCheckBox.Checked = Utilities.GetBoolWorkshopSetting("UseDifferentInvisibleLineColour");
                }
                catch { this.useDifferentInvisibleLineColourCheckBox.Checked = false; }

                // Set the silhouette line colour.
                try
                {
                    Color c = Utilities.GetColourWorkshopSetting("SilhouetteLineColour");
                    this.silhouetteLineColourButton.BackColor = c;
                }
                catch { this.silhouetteLineColourButton.BackColor = Color.White; }

                
                try
                {
                    // This is the last of the three "use different colour" flags, and it follows
                    // the same false-on-failure rule.
                    this.useDifferentSilhouetteLineColourCheckBox.Checked = Utilities.GetBoolWorkshopSetting("UseDifferentSilhouetteLineColour");
                }
                catch { this.useDifferentSilhouetteLineColourCheckBox.Checked = false; }

                // Set the geometry colour.
                try
                {
                    // The general, curve and surface geometry swatches and the tolerance bubble
                    // swatch all default to Blue, so after failed reads these four look identical.
                    Color c = Utilities.GetColourWorkshopSetting("GeometryColour");
                    this.geometryColourButton.BackColor = c;
                }
                catch { this.geometryColourButton.BackColor = Color.Blue; }

                // Set the curve geometry colour.
                try
                {
                    Color c = Utilities.GetColourWorkshopSetting("CurveGeometryColour");
                    this.curveGeometryColourButton.BackColor = c;
                }
                catch { this.curveGeometryColourButton.BackColor = Color.Blue; }

                // Set the surface geometry colour.
                try
                {
                    Color c = Utilities.GetColourWorkshopSetting("SurfaceGeometryColour");
                    this.surfaceGeometryColourButton.BackColor = c;
                }
                catch { this.surfaceGeometryColourButton.BackColor = Color.Blue; }

                // Set the tolerance bubble colour.
                try
                {
                    Color c = Utilities.GetColourWorkshopSetting("ToleranceBubbleColour");
                    this.toleranceBubbleColourButton.BackColor = c;
                }
                catch { this.toleranceBubbleColourButton.BackColor = Color.Blue; }
            }
            catch (Exception e)
            {
                // This exception type differs from the one thrown by the constructor; when
                // GetOptions is called from the constructor, this exception ends up wrapped again
                // inside GetSettingException.
                throw new CreateOptionsException(Resources.CouldNotGetColourSettings,
                                                 Resources.CouldNotGetColourSettingsDebug, e);
            }
        }

        // -----------------------------------------------------------
        #endregion

        #region Private Methods
        // -----------------------------------------------------------
        /// <summary>
        /// Paint the parent's background. This makes the control render with the same background
        /// colors as the parent.
        /// </summary>
        /// <param name="e">Paint event args.</param>
        private void PaintParentBackground(PaintEventArgs e)
        {
            // Any failure while drawing, including one raised by the parent's own painting, is
            // wrapped in CreateOptionsException.
            try
            {
                if (this.Parent != null)
                {
                    // The rectangle uses the parent's coordinates, because Left and Top give this
                    // control's position within the parent.
                    Rectangle rc = new Rectangle(this.Left, this.Top, this.Width, this.Height);
                    // Shifting the origin by minus the control's position makes the parent's
                    // drawing land on this control. For example, with Left=20 and Top=40, the
                    // parent's point (20,40) maps to this control's (0,0).
                    e.Graphics.TranslateTransform(-rc.X, -rc.Y);

                    try
                    {
                        // The new event arguments reuse this control's Graphics but report the
                        // rectangle in parent coordinates, so the parent repaints only the area
                        // behind this control.
                        using (PaintEventArgs pea = new PaintEventArgs(e.Graphics, rc))
                        {
                            pea.Graphics.SetClip(rc);
                            // The background is painted before the foreground so that anything the
                            // parent draws in its Paint handler sits on top of its background,
                            // just as it does in the parent itself.
                            this.InvokePaintBackground(this.Parent, pea);
                            this.InvokePaint(this.Parent, pea);
                        }
                    }
                    finally
                    {
                        // The shift is undone in finally, so the Graphics returns to this
                        // control's coordinates even if the parent's painting throws.
                        e.Graphics.TranslateTransform(rc.X, rc.Y);
                    }
                }
                else
                {
                    // Without a parent there is nothing to copy, so the client area is filled with
                    // the system control colour.
                    e.Graphics.FillRectangle(SystemBrushes.Control, this.ClientRectangle);
                }
            }
            catch (Exception exception)
            {
                throw new CreateOptionsException(Resources.CouldNotPaintColourOptionsBackground,
                                                 Resources.CouldNotPaintColourOptionsBackgroundDebug, exception);
            }
        }

        /// <summary>
        /// This handler is wired to the Paint event in the designer and runs after the control's
        /// own background has been painted, so the parent's image replaces that background.
        /// </summary>
        private void ColourOptionsCtrl_Paint(object sender, PaintEventArgs e)
        {
            this.PaintParentBackground(e);
        }

        // -----------------------------------------------------------
        private void backgroundColourButton_Click(object sender, EventArgs e)
        {
            // The dialog opens on the swatch's current colour. Only OK changes the swatch, so
            // Cancel leaves it untouched, and nothing reaches the settings store until
            // CommitOptions runs.
            this.colorDialog.Color = this.backgroundColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.backgroundColourButton.BackColor = this.colorDialog.Color;
            }
        }

        // -----------------------------------------------------------
        private void bodyColourButton_Click(object sender, EventArgs e)
        {
            // All the click handlers share the single colorDialog, which therefore keeps the last
            // colour and any custom colours between uses.
            this.colorDialog.Color = this.bodyColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.bodyColourButton.BackColor = this.colorDialog.Color;
            }
        }

        // -----------------------------------------------------------
        private void hiddenLineColourButton_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.hiddenLineColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.hiddenLineColourButton.BackColor = this.colorDialog.Color;
            }
        }

        // -----------------------------------------------------------
        private void invisibleLineColourButton_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.invisibleLineColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.invisibleLineColourButton.BackColor = this.colorDialog.Color;
            }
        }

        // -----------------------------------------------------------
        private void geometryColourButton_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.geometryColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.geometryColourButton.BackColor = this.colorDialog.Color;
            }
        }

        // -----------------------------------------------------------
        private void curveGeometryColourButton_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.curveGeometryColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.curveGeometryColourButton.BackColor = this.colorDialog.Color;
            }
        }

        // -----------------------------------------------------------
        private void surfaceGeometryColourButton_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.surfaceGeometryColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.surfaceGeometryColourButton.BackColor = this.colorDialog.Color;
            }
        } 

        // -----------------------------------------------------------
        private void secondaryBackgroundColourButton_Click(object sender, EventArgs e)
        {
            // The designer hides this button, so this handler only runs if the button is made
            // visible elsewhere.
            this.colorDialog.Color = this.secondaryBackgroundColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.secondaryBackgroundColourButton.BackColor = this.colorDialog.Color;
            }
        }

        // -----------------------------------------------------------
        private void selectedColourButton_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.selectedColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.selectedColourButton.BackColor = this.colorDialog.Color;
            }
        }

        // -----------------------------------------------------------
        private void dynamicHighlightColourbutton_Click(object sender, EventArgs e)
        {
            // The handler name keeps the designer field's lower-case "button" and must match the
            // Click wiring in InitializeComponent.
            this.colorDialog.Color = this.dynamicHighlightColourbutton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.dynamicHighlightColourbutton.BackColor = this.colorDialog.Color;
            }
        }

        //------------------------------------------------------------
        private void silhouetteLineColourButton_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.silhouetteLineColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.silhouetteLineColourButton.BackColor = this.colorDialog.Color;
            }
        }

        //------------------------------------------------------------
        private void toleranceBubbleColourButton_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.toleranceBubbleColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.toleranceBubbleColourButton.BackColor = this.colorDialog.Color;
            }
        }

        //------------------------------------------------------------
        private void visibleLineColourButton_Click(object sender, EventArgs e)
        {
            // Changing the swatch here has no effect on the viewer until CommitOptions writes
            // VisibleLineColour from this button's BackColor.
            this.colorDialog.Color = this.visibleLineColourButton.BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.visibleLineColourButton.BackColor = this.colorDialog.Color;
            }
        }

        // -----------------------------------------------------------
        #endregion
    }

    // ***************************************************************
}

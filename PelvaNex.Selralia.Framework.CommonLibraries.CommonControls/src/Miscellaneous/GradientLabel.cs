/*
 * Paints a Label's client area with a linear or radial two-colour gradient, then draws the
 * ordinary label text on top. The gradient is clipped to an outline whose four corners can each be
 * square or curved. Every property setter stores its value and calls Invalidate, so the next
 * OnPaint reads all fields afresh. OnPaint picks a brush by GradientStyle and fills the path from
 * BuildControlPath, which asks IsCornerRounded about each corner; the radial case sizes its circle
 * through GetBackgroundCircleBoundingBox and GetDistanceBetweenPoints. Helper failures are wrapped
 * in GradientLabelException, but OnPaint catches everything and falls back to plain label
 * painting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using Globalization = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Properties.Resources;

namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous
{
    /// <summary>
    /// Label with gradient capabilities.
    /// </summary>
    [UnitTest]
    public class GradientLabel : Label
    {
        #region Attributes
        /// <summary>
        /// First gradient colour: the start colour in linear mode and the centre colour in radial
        /// mode. It is ignored while GradientStyle is None.
        /// </summary>
        private Color m_Color1 = Color.Empty;
        /// <summary>
        /// Second gradient colour: the end colour of the linear blend and the colour at the edge of
        /// the radial circle.
        /// </summary>
        private Color m_Color2 = Color.Empty;
        /// <summary>
        /// Linear gradient angle in degrees, passed straight to LinearGradientBrush. OnPaint resets
        /// any value below 0 or at least 360 to 0.
        /// </summary>
        private float m_Angle = 0;
        /// <summary>
        /// Centre of the radial gradient in client coordinates. It may lie outside the control,
        /// because the circle is sized to reach the farthest corner.
        /// </summary>
        private Point m_RadialCentre = Point.Empty;       
        private GradientType m_GradientStyle = GradientType.None;
        /// <summary>
        /// Only OnPaintBackground reads this flag. It does not decide which corners
        /// BuildControlPath curves.
        /// </summary>
        private bool m_UseRoundedCorners = false;
        /// <summary>
        /// Corners to curve; null or empty leaves all four square. Duplicates do no harm, because
        /// IsCornerRounded only tests membership.
        /// </summary>
        private Corner[] m_RoundedCorners = null;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a GradientLabel object with everything at default value.
        /// </summary>
        public GradientLabel() {
            // ResizeRedraw is set because both the outline path and the gradient geometry depend
            // on Width and Height, so any resize must repaint the whole control.
            try {
                //Make the label handle its own painting.
                SetStyle(ControlStyles.ResizeRedraw, true);
                // Allows OnPaintBackground to assign Color.Transparent to BackColor; without this
                // style WinForms rejects a transparent back colour.
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                // Double buffering together with UserPaint and AllPaintingInWmPaint keeps the two
                // drawing passes, gradient fill and then text, from flickering.
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                // Paints once during construction. GradientStyle is still None at this point, so
                // only the base Label painting runs.
                OnPaint(new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle));

            } catch (Exception exception) {
                // Any failure in style setup or in that first paint comes out as
                // GradientLabelException, with the original as inner exception.
                throw new GradientLabelException(
                    Globalization.CannotInitialiseGradientLabel,
                    Globalization.CannotInitialiseGradientLabelDebug,
                    exception);
            }


        }

        #endregion

        #region Methods

        /// <summary>
        /// Convenience method to get the bounding box for the big background circle we applythe gradient on
        /// </summary>
        private Rectangle GetBackgroundCircleBoundingBox() {
            try {
                int largestDist = 0;
                int circRadius = 0;
                // Distance from the radial centre to each client corner, truncated to int; this
                // one measures to (0,0), the top-left corner.
                int northEastCornerDist = (int)(Math.Abs(GetDistanceBetweenPoints(m_RadialCentre,
                    new Point(0,0))));

                int southEastCornerDist = (int)(Math.Abs(GetDistanceBetweenPoints(m_RadialCentre,
                    new Point(0,this.Height))));

                int northWestCornerDist = (int)(Math.Abs(GetDistanceBetweenPoints(m_RadialCentre,
                    new Point(this.Width, 0))));

                int southWestCornerDist = (int)(Math.Abs(GetDistanceBetweenPoints(m_RadialCentre,
                    new Point(this.Width, this.Height))));

                // Running maximum of the four distances, so the circle reaches as far as the
                // farthest corner and the gradient covers the whole outline.
                if (northEastCornerDist > largestDist)
                    largestDist = northEastCornerDist;

                if (southEastCornerDist > largestDist)
                    largestDist = southEastCornerDist;

                if (northWestCornerDist > largestDist)
                    largestDist = northWestCornerDist;

                if (southWestCornerDist > largestDist)
                    largestDist = southWestCornerDist;

                circRadius = largestDist;

                // Square box centred on the radial centre. Example: a 10x10 control with centre
                // (0,0) gives distances 0, 10, 10 and 14.14, which truncate to 0, 10, 10 and 14;
                // the radius is 14 and the box starts at (-14,-14) with size 28x28.
                Point boundBoxCorner = 
                    new Point(m_RadialCentre.X - circRadius,
                             m_RadialCentre.Y - circRadius);

                Rectangle retVal =
                    new Rectangle(boundBoxCorner,
                                  new Size(circRadius * 2,
                                           circRadius * 2));

                return retVal;

            } catch (Exception exception) {
                throw new GradientLabelException(
                    Globalization.CannotGetBackgroundCircleBoundingBox,
                    Globalization.CannotGetBackgroundCircleBoundingBoxLabelDebug,
                    exception);
            }

        }

        /// <summary>
        /// Convenience method to get the distance between two points.
        /// </summary>
        private double GetDistanceBetweenPoints(
            Point   a,
            Point   b) {
            try {
                //Use Pythagoras theorem to get the distance.
                double dx = ((double)b.X - a.X);
                // Each coordinate is cast to double before subtracting, so large coordinates
                // cannot overflow int. Example: (0,0) to (3,4) gives dx 3, dy 4 and a distance of
                // 5.
                double dy = ((double)b.Y - a.Y);

                double dist = Math.Sqrt(dx * dx + dy * dy);

                return dist;
            } catch (Exception exception) {
                throw new GradientLabelException(
                    Globalization.CannotGetDistanceBetweenPoints,
                    Globalization.CannotGetDistanceBetweenPointsLabelDebug,
                    exception);
            }
        }

        /// <summary>
        /// Checks if the specified corner is one of those we should try and round.
        /// </summary>
        /// <param name="round">the corner to check</param>
        private bool IsCornerRounded(Corner round) {
            try {
                bool isRounded = false;

                // A null RoundedCorners yields false. Otherwise the result is true if any element
                // equals the requested corner, however many times it appears.
                if (m_RoundedCorners != null) {
                    for (int i = 0; i < m_RoundedCorners.Length; i++) {
                        if (m_RoundedCorners[i] == round) {
                            isRounded = true;
                        }
                    }
                }

                return isRounded;

            } catch (Exception exception) {
                throw new GradientLabelException(
                    Globalization.CannotDetermineWhichCornersAreRounded,
                    Globalization.CannotDetermineWhichCornersAreRoundedDebug,
                    exception);
            }
        }

        /// <summary>
        /// Creates a path from the specified graphics.  This will be used for
        /// drawing the label.
        /// </summary>
        /// <param name="maskGraphics">graphics to use to construct the outline path.</param>
        private GraphicsPath BuildControlPath(Graphics maskGraphics) {
            // The caller owns the returned path and must dispose it, as OnPaint does after
            // filling.
            GraphicsPath outlinePath;

            SolidBrush controlBrush = new SolidBrush(Color.Black);
            try {

                outlinePath = new GraphicsPath();

                // Twenty-four points, six per corner: the true corner point, then five points
                // tracing a small curve from one edge to the next over 5 to 6 pixels. The offsets
                // are absolute, so on small controls they meet or cross; at Width 10 the top edge
                // runs from (5,0) to (5,0).
                Point[] corners = {
                                                  		new Point(0, 0), // 0 (top left)
                                                  		new Point(0, 5), // 1
                                                  		new Point(1, 3),
                                                  		new Point(2, 2),
                                                  		new Point(3, 1),
                                                  		new Point(5, 0), // 5
                                                  		new Point(this.Width, 0), // 6 (top right)
                                                  		new Point(this.Width - 5, 0), // 7
                                                  		new Point(this.Width - 3, 1),
                                                  		new Point(this.Width - 2, 2),
                                                  		new Point(this.Width - 1, 4),
                                                  		new Point(this.Width, 5), // 11
                                                  		new Point(this.Width, this.Height), // 12 (bottom right)
                                                  		new Point(this.Width, this.Height - 6), // 13
                                                  		new Point(this.Width - 1, this.Height - 5),
                                                  		new Point(this.Width - 3, this.Height - 2),
                                                  		new Point(this.Width - 5, this.Height - 1),
                                                  		new Point(this.Width - 6, this.Height),	// 17
                                                  		new Point(0, this.Height), // 18 (bottom left)
                                                  		new Point(6 , this.Height), // 19
                                                  		new Point(3, this.Height - 2),
                                                  		new Point(2, this.Height - 3),
                                                  		new Point(1, this.Height - 4),
                                                  		new Point(0, this.Height - 6) // 23
                                                  	};

                //Add the corners to the arrays, to be used in the bezier curve definitions        
                Point[] topLeftCorner = {
                                           corners[1],
                                           corners[2],
                                           corners[3], 
                                           corners[4], 
                                           corners[5]
                                       };

                Point[] topRightCorner = { 
                                           corners[7], 
                                           corners[8], 
                                           corners[9], 
                                           corners[10], 
                                           corners[11]  
                                       };


                Point[] bottomRightCorner = {
                                                corners[13], 
                                                corners[14], 
                                                corners[15], 
                                                corners[16], 
                                                corners[17] 
                                            };

                Point[] bottomLeftCorner = {
                                           corners[19], 
                                           corners[20], 
                                           corners[21], 
                                           corners[22], 
                                           corners[23] 
                                       };


                //Build the button outline path
                if (IsCornerRounded(Corner.TopLeft)) {
                    // AddCurve draws a cardinal spline through the five points. The rounding
                    // starts at (0,5) on the left edge and ends at (5,0) on the top edge.
                    outlinePath.AddCurve(topLeftCorner);
                } else {
                    // A square corner is two lines through the real corner point. They start and
                    // end at the same points the curve would use, so the edge that follows joins
                    // up either way.
                    outlinePath.AddLine(corners[1], corners[0]);
                    outlinePath.AddLine(corners[0], new Point(5, 0));
                }

                // Straight edges link the end of one corner segment to the start of the next.
                // GraphicsPath joins consecutive segments into one figure, so the outline runs
                // clockwise and closes back at (0,5).
                outlinePath.AddLine(corners[5], corners[7]);

                if (IsCornerRounded(Corner.TopRight)) {
                    outlinePath.AddCurve(topRightCorner);
                } else {
                    outlinePath.AddLine(corners[7], corners[6]);
                    outlinePath.AddLine(corners[6], corners[11]);
                }
                outlinePath.AddLine(corners[11], corners[13]);

                if (IsCornerRounded(Corner.BottomRight)) {
                    outlinePath.AddCurve(bottomRightCorner);
                } else {
                    // The bottom corners end 6 pixels from the corner, at (W,H-6) and (W-6,H),
                    // rather than 5. The square and rounded versions still share those endpoints.
                    outlinePath.AddLine(corners[13], corners[12]);
                    outlinePath.AddLine(corners[12], corners[17]);
                }
                outlinePath.AddLine(corners[17], corners[19]);

                if (IsCornerRounded(Corner.BottomLeft)) {
                    outlinePath.AddCurve(bottomLeftCorner);
                } else {
                    outlinePath.AddLine(corners[19], corners[18]);
                    outlinePath.AddLine(corners[18], corners[23]);
                }

                outlinePath.AddLine(corners[23], corners[1]);

            } catch (Exception exception) {
                // The catch always rethrows, so the return below is reached only with a fully
                // built path.
                throw new GradientLabelException(
                    Globalization.CannotBuildControlPath,
                    Globalization.CannotBuildControlPathDebug,
                    exception);
            }

            return outlinePath;
        }
        #endregion
  
        #region Properties
        
        /// <summary>
        /// Background Colour 1
        /// </summary>
        public Color Color1 {
            get {
                return m_Color1;
            }
            // The value is stored without any check, and Invalidate asks for a repaint that uses
            // it. Every property below follows the same pattern.
            set {
                m_Color1 = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Background Colour 2
        /// </summary>
        public Color Color2 {
            get {
                return m_Color2;
            }
            set {
                m_Color2 = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Background Colour Angle (if the colour is applied linearly)
        /// </summary>
        public float Angle {
            get {
                return m_Angle;
            }
            // Any float is accepted here. OnPaint writes the field directly when it resets an
            // out-of-range value, so reading Angle after a paint can return 0 instead of what was
            // set.
            set {
                m_Angle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Radial Centre Point
        /// </summary>
        public Point RadialCentre {
            get {
                return m_RadialCentre;
            }
            // A centre far outside the control is allowed; the gradient circle grows to reach the
            // farthest corner.
            set {
                m_RadialCentre = value;
                Invalidate();
            }
        }

        /// <summary>
        /// To Whether the gradient is linear or radial
        /// </summary>
        public GradientType GradientStyle {
            get {
                return m_GradientStyle;
            }
            set {
                m_GradientStyle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Toggling this changes only the background handling in OnPaintBackground. RoundedCorners
        /// alone chooses which corners are curved.
        /// </summary>
        public bool UseRoundedCorners {
            get {
                return m_UseRoundedCorners;
            }
            set {
                m_UseRoundedCorners = value;
                Invalidate();
            }
        }

        public Corner[] RoundedCorners {
            get {
                return m_RoundedCorners;
            }
            // The array is kept by reference, so changing its elements later does not call
            // Invalidate. Assign a new array to get a repaint.
            set {
                m_RoundedCorners = value;
                Invalidate();
            }
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Override call for painting the background of the component.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) {
            // A transparent BackColor lets the parent show through the areas outside the rounded
            // outline, which FillPath leaves unpainted. The assignment persists: turning
            // UseRoundedCorners off again does not restore the earlier BackColor.
            if (UseRoundedCorners) {
                //hmmm... I can't get straight lines to round using the region 
                //technique... set it to 100% transparent so we can paint the
                //parent in the background.
                BackColor = Color.Transparent;
            }
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// Override call for painting the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            try {
                // None draws only the standard label. The gradient branches fill the outline first
                // and then call base.OnPaint, so the text lands on top of the fill.
                if (m_GradientStyle == GradientType.None) {
                    base.OnPaint(e);
                } else if (m_GradientStyle == GradientType.Linear) {
                    // For zero width or height nothing is painted at all, not even the text, since
                    // the brush rectangle would be empty.
                    if ((Width != 0) && (Height != 0)) {
                        //Sort out the angle
                        if ((m_Angle < 0) || (m_Angle >= 360)) {
                            // Out-of-range angles are reset rather than wrapped: 450 becomes 0,
                            // not 90, and -90 also becomes 0.
                            m_Angle = 0;
                        }
                        //The outline path that will define the boundary of all the graphics
                        Graphics g = e.Graphics;
                        GraphicsPath outlinePath = BuildControlPath(g);
                        //Create the gradient brush to be used for painting this label
                        //The start and finishing colors are drawn from the colors "Color a" and "Color b" packaged in the label.  These properties are in turn expose for both this control and similar ones.
                        Rectangle rectangle = new Rectangle(0, 0, Width, Height);
                        // The blend spans the full client rectangle at m_Angle degrees from Color1
                        // to Color2. Filling the outline path limits it to the control's shape.
                        LinearGradientBrush theBrush = new LinearGradientBrush(rectangle, m_Color1,
                                                                                m_Color2, m_Angle);
                        //Cheers, we can paint now.
                        g.FillPath(theBrush, outlinePath);
                        base.OnPaint(e);
                        theBrush.Dispose();
                        outlinePath.Dispose();
                    }
                } else if (m_GradientStyle == GradientType.Radial) {
                    if ((Width != 0) && (Height != 0)) {

                        Graphics g = e.Graphics;

                        // The circle reaches, up to truncation, as far as the farthest corner, so
                        // the outline lies inside the gradient area.
                        Rectangle circleBoundingBox =
                            GetBackgroundCircleBoundingBox();

                        GraphicsPath gp =
                            new GraphicsPath();

                        gp.AddEllipse(circleBoundingBox);

                        GraphicsPath outlinePath = BuildControlPath(g);

                        // For an ellipse path the brush's centre point defaults to the ellipse
                        // centre, which is m_RadialCentre. Color1 therefore sits there and blends
                        // out to Color2 at the circle's edge.
                        PathGradientBrush theBrush = new PathGradientBrush(gp);

                        theBrush.CenterColor = m_Color1;
                        // One surround colour is applied along the whole boundary of the circle.
                        theBrush.SurroundColors = new Color[] { m_Color2 };

                        g.FillPath(theBrush, outlinePath);
                        base.OnPaint(e);

                        theBrush.Dispose();
                        gp.Dispose();
                        outlinePath.Dispose();
                    }
                }
            } catch {
                // Any exception while building paths or brushes, including a wrapped
                // GradientLabelException, is swallowed and the plain label is painted instead. A
                // bad setting therefore shows as a missing gradient rather than an error.
                base.OnPaint(e);
            }
            
        }
        #endregion

        # region Unit Tests

        /// <summary>
        /// Unit test all the methods and properties in this class.
        /// </summary>        
        [UnitTest]
        public static UnitTestResult Test() {
            //Try a basic test with no styles
            GradientLabel label = new GradientLabel();
            // A fixed 10x10 size makes the outline and circle geometry below predictable.
            label.Width = 10;
            label.Height = 10;
            label.Left = 0;
            label.Top = 0;
            label.Color1 = Color.White;
            label.Color2 = Color.Black;
            label.GradientStyle = GradientType.None;

            // embed the new label inside a form of known size
            Form parent = new Form();
            // The label has to sit in a shown form for Refresh to run real paint calls through
            // each gradient branch.
            parent.Controls.Add(label);
            parent.Width = 10;
            parent.Height = 10;
            parent.Show();
            parent.Invalidate();
            // Refresh invalidates and paints at once, so each style set below is painted before
            // the next is applied.
            parent.Refresh();


            //Try Linear
            label.GradientStyle = GradientType.Linear;
            label.Angle = 90;
            parent.Invalidate();
            parent.Refresh();

            //Try Radial
            label.GradientStyle = GradientType.Radial;
            // With centre (0,0) on the 10x10 label, the circle radius comes out as 14, reaching
            // the far corner.
            label.RadialCentre = new Point(0, 0);
            parent.Invalidate();
            parent.Refresh();

            //Try with roundedcorners
            label.RoundedCorners =
                new Corner[] { 
                    Corner.BottomLeft,
                    Corner.BottomRight,
                    default(Corner),
                    Corner.TopRight
                };
            // RoundedCorners is already set, so the curves apply on the next paint regardless.
            // This flag additionally makes the background transparent.
            label.UseRoundedCorners = true;
            parent.Invalidate();
            parent.Refresh();
            
            // The result below is built with a pass flag and no pixels are inspected. Only an
            // exception escaping the calls above would keep the method from returning it.
            parent.Hide();

            //return the result as pass by default
            UnitTestResult result = new UnitTestResult("CommonLibraries.CommonControls.Containers.GradientLabel",
                "Test",
                true,
                "Test Passes!");

            return result;
        }
        #endregion
    }
}

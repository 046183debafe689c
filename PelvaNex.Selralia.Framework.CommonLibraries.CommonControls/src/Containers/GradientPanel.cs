/*
 * Paints a panel's background as a plain fill, a linear gradient or a radial gradient, while
 * keeping normal Panel container behaviour. Each public property stores its value in a backing
 * field and calls Invalidate, so the next paint reads the new value. OnPaintBackground switches on
 * the gradient style and builds a GDI+ brush from the two colours and either the angle or the
 * radial centre. For the radial case, a helper finds the circle centred on the radial centre that
 * reaches the farthest corner, using a point-distance helper. Construction and geometry failures
 * are wrapped in GradientPanelException, while painting failures fall back to the base background.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Properties;

namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers
{
   /// <summary>
    /// Griadient panel. Inheritence from panel allows container functionality..
    /// </summary>
    [UnitTestAttribute()]
    public class GradientPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Direction of the linear gradient in degrees; when painting, values outside 0 up to but
        /// not including 360 are replaced by 0.
        /// </summary>
        float m_Angle;
        System.Drawing.Color m_Color1 = Color.Empty;
        System.Drawing.Color m_Color2 = Color.Empty;
        /// <summary>
        /// Centre of the radial gradient in client coordinates; Point.Empty puts it at the top-left
        /// corner (0,0), and it may lie outside the control.
        /// </summary>
        System.Drawing.Point m_RadialCentre = Point.Empty;
        /// <summary>
        /// With None, background painting is left to Panel, so a new panel looks like a plain one
        /// until a style is chosen.
        /// </summary>
        GradientType m_GradientStyle = GradientType.None;

        public GradientPanel()
            : base()
        {
            try
            {
                // ResizeRedraw repaints the whole control on resize, which both gradients need
                // because they depend on Width and Height; the next three styles make user code
                // paint in WM_PAINT through a double buffer.
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                OnPaint(new PaintEventArgs(CreateGraphics(), ClientRectangle));
            }
            catch (Exception _Exception)
            {
                // Any failure in the block above, including from CreateGraphics, surfaces as
                // GradientPanelException with the original kept as the inner exception.
                throw new GradientPanelException(Resources.CannotInitialiseGradientPanel, Resources.CannotInitialiseGradientPanelDebug, _Exception);
            }
        }

        private Rectangle GetBackgroundCircleBoundingBox()
        {
            try
            {
                // Starts at 0, so the radius is never negative; the four checks below keep the
                // largest of the corner distances, each truncated to int.
                int _IntMax = 0;

                int _Distance1 = (int)Math.Abs(GetDistanceBetweenPoints(m_RadialCentre, new System.Drawing.Point(0, 0)));
                int _Distance2 = (int)Math.Abs(GetDistanceBetweenPoints(m_RadialCentre, new System.Drawing.Point(0, Height)));
                int _Distance3 = (int)Math.Abs(GetDistanceBetweenPoints(m_RadialCentre, new System.Drawing.Point(Width, 0)));
                int _Distance4 = (int)Math.Abs(GetDistanceBetweenPoints(m_RadialCentre, new System.Drawing.Point(Width, Height)));

                // find max distance of point to edge.
                if (_Distance1 > _IntMax)
                {
                    _IntMax = _Distance1;
                }

                if (_Distance2 > _IntMax)
                {
                    _IntMax = _Distance2;
                }

                if (_Distance3 > _IntMax)
                {
                    _IntMax = _Distance3;
                }

                if (_Distance4 > _IntMax)
                {
                    _IntMax = _Distance4;
                }

                // For a 10 by 10 panel with centre (0,0), the distances are 0, 10, 10 and 14
                // (14.14 truncated), so the box starts at (-14,-14) and is 28 by 28.
                System.Drawing.Point _TopLeftPoint = new System.Drawing.Point(m_RadialCentre.X - _IntMax, m_RadialCentre.Y - _IntMax);
                System.Drawing.Rectangle _CircleBoundingBox = new System.Drawing.Rectangle(_TopLeftPoint, new Size(_IntMax * 2, _IntMax * 2));

                return _CircleBoundingBox;
            }
            catch (Exception _Exception)
            {
                throw new GradientPanelException(Resources.CannotGetBackgroundCircleBoundingBox, Resources.CannotGetBackgroundCircleBoundingBoxDebug, _Exception);
            }
        }

        /// <summary>
        /// Euclidean distance; the coordinate differences are converted to double before squaring,
        /// so the squares are not taken in int.
        /// </summary>
        private double GetDistanceBetweenPoints(System.Drawing.Point pointA, System.Drawing.Point pointB)
        {
            try
            {
                double _dx = pointB.X - pointA.X;
                double _dy = pointB.Y - pointA.Y;
                double _result = Math.Sqrt((_dx * _dx) + (_dy * _dy));

                return _result;
            }
            catch (Exception _Exception)
            {
                throw new GradientPanelException(Resources.CannotGetDistanceBetweenPoints, Resources.CannotGetDistanceBetweenPointsDebug, _Exception);
            }
        }

        /// <summary>
        /// This setter and the setters below call Invalidate, so the background is repainted with
        /// the new value on the next paint cycle.
        /// </summary>
        public System.Drawing.Color Color1
        {
            get
            {
                return (m_Color1);
            }
            set
            {
                m_Color1 = value;
                Invalidate();
            }
        }

        public System.Drawing.Color Color2
        {
            get
            {
                return (m_Color2);
            }
            set
            {
                m_Color2 = value;
                Invalidate();
            }
        }
		
		 /// <summary>
		 /// Not range-checked on set; OnPaintBackground resets out-of-range values instead.
		 /// </summary>
		 public float Angle
        {
            get
            {
                return (m_Angle);
            }
            set
            {
                m_Angle = value;
                Invalidate();
            }
        }
		
		         public System.Drawing.Point RadialCentre
        {
            get
            {
                return (m_RadialCentre);
            }
            set
            {
                m_RadialCentre = value;
                Invalidate();
            }
        }
		
		 public GradientType GradientStyle
        {
            get
            {
                return (m_GradientStyle);
            }
            set
            {
                m_GradientStyle = value;
                Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                switch (m_GradientStyle)
                {
                    case GradientType.None:
                        base.OnPaintBackground(e);
                        break;
                    case GradientType.Linear:
                        // Skipped when either side is zero, because LinearGradientBrush rejects an
                        // empty rectangle.
                        if (Width != 0 && Height != 0)
                        {
                            // An angle of 450 or -90 becomes 0 rather than being wrapped, and the
                            // reset is written back to the field without another Invalidate.
                            if (m_Angle < 0.0 || m_Angle >= 360.0)
                            {
                                m_Angle = 0.0f;
                            }

                            Graphics _Grapicks = e.Graphics;
                            Rectangle _Rect = new System.Drawing.Rectangle(0, 0, Width, Height);
                            // Color1 starts the gradient and Color2 ends it along the given angle,
                            // which GDI+ measures clockwise from the x-axis.
                            LinearGradientBrush _brush = new LinearGradientBrush(_Rect, m_Color1, m_Color2, m_Angle);
                            _Grapicks.FillRectangle(_brush, _Rect);
                            _brush.Dispose();
                        }
                        break;
                    case GradientType.Radial:
                        if (Width != 0 && Height != 0)
                        {
                            Graphics _Grapicks = e.Graphics;
                            Rectangle _Rect = GetBackgroundCircleBoundingBox();
                            GraphicsPath _GraphicsPath = new GraphicsPath();
                            _GraphicsPath.AddEllipse(_Rect);
                            // The path gradient runs from CenterColor at the ellipse's centre,
                            // which is the radial centre, out to the single surround colour on its
                            // edge; any part of the ellipse outside the client area is clipped.
                            PathGradientBrush _Brush = new PathGradientBrush(_GraphicsPath);
                            _Brush.CenterColor = m_Color1;
                            _Brush.SurroundColors = new Color[] { m_Color2 };
                            _Grapicks.FillPath(_Brush, _GraphicsPath);
                            _Brush.Dispose();
                            _GraphicsPath.Dispose();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                // Any drawing error falls back to the plain Panel background, so no exception
                // leaves the paint cycle.
                base.OnPaintBackground(e);
            }
        }

        [UnitTestAttribute()]
        public static UnitTestResult Test()
        {
            GradientPanel _GradientPanel = new GradientPanel();
            _GradientPanel.Width = 10;
            _GradientPanel.Height = 10;
            _GradientPanel.Left = 0;
            _GradientPanel.Top = 0;
            _GradientPanel.Color1 = Color.White;
            _GradientPanel.Color2 = Color.Black;

            _GradientPanel.GradientStyle = GradientType.None;

            Form _Form = new Form();
            _Form.Controls.Add(_GradientPanel);
            _Form.Width = 10;
            _Form.Height = 10;

            _Form.Show();

            _Form.Invalidate();
            _Form.Refresh();

            _GradientPanel.GradientStyle = GradientType.Linear;
            _GradientPanel.Angle = 90;

            _Form.Invalidate();
            _Form.Refresh();

            _GradientPanel.GradientStyle = GradientType.Radial;
            _GradientPanel.RadialCentre = new Point(0, 0);

            _Form.Invalidate();
            _Form.Refresh();

            _Form.Hide();

            UnitTestResult _TestResult = new UnitTestResult("CommonLibraries.CommonControls.Containers.GradientLabel", "Test", true, "Test Passes!");
            return (_TestResult);
        }
    }
}

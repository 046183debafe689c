/*
 * Renders visualisation models in a WPF Viewport3D and turns mouse drags into view changes. On
 * every paint, OnPaint moves the MatrixCamera's matrices onto a fresh camera, or loads a pending
 * explicit or initial matrix, then clamps the sphere size and recomputes the clipping planes and
 * view-volume box. CreateWorld then builds an orthographic projection and a view matrix from the
 * rotation centre and nominal view centre, and DisplayWPFObjects fills the scene. Meshes for
 * facets, facet wires, polylines, points and tolerance bubbles are rebuilt only when
 * m_MustReconstructWPFGeom is set or a MultipleItemManager buffer reports a newer timestamp;
 * otherwise the cached myGeomModelList is added again. Lines are flat two-triangle strips whose
 * width comes from m_LineWidth and the model units per pixel, and the overlay axes are 2D lines on
 * topLayerCanvas above the viewport. The mouse overrides and public setters share this state, and
 * most of them end by calling OnPaint.
 */
using PelvaNex.Selralia.Framework.CommonLibraries.Utility;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.Properties;
using PelvaNex.Selralia.Framework.WPF.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using System.IO;
using Vector = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Vector;
using Matrix = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Matrix;
using MouseAction = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.MouseAction;

namespace PelvaNex.Selralia.Framework.WPF
{
    /// <summary>
    ///  The WPFDisplayControl class is part of the WPF Objects toolkit and provides a
    ///  WPF display control for viewing visualisation models.
    ///  
    ///  The functions provided include:
    ///  
    ///  1) rendering of facets, edges and points,
    ///  2) pan, rotate and zoom with the mouse,
    ///  3) tolerance bubbles, and
    ///  4) overlay axes.
    /// </summary>
    public partial class WPFDisplayControl : UserControl
    {
        #region Member Variables

        /// <summary>
        /// UpdateClippingPlanes places the near and far planes this many model-box diagonals from
        /// the box centre's depth; a diagonal of 10 gives base planes 20 units either side, before
        /// the axis margins are applied.
        /// </summary>
        private const double m_ClippingPlaneDistanceAsProportionOfBoxDiagonal = 2;
        /// <summary>
        /// Upper clamp for m_SphereSize in CheckAndCorrectSphereSize, which stops zooming out once
        /// the half view extent reaches a million model units.
        /// </summary>
        private const float m_MaxAllowedSphereSize = 1000000f;
        private const float m_MaximumExpectedModelSize = 500f;
        private const int m_MaxJitterSamples = 8;
        /// <summary>
        /// Tolerance bubbles are skipped when a tolerance is at or below this value. BuildWPFLines
        /// and BuildWPFPoints also skip any tolerance not above 2 × m_SphereSize / myWidth, so
        /// sub-pixel bubbles are never faceted.
        /// </summary>
        private const double m_MinimumToleranceSize = 5e-09;
        /// <summary>
        /// Lower clamp for m_SphereSize, which limits how far Zoom, ZoomToRubberBand, ZoomToBox or
        /// SetViewVolumeBox can zoom in.
        /// </summary>
        private const float m_MinAllowedSphereSize = 0.003f;
        /// <summary>
        /// FitToWindow and ZoomToBox set the sphere size to this fraction of a box diagonal; a box
        /// with diagonal 20 gives a sphere size of 13.
        /// </summary>
        private const float m_StandardSphereProportionOfBox = 0.65f;
        private const float m_TwiceMaximumExpectedModelSize = 1000f;

        /// <summary>
        /// Arrow strokes and letter sizes are this fraction of m_AxisLength. With an 80-pixel
        /// overlay axis, each arrow stroke runs back 16 pixels from the tip and each letter is 16
        /// pixels across.
        /// </summary>
        private double m_ArrowLengthAsAProportionOfAxisLength = 0.2;
        /// <summary>
        /// Gates DrawOverlayAxes in DisplayWPFObjects. Because it defaults to true, the final
        /// branch of OnMouseLeftButtonUp and OnMouseLeave repaints whatever the mouse action is.
        /// </summary>
        private bool m_AxesEnabled = true;
        /// <summary>
        /// Cleared by a press or by the first movement of a drag, and set again on button release
        /// or when the pointer leaves. SetViewDirection clears m_AxesGeomModelList only while it is
        /// true.
        /// </summary>
        private bool m_ShowAxes = true;
        /// <summary>
        /// Shared length that holds two units. UpdateClippingPlanes's first branch sets it in model
        /// units (0.4 × sphere size) and DrawOverlayAxes sets it in canvas pixels on each paint, so
        /// the depth-based clipping branch reads whichever was written last.
        /// </summary>
        private double m_AxisLength = 0.3;
        /// <summary>
        /// DrawOverlayAxes makes each overlay axis this fraction of the canvas width (80 pixels on
        /// an 800-pixel canvas). UpdateClippingPlanes also uses it to pad the near plane by 5 ×
        /// this × sphere size.
        /// </summary>
        private double m_AxisLengthAsProportionOfViewWidth = 0.1;
        /// <summary>
        /// Colour of the model-space axes and letters built by DrawAxesLines, DrawX, DrawY and
        /// DrawZ; the canvas overlay uses fixed red, green and blue instead.
        /// </summary>
        private System.Windows.Media.Color m_AxisColour = System.Windows.Media.Colors.CornflowerBlue;
        /// <summary>
        /// Copied into the control's Background brush on every OnPaint. It is also the emissive
        /// colour of overlay wire facets when the style is not WireframeFacets, so those wires
        /// match the background.
        /// </summary>
        private System.Drawing.Color m_BackgroundColour = System.Drawing.Color.White;
        /// <summary>
        /// Returned by GetBodyColour. It is the default shaded-facet colour, the fallback line
        /// colour for unlisted polyline types, and the wire colour in WireframeFacets style.
        /// </summary>
        private System.Drawing.Color m_BodyColour = System.Drawing.Color.Lime;
        /// <summary>
        /// Screen coordinates from System.Windows.Forms.Control.MousePosition, not
        /// control-relative. It is set on press and after each drag step, so the difference to the
        /// next event is one step's drag delta.
        /// </summary>
        private System.Drawing.Point m_CurrentMousePosition = new System.Drawing.Point(0, 0);
        private IntPtr m_DeviceContext = IntPtr.Zero;
        private System.Windows.Media.Color m_DirectionalLightAmbientColour = System.Windows.Media.Colors.White;
        private System.Windows.Media.Color m_DirectionalLightDiffuseColour = System.Windows.Media.Colors.White;
        private System.Windows.Media.Color m_AmbientLightColour = System.Windows.Media.Colors.Gray;
        /// <summary>
        /// When true, OnMouseDown and OnMouseMove return at once; button release and pointer leave
        /// are still processed.
        /// </summary>
        private bool m_DisableMouseEvents;
        /// <summary>
        /// Last non-empty model array that DisplayWPFObjects built meshes from.
        /// </summary>
        private VisualisationModel[] m_DrawnModels;
        /// <summary>
        /// True between a ZoomToSelection press and its release; only then does DisplayWPFObjects
        /// resize the rubber band rectangle to the cursor.
        /// </summary>
        private bool m_DrawRubberBand;
        private System.Windows.Media.Color m_EntityDiffuseColour = System.Windows.Media.Color.FromArgb(0, 170, 170, 255);
        private System.Windows.Media.Color m_EntitySpecularColour = System.Windows.Media.Color.FromArgb(0, 255, 255, 255);
        /// <summary>
        /// Colour of FacetEdge polylines; BuildWPFLines picks each line's colour from this group of
        /// fields by polyline type.
        /// </summary>
        private System.Drawing.Color m_FacetColour = System.Drawing.Color.Lime;
        private System.Drawing.Color m_CurveGeometryLineColour = System.Drawing.Color.Navy;
        private System.Drawing.Color m_SurfaceGeometryLineColour = System.Drawing.Color.Navy;
        private System.Drawing.Color m_GeometryLineColour = System.Drawing.Color.Navy;
        /// <summary>
        /// Used for Hidden lines only when m_UseDifferentHiddenLineColour is true; otherwise they
        /// take m_VisibleLineColour. The invisible and silhouette colours follow the same pattern
        /// with their own flags.
        /// </summary>
        private System.Drawing.Color m_HiddenLineColour = System.Drawing.Color.White;
        private System.Drawing.Color m_InvisibleLineColour = System.Drawing.Color.White;
        /// <summary>
        /// Overrides the other colours for a selected model, collection, polyline or point; shaded
        /// facets take it when their model or collection is selected.
        /// </summary>
        private System.Drawing.Color m_SelectedEntityColour = System.Drawing.Color.Red;
        /// <summary>
        /// Stored and returned by the label text accessors; no drawing in this control reads it.
        /// </summary>
        private string m_DynamicLabelText = string.Empty;
        /// <summary>
        /// Defaults to the first FacetStyle member, ShadedFacets; only WireframeFacets changes what
        /// DisplayWPFObjects builds.
        /// </summary>
        private FacetStyle m_FacetRenderStyle;
        /// <summary>
        /// Rewritten by UpdateClippingPlanes before each use. After it runs, the near value is
        /// negative and the far value positive, and OnPaint builds the view-box depth range from
        /// −far to −near.
        /// </summary>
        private double m_FarClippingPlaneDistance = 1000;
        /// <summary>
        /// Row-major 4×4 loaded into the camera on the first render. Its three rows are orthonormal
        /// and its offsets zero, so it is a pure rotation; CreateWorld supplies the translation.
        /// </summary>
        private double[] m_InitialViewMatrixArray = new double[] { -Math.Sqrt(0.5), -0.5, 0.5, 0,
                                                                   Math.Sqrt(0.5), -0.5, 0.5, 0,
                                                                   0, Math.Sqrt(0.5), Math.Sqrt(0.5), 0,
                                                                   0, 0, 0, 1 };
        /// <summary>
        /// Makes the next enabled OnPaint call FitToWindow, seed the picked rotation centre and
        /// load m_InitialViewMatrixArray, after which OnPaint clears it. While it is set,
        /// UpdateClippingPlanes also takes its box-based branch.
        /// </summary>
        private bool m_IsFirstRender = true;
        /// <summary>
        /// Snapshot of the camera view matrix in M11…M44 order, with the offsets at indexes 12 to
        /// 14 when CreateWorld writes it. OnPaint fills it and CreateWorld refreshes it after the
        /// final matrix is set; GetLatestAppliedViewMatrixArray reads it.
        /// </summary>
        private double[] m_LatestAppliedViewMatrixArray = new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
        /// <summary>
        /// Model-space displacement for the TransformPart action. It is zeroed on press, filled by
        /// CalculateTranslationForPart on release, and read through its getter.
        /// </summary>
        private Vector m_LatestTranslationForPartInObjectCoords = new Vector(new double[3]);
        /// <summary>
        /// Line width in pixels; SetLineWidth truncates a float to this int. The strip half-width
        /// is m_LineWidth × 2 × m_SphereSize / myWidth, so width 1 with sphere size 13 on a
        /// 1000-pixel control gives 0.026 model units.
        /// </summary>
        private int m_LineWidth = 1;
        /// <summary>
        /// Facet counts for tolerance spheres and cylinders. With 20 latitudes the bands step 9°
        /// from pole to pole, and with 20 longitudes the points step 18° around;
        /// m_ToleranceLongitudes also sets the number of cylinder sides.
        /// </summary>
        private int m_ToleranceLatitudes = 20;
        private int m_ToleranceLongitudes = 20;
        /// <summary>
        /// Bounding box of the model. Its Location is the centre used for fitting and rotation, and
        /// its Diagonal sizes the sphere and the clipping planes. SetWPFModelBox replaces it
        /// without repainting.
        /// </summary>
        private Box m_ModelBox = new Box(0, 0, 0, 1, 1, 1);
        /// <summary>
        /// Empty selects the MultipleItemManager default buffer. Otherwise the models come from the
        /// buffer with this name, and the geometry from the same name with "_geometry" appended.
        /// </summary>
        private string m_ModelItemIdentifier = "";
        private Matrix m_ModelViewMatrix = Matrix.Identity4D;
        /// <summary>
        /// Chooses what a left-button drag does. It is read on press, during the drag and on
        /// release, so changing it mid-drag changes which release branch runs.
        /// </summary>
        private MouseAction m_MouseAction = MouseAction.Rotate;
        private double m_NearClippingPlaneDistance = -1000;
        /// <summary>
        /// Set by SetViewMatrix and consumed once by OnPaint, which then builds the new camera's
        /// view matrix from m_ViewMatrixArrayToUseForNextRender instead of carrying over the
        /// previous one.
        /// </summary>
        private bool m_NeedToSetNewMatrixExplicitly;
        /// <summary>
        /// Point placed at the centre of the view. CreateWorld applies the offset (rotation centre
        /// minus this) after the rotation, so Pan's changes to its X and Y move the scene along the
        /// screen axes.
        /// </summary>
        private double[] m_NominalViewCentre = new double[3];
        /// <summary>
        /// Limits polyline tolerance cylinders to selected polylines; BuildWPFPoints does not check
        /// it for point tolerance spheres.
        /// </summary>
        private bool m_OnlyShowToleranceBubblesWhenSelected;
        /// <summary>
        /// When true, a highlighted point, or a point in a highlighted model or collection, takes
        /// m_HighlightedEntityColour. That test runs after the selection test, so highlighting wins
        /// over the selected colour.
        /// </summary>
        private bool m_OpenGLDynamicHighlighting;
        /// <summary>
        /// Last point passed to SetRotationCentre, or the model box centre after the first render.
        /// </summary>
        private double[] m_PickedRotationCentre = new double[3];
        /// <summary>
        /// Length of each point's indicator lines relative to the sphere size, so the indicator
        /// keeps a constant screen size; 0.1 × 13 gives 1.3 model units.
        /// </summary>
        private double m_PointIndicatorLengthAsProportionOfSphereSize = 0.1;
        /// <summary>
        /// Screen position where a ZoomToSelection or TransformPart drag started. ZoomToRubberBand
        /// and CalculateTranslationForPart measure from it, and a finished part transform resets it
        /// to (0, 0).
        /// </summary>
        private System.Drawing.Point m_PreviousMousePosition = new System.Drawing.Point(0, 0);
        private IntPtr m_RenderContext = IntPtr.Zero;
        /// <summary>
        /// When false, OnPaint still clears the grid and creates a new viewport but never calls
        /// CreateWorld. Nothing is added back, so the control shows only its background.
        /// </summary>
        private bool m_RenderEnabled = true;
        /// <summary>
        /// Set by SetRotationCentre and cleared by SetRotateAboutViewCentre; only its getter reads
        /// it.
        /// </summary>
        private bool m_RotateAboutPickedPoint;
        private bool m_RotateAboutViewCentre;
        /// <summary>
        /// Point that rotation pivots about; CreateWorld translates by its negative before applying
        /// the view rotation.
        /// </summary>
        private double[] m_RotationCentre = new double[3];
        /// <summary>
        /// Degrees of rotation per control width of drag; a 100-pixel drag on a 1000-pixel-wide
        /// control at 500 turns the view 50°.
        /// </summary>
        private double m_RotationSpeed = 500;
        /// <summary>
        /// Single rectangle reused across paints. OnPaint clears topLayerCanvas and adds it back
        /// each time, and its size is zero except while a rubber band is being dragged.
        /// </summary>
        private System.Windows.Shapes.Rectangle m_RubberBandRectangle = new System.Windows.Shapes.Rectangle
        {
            Stroke = System.Windows.Media.Brushes.LightBlue,
            StrokeThickness = 2,
            Width = 0,
            Height = 0,
            Visibility = Visibility.Visible
        };
        /// <summary>
        /// Start corner, in control coordinates, taken from the press event; DrawRubberBand
        /// recomputes the end corner from the cursor.
        /// </summary>
        private System.Windows.Point m_RubberBandStartPoint = new System.Windows.Point();
        private System.Windows.Point m_RubberBandEndPoint = new System.Windows.Point();
        private System.Drawing.Color m_SecondaryBackgroundColour = System.Drawing.Color.White;
        /// <summary>
        /// Colour for highlighted points, used only while m_OpenGLDynamicHighlighting is true.
        /// </summary>
        private System.Drawing.Color m_HighlightedEntityColour = System.Drawing.Color.Green;
        /// <summary>
        /// Fallback colour for hidden, invisible and silhouette lines whose own colour flag is off,
        /// and for user-created lines that have no item colour.
        /// </summary>
        private System.Drawing.Color m_VisibleLineColour = System.Drawing.Color.Teal;
        /// <summary>
        /// When true, CreateWorld keeps the camera's view matrix as it is, skipping the centre
        /// translations, and then clears the flag, so it covers exactly one world build.
        /// </summary>
        private bool m_SettingViewMatrixExplicitly;
        /// <summary>
        /// Stored and returned only; no indicator is drawn in this control.
        /// </summary>
        private bool m_ShowRotationCentreIndicator;
        private System.Drawing.Color m_SilhouetteLineColour = System.Drawing.Color.White;
        /// <summary>
        /// Zoom level in model units: the view-box half-extent along the shorter window side. The
        /// projection scale, line thickness, tolerance cutoffs and clipping padding are all derived
        /// from it.
        /// </summary>
        private float m_SphereSize = 1f;
        /// <summary>
        /// Sphere size before the latest fit or zoom changed it.
        /// </summary>
        private float m_SphereSizeBefore = 1f;
        /// <summary>
        /// Tolerance bubble opacity as a 0–1 fraction scaled to a byte: 0.5 gives alpha 127 for
        /// cylinders, and BuildWPFPoints halves it to 0.25, alpha 63, for spheres.
        /// </summary>
        private float m_ToleranceBubbleAlphaTransparancy = 0.5f;
        private System.Drawing.Color m_ToleranceBubbleColour = System.Drawing.Color.Blue;
        /// <summary>
        /// Turns off both the cylinder and the sphere tolerance bubbles.
        /// </summary>
        private bool m_ToleranceBubblesEnabled = true;
        /// <summary>
        /// True from a TransformPart press until its release.
        /// </summary>
        private bool m_TransformingPart;
        /// <summary>
        /// Buffer timestamps at the last rebuild; DisplayWPFObjects rebuilds when a buffer reports
        /// a later one. MinValue makes the first reported time trigger a rebuild.
        /// </summary>
        private DateTime m_UpdatedDateTime = DateTime.MinValue;
        private DateTime m_UpdatedGeometryDateTime = DateTime.MinValue;
        private bool m_UseDifferentHiddenLineColour;
        private bool m_UseDifferentInvisibleLineColour;
        private bool m_UseDifferentSilhouetteLineColour;
        /// <summary>
        /// Width of the view box in model units, 2 × the horizontal aspect factor × the sphere
        /// size: 34.67 for sphere size 13 on a 1000×750 control.
        /// </summary>
        private double m_ViewAreaWidthInModelUnits;
        /// <summary>
        /// Row-major matrix from SetViewMatrix, waiting for the next OnPaint; indexes 12 to 14
        /// become the offsets.
        /// </summary>
        private double[] m_ViewMatrixArrayToUseForNextRender = new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
        /// <summary>
        /// Orthographic view box rebuilt on each enabled paint: x spans ± horizontal aspect ×
        /// sphere size, y spans ± vertical aspect × sphere size, and z spans −far to −near. Pan and
        /// CalculateTranslationForPart divide its width and height by the pixel size to get model
        /// units per pixel.
        /// </summary>
        private Box m_ViewVolumeBox = new Box(0, 1, 0, 1, 0, 1);
        private double[] m_XJitter = new double[] { 0.5625, 0.0625, 0.3125, 0.6875, 0.8125, 0.9375, 0.4375, 0.1875 };
        private double[] m_YJitter = new double[] { 0.4375, 0.9375, 0.6875, 0.8125, 0.1875, 0.5625, 0.0625, 0.3125 };
        /// <summary>
        /// The zoom multiplier for a drag step is 1 + (vertical pixels / height) × this; a 75-pixel
        /// downward drag on a 750-pixel control at speed 5 gives 1.5.
        /// </summary>
        private float m_ZoomSpeed = 5f;
        /// <summary>
        /// Stored and returned only.
        /// </summary>
        private float m_ZoomToVertexFactor = 0.1f;

        /// <summary>
        /// Replaced by a new MatrixCamera on every paint; OnPaint copies the view and projection
        /// matrices across so the view survives the swap.
        /// </summary>
        private MatrixCamera m_MCamera = new MatrixCamera();
        /// <summary>
        /// The viewport, model group and visual are created again by each OnPaint. myGeomModelList
        /// persists, so built meshes are reused until a rebuild clears it.
        /// </summary>
        private Viewport3D m_myViewport3D = new Viewport3D();
        private Model3DGroup myModel3DGroup = new Model3DGroup();
        private ModelVisual3D myModelVisual3D = new ModelVisual3D();
        private List<GeometryModel3D> myGeomModelList = new List<GeometryModel3D>();
        /// <summary>
        /// Model-space axis lines that DrawAxesLines and the DrawX, DrawY and DrawZ letters build
        /// through DrawSingleLine. Fitting, zooming to a box, resizing and setting a view clear it.
        /// </summary>
        private List<GeometryModel3D> m_AxesGeomModelList = new List<GeometryModel3D>();
        /// <summary>
        /// Control size in pixels, 1000×750 until SetSize runs; every aspect ratio, pixel size and
        /// line thickness is computed from these.
        /// </summary>
        private int myWidth = 1000;
        private int myHeight = 750;
        /// <summary>
        /// Forces DisplayWPFObjects to rebuild every mesh on the next paint. It is set whenever the
        /// zoom, size or view direction changes, because strip thickness, orientation and tolerance
        /// cutoffs are fixed when the meshes are built.
        /// </summary>
        private bool m_MustReconstructWPFGeom;

        #endregion

        /// <summary>
        /// Each WPF render pass runs the full scene rebuild in OnPaint after the base render.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            OnPaint();
        }

        private void OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            Key key = e.Key;            
        }

        /// <summary>
        /// OnPaint subscribes this handler to each new viewport's MouseLeftButtonUp. It wraps the
        /// event in MouseButtonEventArgs for the left button and passes it to the
        /// OnMouseLeftButtonUp override.
        /// </summary>
        private void OnMouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            MouseButtonEventArgs mbe = new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, MouseButton.Left);
            OnMouseLeftButtonUp(mbe);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {

        }

        #region override OnMouseXXX

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // While mouse events are disabled a press changes no state, so a later release still
            // runs its branch with whatever positions are stored.
            if (m_DisableMouseEvents)
            {
                return;
            }

            // Hides the overlay axes and rebuilds at once, so the view is painted without them
            // during the drag.
            m_ShowAxes = false;
            m_MustReconstructWPFGeom = true;
            OnPaint();
            // Read in screen coordinates so the deltas match OnMouseMove, which uses the same
            // source; the rubber band instead uses control-relative positions from the event.
            System.Drawing.Point mouseCoords = System.Windows.Forms.Control.MousePosition;

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Seeding the current position here makes the first drag step's delta start from
                // the press point rather than from a stale position.
                m_CurrentMousePosition = mouseCoords;
                if (m_MouseAction == MouseAction.ZoomToSelection)
                {
                    // Both screen positions are equal until the drag moves the current one;
                    // ZoomToRubberBand compares them on release.
                    m_PreviousMousePosition = mouseCoords;
                    // The rectangle is placed at the press point at zero size, and DrawRubberBand
                    // grows it on later paints.
                    m_RubberBandStartPoint = e.GetPosition(this);
                    Canvas.SetLeft(m_RubberBandRectangle, e.GetPosition(this).X);
                    Canvas.SetTop(m_RubberBandRectangle, e.GetPosition(this).Y);

                    m_DrawRubberBand = true;
                }
                else if (m_MouseAction == MouseAction.TransformPart)
                {                    
                    // Set the 2D picking value here for using the mouse to move parts later
                    m_PreviousMousePosition = mouseCoords;

                    // A new part drag starts with zero displacement.
                    m_TransformingPart = true;
                    m_LatestTranslationForPartInObjectCoords[0] = 0;
                    m_LatestTranslationForPartInObjectCoords[1] = 0;
                    m_LatestTranslationForPartInObjectCoords[2] = 0;
                }
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Axes are shown again as soon as the button is released; each branch below repaints
            // so they are drawn.
            m_ShowAxes = true;

            if (m_MouseAction == MouseAction.ZoomToSelection)
            {
                System.Windows.Point eventPosition = e.GetPosition(this);
                // Stops DrawRubberBand from resizing the rectangle on later paints.
                m_DrawRubberBand = false;

                // Reset the rubber band to the default start condition
                m_RubberBandStartPoint.X = topLayerCanvas.ActualWidth;

                // Reset the rubber band to the default end condition
                m_RubberBandEndPoint.X = topLayerCanvas.ActualWidth;

                // Reset the rubber band to the default start condition
                m_RubberBandStartPoint.Y = topLayerCanvas.ActualHeight;

                // Reset the rubber band to the default end condition
                m_RubberBandEndPoint.Y = topLayerCanvas.ActualHeight;

                // Hide the rubber band
                m_RubberBandRectangle.Width = 0d;
                m_RubberBandRectangle.Height = 0d;
                // Zero width and height make the rectangle invisible even though its Visibility
                // stays Visible.
                m_RubberBandRectangle.Visibility = Visibility.Visible;

                // The zoom uses the stored screen positions of the press and the last drag step,
                // not the rubber band's control coordinates.
                ZoomToRubberBand();

                // Rebuild because ZoomToRubberBand changed the sphere size, and with it the line
                // thickness.
                m_MustReconstructWPFGeom = true;
                OnPaint();
            }
            else if (m_MouseAction == MouseAction.TransformPart)
            {
                // Turns the drag from the press position to the last position into a model-space
                // displacement in m_LatestTranslationForPartInObjectCoords.
                CalculateTranslationForPart();

                m_MustReconstructWPFGeom = true;
                OnPaint();

                // Reset the mousedown value.
                // If the mouse is pressed again, a new value will be supplied.
                m_PreviousMousePosition.X = 0;
                m_PreviousMousePosition.Y = 0;

                m_TransformingPart = false;                
            }
            else if (m_MouseAction == MouseAction.Rotate ||
                     m_MouseAction == MouseAction.Zoom ||
                     m_AxesEnabled)
            {
                m_MustReconstructWPFGeom = true;
                OnPaint();
            }
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the control shows the axes again and repaints, but drag state such as
            // m_DrawRubberBand is kept.
            m_ShowAxes = true;

            if (m_MouseAction == MouseAction.Rotate ||
                     m_MouseAction == MouseAction.Zoom ||
                     m_AxesEnabled)
            {
                m_MustReconstructWPFGeom = true;
                OnPaint();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Moves are ignored entirely while mouse events are disabled, so no drag delta builds
            // up.
            if (m_DisableMouseEvents)
            {
                return;
            }
            // Same screen-coordinate source as OnMouseDown, so the subtraction below gives a pixel
            // delta.
            System.Drawing.Point mouseCurrentCoords = System.Windows.Forms.Control.MousePosition;

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Mouse pressed and dragged
                double vResult = mouseCurrentCoords.X - m_CurrentMousePosition.X;
                double hResult = mouseCurrentCoords.Y - m_CurrentMousePosition.Y;

                // Updating here makes each event's delta relative to the previous event rather
                // than to the press point.
                m_CurrentMousePosition = mouseCurrentCoords;

                // Any real movement repaints and returns, so the rubber-band branch below runs
                // only when the pointer has not moved since the last event. During a
                // ZoomToSelection drag the rectangle is resized through DrawRubberBand in these
                // paints.
                if (Math.Abs(vResult) > 0 || Math.Abs(hResult) > 0)
                {
                    // The first movement of a drag hides the axes and rebuilds once; later
                    // movements skip this.
                    if (m_ShowAxes)
                    {
                        m_MustReconstructWPFGeom = true;
                        m_ShowAxes = false;
                        OnPaint();
                    }

                    // ZoomToSelection and TransformPart have no case here; for them a movement
                    // only repaints.
                    if (m_MouseAction == MouseAction.Rotate)
                    {
                        Rotate(vResult, hResult);
                    }
                    else if (m_MouseAction == MouseAction.Zoom)
                    {
                        Zoom(hResult);
                    }
                    else if (m_MouseAction == MouseAction.Pan)
                    {
                        Pan(vResult, hResult);
                    }

                    // Rotate, Zoom and Pan change only camera or centre state, so this repaint
                    // applies them.
                    OnPaint();
                    return;
                }

                if (m_MouseAction == MouseAction.ZoomToSelection || m_MouseAction == MouseAction.TransformPart)
                {                    
                    // Stores the cursor in control coordinates as the rectangle's end corner.
                    m_RubberBandEndPoint = e.GetPosition(this);
                    OnPaint();
                    return;
                }
            }
        }
        #endregion

        #region Public WPFDisplayControl Functions
        public void OnPaint()
        {
            // Parameterless entry point for the mouse handlers and setters; the sender and
            // arguments are ignored.
            OnPaint(new object(), new EventArgs());
        }

        /// <summary>
        /// Rebuilds the whole visual tree. The camera's previous matrices, or a pending explicit
        /// matrix, move onto a new MatrixCamera; the first enabled render fits the model and loads
        /// the initial view; the sphere size is clamped and the clipping planes refreshed; then
        /// CreateWorld builds the projection, the view matrix and the scene. Any exception is
        /// reported through ExceptionManager and not rethrown.
        /// </summary>
        public void OnPaint(object sender, EventArgs e)
        {
            try 
            {
                // Update background colour
                Color colorWPF = new Color();
                // Each channel of the System.Drawing background colour, alpha included, is copied
                // into a WPF colour.
                colorWPF.A = (byte)m_BackgroundColour.A;
                colorWPF.B = (byte)m_BackgroundColour.B;
                colorWPF.G = (byte)m_BackgroundColour.G;
                colorWPF.R = (byte)m_BackgroundColour.R;
                Background = new SolidColorBrush(colorWPF);


                // Clearing both containers removes the previous viewport and overlay lines. The
                // rubber band is added back at once so it survives, and the canvas itself is added
                // to the grid again after the new viewport, which puts the overlay on top.
                myGrid.Children.Clear();
                topLayerCanvas.Children.Clear();
                topLayerCanvas.Children.Add(m_RubberBandRectangle);

                //create the viewport3d
                m_myViewport3D = new Viewport3D();
                m_myViewport3D.ClipToBounds = false;
                m_myViewport3D.IsHitTestVisible = false;
                m_myViewport3D.SetValue(RenderOptions.EdgeModeProperty, System.Windows.Media.EdgeMode.Aliased);

                myModel3DGroup = new Model3DGroup();
                myModelVisual3D = new ModelVisual3D();

                // Monitor the viewport for mouse events
                m_myViewport3D.MouseLeftButtonUp += new MouseButtonEventHandler(OnMouseLeftButtonUp);

                // Matrix3D is a value type, so these are copies taken before the camera is
                // replaced.
                Matrix3D prevViewMatrix = m_MCamera.ViewMatrix;
                Matrix3D prevProjectionMatrix = m_MCamera.ProjectionMatrix;

                m_MCamera = new MatrixCamera();                

                // A pending SetViewMatrix wins over the carried-over matrix for one paint. The
                // projection is left at the new camera's default here, because CreateWorld sets it
                // later in the same paint.
                if (m_NeedToSetNewMatrixExplicitly == true)
                {
                    Matrix3D newMatrix = new Matrix3D
                    (
                      m_ViewMatrixArrayToUseForNextRender[0], m_ViewMatrixArrayToUseForNextRender[1], m_ViewMatrixArrayToUseForNextRender[2], m_ViewMatrixArrayToUseForNextRender[3],
                      m_ViewMatrixArrayToUseForNextRender[4], m_ViewMatrixArrayToUseForNextRender[5], m_ViewMatrixArrayToUseForNextRender[6], m_ViewMatrixArrayToUseForNextRender[7],
                      m_ViewMatrixArrayToUseForNextRender[8], m_ViewMatrixArrayToUseForNextRender[9], m_ViewMatrixArrayToUseForNextRender[10], m_ViewMatrixArrayToUseForNextRender[11],
                      m_ViewMatrixArrayToUseForNextRender[12], m_ViewMatrixArrayToUseForNextRender[13], m_ViewMatrixArrayToUseForNextRender[14], m_ViewMatrixArrayToUseForNextRender[15]
                     );

                    m_MCamera.ViewMatrix = newMatrix;
                    // Cleared at once so later paints go back to carrying over the camera's
                    // matrices.
                    m_NeedToSetNewMatrixExplicitly = false;
                }
                else
                {
                    // Carrying both matrices over keeps the previous paint's view, including the
                    // translation CreateWorld built into it.
                    m_MCamera.ProjectionMatrix = prevProjectionMatrix;
                    m_MCamera.ViewMatrix = prevViewMatrix;
                }

                // Set up the aspect ratio for the window
                double aspectRatioXToYUnit = (double)myWidth / (double)Math.Min((double)myWidth, (double)myHeight);
                double aspectRatioXToYInPx = (double)myHeight / (double)Math.Min((double)myWidth, (double)myHeight);

                // Check for standard transformation information e.g. pan, rotate, zoom
                if (m_RenderEnabled)
                {
                    if (m_IsFirstRender)
                    {
                        // FitToWindow sets both centres to the model box centre and sizes the
                        // sphere from its diagonal before the initial rotation is loaded.
                        FitToWindow();

                        // The picked centre starts at the model box centre.
                        m_PickedRotationCentre[0] = (float)m_ModelBox.Location.FloatX;
                        m_PickedRotationCentre[1] = (float)m_ModelBox.Location.FloatY;
                        m_PickedRotationCentre[2] = (float)m_ModelBox.Location.FloatZ;
                        
                        // The initial row-major array is copied element by element into the view
                        // matrix. M14, M24 and M34 are the projective terms, and indexes 12 to 14
                        // become the offsets.
                        Matrix3D initialview = new Matrix3D();

                        initialview.M11 = (float)m_InitialViewMatrixArray[0];
                        initialview.M12 = (float)m_InitialViewMatrixArray[1];
                        initialview.M13 = (float)m_InitialViewMatrixArray[2];
                        initialview.M14 = (float)m_InitialViewMatrixArray[3];
                        initialview.M21 = (float)m_InitialViewMatrixArray[4];
                        initialview.M22 = (float)m_InitialViewMatrixArray[5];
                        initialview.M23 = (float)m_InitialViewMatrixArray[6];
                        initialview.M24 = (float)m_InitialViewMatrixArray[7];
                        initialview.M31 = (float)m_InitialViewMatrixArray[8];
                        initialview.M32 = (float)m_InitialViewMatrixArray[9];
                        initialview.M33 = (float)m_InitialViewMatrixArray[10];
                        initialview.M34 = (float)m_InitialViewMatrixArray[11];
                        initialview.OffsetX = (float)m_InitialViewMatrixArray[12];
                        initialview.OffsetY = (float)m_InitialViewMatrixArray[13];
                        initialview.OffsetZ = (float)m_InitialViewMatrixArray[14];
                        initialview.M44 = (float)m_InitialViewMatrixArray[15];

                        m_MCamera.ViewMatrix = initialview;

                        // Cleared so later paints keep the current view instead of refitting.
                        m_IsFirstRender = false;
                    }                    

                    // Snapshot of the matrix about to be used; CreateWorld overwrites it with the
                    // final matrix later in this paint.
                    m_LatestAppliedViewMatrixArray[0] = m_MCamera.ViewMatrix.M11;
                    m_LatestAppliedViewMatrixArray[1] = m_MCamera.ViewMatrix.M12;
                    m_LatestAppliedViewMatrixArray[2] = m_MCamera.ViewMatrix.M13;
                    m_LatestAppliedViewMatrixArray[3] = m_MCamera.ViewMatrix.M14;
                    m_LatestAppliedViewMatrixArray[4] = m_MCamera.ViewMatrix.M21;
                    m_LatestAppliedViewMatrixArray[5] = m_MCamera.ViewMatrix.M22;
                    m_LatestAppliedViewMatrixArray[6] = m_MCamera.ViewMatrix.M23;
                    m_LatestAppliedViewMatrixArray[7] = m_MCamera.ViewMatrix.M24;
                    m_LatestAppliedViewMatrixArray[8] = m_MCamera.ViewMatrix.M31;
                    m_LatestAppliedViewMatrixArray[9] = m_MCamera.ViewMatrix.M32;
                    m_LatestAppliedViewMatrixArray[10] = m_MCamera.ViewMatrix.M33;
                    m_LatestAppliedViewMatrixArray[11] = m_MCamera.ViewMatrix.M34;
                    m_LatestAppliedViewMatrixArray[12] = m_MCamera.ViewMatrix.OffsetX;
                    m_LatestAppliedViewMatrixArray[13] = m_MCamera.ViewMatrix.OffsetY;
                    m_LatestAppliedViewMatrixArray[14] = m_MCamera.ViewMatrix.OffsetX;
                    m_LatestAppliedViewMatrixArray[15] = m_MCamera.ViewMatrix.M44;

                    // If we are zoomed in too close, then correct the sphere size.
                    CheckAndCorrectSphereSize();

                    // Update the clipping planes based on what objects are in the view
                    UpdateClippingPlanes();

                    // Set the viewport width and height
                    m_ViewVolumeBox = new Box(-aspectRatioXToYUnit * m_SphereSize, aspectRatioXToYUnit * m_SphereSize,
                                              -aspectRatioXToYInPx * m_SphereSize, aspectRatioXToYInPx * m_SphereSize,
                                              -m_FarClippingPlaneDistance, -m_NearClippingPlaneDistance);

                    m_ViewAreaWidthInModelUnits = 2 * aspectRatioXToYUnit * m_SphereSize;

                    // Tell all the objects to create themselves again
                    CreateWorld();
                }
            }
            catch (Exception error)
            {
                // Paint failures are raised and recovered through ExceptionManager instead of
                // propagating, so an error in the scene build does not escape OnRender or a mouse
                // handler.
                ExceptionManager.RaiseAndRecover(new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                                                 PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                                                 error));
            }
        }

        /// <summary>
        /// Builds the projection from the sphere size and clipping distances, composes the view
        /// matrix from the camera's rotation and the two centres unless an explicit matrix is in
        /// force, records the result, and fills the scene through DisplayWPFObjects.
        /// UpdateClippingPlanes must have run first, because the projection reads the clipping
        /// distances.
        /// </summary>
        protected void CreateWorld()
        {                        
            try
            {
                //a 4x4 identity matrix. This is the same as not applying any transormation
                Matrix3D initialLocationMatrix;
                initialLocationMatrix = new Matrix3D();
                initialLocationMatrix = Matrix3D.Identity;                

                // Get the view matrix from the camera and extract the relevant 4x4 part
                Matrix3D viewMatrix;
                viewMatrix = new Matrix3D();

                // A copy of the camera's view matrix; changing its offsets below leaves the camera
                // unchanged.
                viewMatrix = m_MCamera.ViewMatrix;                

                // Calculate the Projection Matrix, set it, and then send it to the camera
                double aspectRatioXToYUnit = (double)myWidth / (double)Math.Min((double)myWidth, (double)myHeight);
                double aspectRatioXToYInPx = (double)myHeight / (double)Math.Min((double)myWidth, (double)myHeight);
                // The projection only scales, so the view is orthographic. xScale maps a
                // horizontal offset of 2 × sphere size to 1, and yScale multiplies it by the
                // aspect ratio so a pixel covers the same model distance on both axes: 0.5/13 =
                // 0.0385 and 0.0385 × 1.333 = 0.0513 on a 1000×750 control.
                double xScale = 0.5 / m_SphereSize;
                double yScale = xScale * (aspectRatioXToYUnit / aspectRatioXToYInPx);
                // Depth maps as z × m2 + m4. With near −30 and far 30, m2 = −1/60 and m4 = 0.5, so
                // z = −30 maps to 1 and z = 30 maps to 0.
                double m2 = (1) / (m_NearClippingPlaneDistance - m_FarClippingPlaneDistance);
                double m4 = (m_NearClippingPlaneDistance) * m2;

                Matrix3D myProjMatrix;
                myProjMatrix = new Matrix3D();
                myProjMatrix = Matrix3D.Identity;

                myProjMatrix.M11 = xScale;
                myProjMatrix.M22 = yScale;
                myProjMatrix.M33 = m2;
                myProjMatrix.OffsetZ = m4;

                m_MCamera.ProjectionMatrix = myProjMatrix;

                // Default path: keep only the rotation of the current view matrix and rebuild its
                // translation from the centres.
                if (m_SettingViewMatrixExplicitly == false)
                {
                    // Zeroing the offsets drops the translation that the previous CreateWorld
                    // baked in, leaving the accumulated rotation.
                    viewMatrix.OffsetX = 0;
                    viewMatrix.OffsetY = 0;
                    viewMatrix.OffsetZ = 0;

                    m_MCamera.ViewMatrix = Matrix3D.Identity;
                    // Matrix3D uses row vectors. The point is first moved by minus the rotation
                    // centre, then rotated, then moved by the rotation centre minus the nominal
                    // view centre. With both centres at c, a model point at c ends at the view
                    // origin.
                    initialLocationMatrix.Translate(new Vector3D(-m_RotationCentre[0], -m_RotationCentre[1], -m_RotationCentre[2]));
                    initialLocationMatrix.Append(viewMatrix);
                    initialLocationMatrix.Translate(new Vector3D(-m_NominalViewCentre[0] + m_RotationCentre[0], -m_NominalViewCentre[1] + m_RotationCentre[1], -m_NominalViewCentre[2] + m_RotationCentre[2]));

                    m_MCamera.ViewMatrix = initialLocationMatrix;

                }
                else
                {
                    // The explicit matrix applies to this build only; the next CreateWorld
                    // composes the matrix from the centres again.
                    m_SettingViewMatrixExplicitly = false;
                }

                Matrix3D latestmat = m_MCamera.ViewMatrix;

                // Stores the final matrix in M11…M44 order, so GetLatestAppliedViewMatrixArray
                // returns what was actually rendered.
                m_LatestAppliedViewMatrixArray[0] = latestmat.M11;
                m_LatestAppliedViewMatrixArray[1] = latestmat.M12;
                m_LatestAppliedViewMatrixArray[2] = latestmat.M13;
                m_LatestAppliedViewMatrixArray[3] = latestmat.M14;
                m_LatestAppliedViewMatrixArray[4] = latestmat.M21;
                m_LatestAppliedViewMatrixArray[5] = latestmat.M22;
                m_LatestAppliedViewMatrixArray[6] = latestmat.M23;
                m_LatestAppliedViewMatrixArray[7] = latestmat.M24;
                m_LatestAppliedViewMatrixArray[8] = latestmat.M31;
                m_LatestAppliedViewMatrixArray[9] = latestmat.M32;
                m_LatestAppliedViewMatrixArray[10] = latestmat.M33;
                m_LatestAppliedViewMatrixArray[11] = latestmat.M34;
                m_LatestAppliedViewMatrixArray[12] = latestmat.OffsetX;
                m_LatestAppliedViewMatrixArray[13] = latestmat.OffsetY;
                m_LatestAppliedViewMatrixArray[14] = latestmat.OffsetZ;
                m_LatestAppliedViewMatrixArray[15] = latestmat.M44;                
                        
                // The aspect factors go to DisplayWPFObjects, which reads the models, builds or
                // reuses meshes, and adds the lights and overlays.
                DisplayWPFObjects(aspectRatioXToYUnit, aspectRatioXToYInPx);
            }
            catch
            {
                // Errors here are reported without the inner exception, and the paint ends without
                // a scene.
                ExceptionManager.RaiseAndRecover(new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                                                 PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug));
                return;
            }
        }
        #endregion

        #region Private Visualisation Utility Methods

        // Display WPF Objects

        /// <summary>
        /// DisplayWPFObjects(): Builds the WPF geometry for the visualisation models
        ///                      and adds it, the lights and the overlays to the view.
        /// </summary>
        private void DisplayWPFObjects(double xExtent, double yExtent)
        {
            // Reads the model and geometry arrays and rebuilds myGeomModelList when needed. It
            // then adds every cached mesh, a directional light and an ambient light to the fresh
            // model group, and puts the viewport and the overlay canvas into the grid.
            try
            {
                VisualisationModel[] vpModels = null;
                VisualisationModel[] vpGeometry = null;
                DateTime updatedPartsDateTime = DateTime.MinValue;
                DateTime updatedGeometryDateTime = DateTime.MinValue;

                // Get the visualisation parts to be rendered.
                if (m_ModelItemIdentifier == string.Empty)
                {
                    vpModels = MultipleItemManager<VisualisationModel>.GetItems();
                    updatedPartsDateTime = MultipleItemManager<VisualisationModel>.GetUpdatedDateTime();

                    vpGeometry = MultipleItemManager<VisualisationModel>.GetItems(MultipleItemManager<VisualisationModel>.DefaultBufferName + "_geometry");
                    updatedGeometryDateTime = MultipleItemManager<VisualisationModel>.GetUpdatedDateTime(MultipleItemManager<VisualisationModel>.DefaultBufferName + "_geometry");
                }
                else
                {
                    vpModels = MultipleItemManager<VisualisationModel>.GetItems(m_ModelItemIdentifier);
                    updatedPartsDateTime = MultipleItemManager<VisualisationModel>.GetUpdatedDateTime(m_ModelItemIdentifier);

                    vpGeometry = MultipleItemManager<VisualisationModel>.GetItems(m_ModelItemIdentifier + "_geometry");
                    updatedGeometryDateTime = MultipleItemManager<VisualisationModel>.GetUpdatedDateTime(m_ModelItemIdentifier + "_geometry");                    
                }

                // If they are updated or need to be created again, then make new objects and delete the old.
                if (m_MustReconstructWPFGeom || updatedPartsDateTime > m_UpdatedDateTime || updatedGeometryDateTime > m_UpdatedGeometryDateTime)
                {
                    // The whole list is cleared, so a rebuild always draws both buffers again, not
                    // only the one that changed.
                    myGeomModelList.Clear();
                    // The model timestamp is recorded even when the model array is empty.
                    m_UpdatedDateTime = updatedPartsDateTime;
                    
                    // An empty or missing model array leaves m_DrawnModels unchanged and adds no
                    // model meshes.
                    if (vpModels != null && vpModels.Length > 0)
                    {                        
                        m_DrawnModels = vpModels;
                                                
                        // Shaded facets are built for every style except WireframeFacets.
                        if (m_FacetRenderStyle != FacetStyle.WireframeFacets)
                        {
                            BuildWPFFacets(vpModels);
                        }

                        // The wire overlay is drawn when the static Facet.EnableOverlayWireFacets
                        // is set, or in the wireframe-only style, where it replaces the shaded
                        // facets.
                        if (Facet.EnableOverlayWireFacets || m_FacetRenderStyle == FacetStyle.WireframeFacets)
                        {
                            BuildWPFOverlayWireFacets(vpModels);
                        }

                        // Polyline edges and their tolerance cylinders are always built for the
                        // models.
                        BuildWPFLines(vpModels, false);                        
                    }

                    // Geometry always gets shaded facets whatever the facet style, plus lines, and
                    // the point indicators and spheres that only this buffer draws.
                    if (vpGeometry != null && vpGeometry.Length > 0)
                    {
                        // The geometry timestamp is stored only when the geometry array has items.
                        m_UpdatedGeometryDateTime = updatedGeometryDateTime;

                        BuildWPFFacets(vpGeometry);
                        BuildWPFLines(vpGeometry, true);
                        BuildWPFPoints(vpGeometry);
                    }
                }
                // Cleared whether or not a rebuild ran, so one setting of the flag costs exactly
                // one rebuild.
                m_MustReconstructWPFGeom = false;

                // create a model visual using the model
                foreach (GeometryModel3D g in myGeomModelList)
                {
                    myModel3DGroup.Children.Add(g);
                }

                //create a directional light so that the primitives can be shaded                
                {
                    System.Windows.Media.Media3D.DirectionalLight myDirectionalLight = new System.Windows.Media.Media3D.DirectionalLight();

                    myDirectionalLight.Color = System.Windows.Media.Colors.White;
                    {
                        // The light direction is fixed in view space and carried into model space
                        // by the inverse view matrix; transforming a Vector3D ignores the offsets.
                        // The light therefore keeps the same angle to the viewer as the model
                        // turns.
                        Matrix3D viewMat = m_MCamera.ViewMatrix;
                        viewMat.Invert();
                        Vector3D lightDir = new Vector3D(-0.61, -0.7, -0.61);

                        myDirectionalLight.Direction = viewMat.Transform(lightDir);

                        myModel3DGroup.Children.Add(myDirectionalLight);

                        // Add an ambient light
                        {
                            // The ambient light lights every face, including faces turned away
                            // from the directional light.
                            System.Windows.Media.Media3D.AmbientLight amLight = new System.Windows.Media.Media3D.AmbientLight(m_AmbientLightColour);
                            myModel3DGroup.Children.Add(amLight);


                            myModelVisual3D.Content = myModel3DGroup;
                            m_myViewport3D.Children.Add(myModelVisual3D);
                            // The camera must be attached here because OnPaint created a new one
                            // for this paint.
                            m_myViewport3D.Camera = m_MCamera;
                            myGrid.Children.Add(m_myViewport3D);

                            // The rectangle follows the cursor only while a ZoomToSelection drag
                            // is in progress.
                            if (m_DrawRubberBand)
                            {
                                DrawRubberBand();
                            }

                            if (m_AxesEnabled)
                            {
                                DrawOverlayAxes();
                            }

                            // Added after the viewport, so the rubber band and the overlay axes
                            // draw above the 3D scene.
                            myGrid.Children.Add(topLayerCanvas);
                        }
                    }
                }
                
            }
            catch (Exception error)
            {
                // Wrapped and rethrown, so CreateWorld's handler reports it.
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// BuildWPFFacets(): Build the WPF shaded facets.
        /// </summary>
        private void BuildWPFFacets(VisualisationModel[] models)
        {
            // Builds shaded triangle meshes, one GeometryModel3D per run of same-coloured
            // collections within each model instance. Triangles gather in shared collections until
            // the colour changes or the instance's last collection is reached. Each flush adds a
            // model with a diffuse material and the instance transform, plus a back material for
            // sheet bodies.
            try
            {
                Vector3DCollection myNormalCollection = new Vector3DCollection();
                Point3DCollection myPositionCollection = new Point3DCollection();
                Int32Collection myTriangleIndicesCollection = new Int32Collection();
                PointCollection myTextureCoordinatesCollection = new PointCollection();

                Color materialColour = new Color();

                System.Windows.Media.SolidColorBrush myMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(materialColour);
                System.Windows.Media.Media3D.DiffuseMaterial myFacetMaterial = new DiffuseMaterial(myMaterialSolidColourBrush);

                System.Drawing.Color facetBodyColour = m_BodyColour;
                System.Drawing.Color vertexColour;

                System.Drawing.Color bodyColour = this.GetBodyColour();

                System.Windows.Media.Media3D.MatrixTransform3D myTransform = new System.Windows.Media.Media3D.MatrixTransform3D(Matrix3D.Identity);

                MeshGeometry3D myTriangleMesh = new MeshGeometry3D();
                GeometryModel3D myFacets = new GeometryModel3D();

                bool useTransformMatrix = false;

                double[] tMat;

                // Build the facets for each visualisation body
                foreach (VisualisationModel model in models)
                {
                    // Parallel lists: each transform is one instance of the model, drawn with the
                    // colour at the same index.
                    List<List<double>> transforms = new List<List<double>>();
                    List<System.Drawing.Color> itemColours = new List<System.Drawing.Color>();

                    model.GetTransformsAndColours(ref transforms, ref itemColours);

                    for (int t = 0; t < transforms.Count; t++)
                    {
                        useTransformMatrix = false;

                        // Only a 16-element transform is used as a matrix; a list of any other
                        // length draws the instance untransformed.
                        if (transforms[t].Count == 16)
                        {
                            useTransformMatrix = true;
                        }

                        if (useTransformMatrix == true)
                        {
                            tMat = transforms[t].ToArray();
                            myTransform = new MatrixTransform3D();

                            // The list is row-major with the offsets at indexes 12 to 14. The
                            // projective column is forced to zero, while index 15 is kept as M44.
                            myTransform.Matrix = new Matrix3D(tMat[0], tMat[1], tMat[2], 0,
                                                              tMat[4], tMat[5], tMat[6], 0,
                                                              tMat[8], tMat[9], tMat[10], 0,
                                                              tMat[12], tMat[13], tMat[14], tMat[15]);
                        }
                        else
                        {
                            myTransform = new MatrixTransform3D(Matrix3D.Identity);
                        }

                        bool isSheetBody = false;

                        // Create the colour for the model.

                        bodyColour = GetBodyColour();

                        if (itemColours[t] != System.Drawing.Color.Empty)
                        {
                            bodyColour = itemColours[t];
                        }

                        // Each instance walks the model's collections again, so a model with two
                        // transforms gets two copies of every triangle.
                        int nCol = model.Collections.GetLength(0);

                        // Read once per instance to decide whether flushed meshes get a back
                        // material.
                        isSheetBody = model.IsSheetBody;

                        // Indexes restart for every instance, and each flush also starts new
                        // collections.
                        int vertexIndex = 0;

                        for (int c = 0; c < nCol; c++)
                        {
                            VisualisationCollection col = model.Collections[c];

                            // Colour precedence is: selected model or collection first, then the
                            // collection's own colour, then the instance colour.
                            vertexColour = bodyColour;

                            if (model.IsSelected || col.IsSelected)
                            {
                                vertexColour = m_SelectedEntityColour;
                            }
                            else if (col.ItemColour != System.Drawing.Color.Empty)
                            {
                                vertexColour = col.ItemColour;
                            }

                            // The first collection sets the run colour, so a colour left over from
                            // the previous instance never causes a flush.
                            if (c == 0) 
                            {
                                facetBodyColour = vertexColour;
                            }

                            // A colour change flushes the triangles gathered so far in the
                            // previous run's colour, then starts fresh collections for this
                            // collection's facets.
                            if (vertexColour != facetBodyColour)
                            {                                
                                // Apply the changed body colour
                                myTriangleMesh.Normals = myNormalCollection;
                                myTriangleMesh.TextureCoordinates = myTextureCoordinatesCollection;                                
                                myTriangleMesh.Positions = myPositionCollection;                                
                                myTriangleMesh.TriangleIndices = myTriangleIndicesCollection;

                                materialColour = new System.Windows.Media.Color();
                                materialColour.A = facetBodyColour.A;
                                materialColour.B = facetBodyColour.B;
                                materialColour.G = facetBodyColour.G;
                                materialColour.R = facetBodyColour.R;

                                myMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(materialColour);
                                myMaterialSolidColourBrush.Opacity = (double)vertexColour.A;
                                myFacetMaterial = new System.Windows.Media.Media3D.DiffuseMaterial(myMaterialSolidColourBrush);

                                myFacets.Material = myFacetMaterial;

                                if (isSheetBody)
                                {
                                    // Sheet bodies get the same material on their back faces, so
                                    // they show from either side; solid bodies leave BackMaterial
                                    // unset, and WPF does not draw their back faces.
                                    myFacets.BackMaterial = myFacetMaterial;                                 
                                }

                                myFacets.Transform = myTransform;
                                myFacets.Geometry = myTriangleMesh;

                                // Flushed models go to the shared list that DisplayWPFObjects adds
                                // to the scene.
                                myGeomModelList.Add(myFacets);

                                myNormalCollection = new Vector3DCollection();
                                myPositionCollection = new Point3DCollection();
                                myTriangleIndicesCollection = new Int32Collection();
                                myTextureCoordinatesCollection = new PointCollection();

                                myTriangleMesh = new MeshGeometry3D();
                                myFacets = new GeometryModel3D();

                                myMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush();
                                myFacetMaterial = new System.Windows.Media.Media3D.DiffuseMaterial();
                                materialColour = new System.Windows.Media.Color();
                                vertexIndex = 0;

                                 facetBodyColour = vertexColour;
                            }
                            
                                // Each facet adds three unshared vertices with their own normals
                                // and three sequential indexes, so two facets give positions and
                                // indexes 0 to 5. Every facet gets the same fixed texture
                                // coordinates.
                                List<FacetStruct> facets = col.CollectionFacetStructs;                                                                

                                int facetsCount = facets.Count;

                                int polyCount = 0;

                                for (polyCount = 0; polyCount < facetsCount; polyCount++)
                                {                                                                        
                                    FacetStruct f = facets[polyCount];

                                    myNormalCollection.Add(new Vector3D(f.FacetStructNorm0X, f.FacetStructNorm0Y, f.FacetStructNorm0Z));
                                    myNormalCollection.Add(new Vector3D(f.FacetStructNorm1X, f.FacetStructNorm1Y, f.FacetStructNorm1Z));
                                    myNormalCollection.Add(new Vector3D(f.FacetStructNorm2X, f.FacetStructNorm2Y, f.FacetStructNorm2Z));

                                    myPositionCollection.Add(new Point3D(f.FacetStructVertex0X, f.FacetStructVertex0Y, f.FacetStructVertex0Z));
                                    myPositionCollection.Add(new Point3D(f.FacetStructVertex1X, f.FacetStructVertex1Y, f.FacetStructVertex1Z));
                                    myPositionCollection.Add(new Point3D(f.FacetStructVertex2X, f.FacetStructVertex2Y, f.FacetStructVertex2Z));

                                    myTriangleIndicesCollection.Add(vertexIndex++);
                                    myTriangleIndicesCollection.Add(vertexIndex++);
                                    myTriangleIndicesCollection.Add(vertexIndex++);

                                    myTextureCoordinatesCollection.Add(new System.Windows.Point(0, 0));
                                    myTextureCoordinatesCollection.Add(new System.Windows.Point(1, 0));
                                    myTextureCoordinatesCollection.Add(new System.Windows.Point(1, 1));
                                }
                                // The instance's last collection always flushes, so every instance
                                // ends with at least one model, even an empty one.
                                if (c == nCol - 1)
                                {
                                    myTriangleMesh.Normals = myNormalCollection;
                                    myTriangleMesh.TextureCoordinates = myTextureCoordinatesCollection;
                                    myTriangleMesh.Positions = myPositionCollection;                                                                        
                                    myTriangleMesh.TriangleIndices = myTriangleIndicesCollection;

                                    materialColour = new System.Windows.Media.Color();
                                    materialColour.A = vertexColour.A;
                                    materialColour.B = vertexColour.B;
                                    materialColour.G = vertexColour.G;
                                    materialColour.R = vertexColour.R;

                                    myMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(materialColour);
                                    myMaterialSolidColourBrush.Opacity = (double)vertexColour.A;
                                    myFacetMaterial = new System.Windows.Media.Media3D.DiffuseMaterial(myMaterialSolidColourBrush);

                                    myFacets.Material = myFacetMaterial;                                    

                                    if (isSheetBody)
                                    {
                                        myFacets.BackMaterial = myFacetMaterial;                                        
                                    }

                                    myFacets.Transform = myTransform;
                                    
                                    myFacets.Geometry = myTriangleMesh;

                                    myGeomModelList.Add(myFacets);

                                    myNormalCollection = new Vector3DCollection();
                                    myPositionCollection = new Point3DCollection();
                                    myTriangleIndicesCollection = new Int32Collection();
                                    myTextureCoordinatesCollection = new PointCollection();

                                    myTriangleMesh = new MeshGeometry3D();
                                    myFacets = new GeometryModel3D();

                                    myMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush();
                                    myFacetMaterial = new System.Windows.Media.Media3D.DiffuseMaterial();
                                    materialColour = new System.Windows.Media.Color();
                                    vertexIndex = 0;

                                    facetBodyColour = vertexColour;
                                }
                            
                        }
                    }
                }
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// BuildWPFOverlayWireFacets(): Build the WPF overlay wireframe facets.
        /// </summary>
        private void BuildWPFOverlayWireFacets(VisualisationModel[] models)
        {
            // Draws every triangle edge of every facet as a flat emissive strip, one
            // GeometryModel3D per model instance, so the wireframe shows over the shaded facets or
            // instead of them.
            try
            {
                Vector3DCollection myNormalCollection = new Vector3DCollection();
                Point3DCollection myPositionCollection = new Point3DCollection();
                Int32Collection myTriangleIndicesCollection = new Int32Collection();
                PointCollection myTextureCoordinatesCollection = new PointCollection();

                Color materialColour = new Color();

                // The black diffuse part reflects no light, so the visible colour comes only from
                // the emissive part and stays constant under lighting.
                System.Windows.Media.SolidColorBrush myMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                System.Windows.Media.Media3D.DiffuseMaterial myFacetMaterial = new DiffuseMaterial(myMaterialSolidColourBrush);

                // In wireframe-only style the wires take the body colour; as an overlay they take
                // the background colour.
                if (m_FacetRenderStyle == FacetStyle.WireframeFacets)
                {
                    materialColour.A = m_BodyColour.A;
                    materialColour.B = m_BodyColour.B;
                    materialColour.G = m_BodyColour.G;
                    materialColour.R = m_BodyColour.R;
                }
                else
                {
                    materialColour.A = m_BackgroundColour.A;
                    materialColour.B = m_BackgroundColour.B;
                    materialColour.G = m_BackgroundColour.G;
                    materialColour.R = m_BackgroundColour.R;
                }

                // Opacity 1 keeps the wires fully opaque.
                System.Windows.Media.SolidColorBrush myEmissiveMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(materialColour);
                myEmissiveMaterialSolidColourBrush.Opacity = 1;
                System.Windows.Media.Media3D.EmissiveMaterial myEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial(myEmissiveMaterialSolidColourBrush);

                System.Windows.Media.Media3D.MaterialGroup myMaterialGroup = new System.Windows.Media.Media3D.MaterialGroup();
                myMaterialGroup.Children.Add(myFacetMaterial);
                myMaterialGroup.Children.Add(myEmissiveMaterial);
                // Frozen so that one group can be shared by every instance's model.
                myMaterialGroup.Freeze();

                // Negated third column of the view matrix. With row vectors this is the
                // model-space direction that maps to view −z, that is, into the screen.
                Vector3D viewDir = new Vector3D(-m_MCamera.ViewMatrix.M13, -m_MCamera.ViewMatrix.M23, -m_MCamera.ViewMatrix.M33);
                // Half-width of each strip. The full strip is 2 × thickness = m_LineWidth × 4 ×
                // sphere size / width, which is m_LineWidth pixels at the pixel size used by
                // GetObjectSpacePositionFromOpenGLScreenCoords.
                float thickness = (float)((double)m_LineWidth * (2 * (double)m_SphereSize / (double)myWidth));

                System.Windows.Media.Media3D.MatrixTransform3D myTransform = new System.Windows.Media.Media3D.MatrixTransform3D(Matrix3D.Identity);

                MeshGeometry3D myTriangleMesh = new MeshGeometry3D();
                GeometryModel3D myFacets = new GeometryModel3D();

                Point3D v = new Point3D();
                Point3D w = new Point3D();
                Point3D cameraLeft = new Point3D();
                Point3D cameraRight = new Point3D();
                Point3D playerLeft = new Point3D();
                Point3D playerRight = new Point3D();

                bool useTransformMatrix = false;
                                
                // Build the facets for each visualisation body
                foreach (VisualisationModel model in models)
                {
                    // Generate Transformation information
                    List<List<double>> transforms = new List<List<double>>();
                    List<System.Drawing.Color> itemColours = new List<System.Drawing.Color>();
                    model.GetTransformsAndColours(ref transforms, ref itemColours);

                    for (int t = 0; t < transforms.Count; t++)
                    {
                        useTransformMatrix = false;

                        if (transforms[t].Count == 16)
                        {
                            useTransformMatrix = true;
                        }

                        if (useTransformMatrix == true)
                        {
                            // Same row-major layout as in BuildWPFFacets. The transform object is
                            // replaced after each flush, so an instance without 16 values keeps
                            // the identity.
                            double[] tMat = transforms[t].ToArray();

                            myTransform.Matrix = new Matrix3D(tMat[0], tMat[1], tMat[2], 0,
                                                              tMat[4], tMat[5], tMat[6], 0,
                                                              tMat[8], tMat[9], tMat[10], 0,
                                                              tMat[12], tMat[13], tMat[14], tMat[15]);
                        }

                        int nCol = model.Collections.GetLength(0);

                        // Indexes restart for each instance because each instance gets its own
                        // mesh.
                        int vertexIndex = 0;

                        // Add each of the polyline edges
                        for (int c = 0; c < nCol; c++)
                        {
                            VisualisationCollection col = model.Collections[c];

                            List<FacetStruct> facets = col.CollectionFacetStructs;

                            int facetsCount = facets.Count;

                            int polyCount = 0;

                            for (polyCount = 0; polyCount < facetsCount; polyCount++)
                            {
                                FacetStruct f = facets[polyCount];

                                // Edge 0-1:
                                v.X = f.FacetStructVertex0X;
                                v.Y = f.FacetStructVertex0Y;
                                v.Z = f.FacetStructVertex0Z;

                                w.X = f.FacetStructVertex1X;
                                w.Y = f.FacetStructVertex1Y;
                                w.Z = f.FacetStructVertex1Z;

                                // The side vector is the view direction crossed with the edge, so
                                // it lies in the screen plane, perpendicular to the edge.
                                Vector3D lineDirection = new Vector3D(w.X - v.X, w.Y - v.Y, w.Z - v.Z);
                                Vector3D lineDirectionVectorPerpendicularToViewDirection = Vector3D.CrossProduct(viewDir, lineDirection);
                                lineDirectionVectorPerpendicularToViewDirection.Normalize();

                                // The four corners are the edge ends moved ±thickness sideways,
                                // and all four move 2 × thickness against the view direction,
                                // toward the viewer, so the strip sits in front of the facet it
                                // outlines.
                                cameraLeft = new Point3D(v.X, v.Y, v.Z);
                                cameraRight = new Point3D(v.X, v.Y, v.Z);
                                cameraLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                cameraRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                cameraLeft -= (double)(2 * thickness) * viewDir;
                                cameraRight -= (double)(2 * thickness) * viewDir;


                                playerLeft = new Point3D(w.X, w.Y, w.Z);
                                playerRight = new Point3D(w.X, w.Y, w.Z);
                                playerLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                playerRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                playerLeft -= (double)(2 * thickness) * viewDir;
                                playerRight -= (double)(2 * thickness) * viewDir;

                                // Two triangles per edge, (left start, right end, left end) and
                                // (left start, right start, right end), each with its own six
                                // vertices and indexes.
                                myPositionCollection.Add(cameraLeft);
                                myPositionCollection.Add(playerRight);
                                myPositionCollection.Add(playerLeft);
                                myPositionCollection.Add(cameraLeft);
                                myPositionCollection.Add(cameraRight);
                                myPositionCollection.Add(playerRight);

                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);

                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);

                                // Edge 1-2:
                                v.X = f.FacetStructVertex1X;
                                v.Y = f.FacetStructVertex1Y;
                                v.Z = f.FacetStructVertex1Z;

                                w.X = f.FacetStructVertex2X;
                                w.Y = f.FacetStructVertex2Y;
                                w.Z = f.FacetStructVertex2Z;

                                lineDirection = new Vector3D(w.X - v.X, w.Y - v.Y, w.Z - v.Z);
                                lineDirectionVectorPerpendicularToViewDirection = Vector3D.CrossProduct(viewDir, lineDirection);
                                lineDirectionVectorPerpendicularToViewDirection.Normalize();

                                cameraLeft = new Point3D(v.X, v.Y, v.Z);
                                cameraRight = new Point3D(v.X, v.Y, v.Z);
                                cameraLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                cameraRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                cameraLeft -= (double)(2 * thickness) * viewDir;
                                cameraRight -= (double)(2 * thickness) * viewDir;


                                playerLeft = new Point3D(w.X, w.Y, w.Z);
                                playerRight = new Point3D(w.X, w.Y, w.Z);
                                playerLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                playerRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                playerLeft -= (double)(2 * thickness) * viewDir;
                                playerRight -= (double)(2 * thickness) * viewDir;

                                myPositionCollection.Add(cameraLeft);
                                myPositionCollection.Add(playerRight);
                                myPositionCollection.Add(playerLeft);
                                myPositionCollection.Add(cameraLeft);
                                myPositionCollection.Add(cameraRight);
                                myPositionCollection.Add(playerRight);

                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);

                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);

                                // Edge 2-0:
                                v.X = f.FacetStructVertex2X;
                                v.Y = f.FacetStructVertex2Y;
                                v.Z = f.FacetStructVertex2Z;

                                w.X = f.FacetStructVertex0X;
                                w.Y = f.FacetStructVertex0Y;
                                w.Z = f.FacetStructVertex0Z;

                                lineDirection = new Vector3D(w.X - v.X, w.Y - v.Y, w.Z - v.Z);
                                lineDirectionVectorPerpendicularToViewDirection = Vector3D.CrossProduct(viewDir, lineDirection);
                                lineDirectionVectorPerpendicularToViewDirection.Normalize();

                                cameraLeft = new Point3D(v.X, v.Y, v.Z);
                                cameraRight = new Point3D(v.X, v.Y, v.Z);
                                cameraLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                cameraRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                cameraLeft -= (double)(2 * thickness) * viewDir;
                                cameraRight -= (double)(2 * thickness) * viewDir;


                                playerLeft = new Point3D(w.X, w.Y, w.Z);
                                playerRight = new Point3D(w.X, w.Y, w.Z);
                                playerLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                playerRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                playerLeft -= (double)(2 * thickness) * viewDir;
                                playerRight -= (double)(2 * thickness) * viewDir;

                                myPositionCollection.Add(cameraLeft);
                                myPositionCollection.Add(playerRight);
                                myPositionCollection.Add(playerLeft);
                                myPositionCollection.Add(cameraLeft);
                                myPositionCollection.Add(cameraRight);
                                myPositionCollection.Add(playerRight);

                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);

                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);
                                myTriangleIndicesCollection.Add(vertexIndex++);                                
                            }
                        }

                        // Apply the changed body colour
                        myTriangleMesh.Positions = myPositionCollection;
                        myTriangleMesh.TriangleIndices = myTriangleIndicesCollection;

                        myFacets.Geometry = myTriangleMesh;

                        // Front and back use the same material, so a strip shows whichever way it
                        // faces.
                        myFacets.Material = myMaterialGroup;
                        myFacets.BackMaterial = myMaterialGroup;
                                                    
                        myFacets.Transform = myTransform;

                        myGeomModelList.Add(myFacets);

                        // Fresh collections and a new identity transform for the next instance.
                        myNormalCollection = new Vector3DCollection();
                        myPositionCollection = new Point3DCollection();
                        myTriangleIndicesCollection = new Int32Collection();
                        myTextureCoordinatesCollection = new PointCollection();

                        myTriangleMesh = new MeshGeometry3D();
                        myFacets = new GeometryModel3D();
                        myTransform = new System.Windows.Media.Media3D.MatrixTransform3D(Matrix3D.Identity);
                    }
                }
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// BuildWPFLines(): Builds the polyline edges and their tolerance bubbles
        /// </summary>
        private void BuildWPFLines(VisualisationModel[] models, bool isGeometry)
        {
            // Builds tolerance cylinders for the polylines, then draws every polyline as strips,
            // one GeometryModel3D per run of equal colour within a model. A run ends when an
            // edge's colour differs from the one before, and each model's last collection flushes
            // whatever is left.
            try
            {
                System.Drawing.Color vertexColour = new System.Drawing.Color();

                System.Drawing.Color previousColour = m_VisibleLineColour;
                // The first edge drawn seeds previousColour, so the starting value never causes a
                // flush.
                bool decideColour = true;
                int vertexIndex = 0;

                System.Windows.Media.Media3D.Point3DCollection myLineVertexCollection = new System.Windows.Media.Media3D.Point3DCollection();
                System.Windows.Media.Int32Collection myLineIndexCollection = new System.Windows.Media.Int32Collection();

                System.Windows.Media.Color materialColour = System.Windows.Media.Colors.Blue;

                // The black diffuse material is frozen and shared by every run; only the emissive
                // brush carries the colour.
                System.Windows.Media.SolidColorBrush myMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                System.Windows.Media.Media3D.DiffuseMaterial myDiffuseMaterial = new DiffuseMaterial(myMaterialSolidColourBrush);

                myMaterialSolidColourBrush.Freeze();
                myDiffuseMaterial.Freeze();

                System.Windows.Media.SolidColorBrush myEmissiveMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(materialColour);
                System.Windows.Media.Media3D.EmissiveMaterial myEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial(myEmissiveMaterialSolidColourBrush);

                System.Windows.Media.Media3D.MaterialGroup myMaterialGroup = new System.Windows.Media.Media3D.MaterialGroup();

                System.Windows.Media.Media3D.MeshGeometry3D myLineMesh = new MeshGeometry3D();
                System.Windows.Media.Media3D.GeometryModel3D myLines = new GeometryModel3D();

                Vector3D viewDir = new Vector3D(-m_MCamera.ViewMatrix.M13, -m_MCamera.ViewMatrix.M23, -m_MCamera.ViewMatrix.M33);

                // Same half-width formula as BuildWPFOverlayWireFacets.
                float thickness = (float)((double)m_LineWidth * (2 * (double)m_SphereSize / (double)myWidth));

                Point3D v = new Point3D();
                Point3D w = new Point3D();
                Point3D cameraLeft = new Point3D();
                Point3D cameraRight = new Point3D();
                Point3D playerLeft = new Point3D();
                Point3D playerRight = new Point3D();

                // Check if we need to draw the tolerance bubbles on the vertexes
                if (m_ToleranceBubblesEnabled)
                {
                    int count = 0;
                    // The cylinders of every polyline in every model gather into these two
                    // collections.
                    Point3DCollection bubbleVertices = new Point3DCollection();
                    Int32Collection bubbleIndices = new Int32Collection();
                    Color toleranceColour = new Color();
                    toleranceColour.R = m_ToleranceBubbleColour.R;
                    toleranceColour.G = m_ToleranceBubbleColour.G;
                    toleranceColour.B = m_ToleranceBubbleColour.B;
                    double alpha = m_ToleranceBubbleAlphaTransparancy;
                    // The fraction becomes a byte alpha: 0.5 gives 127.
                    toleranceColour.A = (byte)(alpha * 255);

                    System.Windows.Media.SolidColorBrush toleranceMaterialColourBrush = new System.Windows.Media.SolidColorBrush(toleranceColour);
                    System.Windows.Media.Media3D.DiffuseMaterial toleranceFacetMaterial = new DiffuseMaterial(toleranceMaterialColourBrush);
                    System.Windows.Media.SolidColorBrush myToleranceEmissiveColourBrush = new System.Windows.Media.SolidColorBrush(toleranceColour);
                    System.Windows.Media.Media3D.EmissiveMaterial toleranceEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial(myEmissiveMaterialSolidColourBrush);
                    // The cylinder group holds only the translucent diffuse material.
                    System.Windows.Media.Media3D.MaterialGroup toleranceMaterialGroup = new System.Windows.Media.Media3D.MaterialGroup();
                    toleranceMaterialGroup.Children.Add(toleranceFacetMaterial);
                    toleranceMaterialGroup.Freeze();

                    MeshGeometry3D bubbleTriangleMesh = new MeshGeometry3D();
                    GeometryModel3D bubbles = new GeometryModel3D();

                    // Only a front material is set, so WPF draws only the cylinders' front faces.
                    bubbles.Material = toleranceMaterialGroup;

                    // Build the tolerance bubbles for each VisualisationBody
                    foreach (VisualisationModel model in models)
                    {
                        // Generate the bodies tolerance Bubbles
                        foreach (VisualisationCollection col in model.Collections)
                        {
                            foreach (PolyLine pl in col.PolyLines)
                            {
                                // Generate the tolerance bubbles if they are selected.
                                if (!m_OnlyShowToleranceBubblesWhenSelected ||
                                    (m_OnlyShowToleranceBubblesWhenSelected && pl.IsSelected))
                                {
                                    // Both thresholds must be exceeded. With sphere size 13 on a
                                    // 1000-pixel control the second is 0.026, so a tolerance of
                                    // 0.01 is skipped.
                                    if (pl.Tolerance > m_MinimumToleranceSize && pl.Tolerance > (2.0 * m_SphereSize / (double)myWidth))
                                    {
                                        // Facet tolerance cylinders if they don't already exist
                                        if (!pl.ToleranceCylinderVerticesSet())
                                        {
                                            // The faceting routine takes a list, so the single
                                            // polyline is wrapped in one.
                                            List<PolyLine> singlelist = new List<PolyLine>();
                                            singlelist.Add(pl);
                                            FacetPolylineToleranceCylinders(singlelist, m_ToleranceLongitudes);
                                        }

                                        // if it now exists generate the mesh, if not do nothing
                                        if (pl.ToleranceCylinderVerticesSet())
                                        {
                                            List<List<Vector>> circleVertices;
                                            circleVertices = pl.ToleranceCylinderVertices;

                                            // Each cached list is a triangle strip. Vertex i
                                            // starts a triangle with the next two, and the winding
                                            // flips on odd i so all faces turn the same way: six
                                            // vertices give (0,1,2), (1,3,2), (2,3,4) and (3,5,4).
                                            // The last two vertices start no triangle.
                                            for (int j = 0; j < circleVertices.Count; j++)
                                            {
                                                List<Vector> spherevertices = circleVertices[j];

                                                for (int i = 0; i < spherevertices.Count - 2; i++)
                                                {
                                                    bubbleVertices.Add(new Point3D(spherevertices[i].Elements[0], spherevertices[i].Elements[1], spherevertices[i].Elements[2]));
                                                    if (i % 2 == 0)
                                                    {
                                                        bubbleIndices.Add(count++);
                                                        bubbleIndices.Add(count);
                                                        bubbleIndices.Add(count + 1);
                                                    }
                                                    else
                                                    {
                                                        bubbleIndices.Add(count++);
                                                        bubbleIndices.Add(count + 1);
                                                        bubbleIndices.Add(count);
                                                    }
                                                }
                                                for (int i = spherevertices.Count - 2; i < spherevertices.Count; i++)
                                                {
                                                    bubbleVertices.Add(new Point3D(spherevertices[i].Elements[0], spherevertices[i].Elements[1], spherevertices[i].Elements[2]));
                                                }
                                                // count rises by one for each vertex added in the
                                                // loop and by two for the final pair, so it always
                                                // equals the number of vertices already in
                                                // bubbleVertices and the next list starts fresh.
                                                count += 2;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // All cylinders from all models share one mesh, which is added even when
                    // empty.
                    bubbleTriangleMesh.Positions = bubbleVertices;
                    bubbleTriangleMesh.TriangleIndices = bubbleIndices;

                    bubbles.Geometry = bubbleTriangleMesh;

                    myGeomModelList.Add(bubbles);
                }

                // Build the lines for each visualisation body
                foreach (VisualisationModel model in models)
                {                  
                    int collectionCount = 0;
                    // Counting collections lets the loop below flush at the model's last one.
                    int nCol = model.Collections.Count();
                    foreach (VisualisationCollection col in model.Collections)
                    {
                        collectionCount++;
                        // Add each of the polyline edges
                        foreach (PolyLine edge in col.PolyLines)
                        {
                            // Types not listed below keep the body colour.
                            vertexColour = GetBodyColour();

                           if (edge.LineType == PolyLineType.FacetEdge)
                            {
                                vertexColour = m_FacetColour;
                            }
                            else if (edge.LineType == PolyLineType.CurveGeometry)
                            {
                                vertexColour = m_CurveGeometryLineColour;
                            }
                            else if (edge.LineType == PolyLineType.SurfaceGeometry)
                            {
                                vertexColour = m_SurfaceGeometryLineColour;
                            }
                            else if (edge.LineType == PolyLineType.Geometry)
                            {
                                vertexColour = m_GeometryLineColour;
                            }
                            else if (edge.LineType == PolyLineType.Hidden)
                            {
                                if (m_UseDifferentHiddenLineColour)
                                {
                                    vertexColour = m_HiddenLineColour;
                                }
                                else
                                {
                                    vertexColour = m_VisibleLineColour;
                                }
                            }
                            else if (edge.LineType == PolyLineType.Invisible)
                            {
                                if (m_UseDifferentInvisibleLineColour)
                                {
                                    vertexColour = m_InvisibleLineColour;
                                }
                                else
                                {
                                    vertexColour = m_VisibleLineColour;
                                }
                            }
                            else if (edge.LineType == PolyLineType.MeshedGeom)
                            {
                                vertexColour = m_GeometryLineColour;
                            }
                            else if (edge.LineType == PolyLineType.Silhouette)
                            {
                                if (m_UseDifferentSilhouetteLineColour)
                                {
                                    vertexColour = m_SilhouetteLineColour;
                                }
                                else
                                {
                                    vertexColour = m_VisibleLineColour;
                                }
                            }
                            else if (edge.LineType == PolyLineType.UserCreated)
                            {
                                // User-created lines keep their own colour when one is set.
                                if (edge.ItemColour != System.Drawing.Color.Empty)
                                {
                                    vertexColour = edge.ItemColour;
                                }
                                else
                                {
                                    vertexColour = m_VisibleLineColour;
                                }
                            }

                            // Selection on the model, the collection or the edge overrides the
                            // type colour.
                            if (model.IsSelected || col.IsSelected || edge.IsSelected)
                            {
                                vertexColour = m_SelectedEntityColour;
                            }

                            if (decideColour == true)
                            {
                                previousColour = vertexColour;
                                decideColour = false;
                            }

                            // The finished run is drawn in its own colour before the new run
                            // starts.
                            if (vertexColour != previousColour)
                            {
                                materialColour.A = previousColour.A;
                                materialColour.B = previousColour.B;
                                materialColour.G = previousColour.G;
                                materialColour.R = previousColour.R;

                                myEmissiveMaterialSolidColourBrush.Opacity = previousColour.A;
                                myEmissiveMaterialSolidColourBrush.Color = materialColour;
                                myEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial(myEmissiveMaterialSolidColourBrush);

                                // The group is frozen once filled, so a new group is created for
                                // the next run.
                                myMaterialGroup.Children.Add(myDiffuseMaterial);
                                myMaterialGroup.Children.Add(myEmissiveMaterial);
                                myMaterialGroup.Freeze();

                                myLines.Material = myMaterialGroup;
                                myLines.BackMaterial = myMaterialGroup;

                                // The mesh takes the run's collected strips before new collections
                                // replace them.
                                myLineMesh.Positions = myLineVertexCollection;
                                myLineMesh.TriangleIndices = myLineIndexCollection;

                                myLines.Geometry = myLineMesh;

                                myLines.Freeze();

                                myGeomModelList.Add(myLines);
                                // Indexes restart with the new run's collections.
                                vertexIndex = 0;
                                previousColour = vertexColour;

                                myLineVertexCollection = new System.Windows.Media.Media3D.Point3DCollection();
                                myLineIndexCollection = new System.Windows.Media.Int32Collection();

                                myLineMesh = new MeshGeometry3D();
                                myLines = new GeometryModel3D();

                                materialColour = new System.Windows.Media.Color();

                                myEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial();
                                myEmissiveMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(materialColour);
                                myMaterialGroup = new System.Windows.Media.Media3D.MaterialGroup();
                            }

                            // Each consecutive pair of vertices becomes one strip; the counter
                            // advances inside the body. A polyline of 3 vertices gives 2 segments
                            // and 12 positions; one with fewer than 2 vertices adds nothing.
                            for (int i = 0; i < (edge.Vertices.GetLength(0) - 1); )
                            {
                                Vertex v0 = edge.Vertices[i++];
                                Vertex v1 = edge.Vertices[i];

                                Vector3D lineDirection = new Vector3D(v1.FloatX - v0.FloatX, v1.FloatY - v0.FloatY, v1.FloatZ - v0.FloatZ);
                                Vector3D lineDirectionVectorPerpendicularToViewDirection = Vector3D.CrossProduct(viewDir, lineDirection);
                                lineDirectionVectorPerpendicularToViewDirection.Normalize();

                                cameraLeft = new Point3D(v0.FloatX, v0.FloatY, v0.FloatZ);
                                cameraRight = new Point3D(v0.FloatX, v0.FloatY, v0.FloatZ);
                                cameraLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                cameraRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                cameraLeft -= (double)(2 * thickness) * viewDir;
                                cameraRight -= (double)(2 * thickness) * viewDir;


                                playerLeft = new Point3D(v1.FloatX, v1.FloatY, v1.FloatZ);
                                playerRight = new Point3D(v1.FloatX, v1.FloatY, v1.FloatZ);
                                playerLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                playerRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                playerLeft -= (double)(2 * thickness) * viewDir;
                                playerRight -= (double)(2 * thickness) * viewDir;

                                myLineVertexCollection.Add(cameraLeft);
                                myLineVertexCollection.Add(playerRight);
                                myLineVertexCollection.Add(playerLeft);
                                myLineVertexCollection.Add(cameraLeft);
                                myLineVertexCollection.Add(cameraRight);
                                myLineVertexCollection.Add(playerRight);

                                myLineIndexCollection.Add(vertexIndex++);
                                myLineIndexCollection.Add(vertexIndex++);
                                myLineIndexCollection.Add(vertexIndex++);
                                myLineIndexCollection.Add(vertexIndex++);
                                myLineIndexCollection.Add(vertexIndex++);
                                myLineIndexCollection.Add(vertexIndex++);
                            }

                        }

                        // If at the end of the model's collections then we create the object and add it to the list
                        if (collectionCount == nCol)
                        {
                            materialColour.A = vertexColour.A;
                            materialColour.B = vertexColour.B;
                            materialColour.G = vertexColour.G;
                            materialColour.R = vertexColour.R;

                            myEmissiveMaterialSolidColourBrush.Opacity = vertexColour.A;
                            myEmissiveMaterialSolidColourBrush.Color = materialColour;
                            // A new emissive material wraps the recoloured brush.
                            myEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial(myEmissiveMaterialSolidColourBrush);

                            myMaterialGroup.Children.Add(myDiffuseMaterial);
                            myMaterialGroup.Children.Add(myEmissiveMaterial);

                            myLines.Material = myMaterialGroup;
                            myLines.BackMaterial = myMaterialGroup;

                            myLineMesh.Positions = myLineVertexCollection;
                            myLineMesh.TriangleIndices = myLineIndexCollection;

                            myLines.Geometry = myLineMesh;

                            myLines.Freeze();

                            myGeomModelList.Add(myLines);

                            myLineVertexCollection = new System.Windows.Media.Media3D.Point3DCollection();
                            myLineIndexCollection = new System.Windows.Media.Int32Collection();

                            myLineMesh = new MeshGeometry3D();
                            myLines = new GeometryModel3D();

                            materialColour = new System.Windows.Media.Color();

                            myEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial();
                            myEmissiveMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(materialColour);
                            myMaterialGroup = new System.Windows.Media.Media3D.MaterialGroup();
                            vertexIndex = 0;
                        }
                    }
                }
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// BuildWPFPoints(): Builds the visualisation points
        /// </summary>
        private void BuildWPFPoints(VisualisationModel[] models)
        {
            // For each visualisation point, draws an indicator mesh made of flat strips, and adds
            // every point's tolerance sphere to one translucent mesh.
            try
            {
                System.Drawing.Color vertexColour = (m_GeometryLineColour);

                int vertexIndex = 0;

                Vector3DCollection myVertexNormalCollection = new Vector3DCollection();
                Point3DCollection myPositionCollection = new Point3DCollection();
                Int32Collection myVertexTriangleIndicesCollection = new Int32Collection();
                PointCollection myVertexTextureCoordinatesCollection = new PointCollection();

                System.Windows.Media.Color materialColour = new System.Windows.Media.Color();

                System.Windows.Media.SolidColorBrush myMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                System.Windows.Media.Media3D.DiffuseMaterial myDiffuseMaterial = new DiffuseMaterial(myMaterialSolidColourBrush);
                System.Windows.Media.SolidColorBrush myEmissiveMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(materialColour);
                System.Windows.Media.Media3D.EmissiveMaterial myEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial(myEmissiveMaterialSolidColourBrush);
                System.Windows.Media.Media3D.MaterialGroup myMaterialGroup = new System.Windows.Media.Media3D.MaterialGroup();

                System.Windows.Media.Media3D.MeshGeometry3D myLineMesh = new MeshGeometry3D();
                System.Windows.Media.Media3D.GeometryModel3D myLines = new GeometryModel3D();

                // View direction and half-width are computed as in the other strip builders.
                Vector3D viewDir = new Vector3D(-m_MCamera.ViewMatrix.M13, -m_MCamera.ViewMatrix.M23, -m_MCamera.ViewMatrix.M33);

                float thickness = (float)((double)m_LineWidth * (2 * (double)m_SphereSize / (double)myWidth));

                // Running index into the sphere vertex list shared by all points.
                int segmentCount = 0;
                Point3DCollection bubbleVertices = new Point3DCollection();
                Int32Collection bubbleIndices = new Int32Collection();
                double alphaTransparency = m_ToleranceBubbleAlphaTransparancy;

                // Point spheres use half the bubble opacity: 0.5 becomes 0.25, alpha 63.
                if (alphaTransparency > 0) 
                { 
                    alphaTransparency = alphaTransparency/2;
                }

                System.Windows.Media.SolidColorBrush toleranceMaterialColourBrush = new System.Windows.Media.SolidColorBrush(new System.Windows.Media.Color { 
                                                                                                                              R = m_ToleranceBubbleColour.R, 
                                                                                                                              G = m_ToleranceBubbleColour.G, 
                                                                                                                              B = m_ToleranceBubbleColour.B, 
                                                                                                                              A = (byte)(alphaTransparency * 255) });
                System.Windows.Media.Media3D.DiffuseMaterial toleranceFacetMaterial = new DiffuseMaterial(toleranceMaterialColourBrush);

                System.Windows.Media.Media3D.MaterialGroup toleranceMaterialGroup = new System.Windows.Media.Media3D.MaterialGroup();
                toleranceMaterialGroup.Children.Add(toleranceFacetMaterial);
                toleranceMaterialGroup.Freeze();

                MeshGeometry3D bubbleTriangleMesh = new MeshGeometry3D();
                GeometryModel3D bubbles2 = new GeometryModel3D();
                // Spheres get both a front and a back material, unlike the front-only cylinders in
                // BuildWPFLines.
                bubbles2.Material = toleranceMaterialGroup;
                bubbles2.BackMaterial = toleranceMaterialGroup;

                double lineLength;

                Point3D v = new Point3D();
                Point3D w = new Point3D();
                Point3D cameraLeft = new Point3D();
                Point3D cameraRight = new Point3D();
                Point3D playerLeft = new Point3D();
                Point3D playerRight = new Point3D();

                foreach (VisualisationModel model in models)
                {
                    foreach (VisualisationCollection col in model.Collections)
                    {
                        foreach (VisualisationPoint vp in col.Points)
                        {
                            // vertexColour is reset per point, so a selected or highlighted
                            // colour applies only to that point.
                            vertexColour = m_GeometryLineColour;
                            if (model.IsSelected || col.IsSelected || vp.IsSelected)
                            {
                                vertexColour = m_SelectedEntityColour;
                            }

                            // Checked after selection, so a highlighted point shows the
                            // highlighted colour even when selected.
                            if (m_OpenGLDynamicHighlighting)
                            {
                                if (model.IsHighlighted || col.IsHighlighted || vp.IsHighlighted)
                                {
                                    vertexColour = m_HighlightedEntityColour;
                                }
                            }

                            // Render the vertex warning cross indicator, unless tolerance bubbles are only allowed to be shown 
                            // and the vertex was not selected
                            if (!vp.OnlyShowTolerance)
                            {
                                // The indicator length follows the zoom: 0.1 × sphere size 13 is
                                // 1.3 model units, a constant size on screen.
                                lineLength = m_PointIndicatorLengthAsProportionOfSphereSize * m_SphereSize;

                                // GetDisplayLines returns the indicator polylines for this length.
                                PolyLine[] lines = vp.GetDisplayLines(lineLength);

                                foreach (PolyLine edge in lines)
                                {
                                    for (int i = 0; i < (edge.Vertices.GetLength(0) - 1); )
                                    {
                                        Vertex v0 = edge.Vertices[i++];
                                        Vertex v1 = edge.Vertices[i];

                                        Vector3D lineDirection = new Vector3D(v1.FloatX - v0.FloatX, v1.FloatY - v0.FloatY, v1.FloatZ - v0.FloatZ);
                                        Vector3D lineDirectionVectorPerpendicularToViewDirection = Vector3D.CrossProduct(viewDir, lineDirection);
                                        lineDirectionVectorPerpendicularToViewDirection.Normalize();

                                        cameraLeft = new Point3D(v0.FloatX, v0.FloatY, v0.FloatZ);
                                        cameraRight = new Point3D(v0.FloatX, v0.FloatY, v0.FloatZ);
                                        cameraLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                        cameraRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                        cameraLeft -= (double)(2 * thickness) * viewDir;
                                        cameraRight -= (double)(2 * thickness) * viewDir;


                                        playerLeft = new Point3D(v1.FloatX, v1.FloatY, v1.FloatZ);
                                        playerRight = new Point3D(v1.FloatX, v1.FloatY, v1.FloatZ);
                                        playerLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                        playerRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                                        playerLeft -= (double)(2 * thickness) * viewDir;
                                        playerRight -= (double)(2 * thickness) * viewDir;

                                        // All six vertices of each strip get a normal facing the
                                        // viewer.
                                        myVertexNormalCollection.Add(new Vector3D(-viewDir.X, -viewDir.Y, -viewDir.Z));
                                        myVertexNormalCollection.Add(new Vector3D(-viewDir.X, -viewDir.Y, -viewDir.Z));
                                        myVertexNormalCollection.Add(new Vector3D(-viewDir.X, -viewDir.Y, -viewDir.Z));
                                        myVertexNormalCollection.Add(new Vector3D(-viewDir.X, -viewDir.Y, -viewDir.Z));
                                        myVertexNormalCollection.Add(new Vector3D(-viewDir.X, -viewDir.Y, -viewDir.Z));
                                        myVertexNormalCollection.Add(new Vector3D(-viewDir.X, -viewDir.Y, -viewDir.Z));

                                        myPositionCollection.Add(cameraLeft);
                                        myPositionCollection.Add(playerRight);
                                        myPositionCollection.Add(playerLeft);
                                        myPositionCollection.Add(cameraLeft);
                                        myPositionCollection.Add(cameraRight);
                                        myPositionCollection.Add(playerRight);

                                        myVertexTriangleIndicesCollection.Add(vertexIndex++);
                                        myVertexTriangleIndicesCollection.Add(vertexIndex++);
                                        myVertexTriangleIndicesCollection.Add(vertexIndex++);
                                        myVertexTriangleIndicesCollection.Add(vertexIndex++);
                                        myVertexTriangleIndicesCollection.Add(vertexIndex++);
                                        myVertexTriangleIndicesCollection.Add(vertexIndex++);
                                        myVertexTextureCoordinatesCollection.Add(new System.Windows.Point(0, 0));
                                        myVertexTextureCoordinatesCollection.Add(new System.Windows.Point(1, 0));
                                        myVertexTextureCoordinatesCollection.Add(new System.Windows.Point(1, 1));
                                        myVertexTextureCoordinatesCollection.Add(new System.Windows.Point(1, 1));
                                        myVertexTextureCoordinatesCollection.Add(new System.Windows.Point(0, 1));
                                        myVertexTextureCoordinatesCollection.Add(new System.Windows.Point(0, 0));
                                    }
                                }

                                // Each point gets its own GeometryModel3D, even when its indicator
                                // lines are empty.
                                myLineMesh.Normals = myVertexNormalCollection;
                                myLineMesh.TextureCoordinates = myVertexTextureCoordinatesCollection;
                                myLineMesh.Positions = myPositionCollection;
                                myLineMesh.TriangleIndices = myVertexTriangleIndicesCollection;

                                myLines.Geometry = myLineMesh;

                                materialColour.A = vertexColour.A;
                                materialColour.B = vertexColour.B;
                                materialColour.G = vertexColour.G;
                                materialColour.R = vertexColour.R;

                                // The emissive brush takes the point colour, while the diffuse
                                // brush is replaced with a new black one, so the indicator shows
                                // only its emissive colour.
                                myMaterialSolidColourBrush.Opacity = vertexColour.A;
                                myMaterialSolidColourBrush.Color = materialColour;
                                myEmissiveMaterialSolidColourBrush.Opacity = vertexColour.A;
                                myEmissiveMaterialSolidColourBrush.Color = materialColour;
                                myMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                                myDiffuseMaterial = new DiffuseMaterial(myMaterialSolidColourBrush);
                                myEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial(myEmissiveMaterialSolidColourBrush);
                                myMaterialGroup.Children.Add(myDiffuseMaterial);
                                myMaterialGroup.Children.Add(myEmissiveMaterial);

                                myLines.Material = myMaterialGroup;
                                myLines.BackMaterial = myMaterialGroup;

                                // Each point's indicator becomes its own model in the list.
                                myGeomModelList.Add(myLines);
                                myVertexNormalCollection = new System.Windows.Media.Media3D.Vector3DCollection();
                                myPositionCollection = new System.Windows.Media.Media3D.Point3DCollection();
                                myVertexTriangleIndicesCollection = new System.Windows.Media.Int32Collection();
                                myVertexTextureCoordinatesCollection = new PointCollection();

                                myLineMesh = new MeshGeometry3D();
                                myLines = new GeometryModel3D();

                                materialColour = new System.Windows.Media.Color();

                                myMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(materialColour);
                                myDiffuseMaterial = new DiffuseMaterial(myMaterialSolidColourBrush);
                                myEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial();
                                myEmissiveMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(materialColour);
                                myMaterialGroup = new System.Windows.Media.Media3D.MaterialGroup();
                                vertexIndex = 0;

                            }
                            // Sphere bubbles are not limited to selected points.
                            if (m_ToleranceBubblesEnabled)
                            {
                                if (vp.Tolerance > m_MinimumToleranceSize && vp.Tolerance > (2.0 * m_SphereSize / (double)myWidth))
                                {
                                    // Facet tolerance spheres if they don't already exist
                                    if (!vp.ToleranceSphereVerticesSet())
                                    {
                                        // The faceting routine takes a list, so the single point
                                        // is wrapped in one.
                                        List<VisualisationPoint> visualisationPoints = new List<VisualisationPoint>();
                                        visualisationPoints.Add(vp);
                                        FacetVisualisationPointToleranceSphere(visualisationPoints, m_ToleranceLongitudes, m_ToleranceLatitudes);
                                    }

                                    // if it now exists draw it, if not do nothing
                                    if (vp.ToleranceSphereVerticesSet())
                                    {
                                        List<Vector> vertices;

                                        vertices = vp.ToleranceSphereVertices;

                                        // Same strip indexing as the polyline cylinders: a
                                        // triangle starts at every vertex except the last two,
                                        // with the winding flipped on odd positions.
                                        for (int i = 0; i < vertices.Count - 2; i++)
                                        {
                                            bubbleVertices.Add(new Point3D(vertices[i].Elements[0], vertices[i].Elements[1], vertices[i].Elements[2]));
                                            if (i % 2 == 0)
                                            {
                                                bubbleIndices.Add(segmentCount++);
                                                bubbleIndices.Add(segmentCount);
                                                bubbleIndices.Add(segmentCount + 1);
                                            }
                                            else
                                            {
                                                bubbleIndices.Add(segmentCount++);
                                                bubbleIndices.Add(segmentCount + 1);
                                                bubbleIndices.Add(segmentCount);

                                            }
                                        }
                                        // add the end caps which don't need to be recalculated
                                        bubbleVertices.Add(new Point3D(vertices[vertices.Count - 2].Elements[0], vertices[vertices.Count - 2].Elements[1], vertices[vertices.Count - 2].Elements[2]));
                                        bubbleVertices.Add(new Point3D(vertices[vertices.Count - 1].Elements[0], vertices[vertices.Count - 1].Elements[1], vertices[vertices.Count - 1].Elements[2]));
                                        // Skipping the last two vertices' indexes lets the next
                                        // point's strip start with its own triangle.
                                        segmentCount += 2;
                                    }
                                }
                            }
                        }
                    }
                }                

                // All spheres of all points share one mesh, added even when empty.
                bubbleTriangleMesh.Positions = bubbleVertices;
                bubbleTriangleMesh.TriangleIndices = bubbleIndices;
                bubbles2.Geometry = bubbleTriangleMesh;
                myGeomModelList.Add(bubbles2);
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// Returns a vector perpendicular to vec by crossing it with the coordinate axis along
        /// which vec has the smallest magnitude, which keeps the two far from parallel. For (0, 0,
        /// 5) the x axis is chosen and the result is (0, 5, 0). Ties keep the earlier axis, and the
        /// result is not normalised.
        /// </summary>
        private void FindPerpendicularVector(Vector vec, ref Vector result)
        {
            double[] absVec = new double[] { Math.Abs(vec.Elements[0]), Math.Abs(vec.Elements[1]), Math.Abs(vec.Elements[2]) };

            double smallest = absVec[0];

            double[] altVec = new double[] { 1, 0, 0};

            if (absVec[1] < smallest)
            {
                smallest = absVec[1];
                altVec[0] = 0;
                altVec[1] = 1;
                altVec[2] = 0;
            }

            if (absVec[2] < smallest)
            {
                altVec[0] = 0;
                altVec[1] = 0;
                altVec[2] = 1;
            }

            result = Vector.CrossProduct(vec, new Vector(altVec));            
        }

        /// <summary>
        /// Builds two axes spanning the plane perpendicular to normal: x is
        /// FindPerpendicularVector's result and y = normal × x. For normal (0, 0, 5) they are (0,
        /// 5, 0) and (−25, 0, 0), so callers normalise them.
        /// </summary>
        private void FindCircleLocalAxes(Vector normal, ref Vector x_local, ref Vector y_local)
        {
            FindPerpendicularVector(normal, ref x_local);
            y_local = Vector.CrossProduct(normal, x_local);
        }

        /// <summary>
        /// For each point, facets a full sphere on world axes with the point's tolerance as radius,
        /// and caches the vertices on the point.
        /// </summary>
        private void FacetVisualisationPointToleranceSphere(List<VisualisationPoint> vis_points, int n_longitudes, int n_latitudes)
        {
            List<Vector> sphere_vertices = new List<Vector>();

            bool direction_supplied = false;
            SphereType side = SphereType.Full;            

            for (int i = 0; i < vis_points.Count; i++)
            {
                Vector centre = new Vector(new double[] { vis_points[i].Vertex.X, vis_points[i].Vertex.Y, vis_points[i].Vertex.Z});

                // No direction is supplied, so the sphere uses world axes and the empty Vector
                // argument is not read.
                sphere_vertices = FacetToleranceSphere(centre, direction_supplied, new Vector(), side, vis_points[i].Tolerance, n_longitudes, n_latitudes);

                vis_points[i].ToleranceSphereVertices = sphere_vertices;
            }
        }

        /// <summary>
        /// Returns a triangle-strip vertex list for a sphere or half-sphere. Latitude advances in
        /// steps of π / n_latitudes; for each step, longitude runs round in steps of 2π /
        /// n_longitudes, adding two vertices per longitude at the band's lower and upper latitude.
        /// With a direction the sphere is oriented along it, otherwise it uses world axes.
        /// </summary>
        private List<Vector> FacetToleranceSphere(Vector centre,
                                bool direction_supplied,
                                Vector direction,
                                SphereType side,
                                double radius,
                                int n_longitudes,
                                int n_latitudes)
        {
            Vector x_local_unit = new Vector();
            Vector y_local_unit = new Vector();
            Vector z_local_unit = new Vector();

            // A supplied direction becomes the local z axis, and FindCircleLocalAxes supplies the
            // other two; all three are normalised.
            if (direction_supplied == true)
            {
                z_local_unit = direction.Normalise();
                FindCircleLocalAxes(direction, ref x_local_unit, ref y_local_unit);
                x_local_unit = x_local_unit.Normalise();
                y_local_unit = y_local_unit.Normalise();
            }
            else
            {
                x_local_unit = new Vector(new double[] { 1, 0, 0 }); //AKA I
                y_local_unit = new Vector(new double[] { 0, 1, 0 }); //AKA J
                z_local_unit = new Vector(new double[] { 0, 0, 1 }); //AKA K
            }          
            // For 20 latitudes each band spans 9°, and for 20 longitudes the points step 18°,
            // giving 40 vertices per band.
            double max_longitude = 2 * Math.PI;
            double max_latitude = Math.PI / 2;
            double incremental_longitude = max_longitude / n_longitudes;
            double incremental_latitude = Math.PI / n_latitudes;

            double starting_latitude = 0.0;
            double ending_latitude = 0.0;

            // Full covers −π/2 to π/2. Start covers the half below the equator, on the side
            // opposite the direction; End covers the half on the direction side.
            if (side == SphereType.Full)
            {
                starting_latitude = -1 * max_latitude;
                ending_latitude = max_latitude;
            }
            else if (side == SphereType.Start)
            {
                starting_latitude = -1 * max_latitude;
                ending_latitude = 0.0;
            }
            else if (side == SphereType.End)
            {
                starting_latitude = 0.0;
                ending_latitude = max_latitude;
            }

            double longitude = 0.0;
            double latitude = 0.0;
            Vector result = new Vector();

            List<Vector> sphere_vertices = new List<Vector>();

            int stored_index = 0;

            // now go round the latitudes and longitudes, pushing back a triangle pair of vertices            
            for (latitude = starting_latitude; latitude < ending_latitude; latitude += incremental_latitude)
            {
                // Remembers where this band's vertices begin, for the closing pair below.
                stored_index = sphere_vertices.Count;

                // Two vertices per longitude, at the band's lower and upper latitude, so
                // consecutive pairs form the band's quads when read as a strip.
                for (longitude = 0.0; longitude < max_longitude; longitude += incremental_longitude)
                {
                    EvaluateToleranceSphere(centre, radius, x_local_unit, y_local_unit, z_local_unit, longitude, latitude, ref result);
                    sphere_vertices.Add(result);

                    EvaluateToleranceSphere(centre, radius, x_local_unit, y_local_unit, z_local_unit, longitude, latitude + incremental_latitude, ref result);
                    sphere_vertices.Add(result);
                }

                // Appends the band's first two vertices again: for a Start half on the band that
                // reaches past the equator, and for an End half on its first band.
                if ((side == SphereType.Start && latitude + incremental_latitude > ending_latitude) ||
                    (side == SphereType.End && latitude == starting_latitude))
                {
                    sphere_vertices.Add(sphere_vertices[stored_index]);
                    sphere_vertices.Add(sphere_vertices[stored_index + 1]);
                }
            }
            // Full and End lists end with a repeat of the second vertex of the last band.
            if (side == SphereType.Full || side == SphereType.End)
            {
                sphere_vertices.Add(sphere_vertices[stored_index + 1]);
            }

            return sphere_vertices;
        }

        /// <summary>
        /// Evaluates a sphere point as centre + radius × (cos φ cos θ x + cos φ sin θ y + sin φ z),
        /// with θ the longitude and φ the latitude. θ = 0 and φ = 0 give centre + radius × x, and φ
        /// = π/2 gives centre + radius × z.
        /// </summary>
        private void EvaluateToleranceSphere(Vector centre,
                              double radius,
                              Vector x_local_unit,
                              Vector y_local_unit,
                              Vector z_local_unit,
                              double theta,
                              double phi,
                              ref Vector result)
        {
            double cosTheta = Math.Cos(theta);
            double sinTheta = Math.Sin(theta);
            double sinPhi = Math.Sin(phi);
            double cosPhi = Math.Cos(phi);

            Vector a = x_local_unit.Multiply(radius * cosPhi * cosTheta);
            Vector b = y_local_unit.Multiply(radius * cosPhi * sinTheta);
            Vector c = z_local_unit.Multiply(radius * sinPhi);

            Vector result_circle_origin = a.Add(b.Add(c));

            result = centre.Add(result_circle_origin);
        }

        /// <summary>
        /// For each polyline, builds and caches one vertex list per piece: a start half-sphere at
        /// the first vertex, an end half-sphere at the last, and a cylinder for each segment, all
        /// with the polyline's tolerance as radius. Three vertices give [start cap, segment 0, end
        /// cap, segment 1]; one segment gives [start cap, end cap, segment 0]; a single vertex
        /// gives an empty list.
        /// </summary>
        private void FacetPolylineToleranceCylinders(List<PolyLine> polyline_edges, int n_sides)
        {
            List<Vector> cylinder_vertices = new List<Vector>();

            List<List<Vector>> segment_vertices = new List<List<Vector>>();

            for (int i = 0; i < polyline_edges.Count; i++)
            {
                // Each polyline gets a fresh list, so the cache never mixes polylines.
                segment_vertices = new List<List<Vector>>();

                PolyLine pl = polyline_edges[i];
                Vertex[] vertexArray = pl.Vertices;

                for (int j = 0; j < vertexArray.Length - 1; j++)
                {
                    // Caps are built only on the first and last segments.
                    if (j == 0 || j == vertexArray.Length - 2)
                    {
                        cylinder_vertices = new List<Vector>();

                        // Each cap is oriented along its segment, from start to end.
                        Vector fromStartToEnd = Vertex.GetVectorBetweenPoints(vertexArray[j], vertexArray[j + 1]);

                        SphereType st = SphereType.Full;
                        int index = 0;

                        if (j == 0)
                        {
                            st = SphereType.Start;
                            index = j;
                        }
                        else
                        {
                            st = SphereType.End;
                            index = (j + 1);
                        }

                        // Caps use the control's latitude and longitude counts, not n_sides.
                        cylinder_vertices = FacetToleranceSphere(new Vector(new double[] { vertexArray[index].X, vertexArray[index].Y, vertexArray[index].Z }), true, fromStartToEnd, st, pl.Tolerance, m_ToleranceLongitudes, m_ToleranceLatitudes);
                        segment_vertices.Add(cylinder_vertices);

                        // A single-segment polyline is both first and last, so it also gets an end
                        // cap at its second vertex.
                        if (j == 0 && j == vertexArray.Length - 2)
                        {
                            st = SphereType.End;
                            cylinder_vertices = new List<Vector>();
                            cylinder_vertices = FacetToleranceSphere(new Vector(new double[] { vertexArray[j + 1].X, vertexArray[j + 1].Y, vertexArray[j + 1].Z }), true, fromStartToEnd, st, pl.Tolerance, m_ToleranceLongitudes, m_ToleranceLatitudes);
                            segment_vertices.Add(cylinder_vertices);
                        }
                    }

                    cylinder_vertices = new List<Vector>();
                    // Every segment, first and last included, gets its own cylinder after any cap.
                    cylinder_vertices = FacetSegmentToleranceCylinder(vertexArray[j], vertexArray[j + 1], pl.Tolerance, n_sides);
                    segment_vertices.Add(cylinder_vertices);
                }

                // The new list replaces any earlier cache on the polyline.
                pl.ToleranceCylinderVertices = segment_vertices;
            }
        }

        /// <summary>
        /// Builds a cylinder as a closed triangle strip. It places n_sides points on a circle of
        /// the given radius round the start vertex, perpendicular to the segment, and pairs each
        /// with the same point moved by the segment vector. The first pair is repeated at the end,
        /// so 20 sides give 42 vertices and 40 triangles.
        /// </summary>
        private List<Vector> FacetSegmentToleranceCylinder(Vertex start, Vertex end, double radius, int n_sides)
        {
            Vector startVec = new Vector(new double[] { start.X, start.Y, start.Z });
            Vector endVec = new Vector(new double[] { end.X, end.Y, end.Z });

            // The cylinder spans the full segment vector from the start circle.
            Vector pipe_direction = Vector.Subtract(endVec, startVec);
            double increment_angle = 2 * Math.PI / n_sides;
            double local_angle = 0;
            Vector x_local_unit = new Vector();
            Vector y_local_unit = new Vector();

            FindCircleLocalAxes(pipe_direction, ref x_local_unit, ref y_local_unit);

            x_local_unit = x_local_unit.Normalise();
            y_local_unit = y_local_unit.Normalise();

            List<Vector> circleVertices = new List<Vector>();
            Vector res = new Vector();

            for (int it = 0; it < n_sides; it++)
            {
                EvaluateToleranceCircle(startVec, x_local_unit, y_local_unit, local_angle, radius, ref res);
                circleVertices.Add(res);
                local_angle += increment_angle;
            }

            List<Vector> cylinder_vertices = new List<Vector>();

            for (int it = 0; it < n_sides; it++)
            {
                // Pairs alternate bottom and top points, so read as a strip they cover the side.
                cylinder_vertices.Add(circleVertices[it]);
                cylinder_vertices.Add(circleVertices[it].Add(pipe_direction));
            }

            // Repeating the first pair closes the side between the last column and the first.
            cylinder_vertices.Add(cylinder_vertices[0]);
            cylinder_vertices.Add(cylinder_vertices[1]);

            return cylinder_vertices;
        }

        /// <summary>
        /// Point on a circle: centre + radius × (cos angle × x + sin angle × y).
        /// </summary>
        private void EvaluateToleranceCircle(Vector centre,
                                Vector x_local_unit,
                                Vector y_local_unit,
                                double angle,
                                double radius,
                                ref Vector result)
        {
            Vector x_component = x_local_unit.Multiply(radius * Math.Cos(angle));
            Vector y_component = y_local_unit.Multiply(radius * Math.Sin(angle));
            Vector sum = x_component.Add(y_component);
            result = centre.Add(sum);
        }

        #endregion

        #region Public Visualisation Methods
        /// <summary>
        /// Construct a WPFDisplayControl object.
        /// </summary>
        public WPFDisplayControl()
        {
            // InitializeComponent must run first; it creates the named elements myGrid and
            // topLayerCanvas used here and in every paint.
            InitializeComponent();

            m_MCamera = new MatrixCamera();

            // Before layout the canvas's ActualWidth and ActualHeight are 0, so both rubber band
            // corners start at the origin.
            m_RubberBandStartPoint.X = topLayerCanvas.ActualWidth;
            m_RubberBandEndPoint.X = topLayerCanvas.ActualWidth;
            m_RubberBandStartPoint.Y = topLayerCanvas.ActualHeight;
            m_RubberBandEndPoint.Y = topLayerCanvas.ActualHeight;

            // The rectangle is in the canvas from the start; OnPaint adds it again after each
            // clear.
            topLayerCanvas.Children.Add(m_RubberBandRectangle);
        }

        #region Private Methods
        #region Zoom, Pan & Rotate

        /// <summary>
        /// UpdateClippingPlanes(): Utility routine to update the camera clipping
        ///                         planes
        /// </summary>
        private void UpdateClippingPlanes()
        {
            try
            {
                // Box-based planes are used on the first render, and while the rotation centre
                // equals the box centre and the view centre's z equals the box's. Any other
                // rotation or view centre takes the depth-based branch.
                if (m_IsFirstRender || (m_RotationCentre[0] == m_ModelBox.Location.X && m_RotationCentre[1] == m_ModelBox.Location.Y && m_RotationCentre[2] == m_ModelBox.Location.Z && m_NominalViewCentre[2] == m_ModelBox.Location.Z))
                {
                    // Worked example for diagonal 10, sphere size 6.5 and view centre z 0: near =
                    // 20 and far = −20. The axis length is 0.4 × 6.5 = 2.6, so near stays max(20,
                    // 5.2) = 20, flips to −20 and loses 5 × 0.1 × 6.5 to reach −23.25; far stays
                    // min(−20, −5.2) = −20 and flips to 20.
                    m_NearClippingPlaneDistance = m_ClippingPlaneDistanceAsProportionOfBoxDiagonal * m_ModelBox.Diagonal;
                    m_FarClippingPlaneDistance = -m_NearClippingPlaneDistance;

                    {
                        // Here the axis length is 0.4 × sphere size in model units; it pads the
                        // planes around the view centre.
                        m_AxisLength = m_AxisLengthAsProportionOfViewWidth * 2 * 2 * m_SphereSize;
                        m_NearClippingPlaneDistance = Math.Max(m_NearClippingPlaneDistance, m_NominalViewCentre[2] + 2 * m_AxisLength);
                        m_NearClippingPlaneDistance = -m_NearClippingPlaneDistance;
                        m_NearClippingPlaneDistance -= 5 * m_AxisLengthAsProportionOfViewWidth * m_SphereSize;
                        m_FarClippingPlaneDistance = Math.Min(m_FarClippingPlaneDistance, m_NominalViewCentre[2] - 2 * m_AxisLength);
                        m_FarClippingPlaneDistance = -m_FarClippingPlaneDistance;
                    }
                }
                else
                {
                    Vertex v = new Vertex();
                    Vertex w = new Vertex();
                    
                    Matrix3D viewMat;
                    viewMat = new Matrix3D();
                    viewMat = m_MCamera.ViewMatrix;

                    // View-space depths of the box centre and the rotation centre: the third
                    // column of the view matrix dotted with the point, plus OffsetZ.
                    v.Z = viewMat.M13 * m_ModelBox.Location.X + viewMat.M23 * m_ModelBox.Location.Y + viewMat.M33 * m_ModelBox.Location.Z + viewMat.OffsetZ;
                    w.Z = viewMat.M13 * m_RotationCentre[0] + viewMat.M23 * m_RotationCentre[1] + viewMat.M33 * m_RotationCentre[2] + viewMat.OffsetZ;

                    // Each plane takes whichever reaches further: 2 box diagonals beyond the box
                    // centre's depth, one sphere size beyond the rotation centre's depth, or twice
                    // the axis length beyond the view centre's z. Both then flip sign and the near
                    // plane is padded, as in the branch above.
                    m_NearClippingPlaneDistance = Math.Max(v.Z + m_ClippingPlaneDistanceAsProportionOfBoxDiagonal * m_ModelBox.Diagonal, w.Z + m_SphereSize);
                    {
                        m_NearClippingPlaneDistance = Math.Max(m_NearClippingPlaneDistance, m_NominalViewCentre[2] + 2 * m_AxisLength);
                        m_NearClippingPlaneDistance = -m_NearClippingPlaneDistance;
                        m_NearClippingPlaneDistance -= 5 * m_AxisLengthAsProportionOfViewWidth * m_SphereSize;
                        m_FarClippingPlaneDistance = Math.Min(v.Z - m_ClippingPlaneDistanceAsProportionOfBoxDiagonal * m_ModelBox.Diagonal, w.Z - m_SphereSize);
                        m_FarClippingPlaneDistance = Math.Min(m_FarClippingPlaneDistance, m_NominalViewCentre[2] - 2 * m_AxisLength);
                        m_FarClippingPlaneDistance = -m_FarClippingPlaneDistance;
                    }
                }
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }


        /// <summary>
        /// Rotate(): Rotates the model in the window
        /// </summary>
        private void Rotate(double xExtent, double yExtent)
        {
            try
            {
                // The vertical delta is also divided by the width, so equal pixel drags turn
                // equally about both axes; 100 pixels on a 1000-pixel control at speed 500 give
                // 50°.
                double xAngle = ((xExtent / (double)myWidth) * (double)m_RotationSpeed) * (-1);
                double yAngle = ((yExtent / (double)myWidth) * (double)m_RotationSpeed) * (-1);

                Matrix3D viewMatrix;
                viewMatrix = new Matrix3D();
                viewMatrix = m_MCamera.ViewMatrix;

                Matrix3D initialLocationMatrix;
                initialLocationMatrix = new Matrix3D();
                initialLocationMatrix = Matrix3D.Identity;

                // Y Axis Rotation
                System.Windows.Media.Media3D.Vector3D vec3dY = new Vector3D(0, 1, 0);

                // A horizontal drag turns about the view y axis and a vertical drag about the view
                // x axis; the double negation gives a positive angle for a rightward or downward
                // drag.
                System.Windows.Media.Media3D.AxisAngleRotation3D myAxisAngleRotationY = new System.Windows.Media.Media3D.AxisAngleRotation3D(vec3dY, -xAngle);
                System.Windows.Media.Media3D.RotateTransform3D rtransformY = new System.Windows.Media.Media3D.RotateTransform3D(myAxisAngleRotationY);

                // X Axis Rotation
                System.Windows.Media.Media3D.Vector3D vec3dX = new Vector3D(1, 0, 0);

                System.Windows.Media.Media3D.AxisAngleRotation3D myAxisAngleRotationX = new System.Windows.Media.Media3D.AxisAngleRotation3D(vec3dX, -yAngle);
                System.Windows.Media.Media3D.RotateTransform3D rtransformX = new System.Windows.Media.Media3D.RotateTransform3D(myAxisAngleRotationX);

                // Add each of the individual operations together.
                initialLocationMatrix = Matrix3D.Multiply((Matrix3D)rtransformY.Value, initialLocationMatrix);
                initialLocationMatrix = Matrix3D.Multiply((Matrix3D)rtransformX.Value, initialLocationMatrix);                
                initialLocationMatrix = Matrix3D.Multiply(viewMatrix, initialLocationMatrix);

                // The next CreateWorld strips the translation carried in this product and rebuilds
                // it from the centres.
                m_MCamera.ViewMatrix = initialLocationMatrix;

                // Clipping depends on the rotated depths, so it is refreshed after each step.
                UpdateClippingPlanes();
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// FitToWindow(): Zooms the model to fit in the window.
        /// </summary>
        public void FitToWindow()
        {
            try
            {
                // Drops the model-space axes built for the old zoom.
                m_AxesGeomModelList.Clear();

                // Update to the zoom to the center of the box
                m_NominalViewCentre[0] = m_ModelBox.Location.FloatX;
                m_NominalViewCentre[1] = m_ModelBox.Location.FloatY;
                m_NominalViewCentre[2] = m_ModelBox.Location.FloatZ;
                m_RotationCentre[0] = m_ModelBox.Location.FloatX;
                m_RotationCentre[1] = m_ModelBox.Location.FloatY;
                m_RotationCentre[2] = m_ModelBox.Location.FloatZ;
                m_SphereSizeBefore = m_SphereSize;
                // A box diagonal of 10 gives sphere size 6.5.
                m_SphereSize = m_StandardSphereProportionOfBox * (float)m_ModelBox.Diagonal;

                // The size is clamped before the planes are recomputed, so they use the final
                // size.
                CheckAndCorrectSphereSize();
                UpdateClippingPlanes();
                // Rebuild because line thickness and tolerance cutoffs depend on the new sphere
                // size. There is no repaint here; OnPaint calls this on the first render, and any
                // other caller must repaint.
                m_MustReconstructWPFGeom = true;
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// Zoom(): Zooms the model in the window.
        /// </summary>
        private void Zoom(double yExtent)
        {
            try
            {
                // The multiplier changes only if it stays positive. A 75-pixel downward drag on
                // 750 pixels at speed 5 gives 1.5 (zoom out) and 75 pixels up gives 0.5; 150
                // pixels up would give 0, so the size is left unchanged.
                float scale = (float)yExtent / (float)myHeight;
                float sphereMultiplier = 1;

                if (sphereMultiplier + scale * m_ZoomSpeed > 0)
                {
                    sphereMultiplier += scale * m_ZoomSpeed;
                }

                // Store the current size in case the sphere size is too large or too small
                m_SphereSizeBefore = m_SphereSize;
                m_SphereSize *= sphereMultiplier;

                m_MustReconstructWPFGeom = true;

                CheckAndCorrectSphereSize();
                // Clamped before the planes are recomputed so they use the final size.
                UpdateClippingPlanes();
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// ZoomToBox(): Zooms the model in the window to a given bounding box
        /// </summary>
        public void ZoomToBox(Box inputBox)
        {
            try
            {                
                // Update to the zoom to the center of the inputBox
                m_NominalViewCentre[0] = inputBox.Location.FloatX;
                m_NominalViewCentre[1] = inputBox.Location.FloatY;
                m_NominalViewCentre[2] = inputBox.Location.FloatZ;
                m_RotationCentre[0] = inputBox.Location.FloatX;
                m_RotationCentre[1] = inputBox.Location.FloatY;
                m_RotationCentre[2] = inputBox.Location.FloatZ;
                m_SphereSize = (float)inputBox.Diagonal;
                m_SphereSize *= m_StandardSphereProportionOfBox;

                CheckAndCorrectSphereSize();
                UpdateClippingPlanes();
                m_MustReconstructWPFGeom = true;
                m_AxesGeomModelList.Clear();
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// ZoomToRubberBand(): Zooms the model into the rubber band view window
        /// </summary>
        private void ZoomToRubberBand()
        {
            try
            {
                double hResult;
                double vResult;

                // The corners are the stored screen positions of the press and the last drag step.
                System.Windows.Point minVec = new System.Windows.Point((double)Math.Min(m_CurrentMousePosition.X, m_PreviousMousePosition.X),
                                                                       (double)Math.Min(m_CurrentMousePosition.Y, m_PreviousMousePosition.Y));
                System.Windows.Point maxVec = new System.Windows.Point( (double)Math.Max(m_CurrentMousePosition.X, m_PreviousMousePosition.X),
                                                                        (double)Math.Max(m_CurrentMousePosition.Y, m_PreviousMousePosition.Y));

                // Don't update anything if the user just clicked on the spot
                if (maxVec.X - minVec.X < 0.01 || maxVec.Y - minVec.Y < 0.01)
                {
                    return;
                }

                // Selection centre, truncated to whole pixels.
                System.Windows.Point mid = new System.Windows.Point((int)((minVec.X + maxVec.X) / 2), (int)((minVec.Y + maxVec.Y) / 2));

                // Get the absolute centre of the screen:
                System.Windows.Point centre = new System.Windows.Point(0,0);
                centre.X = myWidth / 2d;
                centre.Y = myHeight / 2d;
                // The control's screen position plus half its size is the screen point at the
                // centre of the view.
                centre = this.PointToScreen(new System.Windows.Point(0, 0));
                centre.X = centre.X + (myWidth / 2d);
                centre.Y = centre.Y + (myHeight / 2d);

                // Re-center the desired zoom area
                hResult = centre.X - mid.X;
                vResult = centre.Y - mid.Y;

                Pan(hResult, vResult);

                double height = maxVec.Y - minVec.Y;
                double width = maxVec.X - minVec.X;

                // Work out the ratio in x, and the ratio in y, take the max ratio and work out the zoomFactor
                float onePixelZoomfactorX = (float)width / (float)myWidth;
                float onePixelZoomfactorY = (float)height / (float)myHeight;

                float maximumPixelZoomFactor = (float) Math.Max((double)onePixelZoomfactorX, (double)onePixelZoomfactorY);

                // make sure it is nonzero.
                maximumPixelZoomFactor = (float)Math.Max((double)maximumPixelZoomFactor, 0.01);

                m_SphereSizeBefore = m_SphereSize;
                m_SphereSize *= (float)maximumPixelZoomFactor;

                CheckAndCorrectSphereSize();

                UpdateClippingPlanes();
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// Pan(): Pans the model in the window.
        /// </summary>
        private void Pan(double xExtent, double yExtent)
        {
            try
            {
                // Model units per pixel, from the current view box: a width of 34.67 units over
                // 1000 pixels is 0.0347 per pixel.
                double fractionX = (double)m_ViewVolumeBox.Width / (double)myWidth;
                double fractionY = (double)m_ViewVolumeBox.Height / (double)myHeight;

                // Screen y grows downward, so it is negated for the scene to move with the
                // pointer.
                yExtent = (-1) * yExtent;

                // Moving the view centre against the drag moves the scene with it; a 100-pixel
                // drag to the right reduces the centre's x by 3.47.
                m_NominalViewCentre[0] -= xExtent * fractionX;
                m_NominalViewCentre[1] -= yExtent * fractionY;

                // The planes depend on the view centre's z and on the rotated depths.
                UpdateClippingPlanes();
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// CheckAndCorrectSphereSize(): Checks that the bounding sphere is neither too large
        ///                              or too small, if so it corrects it.
        /// </summary>
        private void CheckAndCorrectSphereSize()
        {
            try
            {
                // Sizes outside [0.003, 1 000 000] are clamped and a rebuild is requested, because
                // the strip thickness depends on the size.
                if (m_SphereSize > m_MaxAllowedSphereSize)
                {
                    m_SphereSize = m_MaxAllowedSphereSize;
                    m_MustReconstructWPFGeom = true;
                }
                else if (m_SphereSize < m_MinAllowedSphereSize)
                {
                    m_SphereSize = m_MinAllowedSphereSize;
                    m_MustReconstructWPFGeom = true;
                }
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// ResetRotationCentreAndViewCentre(): resets the rotation centre and the view centre
        ///                                     to the centre of the model box
        /// </summary>
        private void ResetRotationCentreAndViewCentre()
        {
            // Moves both centres to the model box centre, then folds the camera's current offset
            // into the view centre, so CreateWorld's next composition from the centres starts from
            // the current position. The arithmetic reduces to view centre = −(camera offset).
            try
            {
                Matrix3D viewMatrix;
                viewMatrix = new Matrix3D();

                Matrix3D tempMatrix;
                tempMatrix = new Matrix3D();

                double[] tempVector = new double[3];

                m_RotationCentre[0] = m_ModelBox.Location.X;
                m_RotationCentre[1] = m_ModelBox.Location.Y;
                m_RotationCentre[2] = m_ModelBox.Location.Z;

                m_NominalViewCentre[0] = m_ModelBox.Location.X;
                m_NominalViewCentre[1] = m_ModelBox.Location.Y;
                m_NominalViewCentre[2] = m_ModelBox.Location.Z;

                // Matrix3D is a value type, so the offset changes below do not alter the camera.
                tempMatrix = m_MCamera.ViewMatrix;

                viewMatrix = tempMatrix;

                viewMatrix.OffsetX += (float)m_RotationCentre[0];
                viewMatrix.OffsetY += (float)m_RotationCentre[1];
                viewMatrix.OffsetZ += (float)m_RotationCentre[2];

                tempVector[0] = viewMatrix.OffsetX;
                tempVector[1] = viewMatrix.OffsetY;
                tempVector[2] = viewMatrix.OffsetZ;

                m_NominalViewCentre[0] -= tempVector[0];
                m_NominalViewCentre[1] -= tempVector[1];
                m_NominalViewCentre[2] -= tempVector[2];

                // Paints, refreshes the clipping planes for the new centres, then paints again
                // with them.
                OnPaint();

                UpdateClippingPlanes();

                OnPaint();
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// ResetRotationCentre(): resets the rotation centre to the centre of the model box
        /// </summary>
        public void ResetRotationCentre()
        {            
            // Delegates to SetRotationCentre, which also sets the picked-point flag.
            this.SetRotationCentre(m_ModelBox.Location);            
        }

        /// <summary>
        /// CalculateTranslationForPart()
        /// </summary>
        private void CalculateTranslationForPart()
        {
            try
            {
                // The drag becomes a view-plane vector in model units, with y negated because
                // screen y grows downward.
                double fractionX = (double)m_ViewVolumeBox.Width / (double)myWidth;
                double fractionY = (double)m_ViewVolumeBox.Height / (double)myHeight;
                double[] transformationVector = new double[3];

                transformationVector[0] = (m_CurrentMousePosition.X - m_PreviousMousePosition.X) * fractionX;
                transformationVector[1] = (m_CurrentMousePosition.Y - m_PreviousMousePosition.Y) * (-1) * fractionY;
                transformationVector[2] = 0;

                Matrix3D currentViewMatrix;
                currentViewMatrix = new Matrix3D();
                currentViewMatrix = m_MCamera.ViewMatrix; 

                // Each component is row i of the view rotation dotted with the view vector. With
                // row vectors that is the inverse rotation, carrying the drag from screen axes
                // back into model axes; with an identity view, a 100-pixel drag to the right at
                // 0.0347 units per pixel gives (3.47, 0, 0).
                m_LatestTranslationForPartInObjectCoords[0] = currentViewMatrix.M11 * transformationVector[0] + currentViewMatrix.M12 * transformationVector[1] + currentViewMatrix.M13 * transformationVector[2];
                m_LatestTranslationForPartInObjectCoords[1] = currentViewMatrix.M21 * transformationVector[0] + currentViewMatrix.M22 * transformationVector[1] + currentViewMatrix.M23 * transformationVector[2];
                m_LatestTranslationForPartInObjectCoords[2] = currentViewMatrix.M31 * transformationVector[0] + currentViewMatrix.M32 * transformationVector[1] + currentViewMatrix.M33 * transformationVector[2];
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        #endregion

        /// <summary>
        /// SetRotationCentre(): sets the rotation centre to the selected point in the view area
        /// </summary>
        public void SetRotationCentre(PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Vertex inputVertex)
        {
            {
                // The picked flag is set even when the point equals the current centre.
                m_RotateAboutPickedPoint = true;
                try
                {
                    m_PickedRotationCentre[0] = inputVertex.FloatX;
                    m_PickedRotationCentre[1] = inputVertex.FloatY;
                    m_PickedRotationCentre[2] = inputVertex.FloatZ;

                    // Nothing else changes when the picked point is already the rotation centre.
                    if (m_RotationCentre[0] != m_PickedRotationCentre[0] ||
                        m_RotationCentre[1] != m_PickedRotationCentre[1] ||
                        m_RotationCentre[2] != m_PickedRotationCentre[2])
                    {
                        m_RotationCentre[0] = m_PickedRotationCentre[0];
                        m_RotationCentre[1] = m_PickedRotationCentre[1];
                        m_RotationCentre[2] = m_PickedRotationCentre[2];

                        Matrix3D tempMatrix;
                        tempMatrix = new Matrix3D();
                        tempMatrix = Matrix3D.Identity;

                        Matrix3D translationMatrix;
                        translationMatrix = new Matrix3D();
                        translationMatrix = Matrix3D.Identity;

                        Matrix3D viewMatrix;
                        viewMatrix = new Matrix3D();
                        viewMatrix = Matrix3D.Identity;

                        double[] tempVector = new double[3];

                        viewMatrix = m_MCamera.ViewMatrix;

                        // Transform to where the view was previously focused
                        // Calculate the displacement that was in the model space
                        // Translation by - current rotation relative
                        tempMatrix.OffsetX += (float)m_RotationCentre[0];
                        tempMatrix.OffsetY += (float)m_RotationCentre[1];
                        tempMatrix.OffsetZ += (float)m_RotationCentre[2];

                        tempMatrix = Matrix3D.Multiply(tempMatrix, viewMatrix);

                        tempMatrix.OffsetX += (float)m_NominalViewCentre[0] - (float)m_RotationCentre[0];
                        tempMatrix.OffsetY += (float)m_NominalViewCentre[1] - (float)m_RotationCentre[1];
                        tempMatrix.OffsetZ += (float)m_NominalViewCentre[2] - (float)m_RotationCentre[2];

                        translationMatrix = tempMatrix;

                        tempVector[0] = translationMatrix.OffsetX;
                        tempVector[1] = translationMatrix.OffsetY;
                        tempVector[2] = translationMatrix.OffsetZ;

                        m_NominalViewCentre[0] -= tempVector[0];
                        m_NominalViewCentre[1] -= tempVector[1];
                        m_NominalViewCentre[2] -= tempVector[2];

                        // Repaints at once so the view uses the new centres.
                        OnPaint();
                    }
                }
                catch (Exception error)
                {
                    throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                                  PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                                  error);
                }
            }
        }

        /// <summary>
        /// DrawRubberBand(): Draws an Orthogonal rectangle on the screen with the mouse to zoom over
        /// </summary>
        private void DrawRubberBand()
        {
            // Resizes the rubber band to span the press point and the current cursor, whichever
            // way the drag goes.
            try
            {
                // The cursor is read in screen coordinates and converted to control coordinates,
                // matching the start point taken from the press event.
                System.Drawing.Point e = System.Windows.Forms.Control.MousePosition;                

                System.Windows.Point newMousePositionRelativeToScreen;
                newMousePositionRelativeToScreen = new System.Windows.Point();
                newMousePositionRelativeToScreen.X = e.X;
                newMousePositionRelativeToScreen.Y = e.Y;

                // Storing the end point on each paint makes the rectangle follow the cursor
                // throughout the drag.
                m_RubberBandEndPoint = this.PointFromScreen(newMousePositionRelativeToScreen);

                double x0 = Math.Min(m_RubberBandStartPoint.X, m_RubberBandEndPoint.X);
                double x1 = Math.Max(m_RubberBandStartPoint.X, m_RubberBandEndPoint.X);
                double y0 = Math.Min(m_RubberBandStartPoint.Y, m_RubberBandEndPoint.Y);
                double y1 = Math.Max(m_RubberBandStartPoint.Y, m_RubberBandEndPoint.Y);

                m_RubberBandRectangle.Width = x1 - x0;
                m_RubberBandRectangle.Height = y1 - y0;
                Canvas.SetLeft(m_RubberBandRectangle, x0);
                Canvas.SetTop(m_RubberBandRectangle, y0);
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// DrawOverlayAxes(): Draws a simple x,y,z axes object in the bottom right of the screen with
        ///                    each of the axes being of the user specified axis length
        /// </summary>
        private void DrawOverlayAxes()
        {
            // Get the position of the centre of the overlay axes
            m_AxisLength = m_AxisLengthAsProportionOfViewWidth * topLayerCanvas.ActualWidth; // calculated from each of the screen sizes, maintains proportions            

            // The origin sits 1.5 axis lengths in from the canvas's right and bottom edges; on an
            // 800×600 canvas the axis is 80 pixels and the origin is (680, 480).
            Vertex axesPosition = new Vertex();
            axesPosition.X = topLayerCanvas.ActualWidth - 1.5 * m_AxisLength;
            axesPosition.Y = topLayerCanvas.ActualHeight - 1.5 * m_AxisLength;
            axesPosition.Z = 0;

            // Generate the x, y, and z axes
            DrawOverlayAxesLines(axesPosition);
        }

        /// <summary>
        /// DrawOverlayAxesLines(): Draws a simple x,y,z axes object using the position given
        /// as the origin
        /// </summary>
        /// <param name="axesPosition">the origin point of an xyz axes object</param>
        private void DrawOverlayAxesLines(Vertex axesPosition)
        {
            // Projects the model axes onto the canvas. With row vectors, row i of the view matrix
            // is model axis i expressed in view axes, so its first two entries times the axis
            // length give the on-screen direction and depth is dropped. Screen y is flipped
            // because canvas y grows downward, and each axis gets a line, two arrow strokes and a
            // letter.
            try
            {
                double tickLength = m_ArrowLengthAsAProportionOfAxisLength * m_AxisLength;

                Matrix3D m;
                m = new Matrix3D();
                m = m_MCamera.ViewMatrix;

                Vector3D lxVec = new Vector3D(m_AxisLength, 0, 0);
                Vector3D lyVec = new Vector3D(0, m_AxisLength, 0);
                Vector3D lzVec = new Vector3D(0, 0, m_AxisLength);

                Vector3D l1xVec = new Vector3D(m_AxisLength - tickLength, 0, tickLength);
                Vector3D l1yVec = new Vector3D(0, m_AxisLength, 0);
                Vector3D l1zVec = new Vector3D(0, 0, m_AxisLength);

                Vector3D l2xVec = new Vector3D(m_AxisLength - tickLength, 0, -tickLength);
                Vector3D l2yVec = new Vector3D(0, m_AxisLength, 0);
                Vector3D l2zVec = new Vector3D(0, 0, m_AxisLength);

                Vector3D pxVec;
                pxVec = new Vector3D();
                Vector3D pyVec;
                pyVec = new Vector3D();
                Vector3D pzVec;
                pzVec = new Vector3D();

                //// We don't want to rotate in z as it is part of view volume
                pxVec.Z = 0;
                pyVec.Z = 0;
                pzVec.Z = 0;

                // With an identity view the x axis ends 80 pixels right of the origin and the y
                // axis 80 pixels above it, while z projects to zero length.
                pxVec.X = m.M11 * lxVec.X;
                pxVec.Y = m.M12 * lxVec.X;

                pyVec.X = m.M21 * lyVec.Y;
                pyVec.Y = m.M22 * lyVec.Y;

                pzVec.X = m.M31 * lzVec.Z;
                pzVec.Y = m.M32 * lzVec.Z;

                ////  Each axis has main axis [][] line and then the following
                ////
                ////  if the axis is drawn from bottom L to O to the top R
                ////
                ////      L -----------O 
                ////                    \
                ////                     \ 
                ////                      R
                ////
                ////  The tick is drawn first at    OA degrees facing up
                ////                           and  OB degrees facing down
                ////
                ////                 ----------O
                ////                 \Q
                ////                  \
                ////                   \ D
                ////
                ////                   \ C
                ////                    \
                ////                     \ P
                ////                 ----------O

                // Draw X
                Line xAxisLine = new Line();
                // X is red, Y green and Z blue, all one pixel wide.
                xAxisLine.Stroke = System.Windows.Media.Brushes.Red;
                xAxisLine.StrokeThickness = 1;
                xAxisLine.X1 = axesPosition.FloatX;
                xAxisLine.Y1 = axesPosition.FloatY;
                xAxisLine.X2 = axesPosition.FloatX + pxVec.X;
                xAxisLine.Y2 = axesPosition.FloatY - (pxVec.Y);
                topLayerCanvas.Children.Add(xAxisLine);

                // OA
                Line oa = new Line();
                oa.Stroke = System.Windows.Media.Brushes.Red;
                oa.StrokeThickness = 1;
                oa.X2 = axesPosition.FloatX + pxVec.X;
                oa.Y2 = axesPosition.FloatY - (pxVec.Y);

                // Each arrow stroke starts at the tip, steps back 0.2 of the axis vector and
                // sideways ±0.2 of another axis's projected vector: the y axis for x, and the x
                // axis for y and z.
                oa.X1 = oa.X2 - m_ArrowLengthAsAProportionOfAxisLength * pxVec.X + m_ArrowLengthAsAProportionOfAxisLength * (pyVec.X);
                oa.Y1 = oa.Y2 + m_ArrowLengthAsAProportionOfAxisLength * pxVec.Y - m_ArrowLengthAsAProportionOfAxisLength * (pyVec.Y);
                topLayerCanvas.Children.Add(oa);

                // OB
                Line ob = new Line();
                ob.Stroke = System.Windows.Media.Brushes.Red;
                ob.StrokeThickness = 1;
                ob.X2 = axesPosition.FloatX + pxVec.X;
                ob.Y2 = axesPosition.FloatY - (pxVec.Y);

                ob.X1 = ob.X2 - m_ArrowLengthAsAProportionOfAxisLength * pxVec.X - m_ArrowLengthAsAProportionOfAxisLength * (pyVec.X);
                ob.Y1 = ob.Y2 + m_ArrowLengthAsAProportionOfAxisLength * pxVec.Y + m_ArrowLengthAsAProportionOfAxisLength * (pyVec.Y);
                topLayerCanvas.Children.Add(ob);

                // x text label
                DrawOverlayX(new System.Windows.Point(axesPosition.FloatX + 1.25 * pxVec.X, axesPosition.FloatY - 1.25 * pxVec.Y));

                // Draw Y
                Line yAxisLine = new Line();
                yAxisLine.Stroke = System.Windows.Media.Brushes.Green;
                yAxisLine.StrokeThickness = 1;
                yAxisLine.X1 = axesPosition.FloatX;
                yAxisLine.Y1 = axesPosition.FloatY;
                yAxisLine.X2 = axesPosition.FloatX + pyVec.X;
                yAxisLine.Y2 = axesPosition.FloatY - (pyVec.Y);
                topLayerCanvas.Children.Add(yAxisLine);

                // OA
                Line oa1 = new Line();
                oa1.Stroke = System.Windows.Media.Brushes.Green;
                oa1.StrokeThickness = 1;
                oa1.X2 = axesPosition.FloatX + pyVec.X;
                oa1.Y2 = axesPosition.FloatY - (pyVec.Y);

                oa1.X1 = oa1.X2 - m_ArrowLengthAsAProportionOfAxisLength * pyVec.X + m_ArrowLengthAsAProportionOfAxisLength * (pxVec.X);
                oa1.Y1 = oa1.Y2 + m_ArrowLengthAsAProportionOfAxisLength * pyVec.Y - m_ArrowLengthAsAProportionOfAxisLength * (pxVec.Y);
                topLayerCanvas.Children.Add(oa1);

                // OB
                Line ob1 = new Line();
                ob1.Stroke = System.Windows.Media.Brushes.Green;
                ob1.StrokeThickness = 1;
                ob1.X2 = axesPosition.FloatX + pyVec.X;
                ob1.Y2 = axesPosition.FloatY - (pyVec.Y);

                ob1.X1 = ob1.X2 - m_ArrowLengthAsAProportionOfAxisLength * pyVec.X - m_ArrowLengthAsAProportionOfAxisLength * (pxVec.X);
                ob1.Y1 = ob1.Y2 + m_ArrowLengthAsAProportionOfAxisLength * pyVec.Y + m_ArrowLengthAsAProportionOfAxisLength * (pxVec.Y);
                topLayerCanvas.Children.Add(ob1);

                // y text label
                DrawOverlayY(new System.Windows.Point(axesPosition.FloatX + 1.25 * pyVec.X, axesPosition.FloatY - 1.25 * pyVec.Y));

                // Draw Z
                Line zAxisLine = new Line();
                zAxisLine.Stroke = System.Windows.Media.Brushes.Blue;
                zAxisLine.StrokeThickness = 1;
                zAxisLine.X1 = axesPosition.FloatX;
                zAxisLine.Y1 = axesPosition.FloatY;
                zAxisLine.X2 = axesPosition.FloatX + pzVec.X;
                zAxisLine.Y2 = axesPosition.FloatY - (pzVec.Y);
                topLayerCanvas.Children.Add(zAxisLine);

                // OA
                Line oa2 = new Line();
                oa2.Stroke = System.Windows.Media.Brushes.Blue;
                oa2.StrokeThickness = 1;
                oa2.X2 = axesPosition.FloatX + pzVec.X;
                oa2.Y2 = axesPosition.FloatY - (pzVec.Y);

                oa2.X1 = oa2.X2 - m_ArrowLengthAsAProportionOfAxisLength * pzVec.X + m_ArrowLengthAsAProportionOfAxisLength * (pxVec.X);
                oa2.Y1 = oa2.Y2 + m_ArrowLengthAsAProportionOfAxisLength * pzVec.Y - m_ArrowLengthAsAProportionOfAxisLength * (pxVec.Y);
                topLayerCanvas.Children.Add(oa2);

                // OB
                Line ob2 = new Line();
                ob2.Stroke = System.Windows.Media.Brushes.Blue;
                ob2.StrokeThickness = 1;
                ob2.X2 = axesPosition.FloatX + pzVec.X;
                ob2.Y2 = axesPosition.FloatY - (pzVec.Y);

                ob2.X1 = ob2.X2 - m_ArrowLengthAsAProportionOfAxisLength * pzVec.X - m_ArrowLengthAsAProportionOfAxisLength * (pxVec.X);
                ob2.Y1 = ob2.Y2 + m_ArrowLengthAsAProportionOfAxisLength * pzVec.Y + m_ArrowLengthAsAProportionOfAxisLength * (pxVec.Y);
                topLayerCanvas.Children.Add(ob2);

                // Z text label
                DrawOverlayZ(new System.Windows.Point(axesPosition.FloatX + 1.25 * pzVec.X, axesPosition.FloatY - 1.25 * pzVec.Y));
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// DrawOverlayX():
        /// 
        /// To draw the overlay X:
        /// +
        ///  +
        ///  +
        ///  +
        /// +
        /// +
        ///     +
        ///      +
        ///       +
        ///        +
        ///     +
        ///    +
        /// </summary>
        /// <param name="inputPoint">the point at which the label is drawn</param>
        private void DrawOverlayX(System.Windows.Point inputPoint)
        {
            try
            {
                // Draws an X as the two diagonals of a square of side charLength with inputPoint
                // at its top-left corner; with an 80-pixel axis each stroke spans 16 pixels across
                // and down.
                System.Windows.Point[] linePoints = new System.Windows.Point[2];
                double charLength = m_ArrowLengthAsAProportionOfAxisLength * m_AxisLength;
                System.Windows.Vector linevec;
                linevec = new System.Windows.Vector();

                linevec.X = charLength;
                linevec.Y = charLength;

                linePoints[0] = inputPoint;
                linePoints[1] = linePoints[0] + linevec;

                Line xAxisLine = new Line
                {
                    Stroke = System.Windows.Media.Brushes.Red,
                    StrokeThickness = 1,
                    X1 = linePoints[0].X,
                    X2 = linePoints[1].X,
                    Y1 = linePoints[0].Y,
                    Y2 = linePoints[1].Y
                };

                topLayerCanvas.Children.Add(xAxisLine);

                linevec.X = 0;
                linevec.Y = charLength;

                linePoints[0] = inputPoint + linevec;

                linevec.X = charLength;
                linevec.Y = 0;

                linePoints[1] = inputPoint + linevec;

                Line xAxisLine2 = new Line();
                xAxisLine2.Stroke = System.Windows.Media.Brushes.Red;
                xAxisLine2.StrokeThickness = 1;
                xAxisLine2.X1 = linePoints[0].X;
                xAxisLine2.X2 = linePoints[1].X;
                xAxisLine2.Y1 = linePoints[0].Y;
                xAxisLine2.Y2 = linePoints[1].Y;
                topLayerCanvas.Children.Add(xAxisLine2);
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// DrawOverlayY()
        /// 
        /// To Draw the overlayY
        /// 
        ///  | 
        ///  |   
        ///  | 
        ///  |   
        ///  | 
        ///  |      
        ///  |       
        ///   \       
        ///    \      
        ///    /      
        ///   /     
        ///  |       
        ///  | 
        /// </summary>
        /// <param name="inputPoint">the point at which the label is drawn</param>
        private void DrawOverlayY(System.Windows.Point inputPoint)
        {
            try
            {
                // Draws a Y from its fork at inputPoint: one stroke half a letter down, since
                // canvas y grows downward, and two strokes half a letter up-left and up-right.
                System.Windows.Point[] linePoints = new System.Windows.Point[2];
                double charLength = m_ArrowLengthAsAProportionOfAxisLength * m_AxisLength;

                linePoints[0] = inputPoint;

                System.Windows.Vector linevec;
                linevec = new System.Windows.Vector();

                linevec.X = 0;
                linevec.Y = 0.5 * charLength;
                linePoints[1] = linePoints[0] + linevec;

                Line xAxisLine = new Line();
                xAxisLine.Stroke = System.Windows.Media.Brushes.Green;
                xAxisLine.StrokeThickness = 1;
                xAxisLine.X1 = linePoints[0].X;
                xAxisLine.X2 = linePoints[1].X;
                xAxisLine.Y1 = linePoints[0].Y;
                xAxisLine.Y2 = linePoints[1].Y;
                topLayerCanvas.Children.Add(xAxisLine);

                linevec.X = 0.5 * charLength;
                linevec.Y = -0.5 * charLength;
                linePoints[1] = linePoints[0] + linevec;

                Line xAxisLineB = new Line();
                xAxisLineB.Stroke = System.Windows.Media.Brushes.Green;
                xAxisLineB.StrokeThickness = 1;
                xAxisLineB.X1 = linePoints[0].X;
                xAxisLineB.X2 = linePoints[1].X;
                xAxisLineB.Y1 = linePoints[0].Y;
                xAxisLineB.Y2 = linePoints[1].Y;
                topLayerCanvas.Children.Add(xAxisLineB);

                linevec.X = -0.5 * charLength;
                linevec.Y = -0.5 * charLength;
                linePoints[1] = linePoints[0] + linevec;

                Line xAxisLineC = new Line();
                xAxisLineC.Stroke = System.Windows.Media.Brushes.Green;
                xAxisLineC.StrokeThickness = 1;
                xAxisLineC.X1 = linePoints[0].X;
                xAxisLineC.X2 = linePoints[1].X;
                xAxisLineC.Y1 = linePoints[0].Y;
                xAxisLineC.Y2 = linePoints[1].Y;
                topLayerCanvas.Children.Add(xAxisLineC);
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// DrawOverlayZ()
        /// 
        /// To Draw the overlayZ
        /// 
        ///    +
        ///  +
        ///  +
        ///  +
        ///   +
        ///     +
        ///       +
        ///       + 
        ///       +
        ///       +
        /// </summary>
        /// <param name="inputPoint">the point at which the label is drawn</param>
        private void DrawOverlayZ(System.Windows.Point inputPoint)
        {
            try
            {
                // Draws a Z with inputPoint at its lower-left corner: a diagonal up to the
                // top-right, a bottom stroke to the right, and a top stroke from the top-right
                // back to the left.
                System.Windows.Point[] linePoints = new System.Windows.Point[2];
                double charLength = m_ArrowLengthAsAProportionOfAxisLength * m_AxisLength;

                System.Windows.Vector linevec = new System.Windows.Vector();
                linevec.X = charLength;
                linevec.Y = -charLength;

                linePoints[0] = inputPoint;
                linePoints[1] = inputPoint + linevec;

                System.Windows.Point crossPt = linePoints[1];

                Line xAxisLine = new Line();
                xAxisLine.Stroke = System.Windows.Media.Brushes.Blue;
                xAxisLine.StrokeThickness = 1;
                xAxisLine.X1 = linePoints[0].X;
                xAxisLine.X2 = linePoints[1].X;
                xAxisLine.Y1 = linePoints[0].Y;
                xAxisLine.Y2 = linePoints[1].Y;
                topLayerCanvas.Children.Add(xAxisLine);

                linevec.X = charLength;
                linevec.Y = 0;
                linePoints[1] = inputPoint + linevec;

                Line xAxisLine2 = new Line();
                xAxisLine2.Stroke = System.Windows.Media.Brushes.Blue;
                xAxisLine2.StrokeThickness = 1;
                xAxisLine2.X1 = linePoints[0].X;
                xAxisLine2.X2 = linePoints[1].X;
                xAxisLine2.Y1 = linePoints[0].Y;
                xAxisLine2.Y2 = linePoints[1].Y;
                topLayerCanvas.Children.Add(xAxisLine2);

                // The third stroke starts from the top-right corner kept in crossPt.
                linePoints[0] = crossPt;
                linePoints[1] = linePoints[0] - linevec;

                Line xAxisLine3 = new Line();
                xAxisLine3.Stroke = System.Windows.Media.Brushes.Blue;
                xAxisLine3.StrokeThickness = 1;
                xAxisLine3.X1 = linePoints[0].X;
                xAxisLine3.X2 = linePoints[1].X;
                xAxisLine3.Y1 = linePoints[0].Y;
                xAxisLine3.Y2 = linePoints[1].Y;
                topLayerCanvas.Children.Add(xAxisLine3);
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// DrawAxes(): Draws a simple x,y,z axes object in the corner of the screen with
        ///             each of the axes being of the user specified axis length
        /// </summary>
        private void DrawAxes(double xExtent, double yExtent)
        {
            // Model-space variant of the overlay. The axis length is 0.2 × xExtent × sphere size,
            // the origin is the screen point at 0.85 and 0.15 of the width mapped into model
            // space, and DrawAxesLines adds the lines to m_AxesGeomModelList.
            m_AxisLength = m_AxisLengthAsProportionOfViewWidth * 2 * xExtent * m_SphereSize; // calculated from each of the screen sizes, maintains proportions

            Vertex axesPosition = new Vertex();
            axesPosition.X = xExtent * m_SphereSize - 1.5 * m_AxisLength;
            axesPosition.Y = -yExtent * m_SphereSize + 1.5 * m_AxisLength;
            axesPosition.Z = 0;

            Vertex axesOriginPosition = new Vertex();

            axesOriginPosition.FloatX = 0;
            axesOriginPosition.FloatY = 0;
            axesOriginPosition.FloatZ = 0;

            // Calculate the centre for the coordinate arrows
            axesOriginPosition = this.GetObjectSpacePositionFromOpenGLScreenCoords(myWidth - 1.5 * m_AxisLengthAsProportionOfViewWidth * myWidth, 1.5 * m_AxisLengthAsProportionOfViewWidth * myWidth);

            // Project it into object space
            axesOriginPosition = GetObjectSpacePointFromProjectedPoint(axesOriginPosition);

            DrawAxesLines(axesOriginPosition);
        }

        /// <summary>
        /// Maps a point from view-aligned coordinates to model space as (p + view centre − rotation
        /// centre) × inverse rotation + rotation centre, using row vectors and ignoring the
        /// camera's offsets. A zero point gives the model point at the middle of the view, which
        /// SetRotateAboutViewCentre uses.
        /// </summary>
        public Vertex GetObjectSpacePointFromProjectedPoint(Vertex inputVertex)
        {
            Vertex returnVertex = new Vertex();

            Matrix3D viewMatrix;
            viewMatrix = new Matrix3D();
            viewMatrix = m_MCamera.ViewMatrix;

            Matrix3D matrixAtOrigin;
            matrixAtOrigin = new Matrix3D();
            matrixAtOrigin = Matrix3D.Identity;

            Matrix3D matrixAtOriginTransposed;
            matrixAtOriginTransposed = new Matrix3D();
            matrixAtOriginTransposed = Matrix3D.Identity;

            // Offsets are cleared so that only the rotation is inverted.
            viewMatrix.OffsetX = 0;
            viewMatrix.OffsetY = 0;
            viewMatrix.OffsetZ = 0;
            matrixAtOriginTransposed = viewMatrix;
            matrixAtOriginTransposed.Invert();

            // Translate to the nominal centre first
            matrixAtOrigin.OffsetX += (float)(m_NominalViewCentre[0] - m_RotationCentre[0]);
            matrixAtOrigin.OffsetY += (float)(m_NominalViewCentre[1] - m_RotationCentre[1]);
            matrixAtOrigin.OffsetZ += (float)(m_NominalViewCentre[2] - m_RotationCentre[2]);

            matrixAtOrigin = Matrix3D.Multiply(matrixAtOrigin, matrixAtOriginTransposed);

            matrixAtOrigin.OffsetX += (float)m_RotationCentre[0];
            matrixAtOrigin.OffsetY += (float)m_RotationCentre[1];
            matrixAtOrigin.OffsetZ += (float)m_RotationCentre[2];

            // m * p
            returnVertex.X = (matrixAtOrigin.M11 * inputVertex.X) + (matrixAtOrigin.M21 * inputVertex.Y) + (matrixAtOrigin.M31 * inputVertex.Z) + matrixAtOrigin.OffsetX;
            returnVertex.Y = (matrixAtOrigin.M12 * inputVertex.X) + (matrixAtOrigin.M22 * inputVertex.Y) + (matrixAtOrigin.M32 * inputVertex.Z) + matrixAtOrigin.OffsetY;
            returnVertex.Z = (matrixAtOrigin.M13 * inputVertex.X) + (matrixAtOrigin.M23 * inputVertex.Y) + (matrixAtOrigin.M33 * inputVertex.Z) + matrixAtOrigin.OffsetZ;

            return returnVertex;
        }

        /// <summary>
        /// DrawAxesLines(): Draws a simple x,y,z axes object using the position given
        /// as the origin
        /// </summary>
        /// <param name="axesPosition">the origin point of an xyz axes object</param>
        private void DrawAxesLines(Vertex axesPosition)
        {
            // Builds the three axes in model space from axesPosition, each with two arrow strokes
            // and a letter 1.25 axis lengths out, all drawn in m_AxisColour through DrawSingleLine
            // into m_AxesGeomModelList.
            try
            {
                double tickLength = m_ArrowLengthAsAProportionOfAxisLength * m_AxisLength;
                Color axesColour = this.m_AxisColour;

                // Point3D is a value type, so the two array slots are rewritten in place for each
                // stroke.
                Point3D[] axesLinePoints = new Point3D[2];

                // Generate the x axis
                axesLinePoints[0].X = axesPosition.FloatX;
                axesLinePoints[0].Y = axesPosition.FloatY;
                axesLinePoints[0].Z = axesPosition.FloatZ;
                axesLinePoints[1].X = axesPosition.FloatX + (float)m_AxisLength;
                axesLinePoints[1].Y = axesPosition.FloatY;
                axesLinePoints[1].Z = axesPosition.FloatZ;

                // Each DrawSingleLine call adds one model per stroke to the axes list.
                DrawSingleLine(2, axesLinePoints, axesColour, ref m_AxesGeomModelList);

                axesLinePoints[0].X = axesPosition.FloatX + (float)m_AxisLength;
                axesLinePoints[0].Y = axesPosition.FloatY;
                axesLinePoints[0].Z = axesPosition.FloatZ;
                axesLinePoints[1].X = axesPosition.FloatX + (float)m_AxisLength - (float)tickLength;
                axesLinePoints[1].Y = axesPosition.FloatY + (float)tickLength;
                axesLinePoints[1].Z = axesPosition.FloatZ;

                DrawSingleLine(2, axesLinePoints, axesColour, ref m_AxesGeomModelList);

                axesLinePoints[0].X = axesPosition.FloatX + 1.25 * m_AxisLength;
                axesLinePoints[0].Y = axesPosition.FloatY;
                axesLinePoints[0].Z = axesPosition.FloatZ;

                DrawX(axesLinePoints[0]);

                axesLinePoints[0].X = axesPosition.FloatX + (float)m_AxisLength;
                axesLinePoints[0].Y = axesPosition.FloatY;
                axesLinePoints[0].Z = axesPosition.FloatZ;
                axesLinePoints[1].X = axesPosition.FloatX + (float)m_AxisLength - (float)tickLength;
                axesLinePoints[1].Y = axesPosition.FloatY - (float)tickLength;
                axesLinePoints[1].Z = axesPosition.FloatZ;

                DrawSingleLine(2, axesLinePoints, axesColour, ref m_AxesGeomModelList);

                // Generate the y axis
                axesLinePoints[0].X = axesPosition.FloatX;
                axesLinePoints[0].Y = axesPosition.FloatY;
                axesLinePoints[0].Z = axesPosition.FloatZ;
                axesLinePoints[1].X = axesPosition.FloatX;
                axesLinePoints[1].Y = axesPosition.FloatY + (float)m_AxisLength;
                axesLinePoints[1].Z = axesPosition.FloatZ;

                DrawSingleLine(2, axesLinePoints, axesColour, ref m_AxesGeomModelList);

                axesLinePoints[0].X = axesPosition.FloatX;
                axesLinePoints[0].Y = axesPosition.FloatY + (float)m_AxisLength;
                axesLinePoints[0].Z = axesPosition.FloatZ;
                axesLinePoints[1].X = axesPosition.FloatX + (float)tickLength;
                axesLinePoints[1].Y = axesPosition.FloatY + (float)m_AxisLength - (float)tickLength;
                axesLinePoints[1].Z = axesPosition.FloatZ;

                DrawSingleLine(2, axesLinePoints, axesColour, ref m_AxesGeomModelList);

                axesLinePoints[0].X = axesPosition.FloatX;
                axesLinePoints[0].Y = axesPosition.FloatY + (float)m_AxisLength;
                axesLinePoints[0].Z = axesPosition.FloatZ;
                axesLinePoints[1].X = axesPosition.FloatX - (float)tickLength;
                axesLinePoints[1].Y = axesPosition.FloatY + (float)m_AxisLength - (float)tickLength;
                axesLinePoints[1].Z = axesPosition.FloatZ;

                DrawSingleLine(2, axesLinePoints, axesColour, ref m_AxesGeomModelList);

                axesLinePoints[0].X = axesPosition.FloatX;
                axesLinePoints[0].Y = axesPosition.FloatY + 1.25 * m_AxisLength;
                axesLinePoints[0].Z = axesPosition.FloatZ;

                DrawY(axesLinePoints[0]);

                //Generate the z axis
                axesLinePoints[0].X = axesPosition.FloatX;
                axesLinePoints[0].Y = axesPosition.FloatY;
                axesLinePoints[0].Z = axesPosition.FloatZ;
                axesLinePoints[1].X = axesPosition.FloatX;
                axesLinePoints[1].Y = axesPosition.FloatY;
                axesLinePoints[1].Z = axesPosition.FloatZ + (float)m_AxisLength;

                DrawSingleLine(2, axesLinePoints, axesColour, ref m_AxesGeomModelList);

                axesLinePoints[0].X = axesPosition.FloatX;
                axesLinePoints[0].Y = axesPosition.FloatY;
                axesLinePoints[0].Z = axesPosition.FloatZ + (float)m_AxisLength;
                axesLinePoints[1].X = axesPosition.FloatX - (float)(tickLength / System.Math.Sqrt(2));
                axesLinePoints[1].Y = axesPosition.FloatY;
                axesLinePoints[1].Z = axesPosition.FloatZ + (float)m_AxisLength - (float)tickLength;

                DrawSingleLine(2, axesLinePoints, axesColour, ref m_AxesGeomModelList);

                axesLinePoints[0].X = axesPosition.FloatX;
                axesLinePoints[0].Y = axesPosition.FloatY;
                axesLinePoints[0].Z = axesPosition.FloatZ + (float)m_AxisLength;
                axesLinePoints[1].X = axesPosition.FloatX + (float)(tickLength / System.Math.Sqrt(2));
                axesLinePoints[1].Y = axesPosition.FloatY;
                axesLinePoints[1].Z = axesPosition.FloatZ + (float)m_AxisLength;

                DrawSingleLine(2, axesLinePoints, axesColour, ref m_AxesGeomModelList);

                axesLinePoints[0].X = axesPosition.FloatX;
                axesLinePoints[0].Y = axesPosition.FloatY;
                axesLinePoints[0].Z = axesPosition.FloatZ + 1.25 * m_AxisLength;

                DrawZ(axesLinePoints[0]);
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// DrawX():
        /// 
        /// To draw the X:
        /// +
        ///  +
        ///  +
        ///  +
        /// +
        /// +
        ///     +
        ///      +
        ///       +
        ///        +
        ///     +
        ///    +
        /// </summary>
        /// <param name="inputPoint">the point at which the label is drawn</param>
        private void DrawX(Point3D inputPoint)
        {
            // Letter strokes are laid out in view-plane directions and carried into model space by
            // the inverse view matrix, so the letter faces the viewer; transforming a Vector3D
            // ignores the offsets.
            try
            {
                Point3D[] linePoints = new Point3D[2];
                double charLength = m_ArrowLengthAsAProportionOfAxisLength * m_AxisLength;

                Matrix3D viewMat;
                viewMat = new Matrix3D();
                viewMat = m_MCamera.ViewMatrix;

                viewMat.Invert();

                Vector3D linevec;
                linevec = new Vector3D();
                linevec.X = charLength;
                linevec.Y = charLength;
                linevec.Z = 0;
                // linevec is reused; each new assignment starts again in view coordinates before
                // it is transformed.
                linevec = viewMat.Transform(linevec);

                linePoints[0] = inputPoint;
                linePoints[1] = linePoints[0] + linevec;

                DrawSingleLine(2, linePoints, m_AxisColour, ref m_AxesGeomModelList);                

                linevec.X = 0;
                linevec.Y = charLength;
                linevec.Z = 0;
                linevec = viewMat.Transform(linevec);

                // The second stroke runs from one letter height above inputPoint to one letter
                // width beside it, both in view directions.
                linePoints[0] = inputPoint + linevec;

                linevec.X = charLength;
                linevec.Y = 0;
                linevec.Z = 0;                
                linevec = viewMat.Transform(linevec);

                linePoints[1] = inputPoint + linevec;

                DrawSingleLine(2, linePoints, m_AxisColour, ref m_AxesGeomModelList);                
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// DrawY():
        /// 
        /// To Draw the Y
        /// 
        ///  | 
        ///  |   
        ///  | 
        ///  |   
        ///  | 
        ///  |      
        ///  |       
        ///   \       
        ///    \      
        ///    /      
        ///   /     
        ///  |       
        ///  | 
        /// </summary>
        /// <param name="inputPoint">the point at which the label is drawn</param>
        private void DrawY(Point3D inputPoint)
        {
            try
            {
                // Draws a Y in view-plane directions from its fork at inputPoint: one stroke half
                // a letter down and two half a letter up-left and up-right, each carried into
                // model space by the inverse view matrix.
                Point3D[] linePoints = new Point3D[2];
                double charLength = m_ArrowLengthAsAProportionOfAxisLength * m_AxisLength;

                linePoints[0] = inputPoint;

                Matrix3D viewMat;
                viewMat = new Matrix3D();                

                viewMat = m_MCamera.ViewMatrix;

                viewMat.Invert();

                Vector3D linevec;
                linevec = new Vector3D();
                
                linevec.X = 0;
                linevec.Y = (-0.5) * charLength;
                linevec.Z = 0;
                linevec = viewMat.Transform(linevec);

                linePoints[1] = linePoints[0] + linevec;

                DrawSingleLine(2, linePoints, m_AxisColour, ref m_AxesGeomModelList);
                

                linevec.X = 0.5 * charLength;
                linevec.Y = 0.5 * charLength;
                linevec.Z = 0;
                linevec = viewMat.Transform(linevec);

                linePoints[1] = linePoints[0] + linevec;

                DrawSingleLine(2, linePoints, m_AxisColour, ref m_AxesGeomModelList);
                

                linevec.X = (-0.5) * charLength;
                linevec.Y = 0.5 * charLength;
                linevec.Z = 0;
                linevec = viewMat.Transform(linevec);

                linePoints[1] = linePoints[0] + linevec;

                DrawSingleLine(2, linePoints, m_AxisColour, ref m_AxesGeomModelList);                
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// DrawZ():
        /// 
        /// To Draw the Z
        /// 
        ///    +
        ///  +
        ///  +
        ///  +
        ///   +
        ///     +
        ///       +
        ///       + 
        ///       +
        ///       +
        /// </summary>
        /// <param name="inputPoint">the point at which the label is drawn</param>
        private void DrawZ(Point3D inputPoint)
        {
            try
            {
                // Draws a Z like DrawOverlayZ, but in model space: the view-plane stroke
                // directions are turned by the inverse view matrix before they are added to
                // inputPoint.
                Point3D[] linePoints = new Point3D[2];
                double charLength = m_ArrowLengthAsAProportionOfAxisLength * m_AxisLength;

                Matrix3D viewMat;
                viewMat = new Matrix3D();
                viewMat = m_MCamera.ViewMatrix;

                viewMat.Invert();

                Vector3D linevec;
                linevec = new Vector3D();
                linevec.X = charLength;
                linevec.Y = charLength;
                linevec.Z = 0;
                linevec = viewMat.Transform(linevec);

                linePoints[0] = inputPoint;
                linePoints[1] = inputPoint + linevec;

                Point3D crossPt = linePoints[1];

                DrawSingleLine(2, linePoints, m_AxisColour, ref m_AxesGeomModelList);
                                

                linevec.X = charLength;
                linevec.Y = 0;
                linevec.Z = 0;
                linevec = viewMat.Transform(linevec);

                linePoints[1] = inputPoint + linevec;

                DrawSingleLine(2, linePoints, m_AxisColour, ref m_AxesGeomModelList);
                                

                linePoints[0] = crossPt;
                linePoints[1] = linePoints[0] - linevec;

                DrawSingleLine(2, linePoints, m_AxisColour, ref m_AxesGeomModelList);
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// DrawSingleLine(): Builds a polyline as a thin mesh and adds it to the given list
        /// </summary>
        private void DrawSingleLine(int nPoints,
                                   Point3D[] linePoints,
                                   System.Windows.Media.Color lineColour,
                                    ref List<GeometryModel3D> localGeomModelList)
        {
            // Draws the nPoints − 1 segments of linePoints as flat strips, built the same way as
            // in BuildWPFLines, and appends one GeometryModel3D to the given list with an emissive
            // lineColour over a black diffuse material.
            try
            {
                int vertexIndex = 0;

                System.Windows.Media.Media3D.Point3DCollection myCollection = new System.Windows.Media.Media3D.Point3DCollection();
                System.Windows.Media.Int32Collection myLineIndexCollection = new System.Windows.Media.Int32Collection();

                System.Windows.Media.SolidColorBrush myMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                System.Windows.Media.Media3D.DiffuseMaterial myDiffuseMaterial = new DiffuseMaterial(myMaterialSolidColourBrush);

                System.Windows.Media.SolidColorBrush myEmissiveMaterialSolidColourBrush = new System.Windows.Media.SolidColorBrush(lineColour);
                System.Windows.Media.Media3D.EmissiveMaterial myEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial(myEmissiveMaterialSolidColourBrush);

                System.Windows.Media.Media3D.MaterialGroup myMaterialGroup = new System.Windows.Media.Media3D.MaterialGroup();
                
                System.Windows.Media.Media3D.MeshGeometry3D myLineMesh = new MeshGeometry3D();
                System.Windows.Media.Media3D.GeometryModel3D myLines = new GeometryModel3D();

                // View direction and half-width are computed as in the other strip builders.
                Vector3D viewDir = new Vector3D(-m_MCamera.ViewMatrix.M13, -m_MCamera.ViewMatrix.M23, -m_MCamera.ViewMatrix.M33);

                float thickness = (float)((double)m_LineWidth * (2 * (double)m_SphereSize / (double)myWidth));

                int polyCount = 0;

                Point3D v = new Point3D();
                Point3D w = new Point3D();
                Point3D cameraLeft = new Point3D();
                Point3D cameraRight = new Point3D();
                Point3D playerLeft = new Point3D();
                Point3D playerRight = new Point3D();

                // nPoints must not exceed the array length; 2 points give one segment and six
                // vertices.
                while (polyCount < (nPoints - 1))
                {
                    Vector3D lineDirection;
                    Vector3D lineDirectionVectorPerpendicularToViewDirection;

                    v = linePoints[polyCount++];
                    w = linePoints[polyCount];

                    lineDirection = new Vector3D(w.X - v.X, w.Y - v.Y, w.Z - v.Z);
                    lineDirectionVectorPerpendicularToViewDirection = Vector3D.CrossProduct(viewDir, lineDirection);
                    lineDirectionVectorPerpendicularToViewDirection.Normalize();

                    cameraLeft = new Point3D(v.X, v.Y, v.Z);
                    cameraRight = new Point3D(v.X, v.Y, v.Z);
                    // Same corners as BuildWPFLines: ±thickness sideways and 2 × thickness toward
                    // the viewer.
                    cameraLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                    cameraRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                    cameraLeft -= (double)(2 * thickness) * viewDir;
                    cameraRight -= (double)(2 * thickness) * viewDir;


                    playerLeft = new Point3D(w.X, w.Y, w.Z);
                    playerRight = new Point3D(w.X, w.Y, w.Z);
                    playerLeft += (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                    playerRight -= (double)thickness * lineDirectionVectorPerpendicularToViewDirection;
                    playerLeft -= (double)(2 * thickness) * viewDir;
                    playerRight -= (double)(2 * thickness) * viewDir;
                               
                    myCollection.Add(cameraLeft);
                    myCollection.Add(playerRight);
                    myCollection.Add(playerLeft);
                    myCollection.Add(cameraLeft);
                    myCollection.Add(cameraRight);
                    myCollection.Add(playerRight);

                    myLineIndexCollection.Add(vertexIndex++);
                    myLineIndexCollection.Add(vertexIndex++);
                    myLineIndexCollection.Add(vertexIndex++);
                    myLineIndexCollection.Add(vertexIndex++);
                    myLineIndexCollection.Add(vertexIndex++);
                    myLineIndexCollection.Add(vertexIndex++);
                }

                //// Create the colour for the model
                myLineMesh.Positions = myCollection;                
                myLineMesh.TriangleIndices = myLineIndexCollection;

                myLines.Geometry = myLineMesh;

                myEmissiveMaterialSolidColourBrush.Opacity = 1;
                myEmissiveMaterialSolidColourBrush.Color = lineColour;
                myDiffuseMaterial = new System.Windows.Media.Media3D.DiffuseMaterial(myMaterialSolidColourBrush);
                myEmissiveMaterial = new System.Windows.Media.Media3D.EmissiveMaterial(myEmissiveMaterialSolidColourBrush);

                myMaterialGroup.Children.Add(myDiffuseMaterial);
                myMaterialGroup.Children.Add(myEmissiveMaterial);

                myLines.Material = myMaterialGroup;
                myLines.BackMaterial = myMaterialGroup;

                // Callers pass m_AxesGeomModelList, which collects each finished stroke.
                localGeomModelList.Add(myLines);
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// GetObjectSpacePositionFromOpenGLScreenCoords(): Gets a vertex from open gl screen coordinates.
        /// </summary>
        public Vertex GetObjectSpacePositionFromOpenGLScreenCoords(double inputOpenGLScreenX,
                                                                   double inputOpenGLScreenY)
        {
            // OpenGL's mouse coordinates are measured from the top left hand side with respect to the window (that is the point 10px down from the top 5px from the left is 10,5)
            // Windows Coordinates: (0, 0) is the centre of the screen.
            inputOpenGLScreenY = inputOpenGLScreenY - (double)myHeight / 2;
            inputOpenGLScreenX = inputOpenGLScreenX - (double)myWidth / 2;

            // shifting in mouse values to offset by half width
            // shifting in mouse values to offset by half height
            // Find the value of one Pixel
            double onePixelValue = 2 * 2*((double)m_SphereSize / (double)myWidth);

            // result by this to get the model space.
            inputOpenGLScreenX = inputOpenGLScreenX * onePixelValue;
            // Worked example with sphere size 13 on a 1000×750 control: screen (900, 75) shifts to
            // (400, −300) and scales by 0.052 to (20.8, −15.6). Y is not flipped and Z stays at
            // its default.
            inputOpenGLScreenY = inputOpenGLScreenY * onePixelValue;

            Vertex resultVertex = new Vertex();
            resultVertex.X = inputOpenGLScreenX;
            resultVertex.Y = inputOpenGLScreenY;

            // PerformanceXT will handle the Z inversion so the information returned is in the proper coordinate system for compatibilty.
            return resultVertex;
        }


        /// <summary>
        /// GetViewDirection(): Returns the current view direction
        /// </summary>
        public Vector GetViewDirection()
        {
            // Returns the negated third column of the view matrix, the model-space direction into
            // the screen; for the initial view this is (−0.5, −0.5, −0.707).
            Vector returnViewDirection;
            returnViewDirection = new Vector(new double[] { -m_MCamera.ViewMatrix.M13, -m_MCamera.ViewMatrix.M23, -m_MCamera.ViewMatrix.M33 });
            return returnViewDirection;
        }

        /// <summary>
        /// SetViewDirection(): Sets the view direction of the camera
        /// </summary>
        public void SetViewDirection(Vector viewDirection)
        {
            try
            {
                // Only three-component vectors are accepted; the exception thrown here is caught
                // below and wrapped again.
                if (viewDirection.Elements.Length != 3)
                {
                    throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                                  PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug); 
                }

                viewDirection = viewDirection.Normalise();

                Matrix viewMatrix = new Matrix(3,3);

                Vector zaxis;
                // The view z axis points back toward the viewer, opposite the requested direction.
                zaxis = new Vector(new double[] { -viewDirection.Elements[0], -viewDirection.Elements[1], -viewDirection.Elements[2] });

                Vector yaxis = null;

                // The helper axis crossed with z is chosen from z's dominant component, so the two
                // are never close to parallel. Looking along −z gives z = (0, 0, 1), y = z × X =
                // (0, 1, 0) and x = y × z = (1, 0, 0), the identity.
                if (Math.Abs(zaxis[2]) > Math.Sqrt(0.5))
                {
                    yaxis = Vector.CrossProduct(zaxis, Vector.XAxis).Normalise();
                }
                else if (Math.Abs(zaxis[1]) > Math.Sqrt(0.5))
                {
                    yaxis = Vector.CrossProduct(zaxis, Vector.ZAxis).Normalise();
                }
                else
                {
                    yaxis = Vector.CrossProduct(zaxis, Vector.YAxis).Normalise();
                }

                // x = y × z completes the set, so that x × y = z.
                Vector xaxis = Vector.CrossProduct(yaxis, zaxis).Normalise();

                viewMatrix[0,0] = xaxis[0];
                viewMatrix[0,1] = xaxis[1];
                viewMatrix[0,2] = xaxis[2];
                viewMatrix[1,0] = yaxis[0];
                viewMatrix[1,1] = yaxis[1];
                viewMatrix[1,2] = yaxis[2];
                viewMatrix[2,0] = zaxis[0];
                viewMatrix[2,1] = zaxis[1];
                viewMatrix[2,2] = zaxis[2];

                viewMatrix.Orthogonalise();

                Matrix3D viewMat = m_MCamera.ViewMatrix;
                // Each axis goes into a column, so the third column is z and GetViewDirection
                // returns the requested direction; the offsets are kept.
                viewMat.M11 = (float)viewMatrix[0,0];
                viewMat.M21 = (float)viewMatrix[0,1];
                viewMat.M31 = (float)viewMatrix[0,2];
                viewMat.M12 = (float)viewMatrix[1,0];
                viewMat.M22 = (float)viewMatrix[1,1];
                viewMat.M32 = (float)viewMatrix[1,2];
                viewMat.M13 = (float)viewMatrix[2,0];
                viewMat.M23 = (float)viewMatrix[2,1];
                viewMat.M33 = (float)viewMatrix[2,2];

                m_MCamera.ViewMatrix = viewMat;
                // Rebuild, because the strips were built facing the old view direction.
                m_MustReconstructWPFGeom = true;

                // Model-space axes are cleared only while m_ShowAxes is true.
                if (m_ShowAxes == true)
                {
                    m_AxesGeomModelList.Clear();
                }

                // Repaints immediately, unlike SetViewMatrix.
                OnPaint();
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// SetViewMatrix(): Sets the view matrix to be used for the next render
        /// </summary>
        public void SetViewMatrix(Matrix viewMatrix)
        {
            try
            {
                // Both flags end up set: OnPaint loads the array into the new camera on the next
                // paint, and CreateWorld then keeps it instead of composing one from the centres.
                // There is no repaint here.
                m_SettingViewMatrixExplicitly = true;

                if (m_SettingViewMatrixExplicitly == true)
                {
                    // The [i, j] element goes to index 4i + j, so row 3 becomes the offsets when
                    // OnPaint builds the Matrix3D.
                    viewMatrix.Orthogonalise();

                    m_ViewMatrixArrayToUseForNextRender[0] = viewMatrix[0, 0];
                    m_ViewMatrixArrayToUseForNextRender[1] = viewMatrix[0, 1];
                    m_ViewMatrixArrayToUseForNextRender[2] = viewMatrix[0, 2];
                    m_ViewMatrixArrayToUseForNextRender[3] = viewMatrix[0, 3];
                    m_ViewMatrixArrayToUseForNextRender[4] = viewMatrix[1, 0];
                    m_ViewMatrixArrayToUseForNextRender[5] = viewMatrix[1, 1];
                    m_ViewMatrixArrayToUseForNextRender[6] = viewMatrix[1, 2];
                    m_ViewMatrixArrayToUseForNextRender[7] = viewMatrix[1, 3];
                    m_ViewMatrixArrayToUseForNextRender[8] = viewMatrix[2, 0];
                    m_ViewMatrixArrayToUseForNextRender[9] = viewMatrix[2, 1];
                    m_ViewMatrixArrayToUseForNextRender[10] = viewMatrix[2, 2];
                    m_ViewMatrixArrayToUseForNextRender[11] = viewMatrix[2, 3];
                    m_ViewMatrixArrayToUseForNextRender[12] = viewMatrix[3, 0];
                    m_ViewMatrixArrayToUseForNextRender[13] = viewMatrix[3, 1];
                    m_ViewMatrixArrayToUseForNextRender[14] = viewMatrix[3, 2];
                    m_ViewMatrixArrayToUseForNextRender[15] = viewMatrix[3, 3];

                    m_NeedToSetNewMatrixExplicitly = true;

                    if (m_AxesEnabled == true)
                    {
                        m_AxesGeomModelList.Clear();
                    }
                }
                else
                {
                    throw new WPFDisplayException(
                        PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                        PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug); 
                }
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        public void GetLatestAppliedViewMatrixArray(out double[] inputViewMatrixArray)
        {
            // Returns a new array, so callers cannot change the stored snapshot.
            inputViewMatrixArray = new double[16];

            for (int i = 0; i < 16; i++)
            {
                inputViewMatrixArray[i] = m_LatestAppliedViewMatrixArray[i];
            }
        }

        /// <summary>
        /// GetBitmapFromDisplayControl(): Grab the bitmap from the control.
        /// </summary>
        public System.Drawing.Bitmap GetBitmapFromDisplayControl()
        {
            try
            {
                // Renders the control at 96 dpi into a myWidth × myHeight bitmap, encodes it as
                // PNG in memory, decodes that into a System.Drawing image, and copies the image
                // into the Bitmap returned.
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(myWidth, myHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);                

                System.Windows.Media.Imaging.RenderTargetBitmap rtb = new System.Windows.Media.Imaging.RenderTargetBitmap(myWidth, myHeight, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);

                rtb.Render(this);

                System.Windows.Media.Imaging.PngBitmapEncoder encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(rtb));

                System.IO.MemoryStream memStream = new MemoryStream();
                encoder.Save(memStream);

                System.Drawing.Image myimage = System.Drawing.Image.FromStream(memStream);
                bitmap = new System.Drawing.Bitmap(myimage);
                return bitmap;
            }
            catch (Exception error)
            {
                throw new WPFDisplayException(PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControl,
                                              PelvaNex.Selralia.Framework.Properties.Resources.ErrorInWPFDisplayControlDebug,
                                              error);
            }
        }

        /// <summary>
        /// GetAxesEnabled(): See SetAxesEnabled
        /// </summary>
        public bool GetAxesEnabled()
        {
            return m_AxesEnabled;
        }

        /// <summary>
        /// SetAxesEnabled(): Set the drawing of the axes true or false
        /// </summary>
        public void SetAxesEnabled(bool value)
        {
            // Takes effect at the next paint.
            m_AxesEnabled = value;
        }

        /// <summary>
        /// Get/SetBackgroundColor(): Property accessors for the background colour
        /// </summary>
        public System.Drawing.Color GetBackgroundColour()
        {
            return m_BackgroundColour;
        }

        public void SetBackgroundColour(System.Drawing.Color value)
        {
            // Applied to Background on the next paint, and to the overlay wires at the next mesh
            // rebuild.
            m_BackgroundColour = value;
        }

        /// <summary>
        /// Get/SetBodyColour(): The default colour of bodies.
        /// </summary>
        public System.Drawing.Color GetBodyColour()
        {
            return m_BodyColour;
        }

        public void SetBodyColour(System.Drawing.Color value)
        {
            // Facets and lines pick it up only when the meshes are next rebuilt.
            m_BodyColour = value;
        }

        /// <summary>
        /// GetDisplayMouseAction(): See SetMouseAction()
        /// </summary>
        public MouseAction GetDisplayMouseAction()
        {
            return m_MouseAction;
        }

        /// <summary>
        /// Get/SetGeometryLineColour(): The colour of unassigned geometry lines.
        /// </summary>
        public System.Drawing.Color GetGeometryLineColour()
        {
            return m_GeometryLineColour;
        }

        public void SetGeometryLineColour(System.Drawing.Color value)
        {
            // Repaints at once, but built meshes keep their colours until the next rebuild,
            // because OnPaint reuses them.
            m_GeometryLineColour = value;
            OnPaint();
        }

        /// <summary>
        /// Get/SetCurveGeometryLineColour(): The colour of curve geometry lines.
        /// </summary>
        public System.Drawing.Color GetCurveGeometryLineColour()
        {
            return m_CurveGeometryLineColour;
        }

        public void SetCurveGeometryLineColour(System.Drawing.Color value)
        {
            // Repaints at once; the new colour reaches the lines only at the next mesh rebuild.
            m_CurveGeometryLineColour = value;
            OnPaint();
        }

        /// <summary>
        /// Get/SetSurfaceGeometryLineColour(): The colour of isoparametric surface lines.
        /// </summary>
        public System.Drawing.Color GetSurfaceGeometryLineColour()
        {
            return m_SurfaceGeometryLineColour;
        }

        public void SetSurfaceGeometryLineColour(System.Drawing.Color value)
        {
            // Repaints at once; the new colour reaches the lines only at the next mesh rebuild.
            m_SurfaceGeometryLineColour = value;
            OnPaint();
        }

        /// <summary>
        /// Get/SetHiddenLineColour(): Colour of lines from 'shadedandhidden'
        /// </summary>
        public System.Drawing.Color GetHiddenLineColour()
        {
            return m_HiddenLineColour;
        }

        public void SetHiddenLineColour(System.Drawing.Color value)
        {
            m_HiddenLineColour = value;
        }

        /// <summary>
        /// Get/SetInvisibleLineColour(): Colour of lines from 'shadedandhidden'
        /// </summary>
        public System.Drawing.Color GetInvisibleLineColour()
        {
            return m_InvisibleLineColour;
        }

        public void SetInvisibleLineColour(System.Drawing.Color value)
        {
            m_InvisibleLineColour = value;
        }

        /// <summary>
        /// Get/SetSelectedEntityColour(): Colour of selected entities
        /// </summary>
        public System.Drawing.Color GetSelectedEntityColour()
        {
            return m_SelectedEntityColour;
        }

        public void SetSelectedEntityColour(System.Drawing.Color value)
        {
            m_SelectedEntityColour = value;
        }

        /// <summary>
        /// Get/SetHighlightedEntityColour(): Colour of highlighted entities
        /// </summary>
        public System.Drawing.Color GetHighlightedEntityColour()
        {
            return m_HighlightedEntityColour;
        }

        public void SetHighlightedEntityColour(System.Drawing.Color value)
        {
            m_HighlightedEntityColour = value;
        }

        /// <summary>
        /// GetDynamicLabelText(): get the dynamic text identifier.
        /// </summary>
        public string GetDynamicLabelText()
        {
            return m_DynamicLabelText;
        }

        /// <summary>
        /// SetDynamicLabelText(): set the dynamic text identifier.
        /// </summary>
        public void SetDynamicLabelText(string value)
        {
            m_DynamicLabelText = value;
        }

        /// <summary>
        /// GetFacetRenderStyle(): See SetFacetRenderStyle
        /// </summary>
        public FacetStyle GetFacetRenderStyle()
        {
            return m_FacetRenderStyle;
        }

        /// <summary>
        /// SetFacetRenderStyle(): Set the rendering style for faceted objects
        /// </summary>
        public void SetFacetRenderStyle(FacetStyle value)
        {
            // Only WireframeFacets changes the build, and the new style takes effect at the next
            // mesh rebuild.
            m_FacetRenderStyle = value;
        }

        /// <summary>
        /// GetIsHighlighting(): Highlighting is not supported, always returns false.
        /// </summary>
        public bool GetIsHighlighting()
        {
            return false;
        }

        /// <summary>
        /// SetIsHighlighting(): Highlighting is not supported, the value is ignored.
        /// </summary>
        public void SetIsHighlighting(bool value)
        {
        }

        /// <summary>
        /// GetRenderEnabled(): See SetRenderEnabled()
        /// </summary>
        public bool GetRenderEnabled()
        {
            return m_RenderEnabled;
        }

        /// <summary>
        /// SetRenderEnabled(): Set the enable bit for rendering the scene or not.
        /// </summary>
        public void SetRenderEnabled(bool value)
        {
            // When false, the next paint shows an empty scene.
            m_RenderEnabled = value;
        }

        /// <summary>
        /// GetSettingViewMatrixExplicitly(): Returns whether the view Matrix is being set explicitly
        /// </summary>
        public bool GetSettingViewMatrixExplicitly()
        {
            return m_SettingViewMatrixExplicitly;
        }

        /// <summary>
        /// SetSettingViewMatrixExplicitly(): Sets whether the view Matrix is being set explicitly
        /// </summary>
        public void SetSettingViewMatrixExplicitly(bool value)
        {
            // Turning explicit mode off after the first render moves both centres back to the
            // model box centre, folding in the camera's offset, and cancels any matrix still
            // waiting for OnPaint.
            m_SettingViewMatrixExplicitly = value;
            if (m_SettingViewMatrixExplicitly == false)
            {
                if (m_IsFirstRender != true)
                {
                    this.ResetRotationCentreAndViewCentre();
                }

                m_NeedToSetNewMatrixExplicitly = false;
            }
        }

        /// <summary>
        /// GetShowRotationCentreIndicator(): See SetShowRotationCentreIndicator
        /// </summary>
        public bool GetShowRotationCentreIndicator()
        {
            return m_ShowRotationCentreIndicator;
        }

        /// <summary>
        /// SetShowRotationCentreIndicator(): Display the centre of rotation
        /// </summary>
        public void SetShowRotationCentreIndicator(bool value)
        {
            m_ShowRotationCentreIndicator = value;
        }

        /// <summary>
        /// SetIsFirstRender(): Sets the m_IsFirstRender flag.
        /// </summary>
        public void SetIsFirstRender(bool value)
        {
            // Setting true makes the next enabled paint refit the model and reload the initial
            // view matrix.
            m_IsFirstRender = value;
        }

        /// <summary>
        /// GetLatestTranslationForPartInObjectCoords(): See SetLatestTranslationForPartInObjectCoords
        /// </summary>
        public Vector GetLatestTranslationForPartInObjectCoords()
        {
            return m_LatestTranslationForPartInObjectCoords;
        }

        /// <summary>
        /// SetLatestTranslationForPartInObjectCoords(): sets the latest amount that the model has been transformed
        /// by at the current view matrix
        /// </summary>
        public void SetLatestTranslationForPartInObjectCoords(Vector value)
        {
            // Replaces the stored vector; the next TransformPart press zeroes its elements.
            m_LatestTranslationForPartInObjectCoords = value;
        }

        /// <summary>
        /// Get/SetLineWidth(): Indicate the width of the lines drawn.
        /// </summary>
        public float GetLineWidth()
        {
            return (float)m_LineWidth;
        }

        public void SetLineWidth(float value)
        {
            // Truncated to whole pixels: 1.9 becomes 1 and 0.5 becomes 0.
            m_LineWidth = (int)value;
        }

        /// <summary>
        /// SetModelItemIdentifier(): Change the model Identification string used to draw a particular model
        /// </summary>
        public void SetModelItemIdentifier(string value)
        {
            // The next paint reads from this buffer. Meshes rebuild only if the flag is set or the
            // new buffer's times are later than the stored ones.
            m_ModelItemIdentifier = value;
        }

        /// <summary>
        /// GetModelItemIdentifier(): Get the model Identification string that is used to draw a particular model
        /// </summary>
        public string GetModelItemIdentifier()
        {
            return m_ModelItemIdentifier;
        }

        /// <summary>
        /// SetMouseAction(): Sets the mouseaction (pan, rotate, zoom, etc.)
        /// </summary>
        public void SetMouseAction(MouseAction value)
        {
            // Applies from the next mouse event.
            m_MouseAction = value;
        }
        /// <summary>
        /// Get/SetOnlyShowToleranceBubblesWhenSelected(): Sets whether ONLY the geometry that has
        /// been selected has the tolerance cylinders and spheres drawn for edges and vertices respectively.
        /// </summary>
        public bool GetOnlyShowToleranceBubblesWhenSelected()
        {
            return m_OnlyShowToleranceBubblesWhenSelected;
        }

        public void SetOnlyShowToleranceBubblesWhenSelected(bool value)
        {
            m_OnlyShowToleranceBubblesWhenSelected = value;
        }

        /// <summary>
        /// GetRotateAboutPickedPoint(): Whether the model rotates about a picked point
        /// </summary>
        public bool GetRotateAboutPickedPoint()
        {
            return m_RotateAboutPickedPoint;
        }
                
        /// <summary>
        /// GetRotateAboutViewCentre(): Whether the model rotates about the view centre
        /// </summary>
        public bool GetRotateAboutViewCentre()
        {
            return m_RotateAboutViewCentre;
        }

        /// <summary>
        /// SetRotateAboutViewCentre(): Rotates the model in the window about the view centre
        /// </summary>
        public void SetRotateAboutViewCentre(bool value)
        {
            // Changing from Rotate about View centre to Rotate about origin
            if (m_RotateAboutViewCentre && !value)
            {
                // Returning the model BackTo the origin
                this.SetRotationCentre(m_ModelBox.Location);
            }
            else if (!m_RotateAboutViewCentre && value)
            {
                // The model point at the middle of the view becomes the new rotation centre.
                PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Vertex bottomleft = new Vertex();
                bottomleft.X = 0;
                bottomleft.Y = 0;
                bottomleft.Z = 0;
                bottomleft = GetObjectSpacePointFromProjectedPoint(bottomleft);
                this.SetRotationCentre(bottomleft);
            }
            
            // SetRotationCentre sets the picked-point flag, so it is cleared after either
            // transition.
            m_RotateAboutViewCentre = value;
            m_RotateAboutPickedPoint = false;
        }

        /// <summary>
        /// Get/SetRotationSpeed()
        /// </summary>
        public float GetRotationSpeed()
        {
            return (float)m_RotationSpeed;
        }

        public void SetRotationSpeed(float value)
        {
            // Stored as a double.
            m_RotationSpeed = value;
        }

        /// <summary>
        /// Get/SetSilhouetteLineColour(): Colour of silhouette lines
        /// </summary>
        public System.Drawing.Color GetSilhouetteLineColour()
        {
            return m_SilhouetteLineColour;
        }

        public void SetSilhouetteLineColour(System.Drawing.Color value)
        {
            m_SilhouetteLineColour = value;
        }

        /// <summary>
        /// GetSphereSize(): Gets the bounding sphere size of the 3D model in model units.
        /// </summary>
        public float GetSphereSize()
        {
            return m_SphereSize;
        }

        /// <summary>
        /// GetTransformingPart(): See SetTransformingPart
        /// </summary>
        public bool GetTransformingPart()
        {
            return m_TransformingPart;
        }

        /// <summary>
        /// SetTransformingPart(): Sets whether a part is being moved with the mouse.
        /// </summary>
        public void SetTransformingPart(bool value)
        {
            m_TransformingPart = value;
        }

        /// <summary>
        /// Get/SetToleranceBubblesEnabled(): sets the visibility of colourful tolerance bubbles that represent
        ///                                   visualisation points
        /// </summary>
        public bool GetToleranceBubblesEnabled()
        {
            return m_ToleranceBubblesEnabled;
        }

        public void SetToleranceBubblesEnabled(bool value)
        {
            m_ToleranceBubblesEnabled = value;
        }

        /// <summary>
        /// GetToleranceBubbleAlphaTransparancy(): See SetToleranceBubbleAlphaTransparancy
        /// </summary>
        public float GetToleranceBubbleAlphaTransparancy()
        {
            return m_ToleranceBubbleAlphaTransparancy;
        }

        /// <summary>
        /// SetToleranceBubbleAlphaTransparancy(): sets the transparency of tolerance spheres and cylinders representing
        ///                                   visualisation points and edges respectively
        /// </summary>
        public void SetToleranceBubbleAlphaTransparancy(float value)
        {
            m_ToleranceBubbleAlphaTransparancy = value;
        }

        /// <summary>
        /// GetToleranceBubbleColour()
        /// </summary>                            
        public System.Drawing.Color GetToleranceBubbleColour()
        {
            return m_ToleranceBubbleColour;
        }

        /// <summary>
        /// SetToleranceBubbleColour()
        /// </summary>                             
        public void SetToleranceBubbleColour(System.Drawing.Color value)
        {
            m_ToleranceBubbleColour = value;
        }

        /// <summary>
        /// GetViewAreaWidthInModelUnits(): Returns the width of the viewing rectangle in model units
        /// </summary>
        public double GetViewAreaWidthInModelUnits()
        {
            return m_ViewAreaWidthInModelUnits;
        }

        /// <summary>
        /// GetViewCentre(): Returns the nominal view centre
        /// </summary>
        public PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Vector GetViewCentre()
        {
            return new PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Vector(m_NominalViewCentre);
        }

        /// <summary>
        /// Get/SetUseDifferentHiddenLineColour(): Whether the hidden lines from 'shadedandhidden' editing
        ///                                        use a different colour than the imported entities.
        /// </summary>
        public bool GetUseDifferentHiddenLineColour()
        {
            return m_UseDifferentHiddenLineColour;
        }

        public void SetUseDifferentHiddenLineColour(bool value)
        {
            m_UseDifferentHiddenLineColour = value;
        }

        /// <summary>
        /// Get/SetUseDifferentInvisibleLineColour(): Whether the invisible lines from 'shadedandhidden' editing
        ///                                           use a different colour than the imported entities.
        /// </summary>
        public bool GetUseDifferentInvisibleLineColour()
        {
            return m_UseDifferentInvisibleLineColour;
        }

        public void SetUseDifferentInvisibleLineColour(bool value)
        {
            m_UseDifferentInvisibleLineColour = value;
        }

        /// <summary>
        /// Get/SetVisibleLineColour(): Colour of visible lines
        /// </summary>
        public System.Drawing.Color GetVisibleLineColour()
        {
            return m_VisibleLineColour;
        }
        public void SetVisibleLineColour(System.Drawing.Color value)
        {
            m_VisibleLineColour = value;
        }

        /// <summary>
        /// Get/SetUseDifferentSilhouetteLineColour(): Whether the silhouette lines from 'shadedandhidden' editing
        ///                                        use a different colour than the imported entities.
        /// </summary>
        public bool GetUseDifferentSilhouetteLineColour()
        {
            return m_UseDifferentSilhouetteLineColour;
        }

        public void SetUseDifferentSilhouetteLineColour(bool value)
        {
            m_UseDifferentSilhouetteLineColour = value;
        }

        /// <summary>
        /// SetSize(): Set the size of the control.
        /// </summary>
        public void SetSize(int newWidth, int newHeight)
        {
            myHeight = newHeight;
            myWidth = newWidth;
            // Rebuild, because the aspect ratio and the pixel size behind the line thickness have
            // changed; the paint follows immediately.
            m_MustReconstructWPFGeom = true;
            // Model-space axes depend on the size, so they are cleared.
            m_AxesGeomModelList.Clear();
            OnPaint();
        }

        /// <summary>
        /// Get/SetZoomSpeed(): Zoom speed when zooming with the mouse
        /// </summary>
        public float GetZoomSpeed()
        {
            return m_ZoomSpeed;
        }

        public void SetZoomSpeed(float value)
        {
            m_ZoomSpeed = value;
        }

        /// <summary>
        /// Get/SetZoomToVertexFactor(): Zoom speed factor for double clicking on a vertex
        /// </summary>
        public float GetZoomToVertexFactor()
        {
            return m_ZoomToVertexFactor;
        }

        public void SetZoomToVertexFactor(float value)
        {
            m_ZoomToVertexFactor = value;
        }

        private void SetSizeViaEvent(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // Sizes are truncated to whole pixels before SetSize.
            SetSize((int)e.NewSize.Width, (int)e.NewSize.Height);
        }

        /// <summary>
        /// SetWPFModelBox(): Updates the m_ModelBox member variable to be the same as the bounding box data
        /// in the WPF control, so that it is consistent with the visualisation model box.
        /// </summary>
        public void SetWPFModelBox(Box value)
        {
            // Used by the next fit, clipping update or rotation-centre reset; there is no repaint.
            m_ModelBox = value;
        }

        /// <summary>
        /// GetViewVolumeBox(): Returns the current view volume box
        /// </summary>
        public Box GetViewVolumeBox()
        {
            return m_ViewVolumeBox;            
        }

        /// <summary>
        /// SetViewVolumeBox(): Set the calculated view volume box from the interop library to ensure consistency
        ///  between the two control contexts: WPF and Interop(PerformanceXT).
        /// </summary>
        public void SetViewVolumeBox(Box value)
        {
            m_ViewVolumeBox = value;
            // Inverse of OnPaint's view box: half the width divided by the horizontal aspect
            // factor. A width of 34.67 on a 1000×750 control gives sphere size 13, and the next
            // enabled paint rebuilds the box from that size.
            double aspectRatioXToYUnit = (double)myWidth / (double)Math.Min((double)myWidth, (double)myHeight);
            m_SphereSize = (float)m_ViewVolumeBox.Width / 2;
            m_SphereSize = (float)m_SphereSize / (float)aspectRatioXToYUnit;
            CheckAndCorrectSphereSize();
            UpdateClippingPlanes();
        }
        #endregion

        #region Other WPFDisplayControl Functions
        /// <summary>
        /// Rendering styles for faceted objects
        /// </summary>
        public enum FacetStyle
        {
            ShadedFacets,            // solid coloured facets
            ShadedAndWireframeFacets, // shaded and wireframe overlay
            ShadedAndPointFacets,


            FlatFacets,
            FlatAndWireframeFacets, // flat and wireframe overlay
            FlatAndPointFacets,

            /// <summary>
            /// The only style value the build code tests: shaded facets are skipped and the overlay
            /// wires are drawn in the body colour.
            /// </summary>
            WireframeFacets,

            PointFacets
        }

        /// <summary>
        /// The part of a tolerance sphere to facet
        /// </summary>
        private enum SphereType
        {
            /// <summary>
            /// Whole sphere, from pole to pole.
            /// </summary>
            Full,
            /// <summary>
            /// Half on the side opposite the direction, used at a polyline's first vertex.
            /// </summary>
            Start,
            /// <summary>
            /// Half on the direction side, used at a polyline's last vertex.
            /// </summary>
            End
        }

        /// <summary>
        /// Event handler for display control events
        /// </summary>
        public delegate void WPFDisplayControlEventHandler(object sender, EventArgs args);
        #endregion        
        #endregion
    }
}

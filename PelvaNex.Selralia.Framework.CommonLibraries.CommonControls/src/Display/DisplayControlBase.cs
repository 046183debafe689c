/*
 * Defines the abstract contract for a rendering display control: a WinForms Control whose derived
 * classes must implement drawing, bitmap capture, view matrix and direction handling, and
 * conversions between screen, projected and object-space points. Derived classes must also
 * implement context setup and the RenderScene event. Display settings are Get and Set method pairs
 * rather than properties, so each derived control decides how a change takes effect. The base
 * holds no state of its own; its constructor and OnPaint only defer to Control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display
{
    public abstract class DisplayControlBase: System.Windows.Forms.Control
    {
        /// <summary>
        /// Every member from here down is abstract, so a concrete display control must override all
        /// of them before it can be instantiated.
        /// </summary>
        public abstract void Draw();
        public abstract Bitmap GetBitmapFromDisplayControl();
        public abstract String GetMIF();
        /// <summary>
        /// These two map back into object space, one from a projected vertex and one from a pair of
        /// OpenGL screen coordinates given as doubles; UnProjectPoint below takes integer x, y and
        /// z instead.
        /// </summary>
        public abstract Vertex GetObjectSpacePointFromProjectedPoint(Vertex inputVertex);
        public abstract Vertex GetObjectSpacePositionFromOpenGLScreenCoords(double inputOpenGLScreenX, double inputOpenGLScreenY);
        public abstract Vector GetViewDirection();
        public abstract Matrix GetViewMatrix();
        /// <summary>
        /// Context creation and making a context current are separate abstract calls, and this base
        /// class enforces no order between them or with Draw.
        /// </summary>
        public abstract void InitialiseContexts();
        public abstract void MakeCurrentContext();
        public abstract void SetViewDirection(Vector viewDirection);
        public abstract void SetViewMatrix(Matrix viewMatrix);
        public abstract Vertex UnProjectPoint(Int32 x, Int32 y, Int32 z);
        public abstract void FitToWindow();
        public abstract void ResetRotationCentre();
        public abstract void SetRotationCentre(Vertex inputVertex);
        public abstract void ZoomToBox(Box inputBox);
        public abstract void MakeMIF();
        /// <summary>
        /// Because the event is abstract, each derived class must override it and supply its own
        /// storage or add and remove accessors for RenderScene subscribers.
        /// </summary>
        public abstract event EventHandler RenderScene;
        /// <summary>
        /// The buffer bit depths are all carried as byte values: accumulator here, and colour,
        /// depth and stencil further down.
        /// </summary>
        public abstract byte GetAccumulatorBits();
        public abstract void SetAccumulatorBits(byte value);
        public abstract bool GetAutoFinish();
        public abstract void SetAutoFinish(bool value);
        public abstract bool GetAutoMakeCurrent();
        public abstract void SetAutoMakeCurrent(bool value);
        public abstract bool GetAutoSwapBuffers();
        public abstract void SetAutoSwapBuffers(bool value);
        public abstract bool GetAxesEnabled();
        public abstract void SetAxesEnabled(bool value);
        public abstract bool GetAntiAliasingEnabled();
        public abstract void SetAntiAliasingEnabled(bool value);
        public abstract Color GetBackgroundColour();
        public abstract void SetBackgroundColour(Color value);
        public abstract Color GetBodyColour();
        public abstract void SetBodyColour(Color value);
        public abstract byte GetColourBits();
        public abstract void SetColourBits(byte value);
        /// <summary>
        /// Read-only: unlike most settings it has no Set counterpart, and the same holds for
        /// GetSphereSize, GetViewAreaWidthInModelUnits and GetViewCentre.
        /// </summary>
        public abstract bool GetContextsReady();
        public abstract byte GetDepthBits();
        public abstract void SetDepthBits(byte value);
        public abstract bool GetDisableMouseEvents();
        public abstract void SetDisableMouseEvents(bool value);
        public abstract MouseAction GetDisplayMouseAction();
        public abstract void SetDisplayMouseAction(MouseAction value);
        public abstract Color GetFacetColour();
        public abstract void SetFacetColour(Color value);
        public abstract FacetStyle GetFacetRenderStyle();
        public abstract void SetFacetRenderStyle(FacetStyle value);
        public abstract Color GetGeometryLineColour();
        public abstract void SetGeometryLineColour(Color value);
        public abstract Color GetCurveGeometryLineColour();
        public abstract void SetCurveGeometryLineColour(Color value);
        public abstract Color GetSurfaceGeometryLineColour();
        public abstract void SetSurfaceGeometryLineColour(Color value);
        public abstract Color GetHiddenLineColour();
        public abstract void SetHiddenLineColour(Color value);
        public abstract Color GetInvisibleLineColour();
        public abstract void SetInvisibleLineColour(Color value);
        public abstract Vector GetLatestTranslationForPartInObjectCoords();
        public abstract void SetLatestTranslationForPartInObjectCoords(Vector value);
        public abstract float GetLineWidth();
        public abstract void SetLineWidth(float value);
        public abstract Box GetModelBox();
        public abstract void SetModelBox(Box value);
        public abstract String GetModelItemIdentifier();
        public abstract void SetModelItemIdentifier(String value);
        /// <summary>
        /// An int sample count with no range imposed at this level; any limit comes from the
        /// implementing control.
        /// </summary>
        public abstract int GetNumberOfAntiAliasJitterSamples();
        public abstract void SetNumberOfAntiAliasJitterSamples(int value);
        public abstract bool GetOnlyShowToleranceBubblesWhenSelected();
        public abstract void SetOnlyShowToleranceBubblesWhenSelected(bool value);
        public abstract bool GetRenderEnabled();
        public abstract void SetRenderEnabled(bool value);
        public abstract bool GetRotateAboutPickedPoint();
        public abstract void SetRotateAboutPickedPoint(bool value);
        public abstract bool GetRotateAboutViewCentre();
        public abstract void SetRotateAboutViewCentre(bool value);
        public abstract float GetRotationSpeed();
        public abstract void SetRotationSpeed(float value);
        public abstract Color GetSecondaryBackgroundColour();
        public abstract void SetSecondaryBackgroundColour(Color value);
        public abstract Color GetSelectedEntityColour();
        public abstract void SetSelectedEntityColour(Color value);
        public abstract Color GetHighlightedEntityColour();
        public abstract void SetHighlightedEntityColour(Color value);
        public abstract String GetDynamicLabelText();
        public abstract void SetDynamicLabelText(string value);
        public abstract bool GetIsHighlighting();
        public abstract void SetIsHighlighting(bool value);
        public abstract bool GetSettingViewMatrixExplicitly();
        public abstract void SetSettingViewMatrixExplicitly(bool value);
        public abstract bool GetShowRotationCentreIndicator();
        public abstract void SetShowRotationCentreIndicator(bool value);
        public abstract Color GetSilhouetteLineColour();
        public abstract void SetSilhouetteLineColour(Color value);
        /// <summary>
        /// Only a getter is declared, so the sphere size cannot be changed through this base type.
        /// </summary>
        public abstract float GetSphereSize();
        public abstract byte GetStencilBits();
        public abstract void SetStencilBits(byte value);
        public abstract float GetToleranceBubbleAlphaTransparancy();
        public abstract void SetToleranceBubbleAlphaTransparancy(float value);
        public abstract Color GetToleranceBubbleColour();
        public abstract void SetToleranceBubbleColour(Color value);
        public abstract bool GetToleranceBubblesEnabled();
        public abstract void SetToleranceBubblesEnabled(bool value);
        public abstract bool GetTransformingPart();
        public abstract void SetTransformingPart(bool value);
        public abstract bool GetUseDifferentHiddenLineColour();
        public abstract void SetUseDifferentHiddenLineColour(bool value);
        public abstract bool GetUseDifferentInvisibleLineColour();
        public abstract void SetUseDifferentInvisibleLineColour(bool value);
        public abstract bool GetUseDifferentSilhouetteLineColour();
        public abstract void SetUseDifferentSilhouetteLineColour(bool value);
        public abstract bool GetUseDisplayLists();
        public abstract void SetUseDisplayLists(bool value);
        public abstract bool GetUseGradientBackground();
        public abstract void SetUseGradientBackground(bool value);
        /// <summary>
        /// The view width in model units and the view centre are both exposed read-only, and the
        /// centre comes back as a Vector rather than a Vertex.
        /// </summary>
        public abstract double GetViewAreaWidthInModelUnits();
        public abstract Vector GetViewCentre();
        public abstract Box GetViewVolumeBox();
        public abstract void SetViewVolumeBox(Box value);
        public abstract Color GetVisibleLineColour();
        public abstract void SetVisibleLineColour(Color value);
        public abstract float GetZoomSpeed();
        public abstract void SetZoomSpeed(float value);
        public abstract float GetZoomToVertexFactor();
        /// <summary>
        /// Overrides match on signature only, so an implementation need not keep the parameter name
        /// f used here.
        /// </summary>
        public abstract void SetZoomToVertexFactor(float f);

        /// <summary>
        /// \brief Default Constructor
        /// </summary>
        public DisplayControlBase()
            : base()
        {
        }

        /// <summary>
        /// Overriddable OnPaint message method
        /// </summary>
        /// <param name="pe">Paint Event for this OnPaint method</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Only forwards to Control.OnPaint, which raises the Paint event; because this is an
            // unsealed override, derived controls can override it again to draw.
            base.OnPaint(pe);
        }
    }
}

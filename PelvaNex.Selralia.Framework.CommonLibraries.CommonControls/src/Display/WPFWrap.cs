using System;
using System.Windows.Forms.Integration;
using System.Drawing;
using System.Data;
using PelvaNex.Selralia.Framework.Plugins ;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Properties;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.Exceptions;
using PelvaNex.Selralia.Framework.WPF;
using System.Windows;
using System.Windows.Forms;
using Vector = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Vector;

namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display    
{
    /// <summary>
    /// A Display Control that is a wrapper for the WPF Display Control.
    /// </summary>
    public class WPFWrap : DisplayControlBase
    {
      
        /// <summary>
        /// Created only by Wrapper_Load, so every member that forwards to it throws a
        /// NullReferenceException if called before Wrapper_Load has run.
        /// </summary>
        private WPFDisplayControl m_WPFControl;
        /// <summary>
        /// Single outlet for mouse and key input, raised with this wrapper as sender and the event
        /// type set by the handler that caught the input. Each raise checks for null first, so it
        /// is a no-op when nothing is registered.
        /// </summary>
        public event EventHandler<GLControlEvents> m_GLControlEvents;
        private System.Windows.Forms.Integration.ElementHost host;


        /// <summary>
        /// Adds a listener to m_GLControlEvents. Registering the same handler twice makes it run
        /// twice per input event.
        /// </summary>
        public void WPFWrapperRegisterEventHandler(EventHandler<GLControlEvents> handlerFunction)
        {
            this.m_GLControlEvents += handlerFunction;
        }

        //declare a new event
        public override event EventHandler RenderScene;
        /// <summary>
        /// The unit box from (0,0,0) to (1,1,1) serves as the "no model yet" marker that
        /// SetModelBox compares against.
        /// </summary>
        private Box m_ModelBox = new Box(0, 0, 0, 1, 1, 1);

        /// <summary>
        /// Initialises a new instance of the <see cref="WPFWrap"/> class.
        /// </summary>
        public WPFWrap()
        {          
           
        }

        public override void InitialiseContexts()
        {

        }

        //Create the holder control thus bindng the WPF code with a WindowsForms control
        public void Wrapper_Load()
        {
            // The ElementHost is the bridge that lets the WPF element live inside this Windows
            // Forms control. Docking it to fill keeps the WPF view matched to the control's size.
            host = new ElementHost();
            host.Dock = DockStyle.Fill;
            Controls.Add(host);

            // InitializeComponent is called before the control is assigned as the host's child, so
            // its content exists before it enters the visual tree.
            m_WPFControl = new WPFDisplayControl();
            this.m_WPFControl.InitializeComponent();
            host.Child = m_WPFControl;

            // Input handlers are attached in the Loaded handler rather than here, so they only
            // exist once the WPF control has loaded.
            this.m_WPFControl.Loaded += new RoutedEventHandler(this.m_WPFControl_Loaded);
        }

        //WPF events do not work in the WPF Control so we trap them here
        void m_WPFControl_Loaded(object sender, EventArgs e)
        {
            // Handlers are added on every Loaded event. If the element is unloaded and loaded
            // again, each input is raised once more per reload.
            this.m_WPFControl.MouseMove += new System.Windows.Input.MouseEventHandler(this.Wrapper_MouseMove);         
            this.m_WPFControl.KeyDown += new System.Windows.Input.KeyEventHandler(this.Wrapper_KeyDown);

            this.m_WPFControl.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.Wrapper_MouseDoubleClick);
            // Both the tunnelling preview and the bubbling double click route to the same handler,
            // which ignores the preview so one double click reaches listeners once. OnMouseDoubleClick
            // below adds the Windows Forms path as well.
            this.m_WPFControl.PreviewMouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.Wrapper_MouseDoubleClick);

            this.m_WPFControl.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Wrapper_MouseLeave);
            this.m_WPFControl.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.Wrapper_MouseDown);
            this.m_WPFControl.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Wrapper_MouseUp);
            // Every invalidation of the wrapper calls Draw, which repaints the WPF control
            // directly.
            this.Invalidated += new InvalidateEventHandler(WrapperInvalidate);

            // Without AllowDrop the WPF control raises no Drop event, so dropped files would never
            // reach the plug-ins.
            m_WPFControl.AllowDrop = true;
            m_WPFControl.Drop += new System.Windows.DragEventHandler(Wrapper_Drop);
        }

        private void Wrapper_Drop(object sender, System.Windows.DragEventArgs e)
        {
            try
            {               
                // If the drop carries no file list, GetData returns null and reading Length
                // throws. The catch below then reports the error and no file is opened.
                String[] FileDropList = (String[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
                for (int i = 0; i < FileDropList.Length; i++)
                {
                    // Each dropped file is sent on its own as an "OpenFile" plug-in event, so one
                    // file that fails does not stop the rest.
                    PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("OpenFile", new PluginEventArgument(FileDropList[i], typeof(String))));
                    bool result = false;
                    for (int ii = 0; ii < results.Length; ii++)
                    {
                        // A file counts as opened when any plug-in returns a bool true. Results of
                        // other types, and false results, are ignored.
                        if (results[ii].ResultType == typeof(bool) && (bool)results[ii].Result == true)
                        {
                            result = true;
                        }
                    }

                    // The error dialog is shown once for each file no plug-in accepted, including
                    // when no plug-in answered at all. Two such files give two dialogs.
                    if (result == false)
                    {
                        ExceptionDialog dialog = new ExceptionDialog("Could not open file", "Could not open file");
                        dialog.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops the remaining files, but the exception goes to the framework's
                // handler instead of escaping the WPF drop handler.
                ExceptionManager.RaiseAndRecover(ex);
            }
        }

        /// <summary>
        /// Called when the control is invalidated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e"><see cref="InvalidateEventArgs"/> instance containing
        /// the event data.</param>
        public void WrapperInvalidate(object sender, InvalidateEventArgs e)
        {
            Draw();
        }

        private void Wrapper_MouseMove(object sender, System.EventArgs args)
        {
            if (this.m_GLControlEvents != null)
            {
                this.m_GLControlEvents(this, new GLControlEvents(this, args, GLControlEventType.GLMouseMove));
            }
        }

        private void Wrapper_MouseUp(object sender, System.EventArgs args)
        {
            if (this.m_GLControlEvents != null)
            {
                this.m_GLControlEvents(this, new GLControlEvents(this, args, GLControlEventType.GLMouseUp));
            }
        }

        private void Wrapper_MouseDown(object sender, System.EventArgs args)
        {
            if (this.m_GLControlEvents != null)
            {
                this.m_GLControlEvents(this, new GLControlEvents(this, args, GLControlEventType.GLMouseDown));
            }
        }

       
        /// <summary>
        /// Called when the control is double clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args"><see cref="EventArgs"/> instance
        /// containing the event data.</param>
        private void Wrapper_MouseDoubleClick(object sender, EventArgs args)
        {
                System.Windows.RoutedEventArgs routedArgs = args as System.Windows.RoutedEventArgs;
                if (routedArgs != null && routedArgs.RoutedEvent == System.Windows.Controls.Control.PreviewMouseDoubleClickEvent)
                {
                    return;
                }
            
                if (this.m_GLControlEvents != null)
                {
                    this.m_GLControlEvents(this, new GLControlEvents(this, args, GLControlEventType.GLMouseDoubleClick));
                }
            
        }

        /// <summary>
        /// Catches double clicks that arrive through Windows Forms, not through WPF, and raises the
        /// same GLMouseDoubleClick event type with the Windows Forms MouseEventArgs.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (this.m_GLControlEvents != null)
            {
                this.m_GLControlEvents(this, new GLControlEvents(this, e, GLControlEventType.GLMouseDoubleClick));
            }
        }

        private void Wrapper_MouseLeave(object sender, EventArgs args)
        {
            if (this.m_GLControlEvents != null)
            {
                this.m_GLControlEvents(this, new GLControlEvents(this, args, GLControlEventType.GLMouseLeave));
            }
        }

        private void Wrapper_KeyDown(object sender, EventArgs e)
        {
            if (this.m_GLControlEvents != null)
            {
                this.m_GLControlEvents(this, new GLControlEvents(this, e, GLControlEventType.GLKeyDown));
            }
        }

        /// <summary>
        /// Make the OpenGL context of the GL control "current",
        /// which is required for performing OpenGL calls.
        /// </summary>
        public override void MakeCurrentContext()
        {
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/>
        /// and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged
        /// resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override System.Drawing.Bitmap GetBitmapFromDisplayControl()
        {
            return m_WPFControl.GetBitmapFromDisplayControl();
        }

        public override Vertex GetObjectSpacePositionFromOpenGLScreenCoords(double inputOpenGLScreenX, double inputOpenGLScreenY)
        {
            Vertex returnVertex = new Vertex();

            returnVertex = m_WPFControl.GetObjectSpacePositionFromOpenGLScreenCoords(inputOpenGLScreenX, inputOpenGLScreenY);
            return returnVertex;
        }

        public override Vector GetViewDirection()
        {
            return m_WPFControl.GetViewDirection();
        }

        public override Matrix GetViewMatrix()
        {
            double[] m = new double[16];
            // Receives the last applied view matrix as 16 values, filled by the WPF control.
            m_WPFControl.GetLatestAppliedViewMatrixArray(out m);

            double[,] tempDoubleTwoDMatrix = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Row-major unpacking: element [i,j] is m[i*4+j]. For example, [1,2] comes
                    // from m[6] and [3,0] from m[12].
                    tempDoubleTwoDMatrix[i, j] = m[i * 4 + j];
                }
            }

            return new Matrix(tempDoubleTwoDMatrix);
        }

        public override void SetViewDirection(Vector viewDirection)
        {
            m_WPFControl.SetViewDirection(viewDirection);
        }


        public override void Draw()
        {
            this.m_WPFControl.OnPaint();     
        }

        
        public override Vertex GetObjectSpacePointFromProjectedPoint(Vertex inputVertex)
        {
            return m_WPFControl.GetObjectSpacePointFromProjectedPoint(inputVertex); 
        }

        public override void FitToWindow()
        {
            this.m_WPFControl.FitToWindow();
        }

        public void InvalidateWPFControl()
        {
            // Invalidate triggers WrapperInvalidate, which calls Draw and repaints. The explicit
            // OnPaint after it paints straight away without waiting for the message loop, so one
            // call can paint twice.
            Invalidate();
            this.m_WPFControl.OnPaint();
        }

        public override void SetViewMatrix(Matrix viewMatrix)
        {
            m_WPFControl.SetViewMatrix(viewMatrix);
        }

        //Dummy function
        public override Vertex UnProjectPoint(int x, int y, int z)
        {
            try
            {
                double dx1 = 0;
                double dy1 = 0;
                double dz1 = 0;

                Vertex returnVertex = new Vertex(new int[0], dx1, dy1, dz1, null, System.Drawing.Color.Empty);
                return returnVertex;
            }
            catch (Exception ex)
            {
                // Any failure is wrapped in the display exception type with the control's resource
                // messages and the original as inner exception.
                throw new DirectXDisplayException(Resources.ErrorInDirectXCtrl, Resources.ErrorInDirectXCtrlDebug, ex);
            }
        }

        /// <summary>
        /// Zooms to the specified box.
        /// </summary>
        /// <param name="inputBox">The input box.</param>
        public override void ZoomToBox(Box inputBox)
        {
            this.m_WPFControl.ZoomToBox(inputBox);
            // The repaint follows the zoom so the new view shows at once, without waiting for an
            // invalidation.
            this.m_WPFControl.OnPaint();
        }

        /// <summary>
        /// Gets the axes enabled.
        /// </summary>
        /// <returns></returns>
        public override bool GetAxesEnabled()
        {
            return this.m_WPFControl.GetAxesEnabled();
        }

        /// <summary>
        /// Sets the axes enabled.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public override void SetAxesEnabled(bool value)
        {
            this.m_WPFControl.SetAxesEnabled(value);
        }

        /// <summary>
        /// Gets the background colour.
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Color GetBackgroundColour()
        {
            return this.m_WPFControl.GetBackgroundColour();
        }

        /// <summary>
        /// Sets the background colour.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetBackgroundColour(System.Drawing.Color value)
        {
            this.m_WPFControl.SetBackgroundColour(value);
        }

        public override System.Drawing.Color GetBodyColour()
        {
            return this.m_WPFControl.GetBodyColour();
        }

        public override void SetBodyColour(System.Drawing.Color value)
        {
            this.m_WPFControl.SetBodyColour(value);
        }

        /// <summary>
        /// Gets the display mouse action.
        /// </summary>
        /// <returns></returns>
        public override MouseAction GetDisplayMouseAction()
        {
            return m_WPFControl.GetDisplayMouseAction();
        }

        /// <summary>
        /// Sets the display mouse action.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetDisplayMouseAction(MouseAction value)
        {
            m_WPFControl.SetMouseAction(value);
        }

       

        /// <summary>
        /// Gets the facet colour.
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Color GetFacetColour()
        {
            // Facet colour is fixed at white here, and the setter below ignores its value.
            return System.Drawing.Color.White;
        }

        /// <summary>
        /// Sets the facet colour.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetFacetColour(System.Drawing.Color value)
        {
        }

        /// <summary>
        /// Gets the facet render style.
        /// </summary>
        /// <returns></returns>
        public override FacetStyle GetFacetRenderStyle()
        {
            // Only wireframe is kept as it is. Every other WPF style is reported as shaded.
            WPFDisplayControl.FacetStyle wpfFacetStyle = m_WPFControl.GetFacetRenderStyle();
            if (wpfFacetStyle == WPFDisplayControl.FacetStyle.WireframeFacets)
                return FacetStyle.WireframeFacets;
            else
                return FacetStyle.ShadedFacets;
        }

        /// <summary>
        /// Sets the facet render style.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetFacetRenderStyle(FacetStyle value)
        {
            FacetStyle driverFacetStyle = value;

            // Any style other than wireframe, including values with no named member, is sent to
            // the WPF control as shaded.
            switch (driverFacetStyle)
            {
                case FacetStyle.WireframeFacets:
                    this.m_WPFControl.SetFacetRenderStyle(WPFDisplayControl.FacetStyle.WireframeFacets);
                    break;
                default:
                    this.m_WPFControl.SetFacetRenderStyle(WPFDisplayControl.FacetStyle.ShadedFacets);
                    break;
            }
        }

        public override System.Drawing.Color GetGeometryLineColour()
        {
            return this.m_WPFControl.GetGeometryLineColour();
        }

        public override void SetGeometryLineColour(System.Drawing.Color value)
        {
            this.m_WPFControl.SetGeometryLineColour(value);
        }

        public override System.Drawing.Color GetCurveGeometryLineColour()
        {
            return m_WPFControl.GetCurveGeometryLineColour();
        }

        public override void SetCurveGeometryLineColour(System.Drawing.Color value)
        {
            // This calls SetGeometryLineColour, not a curve-specific setter, so after it
            // GetCurveGeometryLineColour may not return the value just set.
            m_WPFControl.SetGeometryLineColour(value);
        }

        public override System.Drawing.Color GetSurfaceGeometryLineColour()
        {
            return m_WPFControl.GetSurfaceGeometryLineColour();
        }

        public override void SetSurfaceGeometryLineColour(System.Drawing.Color value)
        {
            m_WPFControl.SetSurfaceGeometryLineColour(value);
        }

        /// <summary>
        /// Gets the hidden line colour.
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Color GetHiddenLineColour()
        {
            return this.m_WPFControl.GetHiddenLineColour();
        }

        /// <summary>
        /// Sets the hidden line colour.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetHiddenLineColour(System.Drawing.Color value)
        {
            this.m_WPFControl.SetHiddenLineColour(value);
        }

        /// <summary>
        /// Gets the invisible line colour.
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Color GetInvisibleLineColour()
        {
            return this.m_WPFControl.GetInvisibleLineColour();
        }

        /// <summary>
        /// Sets the invisible line colour.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetInvisibleLineColour(System.Drawing.Color value)
        {
            this.m_WPFControl.SetInvisibleLineColour(value);
        }

        /// <summary>
        /// Gets the latest translation for part in object coords.
        /// </summary>
        /// <returns></returns>
        public override Vector GetLatestTranslationForPartInObjectCoords()
        {
            return this.m_WPFControl.GetLatestTranslationForPartInObjectCoords();
        }

        /// <summary>
        /// Sets the latest translation for part in object coords.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetLatestTranslationForPartInObjectCoords(Vector value)
        {
            this.m_WPFControl.SetLatestTranslationForPartInObjectCoords(value);
        }

        /// <summary>
        /// Gets the width of the line.
        /// </summary>
        /// <value>The width of the line.</value>
        public override float GetLineWidth()
        {
            return this.m_WPFControl.GetLineWidth();
        }

        /// <summary>
        /// Sets the width of the line.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetLineWidth(float value)
        {
            this.m_WPFControl.SetLineWidth(value);
        }

        /// <summary>
        /// Gets the model box.
        /// </summary>
        /// <returns></returns>
        public override Box GetModelBox()
        {
            // Returns the box held here, not one read from the WPF control.
            return m_ModelBox;
        }

        /// <summary>
        /// Sets the model box.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetModelBox(Box value)
        {
            // The comparison runs against a newly built unit box, so it only matches the marker if
            // Box defines value equality. When the current box is still the marker, this is
            // treated as the first model. The renderer is then told it is on its first render and
            // repaints at once. Later model boxes only update the box and do not paint.
            if (this.m_ModelBox == (new Box(0, 0, 0, 1, 1, 1)))
            {
                m_ModelBox = value;
                m_WPFControl.SetWPFModelBox(value);
                m_WPFControl.SetIsFirstRender(true);
                m_WPFControl.OnPaint();
            }
            else
            {
                m_ModelBox = value;
                m_WPFControl.SetWPFModelBox(value);
                
            }
        }
         
        /// <summary>
        /// Gets the model item identifier.
        /// </summary>
        /// <returns></returns>
        public override string GetModelItemIdentifier()
        {
            return m_WPFControl.GetModelItemIdentifier();
        }

        /// <summary>
        /// Sets the model item identifier.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetModelItemIdentifier(string value)
        {
            m_WPFControl.SetModelItemIdentifier(value);
            // The WPF control is resized to the current display area before it paints, so the new
            // item is laid out for the control's present size.
            m_WPFControl.SetSize(this.DisplayRectangle.Width, this.DisplayRectangle.Height);
            m_WPFControl.OnPaint();
        }

        /// <summary>
        /// Gets the number of anti alias jitter samples.
        /// </summary>
        /// <returns></returns>
        public override int GetNumberOfAntiAliasJitterSamples()
        {
                     
            // This does not seems to be needed by the WPF control so we return a dummy value
            return 1;
            
        }

        /// <summary>
        /// Sets the number of anti alias jitter samples.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetNumberOfAntiAliasJitterSamples(int value)
        {
            // In WPF the number of anti alias jitter samples is not used as it is to control multi-samp base antialiasing whereas we are doing
            // an accumulation of abuffers based approach in which the number of samples is the number of alias buffers accumulated together
        }

        /// <summary>
        /// Gets the only show tolerance bubbles when selected.
        /// </summary>
        /// <returns></returns>
        public override bool GetOnlyShowToleranceBubblesWhenSelected()
        {
            return this.m_WPFControl.GetOnlyShowToleranceBubblesWhenSelected();
        }

        /// <summary>
        /// Sets the only show tolerance bubbles when selected.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public override void SetOnlyShowToleranceBubblesWhenSelected(bool value)
        {
            this.m_WPFControl.SetOnlyShowToleranceBubblesWhenSelected(value);
        }

        /// <summary>
        /// Gets whether we are currently rendering.
        /// </summary>
        /// <value><c>true</c> if [render enabled]; otherwise, <c>false</c>.</value>
        public override bool GetRenderEnabled()
        {
            return this.m_WPFControl.GetRenderEnabled();
        }

        /// <summary>
        /// Sets whether we should render.
        /// </summary>
        /// <param name="value">if set to <c>true</c> we are rendering, otherwise no
        /// rendering is required.</param>
        public override void SetRenderEnabled(bool value)
        {
            this.m_WPFControl.SetRenderEnabled(value);
        }

        /// <summary>
        /// Gets the rotate about picked point.
        /// </summary>
        /// <returns></returns>
        public override bool GetRotateAboutPickedPoint()
        {
            return this.m_WPFControl.GetRotateAboutPickedPoint();
        }

        /// <summary>
        /// Sets the rotate about picked point.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public override void SetRotateAboutPickedPoint(bool value)
        {
        }

        /// <summary>
        /// Gets the rotate about view centre.
        /// </summary>
        /// <returns></returns>
        public override bool GetRotateAboutViewCentre()
        {
            return this.m_WPFControl.GetRotateAboutViewCentre();
        }

        /// <summary>
        /// Sets the rotate about view centre.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public override void SetRotateAboutViewCentre(bool value)
        {
            this.m_WPFControl.SetRotateAboutViewCentre(value);
        }

        /// <summary>
        /// Gets the rotation speed.
        /// </summary>
        /// <returns></returns>
        public override float GetRotationSpeed()
        {
            return m_WPFControl.GetRotationSpeed();
        }

        /// <summary>
        /// Sets the rotation speed.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetRotationSpeed(float value)
        {
            m_WPFControl.SetRotationSpeed(value);
        }

        /// <summary>
        /// Gets the secondary background colour.
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Color GetSecondaryBackgroundColour()
        {
            // A fixed white is returned, and the setter ignores its value.
            return System.Drawing.Color.White;
        }

        /// <summary>
        /// Sets the secondary background colour.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetSecondaryBackgroundColour(System.Drawing.Color value)
        {
        }

        /// <summary>
        /// Gets the selected entity colour.
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Color GetSelectedEntityColour()
        {
            return this.m_WPFControl.GetSelectedEntityColour();
        }

        /// <summary>
        /// Sets the selected entity colour.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetSelectedEntityColour(System.Drawing.Color value)
        {
            this.m_WPFControl.SetSelectedEntityColour(value);
        }

        /// <summary>
        /// Gets the setting view matrix explicitly.
        /// </summary>
        /// <returns></returns>
        public override bool GetSettingViewMatrixExplicitly()
        {
            return m_WPFControl.GetSettingViewMatrixExplicitly();
        }
        
        /// <summary>
        /// Sets the setting view matrix explicitly.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public override void SetSettingViewMatrixExplicitly(bool value)
        {
        }

        /// <summary>
        /// Sets the rotation centre.
        /// </summary>
        /// <param name="inputVertex">The input vertex.</param>
        public override void SetRotationCentre(Vertex inputVertex)
        {
            this.m_WPFControl.SetRotationCentre(inputVertex);
        }

        public override Vector GetViewCentre()
        {
            return m_WPFControl.GetViewCentre();
        }

        /// <summary>
        /// Gets the view volume box.
        /// </summary>
        /// <returns></returns>
        public override Box GetViewVolumeBox()
        {
            return m_WPFControl.GetViewVolumeBox();
        }

        /// <summary>
        /// Sets the view volume box.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetViewVolumeBox(Box value)
        {
            m_WPFControl.SetViewVolumeBox(value);
        }

        /// <summary>
        /// Gets the visible line colour.
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Color GetVisibleLineColour()
        {
            return this.m_WPFControl.GetVisibleLineColour();
        }

        /// <summary>
        /// Sets the visible line colour.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetVisibleLineColour(System.Drawing.Color value)
        {
            this.m_WPFControl.SetVisibleLineColour(value);
        }

        /// <summary>
        /// Gets the zoom speed.
        /// </summary>
        /// <returns></returns>
        public override float GetZoomSpeed()
        {
            return m_WPFControl.GetZoomSpeed();
        }

        /// <summary>
        /// Sets the zoom speed.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetZoomSpeed(float value)
        {
            m_WPFControl.SetZoomSpeed(value);
        }

        /// <summary>
        /// Gets the zoom to vertex factor.
        /// </summary>
        /// <returns></returns>
        public override float GetZoomToVertexFactor()
        {
            return m_WPFControl.GetZoomToVertexFactor();
        }

        /// <summary>
        /// Sets the zoom to vertex factor.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetZoomToVertexFactor(float value)
        {
            m_WPFControl.SetZoomToVertexFactor(value);
        }

        public override bool GetShowRotationCentreIndicator()
        {
            return m_WPFControl.GetShowRotationCentreIndicator();
        }

        public override void SetShowRotationCentreIndicator(bool value)
        {
            m_WPFControl.SetShowRotationCentreIndicator(value);
        }

        public override System.Drawing.Color GetSilhouetteLineColour()
        {
            return this.m_WPFControl.GetSilhouetteLineColour();
        }

        public override void SetSilhouetteLineColour(System.Drawing.Color value)
        {
            this.m_WPFControl.SetSilhouetteLineColour(value);
        }

        /// <summary>
        /// Gets the size of the sphere.
        /// </summary>
        /// <returns></returns>
        public override float GetSphereSize()
        {
            return m_WPFControl.GetSphereSize();
        }

        /// <summary>
        /// Gets the tolerance bubble alpha transparancy.
        /// </summary>
        /// <returns></returns>
        public override float GetToleranceBubbleAlphaTransparancy()
        {
            return this.m_WPFControl.GetToleranceBubbleAlphaTransparancy();
        }

        /// <summary>
        /// Sets the tolerance bubble alpha transparancy.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetToleranceBubbleAlphaTransparancy(float value)
        {
            this.m_WPFControl.SetToleranceBubbleAlphaTransparancy(value);
        }

        /// <summary>
        /// Gets the tolerance bubble colour.
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Color GetToleranceBubbleColour()
        {
            return this.m_WPFControl.GetToleranceBubbleColour();
        }

        /// <summary>
        /// Sets the tolerance bubble colour.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetToleranceBubbleColour(System.Drawing.Color value)
        {
            this.m_WPFControl.SetToleranceBubbleColour(value);
        }

        /// <summary>
        /// Gets the tolerance bubbles enabled.
        /// </summary>
        /// <returns></returns>
        public override bool GetToleranceBubblesEnabled()
        {
            return this.m_WPFControl.GetToleranceBubblesEnabled();
        }

        /// <summary>
        /// Sets the tolerance bubbles enabled.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public override void SetToleranceBubblesEnabled(bool value)
        {
            this.m_WPFControl.SetToleranceBubblesEnabled(value);
        }

        /// <summary>
        /// Gets the transforming part.
        /// </summary>
        /// <returns></returns>
        public override bool GetTransformingPart()
        {
            return this.m_WPFControl.GetTransformingPart();
        }

        /// <summary>
        /// Sets the transforming part.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public override void SetTransformingPart(bool value)
        {
           this.m_WPFControl.SetTransformingPart(value);
        }

        /// <summary>
        /// Gets the use different hidden line colour.
        /// </summary>
        /// <returns></returns>
        public override bool GetUseDifferentHiddenLineColour()
        {
            return this.m_WPFControl.GetUseDifferentHiddenLineColour();
        }

        /// <summary>
        /// Sets the use different hidden line colour.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public override void SetUseDifferentHiddenLineColour(bool value)
        {
            this.m_WPFControl.SetUseDifferentHiddenLineColour(value);
        }

        /// <summary>
        /// Gets the use different invisible line colour.
        /// </summary>
        /// <returns></returns>
        public override bool GetUseDifferentInvisibleLineColour()
        {
            return this.m_WPFControl.GetUseDifferentInvisibleLineColour();
        }

        /// <summary>
        /// Sets the use different invisible line colour.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public override void SetUseDifferentInvisibleLineColour(bool value)
        {
            this.m_WPFControl.SetUseDifferentInvisibleLineColour(value);
        }

        /// <summary>
        /// Gets the use different silhouette line colour.
        /// </summary>
        /// <returns></returns>
        public override bool GetUseDifferentSilhouetteLineColour()
        {
            return this.m_WPFControl.GetUseDifferentSilhouetteLineColour();
        }

        /// <summary>
        /// Sets the use different silhouette line colour.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public override void SetUseDifferentSilhouetteLineColour(bool value)
        {
            this.m_WPFControl.SetUseDifferentSilhouetteLineColour(value);
        }

        /// <summary>
        /// Gets the width of the view area in model units.
        /// </summary>
        /// <returns></returns>
        public override double GetViewAreaWidthInModelUnits()
        {
            return this.m_WPFControl.GetViewAreaWidthInModelUnits();
        }

        /// <summary>
        /// Resets the rotation centre.
        /// </summary>
        public override void ResetRotationCentre()
        {
            this.m_WPFControl.ResetRotationCentre();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Skipped while the WPF control does not exist or rendering is disabled. A size change
            // made at those times is not passed on to the WPF control here.
            if ((this.m_WPFControl != null) && this.m_WPFControl.GetRenderEnabled())
            {
                // Resize the rendering part. to reflect the new draw layout
                this.m_WPFControl.SetSize(ClientRectangle.Width, ClientRectangle.Height);
                // Trigger a fresh paint event
                Invalidate();
            }
        }

        #region unimplemented properties

        /// <summary>
        /// These members return fixed defaults, and their setters discard the value they are given.
        /// Readers therefore always see the same answer, such as 32 colour, depth and accumulator
        /// bits, 0 stencil bits and an empty MIF string.
        /// </summary>
        public override bool GetAntiAliasingEnabled()
        {
            return false;
        }

        public override void SetAntiAliasingEnabled(bool value)
        {
            // The anti-aliasing is done via multi-samp in OpenGL, which is not relevant
            // when using the WPF rendering path. The WPF path supports hardware accetelated queries
            // which describe the ( if any )antialaising techniques are supported.

            // Here we support our own accumulation buffer based antialiasing done within the shaders
        }

        public override void MakeMIF()
        {
            // It is not possible to create a WGL MIF in a WPF aware application
        }

        public override string GetMIF()
        {
            // It is not possible to create a WGL MIF in a WPF aware application
            return "";
        }
         public override byte GetAccumulatorBits()
        {
            return 32;
        }

        public override void SetAccumulatorBits(byte value)
        {

        }

        public override bool GetAutoFinish()
        {
            return true;
        }

        public override void SetAutoFinish(bool value)
        {

        }

        public override bool GetAutoMakeCurrent()
        {
           
            return true;
        }

        public override void SetAutoMakeCurrent(bool value)
        {
            // Not needed in WPF
        }

        public override bool GetAutoSwapBuffers()
        {
            return true;
        }

        public override void SetAutoSwapBuffers(bool value)
        {
            //Not needed in WPF
        }

        public override bool GetContextsReady()
        {
            // Always reports the contexts as ready. This wrapper keeps no separate render context
            // to create, so callers never wait on it.
            return true;
        }

        public override byte GetDepthBits()
        {
            return 32;
        }

        public override void SetDepthBits(byte value)
        {
            // Currently using 32 bit depth, could be smarter about this
        }

        public override byte GetColourBits()
        {
            return 32;
        }

        public override void SetColourBits(byte value)
        {
            // We're currently using 32bit colour, again this could be managed dynamically
        }

        public override bool GetDisableMouseEvents()
        {
            // Mouse events cannot be disabled through this wrapper, and the setter ignores its
            // value.
            return false;
        }

        public override void SetDisableMouseEvents(bool value)
        {
        }

        public override bool GetIsHighlighting()
        {
            return false;
        }

        public override void SetIsHighlighting(bool value)
        {

        }

        public override System.Drawing.Color GetHighlightedEntityColour()
        {
            return System.Drawing.Color.White;
        }

        public override void SetHighlightedEntityColour(System.Drawing.Color value)
        {

        }

        public override string GetDynamicLabelText()
        {
            return "";
        }

        public override void SetDynamicLabelText(string value)
        {


        }

        public override byte GetStencilBits()
        { 
            return 0; 
        }

        public override void SetStencilBits(byte value)
        {

        }
   
        public override bool GetUseDisplayLists()
        {
            return false;
        }

        public override void SetUseDisplayLists(bool value)
        {
            
        }

        public override bool GetUseGradientBackground()
        {
           return false;
        }

        public override void SetUseGradientBackground(bool value)
        {
            
        }

        #endregion unimplemented properties
    }
}

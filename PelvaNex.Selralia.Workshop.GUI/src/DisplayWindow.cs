/*
 * Hosts a 3D view of parts and extra entities in a Windows Forms window, using a WPF-wrapped
 * OpenGL control as the primary display. The constructor creates and loads that wrapper, routes
 * its input events through one dispatcher to the form's own mouse and key handlers, then sizes it,
 * tags it with a per-window ID and attaches any alternative display controls. Redraw is the entry
 * point that respects a do-not-render setting, shows progress on the parent MainGUI's status bar
 * and recovers from failures. RedrawGeometry rebuilds wireframe-style geometry into a
 * double-buffered store keyed by the window ID and rethrows failures wrapped in a
 * DisplayWindowException.
 */
namespace PelvaNex.Selralia.Workshop.GUI {
    public partial class DisplayWindow : System.Windows.Forms.Form {
        private bool m_CopyWhenTransformingPart;
        private PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.DisplayControl m_CurrentAlternativeDisplayControl;
        /// <summary>
        /// Used in place of the computed tolerances in RedrawGeometry only while
        /// m_UseCustomRenderingTolerances is true.
        /// </summary>
        private PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.RenderingTolerances m_CustomRenderingTolerances;
        private bool m_DisableMouseEvents;
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.FacetStyle m_DisplayFacetStyle;
        private bool m_OutputRenderingDebugXML;
        private RotateMethod m_PreviousRotationMethod;
        private bool m_RenderShadedAndWireframeAsHidden;
        private bool m_ReRenderOnMouseMove;
        /// <summary>
        /// Current rotation mode; m_PreviousRotationMethod sits beside it so an earlier mode can be
        /// kept alongside the active one.
        /// </summary>
        private PelvaNex.Selralia.Workshop.GUI.RotateMethod m_RotationMethod;
        private bool m_ShowAlternativeDisplayControl;
        private bool m_ShowCurveDirectionArrows;
        private bool m_ShowSurfaceNormalArrows;
        private bool m_DynamicHighlighting;
        private bool m_ShowSurfacesWithinFaceBoundaries;
        private bool m_StartPicking;
        private bool m_UseCustomRenderingTolerances;
        private bool m_UsingWPF;
        private bool m_PathMapCreated;
        private bool m_isFacetCollectionsSet;
        private bool m_isLineCollectionsSet;
        private System.ComponentModel.IContainer components;
        
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        
        private System.Windows.Forms.ToolStripMenuItem useAutomaticTolerancesToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem useSpecifiedTolerancesToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem setRenderingTolerancesToolStripMenuItem;
        
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.DisplayControlBase m_PrimaryDisplayControl;
        /// <summary>
        /// Starts empty and is filled in the constructor from the caller's list, so it is never
        /// null even when the constructor argument is null.
        /// </summary>
        private System.Collections.Generic.List<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.DisplayControl> m_AlternativeDisplayControls = new System.Collections.Generic.List<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.DisplayControl>();
        
        private System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.ENTITY_t> m_AdditionalDisplayEntities = new System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.ENTITY_t>();
        
        private System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.ENTITY_t> m_IndicatorPoints = new System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.ENTITY_t>();
        
        private PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.RenderingTolerances m_CurrentRenderingTolerances = new PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.RenderingTolerances();
        
        /// <summary>
        /// A fresh SHA256-based ID per window, so each window's model identifier and buffer key
        /// ("&lt;id&gt;_geometry") stay distinct from those of other windows.
        /// </summary>
        private string m_DisplayID = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Cryptography.UniqueID.GenerateSHA256GUID();
        
        /// <summary>
        /// Mouse drags rotate the view until another action is chosen.
        /// </summary>
        private PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.MouseAction m_MouseAction = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.MouseAction.Rotate;
        
        /// <summary>
        /// Starts true and is set true again in the constructor; Redraw only calls Draw on the WPF
        /// control while this flag is true.
        /// </summary>
        private bool m_DisplayWindowIsFirstRender = true;
        private PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.SelraliaSession m_SelraliaSession = new PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.SelraliaSession();
        private System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.PART_t> m_Parts = new System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.PART_t>();
        private System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.ENTITY_t> m_PickedEntities = new System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.ENTITY_t>();
        private System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.TRANSF_t> m_PickedEntityTransforms = new System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.TRANSF_t>();
        private System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.ENTITY_t> m_HighlightedEntities = new System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.ENTITY_t>();
        private System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.TRANSF_t> m_HighlightedEntityTransforms = new System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.TRANSF_t>();
        private string m_RenderingDebugXMLFilename = "";
        /// <summary>
        /// Rotation pivot starts at the origin, with null references and a default (empty) colour.
        /// </summary>
        private PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Vertex m_RotationPickedPoint = new PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Vertex(null, 0f, 0f, 0f, null, new System.Drawing.Color());
        /// <summary>
        /// Shaded is not one of the styles RedrawGeometry renders, so with this default that method
        /// clears the geometry buffer and draws nothing into it.
        /// </summary>
        private ViewStyle m_ViewStyle = ViewStyle.Shaded;
        private System.Collections.Generic.List<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.PathMap> m_PathMapCollection = new System.Collections.Generic.List<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.PathMap>();
        private System.Collections.Generic.List<System.Collections.Generic.List<int>> m_Map = new System.Collections.Generic.List<System.Collections.Generic.List<int>>();
        private System.Collections.Generic.List<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.VisualisationCollection> m_facetRepresentationCollectionsRef = new System.Collections.Generic.List<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.VisualisationCollection>();
        private System.Collections.Generic.List<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.PolyLine> m_lineRepresentationCollectionsRef = new System.Collections.Generic.List<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.PolyLine>();
        
        /// <summary>
        /// The WPF wrapper is created, loaded and wired to OpenGL_GLControlEvents before
        /// InitializeComponent runs, so the control already exists during the designer setup.
        /// Afterwards it is pinned to the top-left corner and sized to the finished client area.
        /// Any failure, including one from an alternative control, is rethrown as a
        /// DisplayWindowException with the original exception as its inner exception.
        /// </summary>
        public DisplayWindow(System.Collections.Generic.List<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.DisplayControl> alternativeDisplayControls) {
            try {
                m_UsingWPF = true;
                m_DisplayWindowIsFirstRender = true;
                // Replace Windows Form OpenGL Control with WPF version
                m_PrimaryDisplayControl = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.WPFWrap();
                ((PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.WPFWrap)(m_PrimaryDisplayControl)).Wrapper_Load();
                ((PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.WPFWrap)(m_PrimaryDisplayControl)).WPFWrapperRegisterEventHandler(this.OpenGL_GLControlEvents);
                this.InitializeComponent();
                // Position and size are set after InitializeComponent because ClientSize only has
                // its designed value once that call has run.
                m_PrimaryDisplayControl.Location = new System.Drawing.Point(0, 0);
                m_PrimaryDisplayControl.Size = this.ClientSize;
                m_PrimaryDisplayControl.SetRenderEnabled(true);
                // Gives the control the same ID that names this window's geometry buffers, linking
                // the control to the models built for it.
                m_PrimaryDisplayControl.SetModelItemIdentifier(m_DisplayID);
                this.SetColours();
                // Process parameters
                if ((alternativeDisplayControls != null)) {
                    for (int i = 0; (i < alternativeDisplayControls.Count); i++) {
                        this.AddAlternativeDisplayControls(alternativeDisplayControls[i]);
                    }
                }
            }
            catch (System.Exception ex) {
                // Throw exception to the application to deal with
                throw new PelvaNex.Selralia.Workshop.GUI.Exceptions.DisplayWindowException(PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotCreateDisplayWindow, PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotCreateDisplayWindowDebug, ex);
            }
        }
        /// <summary>
        /// Single callback registered with the WPF wrapper; it turns each GLControlEvents into a
        /// call to the matching DisplayControl_* handler, so the form handles WPF input the same
        /// way it handles WinForms input. Event types not listed here are ignored.
        /// </summary>
        private void OpenGL_GLControlEvents(object sender, PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.GLControlEvents e) {
            if ((e.m_EventType == PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.GLControlEventType.GLMouseDown)) {
                // Using WPF mouse event
                this.DisplayControl_MouseDown(sender, e.m_MouseEvents);
            }
            else if ((e.m_EventType == PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.GLControlEventType.GLMouseMove)) {
                this.DisplayControl_MouseMove(sender, e.m_MouseEvents);
            }
            else if ((e.m_EventType == PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.GLControlEventType.GLMouseUp)) {
                this.DisplayControl_MouseUp(sender, e.m_MouseEvents);
            }
            else if ((e.m_EventType == PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.GLControlEventType.GLMouseLeave)) {
                // Mouse leave carries no button or position data, so it uses the base event args
                // field rather than m_MouseEvents.
                this.DisplayControl_MouseLeave(sender, e.m_MouseEventsBase);
            }
            else if ((e.m_EventType == PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.GLControlEventType.GLMouseDoubleClick)) {
                this.DisplayControl_MouseDoubleClick(sender, e.m_MouseEvents);
            }
            else if ((e.m_EventType == PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.GLControlEventType.GLKeyDown)) {
                this.DisplayControl_KeyDown(sender, e.m_keyEvents);
            }
        }
        
        /// <summary>
        /// Exceptions are passed to ExceptionManager.RaiseAndRecover and not thrown, so callers of
        /// Redraw never see a failure. RedrawGeometry, by contrast, throws.
        /// </summary>
        public void Redraw() {
            try {
                bool dotNotRender = Utilities.GetBoolWorkshopSetting("DoNotRender");
                // When the workshop setting is on, rendering is switched off and the control is
                // invalidated so it repaints with rendering disabled. The early return skips the
                // status bar and the model rebuild.
                if (dotNotRender == true) {
                    m_PrimaryDisplayControl.SetRenderEnabled(false);
                    m_PrimaryDisplayControl.Invalidate();
                    return;
                }
                else {
                    // Rendering is turned back on each time, so clearing the DoNotRender setting
                    // takes effect at the next Redraw.
                    m_PrimaryDisplayControl.SetRenderEnabled(true);
                }
                // Set the application status
                MainGUI MainGUIInstance = ((MainGUI)(this.Parent.FindForm()));
                MainGUIInstance.SetStatusBarText("Redrawing...");
                // Redraw the topology and geometry
                this.RedrawTopologyAndGeometry();
                // Request a repaint of the display control
                m_PrimaryDisplayControl.Invalidate();
                // On the first WPF render, Draw is called directly, because queuing a repaint
                // alone may not draw the model on the first pass.
                if (m_UsingWPF && m_DisplayWindowIsFirstRender) {
                    // Draw the model
                    m_PrimaryDisplayControl.Draw();
                }

                // Clear the application status
                if ((MainGUIInstance != null)) {
                    MainGUIInstance.SetStatusBarText("");
                }
            }
            catch (System.Exception ex) {
                // Prevent this exception from percolating up too far
                PelvaNex.Selralia.Framework.ExceptionManager.RaiseAndRecover(new PelvaNex.Selralia.Workshop.GUI.Exceptions.DisplayWindowException(PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotRedrawDisplayWindow, PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotRedrawDisplayWindowDebug, ex));
            }
        }
        /// <summary>
        /// Works on a double buffer named "&lt;display id&gt;_geometry". The buffer is created and
        /// cleared on every call. For wireframe, hidden-line or silhouette styles it is refilled
        /// through the RedrawGeometry(RenderingTolerances) overload and then swapped in. For other
        /// styles, such as plain Shaded, it is left cleared and SwapBuffers is not called.
        /// </summary>
        public void RedrawGeometry() {
            try {
                // Setup the buffers
                PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.MultipleItemManager<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.VisualisationModel>.CreateBufferedItemManager(m_DisplayID + "_geometry");
                PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.MultipleItemManager<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.VisualisationModel>.ClearItems(m_DisplayID + "_geometry");
                // Check if geometry should be rendered
                if (m_ViewStyle == ViewStyle.ShadedAndWireframe || m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes || m_ViewStyle == ViewStyle.Wireframe || m_ViewStyle == ViewStyle.WireframeAndSilhouettes || m_ViewStyle == ViewStyle.WireframeHidden || m_ViewStyle == ViewStyle.Silhouettes || m_ViewStyle == ViewStyle.WireframeHiddenAndSilhouettes) {
                    // Check that there are entities to render
                    if (m_AdditionalDisplayEntities.Count > 0 || m_PickedEntities.Count > 0) {
                        // Apply the current display options
                        this.ConfigureDisplayOptions();
                        // Build a list of entities to render
                        System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.ENTITY_t> allEntitiesToRender = new System.Collections.Generic.List<PelvaNex.Selralia.PK_.Unsafe.ENTITY_t>();
                        for (int i = 0; (i < m_Parts.Count); i++) {
                            allEntitiesToRender.Add((PelvaNex.Selralia.PK_.Unsafe.ENTITY_t)m_Parts[i]);
                        }
                        for (int j = 0; (j < m_AdditionalDisplayEntities.Count); j++) {
                            // Only additional entities that are topology are rendered here;
                            // geometry-only entities in the list are skipped.
                            if (PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.EntityUtilities.IsTopology(m_AdditionalDisplayEntities[j])) {
                                allEntitiesToRender.Add(m_AdditionalDisplayEntities[j]);
                            }
                        }
                        if (allEntitiesToRender.Count > 0) {
                            // Create the rendering tolerances
                            PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Box entityLimits = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.VisualisationUtilities.GetEntityBox(allEntitiesToRender.ToArray());
                            // The view scale is the square root of the view volume's width plus
                            // height. For example, a width of 9 and a height of 7 give sqrt(16) =
                            // 4, which is passed with the entity bounding box and a factor of 1.0
                            // to build the tolerances.
                            double viewSize = System.Math.Sqrt((m_PrimaryDisplayControl.GetViewVolumeBox().Width + m_PrimaryDisplayControl.GetViewVolumeBox().Height));
                            PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.RenderingTolerances renderingTolerances = new PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.RenderingTolerances(entityLimits, viewSize, 1.0d);
                            // The computed tolerances are always built first, and then replaced
                            // when custom tolerances are switched on.
                            if (m_UseCustomRenderingTolerances) {
                                // Use custom rendering tolerances
                                renderingTolerances = m_CustomRenderingTolerances;
                            }
                            // Re-render
                            this.RedrawGeometry(renderingTolerances);
                        }
                    }
                    // The swap makes the newly filled buffer the visible one. It still happens
                    // when nothing was rendered, which leaves an empty geometry model on display.
                    PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.MultipleItemManager<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.VisualisationModel>.SwapBuffers(m_DisplayID + "_geometry");
                }
            }
            catch (System.Exception ex) {
                // Throw exception to the application to deal with
                throw new PelvaNex.Selralia.Workshop.GUI.Exceptions.DisplayWindowException(PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotRedrawGeometry, PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotRedrawGeometryDebug, ex);
            }
        }
    }
}

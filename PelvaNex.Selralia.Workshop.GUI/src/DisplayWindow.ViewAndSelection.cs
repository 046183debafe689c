using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Properties;
using PelvaNex.Selralia.PK_.Unsafe;

namespace PelvaNex.Selralia.Workshop.GUI
{
    /// <summary>
    /// A user interface window that allows the user to view Selralia parts
    /// </summary>
    public partial class DisplayWindow : Form
    {
		/// <summary>
		/// Causes a pick to occur at a 2D location and retrieve the toplevel entity which the pick ray hits
		/// </summary>
        /// <param name="pickPoint">The point to pick at</param>
        /// <param name="pickResults">The pick result</param>
        /// <param name="useApplicationOptions">Whether to use the application entity selection options</param>
        private unsafe void GetPickResults(Point pickPoint, out BODY.pick_topols_r_t pickResults, bool useApplicationOptions)
		{
            // Starts empty so the finally block can always assign the out parameter; a throw
            // before or during the pick leaves the caller holding this blank result, which the
            // catch then replaces by throwing anyway.
            BODY.pick_topols_r_t result = new BODY.pick_topols_r_t();

            try
            {
                // With rendering disabled nothing is picked and the empty result is returned
                // without error.
                if (m_PrimaryDisplayControl.GetRenderEnabled())
                {
                    ERROR.code_t errorCode = 0;

                    //this is used to pick with a tolerance (e.g. selection of thin wires) rather than just on the display
                    int selectionTolerance = Utilities.GetWorkshopSetting<int>("SelectionTolerance");

                    //Get the origin in OpenGL coordinates
                    Vertex startPoint = new Vertex();
                    // Window Y grows downward while OpenGL screen Y grows upward, so Y is flipped
                    // against the control height; a click at Y=10 on a 500 pixel high control
                    // becomes OpenGL Y=490.
                    startPoint = m_PrimaryDisplayControl.GetObjectSpacePositionFromOpenGLScreenCoords(pickPoint.X, m_PrimaryDisplayControl.Height - pickPoint.Y);

                    //Create another point for the selection tolerance
                    Vertex toleranceStartPoint = new Vertex();
                    // The same flipped point offset by the tolerance in pixels on both axes; the
                    // object-space distance between the two points turns the pixel tolerance into
                    // a model-space distance at the current zoom.
                    toleranceStartPoint = m_PrimaryDisplayControl.GetObjectSpacePositionFromOpenGLScreenCoords(pickPoint.X + selectionTolerance, (m_PrimaryDisplayControl.Height - pickPoint.Y) + selectionTolerance);
                    // For a tolerance of 3 pixels this is the object-space vector spanning a 3 by
                    // 3 pixel diagonal, so its length is about 4.24 pixels worth of model
                    // distance.
                    Vector selectionToleranceVector = new Vector(new double[] { toleranceStartPoint.X - startPoint.X, toleranceStartPoint.Y - startPoint.Y, toleranceStartPoint.Z - startPoint.Z });
                    double selectionToleranceMagnitude = selectionToleranceVector.Magnitude;

                    //Create a pick direction based on the view direction, in OpenGL coordinates
                    Vector pickVector = new Vector(new double[] { 0, 0, -1 });

                    //Normalise it to get a usable unit vector
                    pickVector = pickVector.Normalise();

                    //Create an array of parts to pick from
                    List<PART_t> pickParts = new List<PART_t>();
                    // Kept parallel to pickParts: index i of each list must describe the same
                    // part, because both are handed to the pick as matching arrays.
                    List<TRANSF_t> pickTransforms = new List<TRANSF_t>();
                    // Every TRANSF created here is tracked once so it can be deleted after the pick.
                    List<TRANSF_t> transformsForDeletion = new List<TRANSF_t>();

                    //Get the view transformation
                    TRANSF_t viewTransform = GetViewTransform();
                    transformsForDeletion.Add(viewTransform);

                    //From each part, we need to get all constituent parts (leveled if it's an assembly)
                    for (int i = 0; i < m_Parts.Count; i++)
                    {
                        //First, we need to get the class
                        CLASS_t partClass = CLASS_t.ENTITY;
                        // The class decides how the part is fed to the pick; parts that are
                        // neither bodies nor assemblies are skipped without error.
                        errorCode = ENTITY.ask_class(m_Parts[i], &partClass);

                        if (errorCode != 0)
                        {
                            throw new DisplayWindowException("", Resources.CouldNotGetDisplayWindowEntityClassDebug);
                        }

                        if (partClass == CLASS_t.BODY)
                        {
                            //Part is already a body - we can add it directly
                            pickParts.Add(m_Parts[i]);
                            // A plain body only needs the view transform, since it has no instance
                            // transform of its own.
                            pickTransforms.Add(viewTransform);
                        }
                        else if (partClass == CLASS_t.ASSEMBLY)
                        {
                            //When picking assemblies, we need to deal only with level assemblies (we can't pick on the individual, untransformed components)
                            ASSEMBLY_t levelAssembly = (ASSEMBLY_t)ENTITY_t.@null;
                            // Levelling produces a temporary assembly whose parts each carry one
                            // combined transform, so nested instances can be picked through a
                            // single transform per part.
                            errorCode = ASSEMBLY.make_level_assembly((ASSEMBLY_t)m_Parts[i], &levelAssembly);

                            if (errorCode != 0)
                            {
                                throw new DisplayWindowException("", Resources.CouldNotLevelDisplayWindowAssemblyDebug);
                            }

                            //Now we must get the parts out of the leveled assembly and deal with the parts of each assembly
                            int numberOfLevelAssemblyParts = 0;
                            // Filled by the kernel with arrays it allocates; they are released
                            // with MEMORY.free below.
                            PART_t* levelAssemblyParts = null;
                            TRANSF_t* levelAssemblyTransforms = null;

                            errorCode = ASSEMBLY.ask_parts_transfs(levelAssembly, &numberOfLevelAssemblyParts,
                                &levelAssemblyParts, &levelAssemblyTransforms);

                            if (errorCode != 0)
                            {
                                throw new DisplayWindowException("", Resources.CouldNotGetPartsAndTransformsFromAssemblyDebug);
                            }

                            // Each level part's own transform is composed with the view transform
                            // so the part lands in the same view space as the pick ray; the
                            // composed transform is new and must be deleted later.
                            for (int j = 0; j < numberOfLevelAssemblyParts; j++)
                            {
                                pickParts.Add(levelAssemblyParts[j]);
                                TRANSF_t trans = (TRANSF_t)ENTITY_t.@null;
                                TRANSF.transform(levelAssemblyTransforms[j], viewTransform, &trans);
                                pickTransforms.Add(trans);
                                transformsForDeletion.Add(trans);
                            }

                            // The arrays are only freed when parts were returned, as with zero
                            // parts the pointers may be left null.
                            if (numberOfLevelAssemblyParts > 0)
                            {
                                MEMORY.free(levelAssemblyParts);
                                MEMORY.free(levelAssemblyTransforms);
                            }

                            //Finished with the level assembly - can delete it
                            ENTITY_t[] deleteEntities = { levelAssembly };

                            // The temporary level assembly is deleted before moving on; its parts
                            // and composed transforms were already copied into the lists.
                            fixed (ENTITY_t* pDeleteEntities = deleteEntities)
                            {
                                ENTITY.delete(1, pDeleteEntities);
                            }
                        }
                    }

                    //Now we prepare the data for the call to pick
                    VECTOR_t origin = new VECTOR_t(new double[] { startPoint.X, startPoint.Y, startPoint.Z });
                    // The ray starts at the clicked point and runs along -Z, straight into the
                    // screen in OpenGL view space.
                    VECTOR1_t direction = new VECTOR1_t(new double[] { pickVector[0], pickVector[1], pickVector[2] });
                    AXIS1_sf_t entryRay = new AXIS1_sf_t(origin, direction);

                    //Gather the parts as entities so that their bounding box can be found
                    List<ENTITY_t> pickEntities = new List<ENTITY_t>();

                    // Parts are widened to entities only because the box helper takes an entity
                    // array.
                    for (int i = 0; i < pickParts.Count; i++)
                    {
                        pickEntities.Add(pickParts[i]);
                    }

                    //Derive the rendering tolerances from the parts' box and the size of the view volume
                    Box pickPartsBox = VisualisationUtilities.GetEntityBox(pickEntities.ToArray());
                    // This takes the square root of width plus height of the view volume, not a
                    // diagonal; for a 16 by 9 volume it gives 5.
                    double viewSize = Math.Sqrt(m_PrimaryDisplayControl.GetViewVolumeBox().Width + m_PrimaryDisplayControl.GetViewVolumeBox().Height);
                    RenderingTolerances renderingTolerances = new RenderingTolerances(pickPartsBox, viewSize, 1);

                    //Create options for pick
                    BODY.pick_topols_o_t pickOptions = new BODY.pick_topols_o_t(true);
                    // The chord angle and tolerance make the pick facet curves as coarsely as the
                    // display does, so picks match what is drawn.
                    pickOptions.is_curve_chord_ang = true;
                    pickOptions.curve_chord_ang = renderingTolerances.CurveChordAng;
                    pickOptions.is_curve_chord_tol = true;
                    pickOptions.curve_chord_tol = renderingTolerances.CurveChordTolerance;

                    // The parent form must be a MainGUI; any other parent makes this cast throw,
                    // which the catch turns into a pick failure.
                    MainGUI parentWindow = (MainGUI)Parent.FindForm();

                    if (useApplicationOptions)
                    {
                        // Bodies are found through their faces, so picking bodies also needs a
                        // face hit.
                        if (parentWindow.PickFaces || parentWindow.PickBodies)
                        {
                            pickOptions.max_faces = 1;
                        }
                        else
                        {
                            pickOptions.max_faces = 0;
                        }

                        //Testing has shown that using the max_edge_dist parameter when highlighting leads to problems when there are no edges closer than that
                        //this distance - the highlighting of bodies (but not wireframes) appears to be lost. So when highlighting, don't set this and only
                        //use the maximum distance as a final test
                        if (parentWindow.PickEdges && selectionToleranceMagnitude > 1e-8)
                        {
                            pickOptions.max_edges = 1;
                            pickOptions.max_edge_dist = selectionToleranceMagnitude;
                        }
                        else
                        {
                            pickOptions.max_edges = 0;
                        }

                        if (parentWindow.PickVertices && selectionToleranceMagnitude > 1e-8)
                        {
                            pickOptions.max_vertices = 1;
                            pickOptions.max_vertex_dist = selectionToleranceMagnitude;
                        }
                        else
                        {
                            pickOptions.max_vertices = 0;
                        }
                    }
                    else
                    {
                        // Outside application mode faces and edges are always searched for, with
                        // the edge distance taken from the tolerance.
                        pickOptions.max_faces = 1;
                        pickOptions.max_edges = 1;
                        pickOptions.max_edge_dist = selectionToleranceMagnitude;
                        pickOptions.max_edges = 1;
                        pickOptions.max_edge_dist = selectionToleranceMagnitude;
                    }

                    //Do the pick if there's something to do it on or we're in non-application mode
                    if (parentWindow.PickBodies || parentWindow.PickFaces || parentWindow.PickEdges || parentWindow.PickVertices || !useApplicationOptions)
                    {
                        // Transforms are passed when there are any; since every added part also
                        // adds a transform, the null branch is only reached when no parts were
                        // gathered.
                        if (pickTransforms.Count > 0)
                        {
                            fixed (PART_t* pParts = pickParts.ToArray())
                            fixed (TRANSF_t* pTransforms = pickTransforms.ToArray())
                            {
                                // The arrays stay pinned only for this call, so the kernel must
                                // not keep pointers to them afterwards.
                                errorCode = BODY.pick_topols(pickParts.Count, pParts, pTransforms, &entryRay, &pickOptions, &result);
                            }
                        }
                        else
                        {
                            fixed (PART_t* pParts = pickParts.ToArray())
                            {
                                errorCode = BODY.pick_topols(pickParts.Count, pParts, null, &entryRay, &pickOptions, &result);
                            }
                        }

                        if (errorCode != 0)
                        {
                            throw new DisplayWindowException("", Resources.CouldNotPickEntitiesDebug);
                        }
                    }

                    //Delete the transformations we created
                    if (transformsForDeletion.Count > 0)
                    {
                        List<ENTITY_t> entitiesForDeletion = new List<ENTITY_t>();

                        for (int i = 0; i < transformsForDeletion.Count; i++)
                        {
                            // Transforms still referenced by picked entities must survive, so only
                            // the ones not in m_PickedEntityTransforms are deleted.
                            if (!m_PickedEntityTransforms.Contains(transformsForDeletion[i]))
                            {
                                entitiesForDeletion.Add(transformsForDeletion[i]);
                            }
                        }

                        fixed (ENTITY_t* pEntities = entitiesForDeletion.ToArray())
                        {
                            ENTITY.delete(entitiesForDeletion.Count, pEntities);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including the inner DisplayWindowExceptions, is rewrapped with the
                // user-facing message.
                throw new DisplayWindowException(Resources.CouldNotPickEntities, Resources.CouldNotPickEntitiesDebug, e);
            }
            finally
            {
                // The out parameter must be assigned on every path; the finally guarantees it even
                // while an exception is leaving the method.
                pickResults = result;
            }
        }

        /// <summary>
        /// Gets the direction that the viewer is currently looking
        /// </summary>
        /// <returns></returns>
        public Vector GetViewDirection()
        {
            try
            {
                return m_PrimaryDisplayControl.GetViewDirection();
            }
            catch (Exception e)
            {
                throw new DisplayWindowException(Resources.CouldNotGetDisplayViewDirection,
                    Resources.CouldNotGetDisplayViewDirectionDebug, e);
            }
        }

        /// <summary>
        /// Gets the current view matrix
        /// </summary>
        /// <returns></returns>
        public Matrix GetViewMatrix()
        {
            try
            {
                return m_PrimaryDisplayControl.GetViewMatrix();
            }
            catch (Exception e)
            {
                throw new DisplayWindowException(Resources.CouldNotGetDisplayViewMatrix,
                    Resources.CouldNotGetDisplayViewMatrixDebug, e);
            }
        }

        /// <summary>
        /// Converts the current view matrix to a Selralia TRANSF_t object
        /// </summary>
        /// <returns></returns>
        public unsafe TRANSF_t GetViewTransform()
        {
            try
            {
                // The caller owns the returned TRANSF and must delete it; GetPickResults does so
                // through its deletion list.
                Matrix matrix = m_PrimaryDisplayControl.GetViewMatrix();
                double[] flatMatrix = matrix.FlatValueArray;

                TRANSF_t resultTransform = (TRANSF_t)ENTITY_t.@null;

                //Check the identity condition
                bool identity = true;

                // Despite its name, identity stays true only when every entry is zero; the break
                // leaves just the inner loop, but identity is already false then.
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (matrix[i, j] != 0)
                        {
                            identity = false;
                            break;
                        }
                    }
                }

                // An all-zero matrix, as before any view is set, is replaced by the identity so
                // that a usable transform is created.
                if (identity)
                {
                    matrix = Matrix.Identity4D;
                }

                // The kernel accepts only transforms with an orthogonal rotation part, so rounding
                // drift in the view matrix is removed first.
                matrix.Orthogonalise();

                // Rows and columns are swapped here: the struct takes the transpose of the Matrix
                // indexing.
                TRANSF_sf_t transformStruct = new TRANSF_sf_t(matrix[0, 0], matrix[1, 0], matrix[2, 0], matrix[3, 0],
                    matrix[0, 1], matrix[1, 1], matrix[2, 1], matrix[3, 1], matrix[0, 2], matrix[1, 2], matrix[2, 2],
                    matrix[3, 2], matrix[0, 3], matrix[1, 3], matrix[2, 3], matrix[3, 3]);

                TRANSF.create(&transformStruct, &resultTransform);

                return resultTransform;
            }
            catch (Exception e)
            {
                throw new DisplayWindowException(Resources.CouldNotGetDisplayViewTransform,
                    Resources.CouldNotGetDisplayViewTransformDebug, e);
            }
        }

        /// <summary>
        /// Creates a Selralia TRANSF_t object from the identity matrix
        /// </summary>
        /// <returns></returns>
        public unsafe TRANSF_t GetIdentityTransform() 
        {
            try
            {
                // The caller owns the returned TRANSF and must delete it.
                Matrix matrix = Matrix.Identity4D;
                double[] flatMatrix = matrix.FlatValueArray;

                TRANSF_t resultTransform = (TRANSF_t)ENTITY_t.@null;

                TRANSF_sf_t transformStruct = new TRANSF_sf_t(matrix[0, 0], matrix[1, 0], matrix[2, 0], matrix[3, 0],
                    matrix[0, 1], matrix[1, 1], matrix[2, 1], matrix[3, 1], matrix[0, 2], matrix[1, 2], matrix[2, 2],
                    matrix[3, 2], matrix[0, 3], matrix[1, 3], matrix[2, 3], matrix[3, 3]);

                TRANSF.create(&transformStruct, &resultTransform);

                return resultTransform;
            }
            catch (Exception e)
            {
                throw new DisplayWindowException(Resources.CouldNotGetDisplayViewTransform,
                    Resources.CouldNotGetDisplayViewTransformDebug, e);
            }

        }

        /// <summary>
        /// Rebuilds either the OpenGL or IGE displays if in use
        /// </summary>
        public void RebuildDisplay()
        {
            try
            {
                // When the alternative display is active it alone is rebuilt; if none is set,
                // nothing happens.
                if (m_ShowAlternativeDisplayControl)
                {
                    if (m_CurrentAlternativeDisplayControl != null)
                    {
                        m_CurrentAlternativeDisplayControl.RebuildDisplay();
                    }
                }
                else
                {
                    // Marking the model updated lets other users of this display ID see that the
                    // geometry changed.
                    MultipleItemManager<VisualisationModel>.TouchUpdatedDateTime(m_DisplayID);

                    //Recalculates the part vertex/index buffer data
                    RedrawGeometry();
                    // Geometry is rebuilt before invalidating so the repaint draws the new
                    // buffers.
                    m_PrimaryDisplayControl.Invalidate();

                    //For applications using the WPF display manager, it seems that we need to manually call the draw
                    //functions to get the display to update
                    if (m_UsingWPF)
                    {
                        m_PrimaryDisplayControl.Draw();
                    }
                }
            }
            catch (Exception e)
            {
                throw new DisplayWindowException(Resources.CouldNotRedrawDisplayWindow,
                    Resources.CouldNotRedrawDisplayWindowDebug, e);
            }
        }

        /// <summary>
        /// Releases control of the view matrix from an external rendering context back to the display control
        /// </summary>
        public void ReleaseControlOfViewMatrixSetting()
        {
            try
            {
                // Handing the view matrix back to the display control takes effect only after the
                // redraw that follows.
                m_PrimaryDisplayControl.SetSettingViewMatrixExplicitly(false);
                Redraw();
            }
            catch (Exception e)
            {
                throw new DisplayWindowException(Resources.CouldNotReleaseControlOfViewMatrixSetting,
                    Resources.CouldNotReleaseControlOfViewMatrixSettingDebug, e);
            }
        }

        /// <summary>
        /// Selects all entities in the display
        /// </summary>
        public void SelectAllEntities(bool bodies, bool assemblies, bool faces, bool edges, bool vertices, bool surfaces,
            bool curves, bool points)
        {
            try
            {
                List<BODY_t> bodiesToSelectEntitiesOf = new List<BODY_t>();

                //Loop through the parts getting the bodies from assemblies
                for (int i = 0; i < m_Parts.Count; i++)
                {
                    bool isSelectable = false;
                    CLASS_t entityClass = EntityUtilities.GetEntityClass(m_Parts[i]);
                    // && binds tighter than ||, so this reads as (bodies and a body) or
                    // (assemblies and an assembly).
                    if (bodies && entityClass == CLASS_t.BODY || assemblies && entityClass == CLASS_t.ASSEMBLY)
                    {
                        isSelectable = true;
                    }

                    if (isSelectable)
                    {
                        m_PickedEntities.Add(m_Parts[i]);
                        // A null transform is added for every selected entity so
                        // m_PickedEntityTransforms stays index-aligned with m_PickedEntities.
                        m_PickedEntityTransforms.Add((TRANSF_t)ENTITY_t.@null);

                        //Send an event to tell any application-specific classes that something has been picked
                        PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.EntitySelected,
                                new PluginEventArgument((ENTITY_t)m_Parts[i], typeof(ENTITY_t))));
                    }

                    // Sub-entities come from an assembly's bodies even when the assembly itself
                    // was not selected.
                    if (entityClass == CLASS_t.ASSEMBLY)
                    {
                        // Entities are added without checking for earlier selections, so calling
                        // this twice or sharing bodies between assemblies can add duplicates.
                        BODY_t[] assemblyComponents = EntityUtilities.GetBodiesFromAssembly((ASSEMBLY_t)m_Parts[i]);
                        bodiesToSelectEntitiesOf.AddRange(assemblyComponents);
                    }
                    else if (entityClass == CLASS_t.BODY)
                    {
                        bodiesToSelectEntitiesOf.Add((BODY_t)m_Parts[i]);
                    }
                }

                //Now select entities from each body
                for (int i = 0; i < bodiesToSelectEntitiesOf.Count; i++)
                {
                    if (faces)
                    {
                        FACE_t[] bodyFaces = BodyUtilities.GetFacesFromBody(bodiesToSelectEntitiesOf[i]);

                        for (int j = 0; j < bodyFaces.Length; j++)
                        {
                            m_PickedEntities.Add(bodyFaces[j]);
                            m_PickedEntityTransforms.Add((TRANSF_t)ENTITY_t.@null);

                            //Send an event to tell any application-specific classes that something has been picked
                            PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.EntitySelected,
                                    new PluginEventArgument((ENTITY_t)bodyFaces[j], typeof(ENTITY_t))));
                        }
                    }

                    if (edges)
                    {
                        EDGE_t[] bodyEdges = BodyUtilities.GetEdgesFromBody(bodiesToSelectEntitiesOf[i]);

                        for (int j = 0; j < bodyEdges.Length; j++)
                        {
                            m_PickedEntities.Add(bodyEdges[j]);
                            m_PickedEntityTransforms.Add((TRANSF_t)ENTITY_t.@null);

                            //Send an event to tell any application-specific classes that something has been picked
                            PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.EntitySelected,
                                    new PluginEventArgument((ENTITY_t)bodyEdges[j], typeof(ENTITY_t))));
                        }
                    }

                    if (vertices)
                    {
                        VERTEX_t[] bodyVertices = BodyUtilities.GetVerticesFromBody(bodiesToSelectEntitiesOf[i]);

                        for (int j = 0; j < bodyVertices.Length; j++)
                        {
                            m_PickedEntities.Add(bodyVertices[j]);
                            m_PickedEntityTransforms.Add((TRANSF_t)ENTITY_t.@null);

                            //Send an event to tell any application-specific classes that something has been picked
                            PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.EntitySelected,
                                    new PluginEventArgument((ENTITY_t)bodyVertices[j], typeof(ENTITY_t))));
                        }
                    }

                    if (surfaces)
                    {
                        SURF_t[] bodySurfaces = BodyUtilities.GetSurfacesFromBody(bodiesToSelectEntitiesOf[i]);

                        for (int j = 0; j < bodySurfaces.Length; j++)
                        {
                            m_PickedEntities.Add(bodySurfaces[j]);
                            m_PickedEntityTransforms.Add((TRANSF_t)ENTITY_t.@null);

                            //Send an event to tell any application-specific classes that something has been picked
                            PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.EntitySelected,
                                    new PluginEventArgument((ENTITY_t)bodySurfaces[j], typeof(ENTITY_t))));
                        }
                    }

                    if (curves)
                    {
                        CURVE_t[] bodyCurves = BodyUtilities.GetCurvesFromBody(bodiesToSelectEntitiesOf[i]);

                        for (int j = 0; j < bodyCurves.Length; j++)
                        {
                            m_PickedEntities.Add(bodyCurves[j]);
                            m_PickedEntityTransforms.Add((TRANSF_t)ENTITY_t.@null);

                            //Send an event to tell any application-specific classes that something has been picked
                            PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.EntitySelected,
                                    new PluginEventArgument((ENTITY_t)bodyCurves[j], typeof(ENTITY_t))));
                        }
                    }

                    if (points)
                    {
                        POINT_t[] bodyPoints = BodyUtilities.GetPointsFromBody(bodiesToSelectEntitiesOf[i]);

                        for (int j = 0; j < bodyPoints.Length; j++)
                        {
                            m_PickedEntities.Add(bodyPoints[j]);
                            m_PickedEntityTransforms.Add((TRANSF_t)ENTITY_t.@null);

                            //Send an event to tell any application-specific classes that something has been picked
                            PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.EntitySelected,
                                    new PluginEventArgument((ENTITY_t)bodyPoints[j], typeof(ENTITY_t))));
                        }
                    }
                }

                // The picked list is updated once after all additions, then the display is rebuilt
                // to show the new selection.
                UpdatePickedEntities();
                RebuildDisplay();
            }
            catch (Exception e)
            {
                throw new DisplayWindowException(Resources.CouldNotSelectAllEntities,
                    Resources.CouldNotSelectAllEntitiesDebug, e);
            }
        }
    }
}

/*
 * Zooms the primary display to a set of selected model entities and handles the window's close,
 * resize, keyboard and mouse events. ZoomToEntities resolves each entity to the part or body that
 * holds it. Where a non-identity assembly or instance transform applies, it measures a temporarily
 * transformed copy. It then sorts the results into topology and geometry, builds one bounding box
 * from both, deletes the copies and zooms. The event handlers share m_PrimaryDisplayControl,
 * m_AlternativeDisplayControls and the highlight lists. FormClosing and FormClosed both dispose
 * the controls and null them, so whichever runs second skips what is already gone. The two
 * nearest-pick helpers choose a vertex or edge index from pick results by smallest distance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using ExceptionManager = PelvaNex.Selralia.Framework.ExceptionManager;

namespace PelvaNex.Selralia.Workshop.GUI
{
    /// <summary>
    /// Form within the viewer containing the display control for showing Selralia models.
    /// </summary>
    public partial class DisplayWindow : Form
    {
        #region Constants

        /// <summary>
        /// Initial value of an entity class before it is asked from the session.
        /// </summary>
        private const int UnsetEntityClass = 500;

        /// <summary>
        /// Status reported when a body transformation succeeds.
        /// </summary>
        private const int TransformSucceededStatus = 21450;

        #endregion

        #region Methods

        /// <summary>
        /// Zooms the display to show the supplied entities (the camera direction does not change)
        /// </summary>
        /// <param name="entities">The selected entities</param>
        /// <param name="transforms">The transformations to be applied to the entities</param>
        public unsafe void ZoomToEntities(ENTITY_t[] entities, TRANSF_t[] transforms)
        {
            // Every failure inside, including the DisplayWindowExceptions thrown below, is caught
            // at the end and passed to RaiseAndRecover, so callers never see an exception from a
            // failed zoom.
            try
            {
                // Each session call returns a code; zero means success, and any other value is
                // turned into a DisplayWindowException at that call.
                ERROR.code_t error = 0;

                // An empty selection does nothing: there is no zoom, no repaint and no status bar
                // change. Precondition: transforms must have at least as many elements as
                // entities, because transforms[ei] is read for each entity.
                if (entities.Length > 0)
                {
                    // Topological entities and geometric entities need to be treated separately because of the way their bounding 
                    // boxes are obtained
                    List<ENTITY_t> topologyForGettingBox = new List<ENTITY_t>();
                    // Geometry is held as GEOM_t because its box comes from GetGeometryBox rather
                    // than GetEntityBox.
                    List<GEOM_t> geometryForGettingBox = new List<GEOM_t>();
                    // Records every temporary transformed copy so that all of them can be deleted
                    // once the boxes have been measured.
                    List<PART_t> partCopies = new List<PART_t>();

                    for (int ei = 0; ei < entities.Length; ei++)
                    {
                        // Starts from the sentinel class so that it holds a known value before
                        // ask_class writes the real class through the pointer.
                        CLASS_t classOfPart = (CLASS_t)UnsetEntityClass;

                        // The class decides both how the owning part is found and, later, whether
                        // the entity is measured as topology or geometry.
                        error = ENTITY.ask_class(entities[ei], &classOfPart);
                        if (error != (ERROR.code_t)0)
                        {
                            throw new DisplayWindowException("", Properties.Resources.CouldNotGetDisplayWindowEntityClassDebug);
                        }

                        // The entity whose box is finally measured; a null value here by the end
                        // of the loop aborts the zoom.
                        ENTITY_t entityToAdd = ENTITY_t.@null;

                        PART_t partToOperateUpon = (PART_t)ENTITY_t.@null;
                        // Only the instance branch sets this, so for every other class only the
                        // caller's transform can trigger copying.
                        TRANSF_t partInstanceTransform = (TRANSF_t)ENTITY_t.@null;

                        // A partition or partition-contents entity is already the part to copy and
                        // transform.
                        if (classOfPart == CLASS_t.PARTITION_CLASS || classOfPart == CLASS_t.PARTITION_CONTENTS_CLASS)
                        {
                            partToOperateUpon = (PART_t)entities[ei];
                        }
                        else if (classOfPart == CLASS_t.INSTANCE_CLASS)
                        {
                            INSTANCE_sf_t instanceStdForm;
                            // The instance's standard form supplies both the part it refers to and
                            // the instance's own placement transform.
                            error = INSTANCE.ask((INSTANCE_t)entities[ei], &instanceStdForm);
                            if (error != (ERROR.code_t)0)
                            {
                                throw new DisplayWindowException("", Properties.Resources.CouldNotGetInstanceStandardFormDebug);
                            }

                            // From here on the instance is handled through its referenced part,
                            // while classOfPart stays INSTANCE_CLASS so that the whole transformed
                            // copy is measured later.
                            partToOperateUpon = instanceStdForm.part;
                            partInstanceTransform = instanceStdForm.transf;
                        }
                        else if (classOfPart == CLASS_t.FACE)
                        {
                            BODY_t bodyFromFace = (BODY_t)ENTITY_t.@null;
                            // For a face, the owning body is what gets copied; the face itself is
                            // found again in the copy by its identifier.
                            error = FACE.ask_body((FACE_t)entities[ei], &bodyFromFace);
                            if (error != (ERROR.code_t)0)
                            {
                                throw new DisplayWindowException("", Properties.Resources.CouldNotGetBodyFromSelectedFaceDebug);
                            }
                            partToOperateUpon = bodyFromFace;
                        }
                        else if (classOfPart == CLASS_t.LOOP)
                        {
                            BODY_t bodyFromLoop = (BODY_t)ENTITY_t.@null;
                            // The same approach as for faces: the loop's body is copied and the
                            // loop is then located by identifier.
                            error = LOOP.ask_body((LOOP_t)entities[ei], &bodyFromLoop);
                            if (error != (ERROR.code_t)0)
                            {
                                throw new DisplayWindowException("", Properties.Resources.CouldNotGetBodyFromSelectedLoopDebug);
                            }
                            partToOperateUpon = bodyFromLoop;

                        }
                        else if (classOfPart == CLASS_t.EDGE)
                        {
                            BODY_t bodyFromEdge = (BODY_t)ENTITY_t.@null;
                            // The owning body is used for the copy, and the edge is later looked
                            // up in it.
                            error = EDGE.ask_body((EDGE_t)entities[ei], &bodyFromEdge);
                            if (error != (ERROR.code_t)0)
                            {
                                throw new DisplayWindowException("", Properties.Resources.CouldNotGetBodyFromSelec1tedEdgeDebug);
                            }
                            partToOperateUpon = bodyFromEdge;
                        }
                        else if (classOfPart == CLASS_t.VERTEX)
                        {
                            BODY_t bodyFromVertex = (BODY_t)ENTITY_t.@null;
                            // The owning body is used for the copy, and the vertex is later looked
                            // up in it.
                            error = VERTEX.ask_body((VERTEX_t)entities[ei], &bodyFromVertex);
                            if (error != (ERROR.code_t)0)
                            {
                                throw new DisplayWindowException("", Properties.Resources.CouldNotGetBodyFromSelectedVertexDebug);
                            }
                            partToOperateUpon = bodyFromVertex;
                        }
                        else if (EntityUtilities.IsCurve(classOfPart))
                        {
                            // Curves of any specific curve class ask for their owning part through
                            // CURVE.
                            error = CURVE.ask_part((CURVE_t)entities[ei], &partToOperateUpon);
                            // Normalised to the general CURVE class, because this value is later
                            // passed to find_entity_by_ident and IsGeometry.
                            classOfPart = CLASS_t.CURVE;
                            if (error != (ERROR.code_t)0)
                            {
                                throw new DisplayWindowException("", Properties.Resources.CouldNotGetPartFromSelectedCurveDebug);
                            }
                        }
                        else if (EntityUtilities.IsSurface(classOfPart))
                        {
                            error = SURF.ask_part((SURF_t)entities[ei], &partToOperateUpon);
                            // Normalised to the general SURF class for the same later lookup and
                            // classification.
                            classOfPart = CLASS_t.SURF;
                            if (error != (ERROR.code_t)0)
                            {
                                throw new DisplayWindowException("", Properties.Resources.CouldNotGetPartFromSelectedSurfaceDebug);
                            }
                        }
                        else if (EntityUtilities.IsPoint(classOfPart))
                        {
                            // Unlike curves and surfaces, the point class is left as asked, so the
                            // later lookup uses the specific class.
                            error = POINT.ask_part((POINT_t)entities[ei], &partToOperateUpon);
                            if (error != (ERROR.code_t)0)
                            {
                                throw new DisplayWindowException("", Properties.Resources.CouldNotGetPartFromSelectedPointDebug);
                            }
                        }
                        else
                        {
                            // A single unsupported class aborts the whole zoom rather than
                            // skipping that entity.
                            throw new DisplayWindowException("", Properties.Resources.CouldNotZoomToEntityClassDebug);
                        }
                        
                        // Copying is considered only when a caller transform or an instance
                        // transform exists; otherwise the entity is measured where it is.
                        if (transforms[ei] != ENTITY_t.@null || partInstanceTransform != ENTITY_t.@null)
                        {
                            //
                            // If the entity we have picked is in an assembly its position is defined
                            // by the overall transform of the assembly plus the additional transform 
                            // of the part we have picked. As we need to zoom to the position of
                            // the picked part we need return a part that reflects the position and
                            // orientation of the picked part. To do this we transform a copy of the part
                            // prior to zooming to it.
                            //

                            bool haveDodgyPartiTransform = false;
                            // Each flag becomes true only when its transform's matrix is not
                            // exactly the identity.
                            bool haveDodgyAssemblyTransform = false;

                            if (transforms[ei] != ENTITY_t.@null)
                            {
                                TRANSF_sf_t assemblyTransform;
                                // The standard form exposes the 4x4 matrix entries so they can be
                                // compared against the identity.
                                error = TRANSF.ask(transforms[ei], &assemblyTransform);
                                if (error != (ERROR.code_t)0)
                                {
                                    throw new DisplayWindowException("", Properties.Resources.CouldNotGetTransformationStandardFormDebug);
                                }

                                // The comparison is exact, so a tiny residue such as matrixI0J3 =
                                // 1e-12 still counts as non-identity and causes a copy.
                                if (assemblyTransform.matrixI0J0 != 1.0 || assemblyTransform.matrixI0J1 != 0.0 || assemblyTransform.matrixI0J2 != 0.0 || assemblyTransform.matrixI0J3 != 0.0 ||
                                    assemblyTransform.matrixI1J0 != 0.0 || assemblyTransform.matrixI1J1 != 1.0 || assemblyTransform.matrixI1J2 != 0.0 || assemblyTransform.matrixI1J3 != 0.0 ||
                                    assemblyTransform.matrixI2J0 != 0.0 || assemblyTransform.matrixI2J1 != 0.0 || assemblyTransform.matrixI2J2 != 1.0 || assemblyTransform.matrixI2J3 != 0.0 ||
                                    assemblyTransform.matrixI3J0 != 0.0 || assemblyTransform.matrixI3J1 != 0.0 || assemblyTransform.matrixI3J2 != 0.0 || assemblyTransform.matrixI3J3 != 1.0)
                                {
                                    haveDodgyAssemblyTransform = true;
                                }
                            }

                            if (partInstanceTransform != ENTITY_t.@null)
                            {
                                TRANSF_sf_t partInstanceStdForm;
                                // The same exact identity test is applied to the instance's own
                                // transform.
                                error = TRANSF.ask(partInstanceTransform, &partInstanceStdForm);
                                if (error != (ERROR.code_t)0)
                                {
                                    throw new DisplayWindowException("", Properties.Resources.CouldNotGetTransformationStandardFormDebug);
                                }

                                if (partInstanceStdForm.matrixI0J0 != 1.0 || partInstanceStdForm.matrixI0J1 != 0.0 || partInstanceStdForm.matrixI0J2 != 0.0 || partInstanceStdForm.matrixI0J3 != 0.0 ||
                                    partInstanceStdForm.matrixI1J0 != 0.0 || partInstanceStdForm.matrixI1J1 != 1.0 || partInstanceStdForm.matrixI1J2 != 0.0 || partInstanceStdForm.matrixI1J3 != 0.0 ||
                                    partInstanceStdForm.matrixI2J0 != 0.0 || partInstanceStdForm.matrixI2J1 != 0.0 || partInstanceStdForm.matrixI2J2 != 1.0 || partInstanceStdForm.matrixI2J3 != 0.0 ||
                                    partInstanceStdForm.matrixI3J0 != 0.0 || partInstanceStdForm.matrixI3J1 != 0.0 || partInstanceStdForm.matrixI3J2 != 0.0 || partInstanceStdForm.matrixI3J3 != 1.0)
                                {
                                    haveDodgyPartiTransform = true;
                                }
                            }

                            // Stays null when both transforms are the identity, which later means
                            // no copy is made.
                            TRANSF_t combinedTransform = (TRANSF_t)ENTITY_t.@null;

                            // When both transforms are not the identity, the instance transform
                            // followed by the assembly transform is used as the combined transform.
                            if (haveDodgyAssemblyTransform && haveDodgyPartiTransform != false)
                            {
                                // The composed transform is a new result written through the
                                // pointer; the two inputs are left unchanged.
                                error = TRANSF.transform(partInstanceTransform, transforms[ei], &combinedTransform);
                                if (error != (ERROR.code_t)0)
                                {
                                    throw new DisplayWindowException("", Properties.Resources.CouldNotMultiplyTransformationsDebug);
                                }
                            }
                            else if (haveDodgyAssemblyTransform)
                            {
                                // Only the assembly transform moves the part, so it is used as it
                                // stands.
                                combinedTransform = transforms[ei];
                            }
                            else if (haveDodgyPartiTransform)
                            {
                                // Only the instance transform moves the part, so it is used alone.
                                combinedTransform = partInstanceTransform;
                            }

                            // When both transforms turned out to be identity, the original entity
                            // is measured unchanged.
                            if (combinedTransform != ENTITY_t.@null)
                            {
                                ENTITY_t entityToTransform = ENTITY_t.@null;
                                // A copy is transformed so that the model shown on screen is never
                                // moved just to compute a box.
                                error = ENTITY.copy((ENTITY_t)partToOperateUpon, &entityToTransform);
                                if (error != (ERROR.code_t)0)
                                {
                                    throw new DisplayWindowException("", Properties.Resources.CouldNotCopyEntityDebug);
                                }
                                // Recorded straight after copying so that the copy is included in
                                // the deletion after measuring.
                                partCopies.Add((PART_t)entityToTransform);

                                // The copy's actual class decides which transform call applies:
                                // assembly contents use ASSEMBLY.transform, and partitions use
                                // BODY.transform_2.
                                if (EntityUtilities.IsEntityOfClass(entityToTransform, CLASS_t.PARTITION_CONTENTS_CLASS))
                                {
                                    error = ASSEMBLY.transform((ASSEMBLY_t)entityToTransform, combinedTransform);
                                    if (error != (ERROR.code_t)0)
                                    {
                                        throw new DisplayWindowException("", Properties.Resources.CouldNotTransformPartDebug);
                                    }
                                }
                                else if (EntityUtilities.IsEntityOfClass(entityToTransform, CLASS_t.PARTITION_CLASS))
                                {
                                    BODY.transform_o_t partTransformOptions = new BODY.transform_o_t(true);
                                    TOPOL.track_r_t bodyTransformTracking;
                                    TOPOL.local_r_t bodyTransformStatus;
                                    // Success needs both a zero error code and the status equal to
                                    // TransformSucceededStatus; either failing aborts the zoom.
                                    error = BODY.transform_2((BODY_t)entityToTransform, combinedTransform, 1.0e-6, &partTransformOptions, &bodyTransformTracking, &bodyTransformStatus);
                                    if (error != (ERROR.code_t)0 || (int)bodyTransformStatus.status != TransformSucceededStatus)
                                    {
                                        throw new DisplayWindowException("", Properties.Resources.CouldNotTransformPartDebug);
                                    }
                                }

                                // When the selection was a part, instance or contents, the whole
                                // transformed copy is what gets measured.
                                if (classOfPart == CLASS_t.PARTITION_CONTENTS_CLASS || classOfPart == CLASS_t.INSTANCE_CLASS || classOfPart == CLASS_t.PARTITION_CLASS)
                                {
                                    entityToAdd = entityToTransform;
                                }
                                else
                                {
                                    int sourceEntityIdentifier = 0;
                                    // A sub-entity such as a face or curve is matched in the copy
                                    // through the identifier of the original entity.
                                    error = ENTITY.ask_identifier(entities[ei], &sourceEntityIdentifier);
                                    if (error != (ERROR.code_t)0)
                                    {
                                        throw new DisplayWindowException("", Properties.Resources.CouldNotGetEntityNodeIDDebug);
                                    }

                                    // When the identifier is zero the lookup is skipped, and the
                                    // whole transformed copy is measured instead.
                                    if (sourceEntityIdentifier != 0)
                                    {
                                        // Searches the copy for the entity with the same class and
                                        // identifier, so the box reflects the transformed position
                                        // of just that entity.
                                        error = PART.find_entity_by_ident((PART_t)entityToTransform, classOfPart, sourceEntityIdentifier, &entityToAdd);
                                        if (error != (ERROR.code_t)0)
                                        {
                                            throw new DisplayWindowException("", Properties.Resources.CouldNotGetEntityNodeIDDebug);
                                        }
                                    }
                                    else
                                    {
                                        entityToAdd = entityToTransform;
                                    }
                                }
                            }
                            else
                            {
                                // The transforms were present but both were identity, so the
                                // original is used and nothing is added to partCopies.
                                entityToAdd = entities[ei];
                            }
                        }
                        else
                        {
                            entityToAdd = entities[ei];
                        }

                        // Guards against any path, such as a lookup that found nothing, leaving no
                        // entity to measure.
                        if (entityToAdd == ENTITY_t.@null)
                        {
                            throw new DisplayWindowException("", Properties.Resources.ZoomEntityIsNullDebug);
                        }

                        // The classification uses classOfPart, so normalised curves and surfaces
                        // go to the geometry list.
                        if (EntityUtilities.IsTopology(classOfPart))
                        {
                            topologyForGettingBox.Add(entityToAdd);
                        }
                        else if (EntityUtilities.IsGeometry(classOfPart))
                        {
                            geometryForGettingBox.Add((GEOM_t)entityToAdd);
                        }
                        else if (classOfPart != CLASS_t.UVCURVE)
                        {
                            throw new DisplayWindowException("", Properties.Resources.EntityIsNotGeometryOrTopologyDebug);
                        }
                    }

                    // Reached when every entity was a UV curve; the method returns before any box,
                    // deletion or zoom.
                    if (topologyForGettingBox.Count == 0 && geometryForGettingBox.Count == 0)
                    {
                        return;
                    }

                    Box topologyBox = null;

                    if (topologyForGettingBox.Count > 0)
                    {
                        // Topology boxes come from the entity-based utility, as noted where the
                        // lists are created.
                        topologyBox = VisualisationUtilities.GetEntityBox(topologyForGettingBox.ToArray());
                    }

                    Box geometryBox = null;
                    if (geometryForGettingBox.Count > 0)
                    {
                        geometryBox = VisualisationUtilities.GetGeometryBox(geometryForGettingBox.ToArray());
                    }

                    List<ENTITY_t> partCopyList = new List<ENTITY_t>();
                    // Copies the PART_t handles into an ENTITY_t list so they can be passed to
                    // ENTITY.delete as one array.
                    for (int partListIndex = 0; partListIndex < partCopies.Count; partListIndex++)
                    {
                        partCopyList.Add(partCopies[partListIndex]);
                    }

                    unsafe
                    {
                        ENTITY_t[] partCopiesArray = partCopyList.ToArray();
                        // The array is pinned so that ENTITY.delete receives a stable pointer to
                        // its elements.
                        fixed(ENTITY_t* partCopiesArrayPtr = partCopiesArray)
                        {
                            // Deletion comes only after both boxes have been measured, because the
                            // boxes were taken from these copies.
                            error = ENTITY.delete(partCopyList.Count, partCopiesArrayPtr);
                        }
                    }

                    Box boundingBoxToZoomTo = null;
                    // When only one kind of entity was collected, its box is used directly.
                    if (topologyBox == null && geometryBox != null)
                    {
                        boundingBoxToZoomTo = geometryBox;
                    }
                    else if (topologyBox != null && geometryBox == null)
                    {
                        boundingBoxToZoomTo = topologyBox;
                    }
                    else if (topologyBox != null && geometryBox != null)
                    {
                        // The union takes the smaller minimum and the larger maximum on each axis;
                        // for example, topology X [0,10] and geometry X [5,20] give X [0,20].
                        boundingBoxToZoomTo = new Box(Math.Min(topologyBox.MinX, geometryBox.MinX), Math.Min(topologyBox.MinY, geometryBox.MinY),
                            Math.Min(topologyBox.MinZ, geometryBox.MinZ), Math.Max(topologyBox.MaxX, geometryBox.MaxX), Math.Max(topologyBox.MaxY, geometryBox.MaxY),
                            Math.Max(topologyBox.MaxZ, geometryBox.MaxZ));
                    }
                    else
                    {
                        throw new DisplayWindowException("", Properties.Resources.GeometryAndTopologyBoxesAreNullDebug);
                    }

                    // Only the primary display control is zoomed; the alternative controls are not
                    // touched.
                    m_PrimaryDisplayControl.ZoomToBox(boundingBoxToZoomTo);
                    m_PrimaryDisplayControl.Invalidate();

                    MainGUI mainForm = (MainGUI)this.Parent.FindForm();
                    // Clears the status bar text on the main form that contains this window after
                    // a successful zoom.
                    mainForm.SetStatusBarText("");
                }
            }
            catch (Exception ex)
            {
                // The inner exception is kept as the cause, while the user-facing and debug
                // messages are the generic zoom failure resources.
                ExceptionManager.RaiseAndRecover(new DisplayWindowException(Properties.Resources.CouldNotZoomToEntity, Properties.Resources.CouldNotZoomToEntityDebug, ex));
            }
        }

        /// <summary>
        /// Finds the index of the vertex nearest to a user picking ray.
        /// </summary>
        /// <param name="pickResults">Pick results from a Selralia body when the mouse is clicked.</param>
        /// <returns>Index of the nearest vertex to the user picking ray.</returns>
        unsafe private int FindIndexOfVertexNearestToPickingRay(BODY.pick_topols_r_t pickResults)
        {
            // Index 0 is returned when there are no vertices, so callers should check n_vertices
            // before using the result.
            int nearest = 0;

            // This starting value is replaced by the first vertex's distance whenever any vertex
            // exists, so it never limits the result.
            double smallestDistance = 10000;
            if (pickResults.n_vertices > 0)
            {
                smallestDistance = pickResults.vertices[0].distance;
            }

            for (int i = 0; i < pickResults.n_vertices; i++)
            {
                // The strict comparison keeps the first of equal distances; for example, distances
                // [3.2, 1.5, 1.5] give index 1.
                if (pickResults.vertices[i].distance < smallestDistance)
                {
                    nearest = i;
                    smallestDistance = pickResults.vertices[i].distance;
                }
            }

            return nearest;
        }

        /// <summary>
        /// Finds the index of the edge nearest to a user picking ray.
        /// </summary>
        /// <param name="pickResults">Pick results from a Selralia body when the mouse is clicked.</param>
        /// <returns>Index of the nearest edge to the user picking ray.</returns>
        unsafe private int FindIndexOfEdgeNearestToPickingRay(BODY.pick_topols_r_t pickResults)
        {
            // Index 0 is returned when there are no edges, so callers should check n_edges before
            // using the result.
            int nearest = 0;
            double smallestDistance = 10000;
            if (pickResults.n_edges > 0)
            {
                // Seeding with the first edge's distance makes the result independent of the 10000
                // start value.
                smallestDistance = pickResults.edges[0].distance;
            }

            for (int i = 0; i < pickResults.n_edges; i++)
            {
                // With distances [2.0, 0.4, 0.9], index 1 is chosen; ties keep the earlier edge.
                if (pickResults.edges[i].distance < smallestDistance)
                {
                    nearest = i;
                    smallestDistance = pickResults.edges[i].distance;
                }
            }

            return nearest;
        }

        /// <summary>
        /// Ensures the visualisation control window is properly cleaned up when it closes.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Empty arguments</param>
        private void DisplayWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing and then nulling the field lets FormClosed and Resize detect the already
            // disposed control.
            if (m_PrimaryDisplayControl != null)
            {
                m_PrimaryDisplayControl.Dispose();
                m_PrimaryDisplayControl = null;
            }

            // Entries are set to null rather than removed, so the list keeps its count and
            // FormClosed's null checks skip them.
            for (int index = 0; index < m_AlternativeDisplayControls.Count; index++)
            {
                m_AlternativeDisplayControls[index].Dispose();
                m_AlternativeDisplayControls[index] = null;
            }
        }

        /// <summary>
        /// Ensures the visualisation control window is properly cleaned up when it closes.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Empty arguments</param>
        private void DisplayWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // CleanUpWindow runs before the controls are disposed, and any failure is reported
            // through RaiseAndRecover rather than blocking the close.
            try
            {
                CleanUpWindow();

                // Usually already null because FormClosing disposed it first; the check avoids a
                // second dispose.
                if (m_PrimaryDisplayControl != null)
                {
                    m_PrimaryDisplayControl.Dispose();
                    m_PrimaryDisplayControl = null;
                }

                for (int index = 0; index < m_AlternativeDisplayControls.Count; index++)
                {
                    // The null check skips entries that FormClosing already disposed and cleared.
                    if (m_AlternativeDisplayControls[index] != null)
                    {
                        m_AlternativeDisplayControls[index].Dispose();
                        m_AlternativeDisplayControls[index] = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new DisplayWindowException(Properties.Resources.CouldNotCloseDisplayWindow, Properties.Resources.CouldNotCloseDisplayWindowDebug, ex));
            }
        }

        /// <summary>
        /// Ensures primary display control size matches this window size when it is resized.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Empty arguments</param>
        private void DisplayWindow_Resize(object sender, EventArgs e)
        {
            try
            {
                // Only the currently active alternative control is resized; other alternatives
                // keep their size until they become current.
                if (m_CurrentAlternativeDisplayControl != null)
                {
                    m_CurrentAlternativeDisplayControl.Size = this.Size;
                }

                if (m_PrimaryDisplayControl != null)
                {
                    // Both controls take the full window size, including the frame, because they
                    // are set from this.Size.
                    m_PrimaryDisplayControl.Size = this.Size;
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new DisplayWindowException(Properties.Resources.CouldNotResizeDisplayWindow, Properties.Resources.CouldNotResizeDisplayWindowDebug, ex));
            }
        }

        /// <summary>
        /// Handles key press actions on the display window.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Keyboard event arguments.</param>
        [SuppressMessage("Microsoft.Compatibility", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "PelvaNex.Selralia.Workshop.GUI.Exceptions.DisplayWindowException.#ctor(System.String,System.String,System.Exception)", Justification = "This is debugging code.")]
        private void DisplayControl_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Collects whether any shortcut changed a facet setting, so at most one redraw
                // happens per key press.
                bool update = false;

                // Alt or Control with L, D or R turns harlequin facets on and selects the named
                // colour set.
                if ((e.Alt || e.Control) && e.KeyCode == Keys.L)
                {
                    Facet.EnableHarlequinFacets = true;
                    Facet.HarlequinColourSet = "light";
                    update = true;
                }

                if ((e.Alt || e.Control) && e.KeyCode == Keys.D)
                {
                    Facet.EnableHarlequinFacets = true;
                    Facet.HarlequinColourSet = "dreamcoat";
                    update = true;
                }

                if ((e.Alt || e.Control) && e.KeyCode == Keys.R)
                {
                    Facet.EnableHarlequinFacets = true;
                    Facet.HarlequinColourSet = "rainbow";
                    update = true;
                }

                // Alt or Control with N turns harlequin facets off and leaves the chosen colour
                // set as it was.
                if ((e.Alt || e.Control) && e.KeyCode == Keys.N)
                {
                    Facet.EnableHarlequinFacets = false;
                    update = true;
                }

                if ((e.Alt || e.Control) && e.KeyCode == Keys.I)
                {
                    if (Facet.EnableOverlayWireFacets != true)
                    {
                        Facet.EnableOverlayWireFacets = true;
                    }
                    else
                    {
                        Facet.EnableOverlayWireFacets = false;
                    }
                    update = true;
                }

                // Any other key combination leaves update false and causes no redraw.
                if (update)
                {
                    Redraw();
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one rethrows the wrapped exception instead of
                // recovering, so it reaches the event caller.
                throw new DisplayWindowException(Properties.Resources.CouldNotHandleKeyboardAction, Properties.Resources.CouldNotHandleKeyboardActionDebug, ex);
            }
        }

        /// <summary>
        /// Used to change the point about which the camera rotates.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Double click event arguments</param>
        private void DisplayControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Double-click does nothing unless the rotation method is
                // rotate-around-picked-point.
                if (m_RotationMethod == RotateMethod.RotateAroundPickedPoint)
                {
                    // The current cursor position is converted to this window's client
                    // coordinates, rather than using the event's own location.
                    Point point = PointToClient(Control.MousePosition);

                    try
                    {
                        // The first attempt picks a point on the displayed models; any exception
                        // falls through to picking in empty space.
                        Vertex point3D = PickRotationCentreOnModels(point);
                        m_PrimaryDisplayControl.SetRotationCentre(point3D);
                        m_PrimaryDisplayControl.SetShowRotationCentreIndicator(true);
                        m_PrimaryDisplayControl.Invalidate();
                        Redraw();
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            // OpenGL screen coordinates count Y from the bottom, hence Height -
                            // point.Y; for example, with Height 600 a click at y = 100 becomes
                            // 500.
                            Vertex point3D = m_PrimaryDisplayControl.GetObjectSpacePositionFromOpenGLScreenCoords(point.X, Height - point.Y);
                            // The unprojected position is converted to an object-space point and
                            // used as the rotation centre when nothing on the model was hit.
                            point3D = m_PrimaryDisplayControl.GetObjectSpacePointFromProjectedPoint(point3D);

                            m_PrimaryDisplayControl.SetRotationCentre(point3D);
                            m_PrimaryDisplayControl.SetShowRotationCentreIndicator(true);
                            m_PrimaryDisplayControl.Invalidate();
                            Redraw();
                        }
                        catch
                        {
                            // When the fallback also fails, the error reported carries the first
                            // pick's exception, not the fallback's.
                            ExceptionManager.RaiseAndRecover(new MouseActionException(Properties.Resources.CouldNotPickPointOnModelOrInVoid, Properties.Resources.CouldNotPickPointOnModelOrInVoidDebug, ex));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new MouseActionException(Properties.Resources.CouldNotHandleMouseAction, Properties.Resources.CouldNotHandleMouseActionDebug, ex));
            }
        }

        /// <summary>
        /// Highlights entities under the mouse cursor, if DynamicHighlighting is enabled.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Empty event arguments</param>
        private void DisplayControl_MouseMove(object sender, EventArgs e)
        {
            try
            {
                // Highlights and the dynamic label are cleared on every move, so they disappear
                // even when highlighting is off.
                m_HighlightedEntities.Clear();
                m_HighlightedEntityTransforms.Clear();
                m_PrimaryDisplayControl.SetDynamicLabelText(string.Empty);

                // Picking only happens when mouse events are enabled, the mouse action is Select
                // and dynamic highlighting is on.
                if (!m_DisableMouseEvents && m_MouseAction == MouseAction.Select && m_DynamicHighlighting == true)
                {
                    Point point = PointToClient(Control.MousePosition);

                    // The re-pick at the cursor rebuilds the highlight lists that were just
                    // cleared.
                    PickEntities(point, false, true);
                }
            }
            catch (Exception ex)
            {
                // Failures are recovered so that a bad pick during mouse movement does not stop
                // later move events.
                ExceptionManager.RaiseAndRecover(new MouseActionException(Properties.Resources.CouldNotHighlightEntities, Properties.Resources.CouldNotHighlightEntitiesDebug, ex));
            }
        }

        #endregion
    }
}

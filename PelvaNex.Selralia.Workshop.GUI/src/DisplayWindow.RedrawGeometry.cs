/*
 * Builds the wireframe display for this window by gathering the entities to draw, turning each one
 * into polylines or points, and registering the result as a single VisualisationModel with
 * MultipleItemManager. Additional display entities are drawn as they are, while picked entities
 * are paired by index with m_PickedEntityTransforms, and a non-null transform makes a transformed
 * copy that is drawn in place of the original. Those copies are kept in a temporary list and
 * deleted with one ENTITY.delete call after the display data has been built. A failure on one
 * entity is reported through ExceptionManager.RaiseAndRecover and that entity is skipped, while
 * other failures are wrapped in a DisplayWindowException and thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using EntityUtilities = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.EntityUtilities;
using ExceptionManager = PelvaNex.Selralia.Framework.ExceptionManager;
using FrameworkException = PelvaNex.Selralia.Framework.Exceptions.FrameworkException;
using MultipleItemManager = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.MultipleItemManager<PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.VisualisationModel>;
using PolyLine = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.PolyLine;
using RenderingTolerances = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.RenderingTolerances;
using Visualisation = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using VisualisationCollection = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.VisualisationCollection;
using VisualisationItem = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.VisualisationItem;
using VisualisationModel = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.VisualisationModel;
using VisualisationPoint = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.VisualisationPoint;
using VisualisationUtilities = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.VisualisationUtilities;

namespace PelvaNex.Selralia.Workshop.GUI
{
    public partial class DisplayWindow : Form
    {
        /// <summary>
        /// Redraws all the geometry currently being rendered.
        /// </summary>
        private unsafe void RedrawGeometry(RenderingTolerances renderTolerances)
        {
            // Any exception thrown in this block, including those from the collection loops and
            // the final delete, ends up in the outer catch, which wraps it as a redraw failure.
            try
            {
                // One error code variable is shared by every PK_ call below, and each result is
                // checked right after its call.
                PK_.Unsafe.ERROR.code_t error_code = PK_.Unsafe.ERROR.code_t.pk_err_ok;

                // Everything to be tessellated, in order: additional display entities first, then
                // picked entities or their transformed copies.
                List<PK_.Unsafe.ENTITY_t> allEntities = new List<PK_.Unsafe.ENTITY_t>();

                // Transformed copies made during this call; each one is also in allEntities and is
                // deleted once the display data is built.
                List<PK_.Unsafe.ENTITY_t> tempGeometry = new List<PK_.Unsafe.ENTITY_t>();

                //Handle any additional entities at no transform (e.g. faces/curves/vertexes from a new Profile or Generator)
                for (int i = 0; i < m_AdditionalDisplayEntities.Count; i++)
                {
                    // Only geometry and vertices are taken from the additional list, and no
                    // transform is applied to them. Any other class, such as a face or an edge, is
                    // dropped here without an error.
                    if (EntityUtilities.IsGeometry(m_AdditionalDisplayEntities[i]))
                    {
                        allEntities.Add(m_AdditionalDisplayEntities[i]);
                    }
                    //VERTEX
                    else if (EntityUtilities.IsEntityOfClass(m_AdditionalDisplayEntities[i],
                        PK_.Unsafe.CLASS_t.vertex_c))
                    {
                        allEntities.Add(m_AdditionalDisplayEntities[i]);
                    }
                }

                //Handle opened entities with their respective transformations (e.g. all components of the part when 3D Components is expanded)
                for (int i = 0; i < m_PickedEntities.Count; i++)
                {
                    // Index i is also used to read m_PickedEntityTransforms, so that list must be
                    // at least as long as m_PickedEntities and kept in the same order.
                    if (EntityUtilities.IsGeometry(m_PickedEntities[i]))
                    {
                        // A null transform means the picked geometry is drawn directly and no
                        // temporary copy is made.
                        if (m_PickedEntityTransforms[i] != PK_.Unsafe.ENTITY_t.@null)
                        {
                            PK_.Unsafe.GEOM_t newGeom = PK_.Unsafe.ENTITY_t.@null;
                            PK_.Unsafe.LOGICAL_t new_AP203_status = false;

                            // Applies the transform with a tolerance of 1e-6, and newGeom receives
                            // the resulting geometry.
                            error_code = PK_.Unsafe.GEOM.transform(new PK_.Unsafe.GEOM_t(m_PickedEntities[i].Value),
                                m_PickedEntityTransforms[i],
                                1e-6,
                                &newGeom,
                                &new_AP203_status);

                            if (error_code != PK_.Unsafe.ERROR.code_t.pk_err_ok)
                            {
                                // This throw is not inside the per-entity catch, so it stops the
                                // whole redraw instead of skipping one entity.
                                throw new Exceptions.DisplayWindowException
                                ("",
                                Properties.Resources.CouldNotTransformPartDebug);
                            }

                            // The copy is recorded twice: in tempGeometry so it gets deleted at
                            // the end, and in allEntities so it gets drawn.
                            tempGeometry.Add((PK_.Unsafe.ENTITY_t)newGeom);
                            allEntities.Add((PK_.Unsafe.ENTITY_t)newGeom);
                        }
                        else
                        {
                            allEntities.Add(m_PickedEntities[i]);
                        }
                    }
                    //VERTEX
                    else if (EntityUtilities.IsEntityOfClass(m_PickedEntities[i],
                        PK_.Unsafe.CLASS_t.vertex_c))
                    {
                        // A vertex is not transformed itself. Its point is fetched and transformed
                        // instead, so the result is a POINT geometry that later takes the IsPoint
                        // branch, which creates a vertex without a tolerance value.
                        if (m_PickedEntityTransforms[i] != PK_.Unsafe.ENTITY_t.@null)
                        {
                            PK_.Unsafe.POINT_t tempPoint = PK_.Unsafe.ENTITY_t.@null;
                            error_code = PK_.Unsafe.VERTEX.ask_point(
                                (PK_.Unsafe.VERTEX_t)m_PickedEntities[i],
                                &tempPoint);

                            if (error_code != PK_.Unsafe.ERROR.code_t.pk_err_ok)
                            {
                                throw new Exceptions.DisplayWindowException("",
                                    Properties.Resources.CouldNotGetPointFromVertex);
                            }

                            PK_.Unsafe.GEOM_t geomEnt = PK_.Unsafe.ENTITY_t.@null;
                            PK_.Unsafe.LOGICAL_t aP203InternalCheck = false;

                            error_code = PK_.Unsafe.GEOM.transform(new PK_.Unsafe.GEOM_t(tempPoint.Value),
                                m_PickedEntityTransforms[i],
                                1e-6,
                                &geomEnt,
                                &aP203InternalCheck);

                            if (error_code != PK_.Unsafe.ERROR.code_t.pk_err_ok)
                            {
                                throw new Exceptions.DisplayWindowException("",
                                    Properties.Resources.CouldNotTransformPartDebug);
                            }

                            tempGeometry.Add((PK_.Unsafe.ENTITY_t)geomEnt);
                            allEntities.Add((PK_.Unsafe.ENTITY_t)geomEnt);
                        }
                        else
                        {
                            // An untransformed vertex stays a vertex, so it takes the vertex
                            // branch below, which reads its precision.
                            allEntities.Add(m_PickedEntities[i]);
                        }
                    }
                    else if (EntityUtilities.IsEntityOfClass(m_PickedEntities[i],
                        PK_.Unsafe.CLASS_t.face_c))
                    {
                        // Faces are only collected to show normal arrows. Their transform is not
                        // used, and with arrows off they are not drawn at all.
                        if (m_ShowSurfaceNormalArrows)
                        {
                            allEntities.Add(m_PickedEntities[i]);
                        }
                    }
                    else if (EntityUtilities.IsEntityOfClass(m_PickedEntities[i],
                        PK_.Unsafe.CLASS_t.edge_c))
                    {
                        // Edges likewise add only direction arrows and are ignored when
                        // m_ShowCurveDirectionArrows is false. Their transform is not used.
                        if (m_ShowCurveDirectionArrows)
                        {
                            allEntities.Add(m_PickedEntities[i]);
                        }
                    }
                }

                List<PolyLine> models = new List<PolyLine>();

                List<VisualisationPoint> points = new List<VisualisationPoint>();

                // The U and V hatch line counts are read once per redraw and passed to every
                // surface in the loop below.
                int ISOCurves_U = Utilities.GetWorkshopSetting<int>("NumberUHatchLines");

                int ISOCurves_V = Utilities.GetWorkshopSetting<int>("NumberVHatchLines");

                for (int i = 0; i < allEntities.Count; i++)
                {
                    // Per-entity guard: an entity that fails is reported and skipped, and the loop
                    // moves on, so the display can show part of the geometry.
                    try
                    {
                        if (EntityUtilities.IsCurve(allEntities[i]))
                        {
                            // The entity is passed both as a curve and as a plain entity,
                            // alongside the arrow flag. The utility may return null entries, and
                            // these are filtered out below.
                            PolyLine[] polyLines = VisualisationUtilities.CreatePolyLineFromCurve(
                                (PK_.Unsafe.CURVE_t)allEntities[i],
                                renderTolerances,
                                allEntities[i],
                                m_ShowCurveDirectionArrows);

                            for (int j = 0; j < polyLines.Length; j++)
                            {
                                // Null polylines are skipped so the collection holds only real
                                // models.
                                if (polyLines[j] != null) models.Add(polyLines[j]);
                            }
                        }
                        else if (EntityUtilities.IsSurface(allEntities[i]))
                        {
                            // Surfaces are hatched with the U by V iso-curve counts, and the two
                            // flags control normal arrows and clipping to face boundaries.
                            PolyLine[] polylines = VisualisationUtilities.CreatePolyLinesFromSurface(
                                (PK_.Unsafe.SURF_t)allEntities[i],
                                ISOCurves_U,
                                ISOCurves_V,
                                renderTolerances,
                                allEntities[i],
                                m_ShowSurfaceNormalArrows,
                                m_ShowSurfacesWithinFaceBoundaries);

                            for (int j = 0; j < polylines.Length; j++)
                            {
                                if (polylines[j] != null) models.Add(polylines[j]);
                            }
                        }
                        else if (EntityUtilities.IsPoint(allEntities[i]))
                        {
                            PK_.Unsafe.POINT_sf_t pointStandardFormat;

                            // Reads the point's standard form to get its x, y, z coordinates,
                            // which are coord[0] to coord[2].
                            error_code = PK_.Unsafe.POINT.ask((PK_.Unsafe.POINT_t)allEntities[i],
                                &pointStandardFormat);

                            if (error_code != PK_.Unsafe.ERROR.code_t.pk_err_ok)
                            {
                                throw new Exceptions.DisplayWindowException("",
                                    Properties.Resources.CouldNotGetPointStandardFormDebug);
                            }

                            // The entity's integer value is stored as the identifier of both the
                            // vertex and the point, and the vertex has no colour (Color.Empty).
                            Visualisation.Vertex vertex = new Visualisation.Vertex(new int[]
                                { allEntities[i].Value },
                                pointStandardFormat.position.coord[0],
                                pointStandardFormat.position.coord[1],
                                pointStandardFormat.position.coord[2],
                                null,
                                Color.Empty);

                            points.Add(new VisualisationPoint(new int[]
                                    { allEntities[i].Value }, vertex));
                        }
                        else if (EntityUtilities.IsEntityOfClass(allEntities[i],
                            PK_.Unsafe.CLASS_t.vertex_c))
                        {
                            // Reaching a vertex's coordinates takes two calls: VERTEX.ask_point
                            // gives the point entity, then POINT.ask gives its coordinates.
                            PK_.Unsafe.POINT_t pointt = PK_.Unsafe.ENTITY_t.@null;

                            error_code = PK_.Unsafe.VERTEX.ask_point(
                                (PK_.Unsafe.VERTEX_t)allEntities[i],
                                &pointt);

                            if (error_code != PK_.Unsafe.ERROR.code_t.pk_err_ok)
                            {
                                throw new Exceptions.DisplayWindowException("",
                                    Properties.Resources.CouldNotGetPointFromVertex);
                            }

                            PK_.Unsafe.POINT_sf_t pointStandardFormat;
                        
                            error_code = PK_.Unsafe.POINT.ask(pointt, &pointStandardFormat);

                            if (error_code != PK_.Unsafe.ERROR.code_t.pk_err_ok)
                            {
                                throw new Exceptions.DisplayWindowException("",
                                    Properties.Resources.CouldNotGetPointStandardFormDebug);
                            }

                            // The 1e-8 starting value is overwritten by ask_precision on success.
                            // A failing call throws, so this value is never used for drawing.
                            double linearTolerance = 1e-8;

                            error_code = PK_.Unsafe.VERTEX.ask_precision(
                                (PK_.Unsafe.VERTEX_t)allEntities[i],
                                &linearTolerance);

                            if (error_code != PK_.Unsafe.ERROR.code_t.pk_err_ok)
                            {
                                throw new Exceptions.DisplayWindowException("",
                                    Properties.Resources.CouldNotGetVertexToleranceDebug);
                            }

                            Visualisation.Vertex vertex = new Visualisation.Vertex(new int[]
                                { allEntities[i].Value }, pointStandardFormat.position.coord[0],
                                pointStandardFormat.position.coord[1],
                                pointStandardFormat.position.coord[2],
                                null,
                                Color.Empty);

                            // Unlike the point branch, this overload also carries the vertex's
                            // precision, taking linearTolerance together with false.
                            points.Add(new VisualisationPoint(new int[] { allEntities[i].Value }, vertex,
                                linearTolerance,false));
                        }                        
                        else if (EntityUtilities.IsEntityOfClass(allEntities[i],
                            PK_.Unsafe.CLASS_t.face_c))
                        {
                            // Builds the arrow polylines that show the face's normal.
                            Visualisation.PolyLine[] faceNormals = VisualisationUtilities.CreateFaceNormalArrow(
                                (PK_.Unsafe.FACE_t)allEntities[i]);

                            List<PolyLine> normals = new List<PolyLine>();
                            normals.AddRange(faceNormals);

                            Visualisation.PolyLine[] normalArrows = normals.ToArray();

                            for (int j = 0; j < normalArrows.Length; j++)
                            {
                                if (normalArrows[j] != null)
                                {
                                    // Each non-null arrow is marked as selected before it is
                                    // added, and null entries are skipped.
                                    normalArrows[j].IsSelected = true; //Face normals should be highlighted to ensure visibility
                                    models.Add(normalArrows[j]);
                                }
                            }

                        }
                        else if (EntityUtilities.IsEntityOfClass(allEntities[i],
                            PK_.Unsafe.CLASS_t.edge_c))
                        {
                            // Same pattern as faces: build the edge's direction arrow, then mark
                            // and add each non-null polyline.
                            PolyLine[] directionArrow = VisualisationUtilities.CreateEdgeDirectionArrow(
                                (PK_.Unsafe.EDGE_t)allEntities[i]);

                            List<PolyLine> direction = new List<PolyLine>();
                            direction.AddRange(directionArrow);

                            PolyLine[] edgeDirection = direction.ToArray();

                            for (int j = 0; j < edgeDirection.Length; j++)
                            {
                                if (edgeDirection[j] != null)
                                {
                                    edgeDirection[j].IsSelected = true; //Edge Arrows should be highlighted to ensure visibility
                                    models.Add(edgeDirection[j]);
                                }
                            }
                        }
                        else
                        {
                            // An entity that matches none of the branches, for example geometry
                            // that is not a curve, surface or point, is reported through the
                            // per-entity catch and left out of the drawing.
                            throw new Exceptions.DisplayWindowException("",
                                Properties.Resources.UnknownGeometryRenderingClassDebug);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // The original exception is kept as the inner exception, and the loop then
                        // carries on with the next entity.
                        ExceptionManager.RaiseAndRecover(new Exceptions.DisplayWindowException
                            (Properties.Resources.CouldNotDrawAllGeometry,
                            Properties.Resources.CouldNotDrawAllGeometryDebug, ex));
                    }
                }

                // If no entity produced anything, no model is registered with MultipleItemManager.
                if (models.Count > 0 || points.Count > 0)
                {
                    // All polylines and points go into one collection, with no colour override
                    // (Color.Empty).
                    VisualisationCollection collection = new VisualisationCollection(null, null, models.ToArray(),
                        points.ToArray(),
                        Color.Empty);

                    VisualisationModel allocation = new VisualisationModel(null,
                        new VisualisationCollection[] { collection },
                        Color.Empty,
                        false);

                    // The key is m_DisplayID plus "_geometry", so each display window registers
                    // its geometry under its own name.
                    MultipleItemManager.AddItem(m_DisplayID + "_geometry", allocation);
                }

                // Deletion comes after the display data is built because the polylines and points
                // were made from these temporary entities.
                if (tempGeometry.Count > 0)
                {
                    PK_.Unsafe.ENTITY_t[] tempGeom = tempGeometry.ToArray();

                    // The array is pinned with fixed so that ENTITY.delete receives a stable
                    // pointer to all the temporary entities in a single call.
                    fixed (PK_.Unsafe.ENTITY_t* p_tempGeom = tempGeom)
                    {
                        error_code = PK_.Unsafe.ENTITY.delete(tempGeometry.Count, p_tempGeom);

                        if (error_code != PK_.Unsafe.ERROR.code_t.pk_err_ok)
                        {
                            throw new Exceptions.DisplayWindowException("",
                                Properties.Resources.CouldNotDeleteTemporaryEntitiesDebug);
                        }
                    }
                }

            }
            catch(System.Exception ex)
            {
                // Every failure that reaches here is rethrown as a DisplayWindowException with the
                // redraw messages, and the original exception is kept as the inner exception.
                throw new Exceptions.DisplayWindowException
                    (Properties.Resources.CouldNotRedrawGeometry,
                    Properties.Resources.CouldNotRedrawGeometryDebug, ex); 
            }
        }
    }
}

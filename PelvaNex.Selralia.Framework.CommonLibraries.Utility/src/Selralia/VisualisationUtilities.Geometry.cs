/*
 * Turns modelling-kernel entities into display data: bounding boxes for entities and geometry,
 * visualisation models built from facets, and polylines that trace curves, hatch surfaces and draw
 * direction or normal arrows. Facet tables are flattened into FacetStruct triangles, grouped into
 * collections by face tag and then into one model per owning body. Curves go through
 * CreatePolyLineFromCurve, which picks a circle, line or sampled path, and the surface hatchers
 * reuse it through temporary iso-parameter curves and b-curves that they delete again before
 * returning. In many methods parameter bounds within 1E-08 of ±10000 are replaced by ±500 before
 * evaluation, and most methods rewrap any caught exception in a SelraliaUtilityException carrying
 * their own resource messages.
 */
namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia
{
    using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.Exceptions;
    using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
    using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
    using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
    using PelvaNex.Selralia.PK_.Unsafe;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public partial class VisualisationUtilities
    {
        /// <summary>
        /// This creates a kernel identity transform and returns its tag through the ref argument.
        /// Any failure, including one from the kernel, is rethrown wrapped as a
        /// SelraliaUtilityException.
        /// </summary>
        public static unsafe void CreatePkIdentityTransform(ref TRANSF_t identity)
        {
            try
            {
                // The sixteen values fill a 4×4 matrix row by row with 1.0 at positions 0, 5, 10
                // and 15 and 0.0 elsewhere, which is the identity: no rotation, no scaling and no
                // translation.
                TRANSF_sf_t transformSf = new TRANSF_sf_t(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0);
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                TRANSF_t transform = TRANSF_t.@null;
                // The kernel reads the standard form through the first pointer and writes the tag
                // of the new transform into the local through the second, so both must point at
                // live locals during the call.
                errorCode = TRANSF.create(&transformSf, &transform);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    // This plain exception is caught by this method's own handler, so callers
                    // never see it directly, only as the inner exception of the wrapper.
                    throw new Exception("Could not create identity matrix");
                }
                // The ref argument is written only after a successful create; when anything fails
                // the caller's value is left as it was.
                identity = transform;
            }
            catch (Exception exception)
            {
                // Both the kernel failure and any other exception end here, wrapped with the
                // identity-transform messages.
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreatePkIdentityTransform, Resource.CouldNotCreatePkIdentityTransformDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Returns one box enclosing all given entities, each boxed according to its kernel class:
        /// bodies, edges, fins and faces through the kernel's topology box, loops by boxing their
        /// edges recursively, and vertices and points by a small box around their position. An
        /// entity of any other class makes the call fail. With an empty array the loop never runs
        /// and the result is the seed box from -0.0001 to 0.0001 on every axis around the origin.
        /// </summary>
        public static unsafe Box GetEntityBox(ENTITY_t[] entities)
        {
            Box box;
            CLASS_t entityClass;
            BODY.type_t bodyType;
            BOX_t totalBox;
            try
            {
                // The six coordinates are laid out as minimum x, y, z followed by maximum x, y, z,
                // as the merging and the final Box construction show.
                totalBox = new BOX_t();
                // The same 0.0001 pads wire bodies and sizes the boxes around vertices and points.
                double tolerance = 0.0001;
                totalBox.coord[0] = -tolerance;
                totalBox.coord[1] = -tolerance;
                totalBox.coord[2] = -tolerance;
                totalBox.coord[3] = tolerance;
                totalBox.coord[4] = tolerance;
                totalBox.coord[5] = tolerance;
                // One scratch box is reused for every entity; each branch writes all six of its
                // coordinates before it is merged, so no value carries over from the previous
                // entity.
                BOX_t entityBox = new BOX_t();
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                for (int i = 0; i < entities.Length; i++)
                {
                    // The class decides which branch computes the box; a failed query stops the
                    // whole call.
                    errorCode = ENTITY.ask_class(entities[i], &entityClass);
                    if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                    {
                        throw new SelraliaUtilityException("", Resource.CouldNotGetVisualisationEntityClassDebug);
                    }
                    if (entityClass.Equals(CLASS_t.PK_CLASS_body))
                    {
                        // Bodies are split by type because empty and wire bodies get handling that
                        // a plain topology box does not give.
                        errorCode = BODY.ask_type((BODY_t)entities[i], &bodyType);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetBodyTypeDebug);
                        }
                        // An empty body has no topology to box, so it contributes a cube of side
                        // 0.0002 centred on the origin.
                        if (bodyType == BODY.type_t.PK_BODY_type_empty_c)
                        {
                            entityBox.coord[0] = -tolerance;
                            entityBox.coord[1] = -tolerance;
                            entityBox.coord[2] = -tolerance;
                            entityBox.coord[3] = tolerance;
                            entityBox.coord[4] = tolerance;
                            entityBox.coord[5] = tolerance;
                        }
                        else if (bodyType == BODY.type_t.PK_BODY_type_wire_c)
                        {
                            errorCode = TOPOL.find_box((TOPOL_t)entities[i], &entityBox);
                            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                            {
                                throw new SelraliaUtilityException("", Resource.CouldNotFindEntityBoxDebug);
                            }
                            // A wire body's box is grown by the tolerance on every side, so a wire
                            // lying flat still has some depth: a straight wire whose kernel box is
                            // (0,0,0) to (1,0,0) ends up with x from -0.0001 to 1.0001 and y and z
                            // from -0.0001 to 0.0001.
                            for (int k = 0; k < 3; k++)
                            {
                                entityBox.coord[k] -= tolerance;
                            }
                            for (int m = 3; m < 6; m++)
                            {
                                entityBox.coord[m] += tolerance;
                            }
                        }
                        else
                        {
                            // Any other body type, such as solid or sheet, uses the kernel box
                            // unchanged.
                            errorCode = TOPOL.find_box((TOPOL_t)entities[i], &entityBox);
                            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                            {
                                throw new SelraliaUtilityException("", Resource.CouldNotFindEntityBoxDebug);
                            }
                        }
                    }
                    else if ((entityClass.Equals(CLASS_t.PK_CLASS_edge) || entityClass.Equals(CLASS_t.PK_CLASS_fin)) || entityClass.Equals(CLASS_t.PK_CLASS_face))
                    {
                        // Edges, fins and faces all go straight to the kernel's topology box.
                        errorCode = TOPOL.find_box((TOPOL_t)entities[i], &entityBox);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotFindEntityBoxDebug);
                        }
                    }
                    else if (entityClass.Equals(CLASS_t.PK_CLASS_loop))
                    {
                        int edgeCount = 0;
                        EDGE_t* loopEdges;
                        // The kernel allocates the edge array and returns its count; the array is
                        // released with MEMORY.free once the loop's box has been copied.
                        errorCode = LOOP.ask_edges((LOOP_t)entities[i], &edgeCount, &loopEdges);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotFindEntityBoxDebug);
                        }
                        // The edge tags are copied into a managed array so that the loop's box can
                        // come from this same method.
                        ENTITY_t[] loopEntities = new ENTITY_t[edgeCount];
                        for (int n = 0; n < edgeCount; n++)
                        {
                            loopEntities[n] = (ENTITY_t)loopEdges[n];
                        }
                        // Each edge is boxed through the edge branch of the recursive call; a loop
                        // with no edges gets the origin seed box back.
                        Box loopBox = GetEntityBox(loopEntities);
                        entityBox.coord[0] = loopBox.MinX;
                        entityBox.coord[1] = loopBox.MinY;
                        entityBox.coord[2] = loopBox.MinZ;
                        entityBox.coord[3] = loopBox.MaxX;
                        entityBox.coord[4] = loopBox.MaxY;
                        entityBox.coord[5] = loopBox.MaxZ;
                        MEMORY.free(loopEdges);
                    }
                    else if (entityClass.Equals(CLASS_t.PK_CLASS_vertex))
                    {
                        POINT_t point = (POINT_t)ENTITY_t.@null;
                        // A vertex is boxed by its point: first the point tag, then the point's
                        // standard form for the coordinates.
                        errorCode = VERTEX.ask_point((VERTEX_t)entities[i], &point);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetPointFromVertexDebug);
                        }
                        POINT_sf_t vertexPointSf;
                        errorCode = POINT.ask(point, &vertexPointSf);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetPointStandardFormDebug);
                        }
                        // The box is built from the tolerance on each axis and a vertex at the
                        // point's position; its six bounds are then copied into the scratch box.
                        Box vertexBox = new Box(tolerance, tolerance, tolerance, new Vertex(null, vertexPointSf.position.coord[0], vertexPointSf.position.coord[1], vertexPointSf.position.coord[2], null, Color.Empty));
                        entityBox.coord[0] = vertexBox.MinX;
                        entityBox.coord[1] = vertexBox.MinY;
                        entityBox.coord[2] = vertexBox.MinZ;
                        entityBox.coord[3] = vertexBox.MaxX;
                        entityBox.coord[4] = vertexBox.MaxY;
                        entityBox.coord[5] = vertexBox.MaxZ;
                    }
                    else if (entityClass.Equals(CLASS_t.PK_CLASS_point))
                    {
                        POINT_sf_t pointSf;
                        // A free point is boxed the same way as a vertex, only without the
                        // vertex-to-point step.
                        errorCode = POINT.ask((POINT_t)entities[i], &pointSf);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetPointStandardFormDebug);
                        }
                        Box pointBox = new Box(tolerance, tolerance, tolerance, new Vertex(null, pointSf.position.coord[0], pointSf.position.coord[1], pointSf.position.coord[2], null, Color.Empty));
                        entityBox.coord[0] = pointBox.MinX;
                        entityBox.coord[1] = pointBox.MinY;
                        entityBox.coord[2] = pointBox.MinZ;
                        entityBox.coord[3] = pointBox.MaxX;
                        entityBox.coord[4] = pointBox.MaxY;
                        entityBox.coord[5] = pointBox.MaxZ;
                    }
                    else
                    {
                        // Classes other than body, edge, fin, face, loop, vertex and point have no
                        // box rule here.
                        throw new SelraliaUtilityException("", Resource.CouldNotFindEntityBoxDebug);
                    }
                    // The first entity replaces the seed box instead of being merged with it, so
                    // the origin is not pulled into the result; from then on bounds only widen.
                    if (i == 0)
                    {
                        totalBox = entityBox;
                    }
                    else
                    {
                        // Minimum slots 0–2 take the smaller value and maximum slots 3–5 the
                        // larger: merging x ranges [0, 1] and [2, 3] gives [0, 3].
                        for (int j = 0; j < 3; j++)
                        {
                            if (entityBox.coord[j] < totalBox.coord[j])
                            {
                                totalBox.coord[j] = entityBox.coord[j];
                            }
                        }
                        for (int j = 3; j < 6; j++)
                        {
                            if (entityBox.coord[j] > totalBox.coord[j])
                            {
                                totalBox.coord[j] = entityBox.coord[j];
                            }
                        }
                    }
                }
                // Coordinates are passed in pairs (0, 3), (1, 4), (2, 5), that is each axis's
                // minimum followed by its maximum, in x, y, z order.
                box = new Box(totalBox.coord[0], totalBox.coord[3], totalBox.coord[1], totalBox.coord[4], totalBox.coord[2], totalBox.coord[5]);
            }
            catch (Exception exception)
            {
                // Exceptions from the recursive loop case were already wrapped once inside the
                // nested call and are wrapped again here, so a loop failure arrives one level
                // deeper than a direct failure.
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotFindEntityBox, Resource.CouldNotFindEntityBoxDebug, exception);
                throw exception2;
            }
            return box;
        }

        /// <summary>
        /// Boxes curves and surfaces, which have no topology, by turning each into a temporary
        /// body: surfaces into sheet bodies over their UV box and curves into wire bodies over
        /// their interval. These are boxed with GetEntityBox and deleted straight away. Points get
        /// a box of 1E-06 around their position. All results are merged into one box, and an empty
        /// array returns null.
        /// </summary>
        public static unsafe Box GetGeometryBox(GEOM_t[] geometry)
        {
            try
            {
                // Stays null until the first geometry has been boxed, which is also what an empty
                // array returns.
                Box box = null;
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                for (int i = 0; i < geometry.Length; i++)
                {
                    Box geometryBox;
                    if (EntityUtilities.IsSurface((ENTITY_t)geometry[i]))
                    {
                        // The UV box holds low u, low v, high u and high v in param[0] to
                        // param[3], which is how the mid-point sums elsewhere in this class read
                        // it.
                        UVBOX_t uvbox = new UVBOX_t();
                        errorCode = SURF.ask_uvbox((SURF_t)geometry[i], &uvbox);
                        // Each bound within 1E-08 of -10000 or 10000 is replaced by -500 or 500,
                        // so a UV box of (-10000, -10000, 10000, 10000) becomes (-500, -500, 500,
                        // 500) and the sheet body covers a 1000 by 1000 parameter square.
                        if (Math.Abs(uvbox.param[0] + 10000.0) < 1E-08)
                        {
                            uvbox.param[0] = -500.0;
                        }
                        if (Math.Abs(uvbox.param[1] + 10000.0) < 1E-08)
                        {
                            uvbox.param[1] = -500.0;
                        }
                        if (Math.Abs(uvbox.param[2] - 10000.0) < 1E-08)
                        {
                            uvbox.param[2] = 500.0;
                        }
                        if (Math.Abs(uvbox.param[3] - 10000.0) < 1E-08)
                        {
                            uvbox.param[3] = 500.0;
                        }
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetSurfaceUVBoxDebug);
                        }
                        BODY_t sheetBody = (BODY_t)ENTITY_t.@null;
                        // The kernel writes the tag of the new sheet body through the pointer;
                        // that tag is used once for boxing and once for deletion.
                        errorCode = SURF.make_sheet_body((SURF_t)geometry[i], uvbox, &sheetBody);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotTurnSurfaceIntoSheetDebug);
                        }
                        // The sheet body goes through the body branch of GetEntityBox and is boxed
                        // by the kernel's topology box.
                        geometryBox = GetEntityBox(new ENTITY_t[] { (ENTITY_t)sheetBody });
                        ENTITY_t[] entities = new ENTITY_t[] { (ENTITY_t)sheetBody };
                        // The managed array is pinned so the kernel delete can read the tag
                        // through a pointer; deleting here keeps the temporary body from outliving
                        // this call.
                        fixed (ENTITY_t* entitiesPtr = entities)
                        {
                            errorCode = ENTITY.delete(1, entitiesPtr);
                        }
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotDeleteIntermediateBodyDebug);
                        }
                    }
                    else if (EntityUtilities.IsCurve((ENTITY_t)geometry[i]))
                    {
                        INTERVAL_t interval = new INTERVAL_t();
                        errorCode = CURVE.ask_interval((CURVE_t)geometry[i], &interval);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetCurveIntervalDebug);
                        }
                        // Unlike the UV box, each end of the interval is compared with both -10000
                        // and 10000, so an interval of (-10000, 10000) becomes (-500, 500)
                        // whichever way round its ends lie.
                        if (Math.Abs(interval.value[0] + 10000.0) < 1E-08)
                        {
                            interval.value[0] = -500.0;
                        }
                        if (Math.Abs(interval.value[1] + 10000.0) < 1E-08)
                        {
                            interval.value[1] = -500.0;
                        }
                        if (Math.Abs(interval.value[0] - 10000.0) < 1E-08)
                        {
                            interval.value[0] = 500.0;
                        }
                        if (Math.Abs(interval.value[1] - 10000.0) < 1E-08)
                        {
                            interval.value[1] = 500.0;
                        }
                        BODY_t wireBody = (BODY_t)ENTITY_t.@null;
                        // The wire body spans only the adjusted interval, so its box is the box of
                        // that part of the curve.
                        errorCode = CURVE.make_wire_body((CURVE_t)geometry[i], interval, &wireBody);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotTurnCurveIntoWireBodyDebug);
                        }
                        // Wire bodies are padded by 0.0001 on every side inside GetEntityBox, so a
                        // straight curve still yields a box with some depth.
                        geometryBox = GetEntityBox(new ENTITY_t[] { (ENTITY_t)wireBody });
                        ENTITY_t[] wireEntities = new ENTITY_t[] { (ENTITY_t)wireBody };
                        fixed (ENTITY_t* wireEntitiesPtr = wireEntities)
                        {
                            errorCode = ENTITY.delete(1, wireEntitiesPtr);
                        }
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotDeleteIntermediateBodyDebug);
                        }
                    }
                    else
                    {
                        // Geometry that is neither surface, curve nor point has no box rule and
                        // stops the call.
                        if (!EntityUtilities.IsPoint((ENTITY_t)geometry[i]))
                        {
                            throw new SelraliaUtilityException("", Resource.UnknownGeometryClassDebug);
                        }
                        POINT_sf_t pointSf;
                        errorCode = POINT.ask((POINT_t)geometry[i], &pointSf);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetPointStandardFormDebug);
                        }
                        // A point is given 1E-06 in each direction, a smaller margin than the
                        // 0.0001 that GetEntityBox uses for points.
                        geometryBox = new Box(1E-06, 1E-06, 1E-06, new Vertex(null, pointSf.position.coord[0], pointSf.position.coord[1], pointSf.position.coord[2], null, Color.Empty));
                    }
                    // The first box is taken as it is and then widened in place through its
                    // setters, so the returned object is the first geometry's box.
                    if ((i == 0) || (box == null))
                    {
                        box = geometryBox;
                    }
                    else
                    {
                        // Each bound widens on its own: a second box with MinX -2 lowers MinX from
                        // 0 to -2 while leaving the other bounds as they were.
                        if (geometryBox.MinX < box.MinX)
                        {
                            box.MinX = geometryBox.MinX;
                        }
                        if (geometryBox.MinY < box.MinY)
                        {
                            box.MinY = geometryBox.MinY;
                        }
                        if (geometryBox.MinZ < box.MinZ)
                        {
                            box.MinZ = geometryBox.MinZ;
                        }
                        if (geometryBox.MaxX > box.MaxX)
                        {
                            box.MaxX = geometryBox.MaxX;
                        }
                        if (geometryBox.MaxY > box.MaxY)
                        {
                            box.MaxY = geometryBox.MaxY;
                        }
                        if (geometryBox.MaxZ > box.MaxZ)
                        {
                            box.MaxZ = geometryBox.MaxZ;
                        }
                    }
                }
                return box;
            }
            catch (Exception exception)
            {
                // Failures in the nested GetEntityBox calls arrive already wrapped once and are
                // wrapped again here.
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotFindGeometryBox, Resource.CouldNotFindGeometryBoxDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Groups triangles into display models in two passes. The first collects facets into one
        /// VisualisationCollection per value of FacetStructItemEntityID0, which is then read as a
        /// face tag. The second asks the kernel for each face's body and gathers the collections of
        /// one body into one VisualisationModel, whose entity IDs are the body tag followed by each
        /// distinct assembly that instances it. A model starts as zero-thickness when its body is
        /// an acorn or its first face has the same shell on both sides, and later faces can still
        /// set IsSheetBody.
        /// </summary>
        public static unsafe VisualisationModel[] ConvertFacetsToModels(FacetStruct[] facets)
        {
            VisualisationModel[] models;
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                // Keyed by the first item entity ID of each facet; facets sharing that ID end up
                // in one collection, in input order.
                Dictionary<int, VisualisationCollection> collections = new Dictionary<int, VisualisationCollection>();
                for (int i = 0; i < facets.Length; i++)
                {
                    VisualisationCollection collection = null;
                    // This ID has to be a face tag, since the second pass builds a FACE_t from it;
                    // any other tag makes the face queries fail and the call throw.
                    int hashBodyItemEntity = facets[i].FacetStructItemEntityID0;
                    if (collections.ContainsKey(hashBodyItemEntity))
                    {
                        collections[hashBodyItemEntity].CollectionFacetStructs.Add(facets[i]);
                    }
                    else
                    {
                        // The new collection records only its key as its entity ID.
                        collection = new VisualisationCollection(new int[] { facets[i].FacetStructItemEntityID0 }, null, null, null, Color.Empty);
                        collection.CollectionFacetStructs.Add(facets[i]);
                        collections.Add(hashBodyItemEntity, collection);
                    }
                }
                // One model per body tag; a body reached through several faces is created once and
                // extended afterwards.
                Dictionary<int, VisualisationModel> bodyModels = new Dictionary<int, VisualisationModel>();
                // Dictionary enumeration order is unspecified, so the order of the returned models
                // should not be relied on.
                foreach (int faceId in collections.Keys)
                {
                    VisualisationModel model = null;
                    bool zeroThicknessBody = false;
                    FACE_t face = new FACE_t(faceId);
                    BODY_t body = (BODY_t)ENTITY_t.@null;
                    errorCode = FACE.ask_body(face, &body);
                    if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                    {
                        throw new SelraliaUtilityException("", Resource.CouldNotGetBodyFromFaceDebug);
                    }
                    // A body already seen gets this face's collection added to its existing model
                    // instead of a new one.
                    if (bodyModels.ContainsKey(body.Value))
                    {
                        bodyModels[body.Value].AddCollections(collections[faceId]);
                        // A model not yet marked as a sheet is checked again with each further
                        // face, so one face with the same shell on both sides anywhere in the body
                        // is enough to mark it.
                        if (!bodyModels[body.Value].IsSheetBody)
                        {
                            // FACE.ask_shells writes two shell tags, one for each side of the
                            // face, into the pinned two-slot array.
                            SHELL_t[] shells = new SHELL_t[2];
                            fixed (SHELL_t* shellsPtr = shells)
                            {
                                errorCode = FACE.ask_shells(face, shellsPtr);
                            }
                            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                            {
                                throw new SelraliaUtilityException("", Resource.CouldNotGetShellsDebug);
                            }
                            // The flag is only ever set here, never cleared, so once a body is
                            // marked it stays marked for the rest of the call.
                            if (shells[0].Value == shells[1].Value)
                            {
                                bodyModels[body.Value].IsSheetBody = true;
                            }
                        }
                    }
                    else
                    {
                        BODY.type_t bodyType;
                        errorCode = BODY.ask_type(body, &bodyType);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetBodyTypeDebug);
                        }
                        SHELL_t[] faceShells = new SHELL_t[2];
                        fixed (SHELL_t* faceShellsPtr = faceShells)
                        {
                            errorCode = FACE.ask_shells(face, faceShellsPtr);
                        }
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetShellsDebug);
                        }
                        // For a new model, an acorn body or a first face with the same shell on
                        // both sides makes it zero-thickness from the start.
                        if ((bodyType == BODY.type_t.PK_BODY_type_acorn_c) || (faceShells[0].Value == faceShells[1].Value))
                        {
                            zeroThicknessBody = true;
                        }
                        int instanceCount = 0;
                        INSTANCE_t* instances = null;
                        // The body is asked, as a part, for the instances that reference it; the
                        // kernel returns their count and an array of tags.
                        errorCode = PART.ask_ref_instances((PART_t)body, &instanceCount, &instances);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetInstancesFromBodyDebug);
                        }
                        List<ENTITY_t> assemblies = new List<ENTITY_t>();
                        // A body referenced by no instance keeps only its own tag as entity ID.
                        if (instanceCount > 0)
                        {
                            for (int k = 0; k < instanceCount; k++)
                            {
                                INSTANCE_sf_t instanceSf;
                                errorCode = INSTANCE.ask(instances[k], &instanceSf);
                                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                                {
                                    throw new SelraliaUtilityException("", Resource.CouldNotGetInstanceStandardFormDebug);
                                }
                                // Several instances can lie in the same assembly, so each assembly
                                // is kept once; List.Contains makes this a linear search per
                                // instance.
                                if (!assemblies.Contains((ENTITY_t)instanceSf.assembly))
                                {
                                    assemblies.Add((ENTITY_t)instanceSf.assembly);
                                }
                            }
                        }
                        List<int> entityIds = new List<int>();
                        // The body tag comes first and assemblies follow in the order first met: a
                        // body 12 instanced twice in assembly 40 and once in 41 gives IDs [12, 40,
                        // 41].
                        entityIds.Add(body.Value);
                        for (int j = 0; j < assemblies.Count; j++)
                        {
                            entityIds.Add((int) assemblies[j]);
                        }
                        // The zero-thickness flag is fixed here from the first face seen for the
                        // body.
                        model = new VisualisationModel(entityIds.ToArray(), null, Color.Empty, zeroThicknessBody);
                        model.AddCollections(collections[faceId]);
                        bodyModels.Add(body.Value, model);
                    }
                }
                VisualisationModel[] array = new VisualisationModel[bodyModels.Count];
                // The models are copied out of the dictionary into the returned array in its
                // enumeration order.
                bodyModels.Values.CopyTo(array, 0);
                models = array;
            }
            catch (Exception exception)
            {
                // Any failure leaves no partial result: the caller only sees the wrapped
                // exception.
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotConvertListOfFacetsToModels, Resource.CouldNotConvertListOfFacetsToModelsDebug, exception);
                throw exception2;
            }
            return models;
        }

        /// <summary>
        /// Builds models from Facet objects the same way as the FacetStruct overload, keyed by each
        /// facet's first item entity ID read as a face tag. The one difference is that an existing
        /// body model is only extended with further collections; whether it has zero thickness is
        /// decided from its first face alone and not revisited.
        /// </summary>
        public static unsafe VisualisationModel[] ConvertFacetsToModels(Facet[] facets)
        {
            VisualisationModel[] models;
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                Dictionary<int, VisualisationCollection> collections = new Dictionary<int, VisualisationCollection>();
                for (int i = 0; i < facets.Length; i++)
                {
                    VisualisationCollection collection = null;
                    // A facet whose ItemEntityIDs array is empty throws an index exception here,
                    // which reaches the caller wrapped.
                    int key = facets[i].ItemEntityIDs[0];
                    if (collections.ContainsKey(key))
                    {
                        // Facets are added through AddFacet rather than appended to a list of
                        // structs.
                        collections[key].AddFacet(facets[i]);
                    }
                    else
                    {
                        collection = new VisualisationCollection(new int[] { facets[i].ItemEntityIDs[0] }, null, null, null, Color.Empty);
                        collection.AddFacet(facets[i]);
                        collections.Add(key, collection);
                    }
                }
                Dictionary<int, VisualisationModel> bodyModels = new Dictionary<int, VisualisationModel>();
                foreach (int faceId in collections.Keys)
                {
                    VisualisationModel model = null;
                    bool zeroThicknessBody = false;
                    FACE_t face = new FACE_t(faceId);
                    BODY_t body = (BODY_t)ENTITY_t.@null;
                    errorCode = FACE.ask_body(face, &body);
                    if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                    {
                        throw new SelraliaUtilityException("", Resource.CouldNotGetBodyFromFaceDebug);
                    }
                    // No shell check is made for further faces of a body that already has a model.
                    if (bodyModels.ContainsKey(body.Value))
                    {
                        bodyModels[body.Value].AddCollections(collections[faceId]);
                    }
                    else
                    {
                        BODY.type_t bodyType;
                        errorCode = BODY.ask_type(body, &bodyType);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetBodyTypeDebug);
                        }
                        SHELL_t[] shells = new SHELL_t[2];
                        fixed (SHELL_t* shellsPtr = shells)
                        {
                            errorCode = FACE.ask_shells(face, shellsPtr);
                        }
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetShellsDebug);
                        }
                        // Acorn bodies and first faces with one shell on both sides give a
                        // zero-thickness model.
                        if ((bodyType == BODY.type_t.PK_BODY_type_acorn_c) || (shells[0].Value == shells[1].Value))
                        {
                            zeroThicknessBody = true;
                        }
                        int instanceCount = 0;
                        INSTANCE_t* instances = null;
                        errorCode = PART.ask_ref_instances((PART_t)body, &instanceCount, &instances);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetInstancesFromBodyDebug);
                        }
                        List<ENTITY_t> assemblies = new List<ENTITY_t>();
                        if (instanceCount > 0)
                        {
                            for (int k = 0; k < instanceCount; k++)
                            {
                                INSTANCE_sf_t instanceSf;
                                errorCode = INSTANCE.ask(instances[k], &instanceSf);
                                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                                {
                                    throw new SelraliaUtilityException("", Resource.CouldNotGetInstanceStandardFormDebug);
                                }
                                // Each assembly enters the ID list once, however many of its
                                // instances reference the body.
                                if (!assemblies.Contains((ENTITY_t)instanceSf.assembly))
                                {
                                    assemblies.Add((ENTITY_t)instanceSf.assembly);
                                }
                            }
                        }
                        List<int> entityIds = new List<int>();
                        // Entity IDs are the body tag followed by the distinct assemblies, in the
                        // order they were met.
                        entityIds.Add(body.Value);
                        for (int j = 0; j < assemblies.Count; j++)
                        {
                            entityIds.Add((int) assemblies[j]);
                        }
                        model = new VisualisationModel(entityIds.ToArray(), null, Color.Empty, zeroThicknessBody);
                        model.AddCollections(collections[faceId]);
                        bodyModels.Add(body.Value, model);
                    }
                }
                VisualisationModel[] array = new VisualisationModel[bodyModels.Count];
                bodyModels.Values.CopyTo(array, 0);
                models = array;
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotConvertListOfFacetsToModels, Resource.CouldNotConvertListOfFacetsToModelsDebug, exception);
                throw exception2;
            }
            return models;
        }

        /// <summary>
        /// Flattens the kernel's facet tables into triangles and hands them to the FacetStruct
        /// overload for grouping. Each table is first picked out of the result by its type. Every
        /// facet-fin row is then followed through the fin, data, point and normal tables to a
        /// position and normal, and through the facet-face table to its face, and three consecutive
        /// rows make one triangle tagged with the face of its first corner.
        /// </summary>
        public static unsafe VisualisationModel[] ConvertFacetsToModels(TOPOL.facet_2_r_t facetTables)
        {
            VisualisationModel[] models;
            try
            {
                // A table not present in the result keeps its default value; without a facet-fin
                // table its length is zero and no facets are built.
                TOPOL.fctab_facet_fin_t facetFinTable = default(TOPOL.fctab_facet_fin_t);
                TOPOL.fctab_fin_data_t finDataTable = default(TOPOL.fctab_fin_data_t);
                TOPOL.fctab_data_point_t dataPointTable = default(TOPOL.fctab_data_point_t);
                TOPOL.fctab_data_normal_t dataNormalTable = default(TOPOL.fctab_data_normal_t);
                TOPOL.fctab_point_vec_t pointVecTable = default(TOPOL.fctab_point_vec_t);
                TOPOL.fctab_normal_vec_t normalVecTable = default(TOPOL.fctab_normal_vec_t);
                TOPOL.fctab_facet_face_t facetFaceTable = default(TOPOL.fctab_facet_face_t);
                // The tables may arrive in any order, so each is matched by its type tag and
                // copied out by dereferencing its pointer.
                for (int i = 0; i < facetTables.number_of_tables; i++)
                {
                    if (facetTables.tables[i].fctab == TOPOL.fctab_r_t.PK_FCTAB_facet_fin_c)
                    {
                        facetFinTable = *facetTables.tables[i].table.facet_fin;
                    }
                    else if (facetTables.tables[i].fctab == TOPOL.fctab_r_t.PK_FCTAB_fin_data_c)
                    {
                        finDataTable = *facetTables.tables[i].table.fin_data;
                    }
                    else if (facetTables.tables[i].fctab == TOPOL.fctab_r_t.PK_FCTAB_data_point_c)
                    {
                        dataPointTable = *facetTables.tables[i].table.data_point_idx;
                    }
                    else if (facetTables.tables[i].fctab == TOPOL.fctab_r_t.PK_FCTAB_data_normal_c)
                    {
                        dataNormalTable = *facetTables.tables[i].table.data_normal_idx;
                    }
                    else if (facetTables.tables[i].fctab == TOPOL.fctab_r_t.PK_FCTAB_point_vec_c)
                    {
                        pointVecTable = *facetTables.tables[i].table.point_vec;
                    }
                    else if (facetTables.tables[i].fctab == TOPOL.fctab_r_t.PK_FCTAB_normal_vec_c)
                    {
                        normalVecTable = *facetTables.tables[i].table.normal_vec;
                    }
                    else if (facetTables.tables[i].fctab == TOPOL.fctab_r_t.PK_FCTAB_facet_face_c)
                    {
                        facetFaceTable = *facetTables.tables[i].table.facet_face;
                    }
                    else if (facetTables.tables[i].fctab == TOPOL.fctab_r_t.PK_FCTAB_fin_edge_c)
                    {
                        TOPOL.fctab_fin_edge_t finEdgeTable = *facetTables.tables[i].table.fin_edge;
                    }
                }
                List<VECTOR_t> positions = new List<VECTOR_t>();
                List<VECTOR_t> normals = new List<VECTOR_t>();
                List<FACE_t> faces = new List<FACE_t>();
                // Each row names a facet and one of its fins. For example, a row (facet 3, fin 7)
                // with fin-data entry 7 = 5, data-point entry 5 = 2 and data-normal entry 5 = 4
                // gives position vector 2, normal vector 4 and the face stored for facet 3.
                for (int j = 0; j < facetFinTable.length; j++)
                {
                    int fin = facetFinTable.data[j].fin;
                    // Position and normal share one data index, which is what pairs each corner
                    // with its own normal.
                    int dataIndex = finDataTable.data[fin];
                    int pointIndex = dataPointTable.point[dataIndex];
                    VECTOR_t position = pointVecTable.vec[pointIndex];
                    positions.Add(position);
                    int normalIndex = dataNormalTable.normal[dataIndex];
                    VECTOR_t normal = normalVecTable.vec[normalIndex];
                    normals.Add(normal);
                    int facet = facetFinTable.data[j].facet;
                    FACE_t face = facetFaceTable.face[facet];
                    faces.Add(face);
                }
                // Three rows make one triangle, so 12 rows give 4 facets.
                FacetStruct[] facets = new FacetStruct[positions.Count / 3];
                // Counts triangles while k counts rows.
                int facetIndex = 0;
                // k advances three rows per pass: the body reads rows k, k + 1 and k + 2, then
                // adds two, and the loop adds one more, so passes start at rows 0, 3, 6 and so on.
                for (int k = 0; k < positions.Count; k++)
                {
                    VECTOR_t normal = normals[k];
                    VECTOR_t position = positions[k];
                    // Kernel doubles are narrowed to floats for the facet struct.
                    facets[facetIndex].FacetStructVertex0X = (float) position.coord[0];
                    facets[facetIndex].FacetStructVertex0Y = (float) position.coord[1];
                    facets[facetIndex].FacetStructVertex0Z = (float) position.coord[2];
                    facets[facetIndex].FacetStructNorm0X = (float) normal.coord[0];
                    facets[facetIndex].FacetStructNorm0Y = (float) normal.coord[1];
                    facets[facetIndex].FacetStructNorm0Z = (float) normal.coord[2];
                    normal = normals[k + 1];
                    position = positions[k + 1];
                    facets[facetIndex].FacetStructVertex1X = (float) position.coord[0];
                    facets[facetIndex].FacetStructVertex1Y = (float) position.coord[1];
                    facets[facetIndex].FacetStructVertex1Z = (float) position.coord[2];
                    facets[facetIndex].FacetStructNorm1X = (float) normal.coord[0];
                    facets[facetIndex].FacetStructNorm1Y = (float) normal.coord[1];
                    facets[facetIndex].FacetStructNorm1Z = (float) normal.coord[2];
                    normal = normals[k + 2];
                    position = positions[k + 2];
                    facets[facetIndex].FacetStructVertex2X = (float) position.coord[0];
                    facets[facetIndex].FacetStructVertex2Y = (float) position.coord[1];
                    facets[facetIndex].FacetStructVertex2Z = (float) position.coord[2];
                    facets[facetIndex].FacetStructNorm2X = (float) normal.coord[0];
                    facets[facetIndex].FacetStructNorm2Y = (float) normal.coord[1];
                    facets[facetIndex].FacetStructNorm2Z = (float) normal.coord[2];
                    // All four item IDs are cleared first, then the first is set to the face tag,
                    // which the FacetStruct overload uses as its grouping key.
                    facets[facetIndex].FacetStructItemEntityID0 = 0;
                    facets[facetIndex].FacetStructItemEntityID1 = 0;
                    facets[facetIndex].FacetStructItemEntityID2 = 0;
                    facets[facetIndex].FacetStructItemEntityID3 = 0;
                    // The face of the triangle's first corner row stands for the whole triangle.
                    facets[facetIndex].FacetStructItemEntityID0 = faces[k].Value;
                    // Together with the loop's own increment this moves k to the first row of the
                    // next triangle.
                    k += 2;
                    facetIndex++;
                }
                // Grouping failures come back already wrapped by the other overload and are
                // wrapped again with the facet-table messages.
                models = ConvertFacetsToModels(facets);
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotConvertFacetTablesToModels, Resource.CouldNotConvertFacetTablesToModelsDebug, exception);
                throw exception2;
            }
            return models;
        }

        /// <summary>
        /// Puts all given lines into one collection inside one model, with no entity IDs,
        /// Color.Empty and the zero-thickness flag off, and returns it as a one-element array.
        /// </summary>
        public static VisualisationModel[] ConvertPolyLinesToModels(PolyLine[] lines)
        {
            VisualisationCollection item = new VisualisationCollection(null, null, lines, null, Color.Empty);
            VisualisationModel model = new VisualisationModel(null, new VisualisationCollection[] { item }, Color.Empty, false);
            return new VisualisationModel[] { model };
        }

        /// <summary>
        /// Draws a curve as one polyline chosen by its class: circles through their standard form,
        /// lines as a two-point segment and every other class by adaptive sampling. When the
        /// direction arrow is asked for, its two strokes are placed before the curve line, so the
        /// result has three lines instead of one and the curve line is no longer at index 0.
        /// </summary>
        public static unsafe PolyLine[] CreatePolyLineFromCurve(CURVE_t curve, RenderingTolerances renderTolerances, ENTITY_t entityID, bool showCurveDirectionArrow)
        {
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                CLASS_t curveClass;
                errorCode = ENTITY.ask_class((ENTITY_t)curve, &curveClass);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetVisualisationEntityClassDebug);
                }
                // Only one slot is needed, since each class path returns a single polyline.
                PolyLine[] lineArray = new PolyLine[1];
                if (curveClass == CLASS_t.PK_CLASS_circle)
                {
                    lineArray[0] = CreatePolyLineFromCircle((CIRCLE_t)curve, entityID);
                }
                else if (curveClass == CLASS_t.PK_CLASS_line)
                {
                    lineArray[0] = CreatePolyLineFromLine((LINE_t)curve, entityID);
                }
                else
                {
                    lineArray[0] = CreatePolyLineFromGenericCurve(curve, renderTolerances, entityID);
                }
                if (showCurveDirectionArrow)
                {
                    // Arrow strokes go first: with the arrow the result is [stroke, stroke,
                    // curve].
                    PolyLine[] collection = CreateCurveDirectionArrow(curve);
                    List<PolyLine> list = new List<PolyLine>();
                    list.AddRange(collection);
                    list.AddRange(lineArray);
                    lineArray = list.ToArray();
                }
                return lineArray;
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreatePolyLineFromCurve, Resource.CouldNotCreatePolyLineFromCurveDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Builds the arrowhead for a whole curve from its interval, after replacing interval ends
        /// near ±10000 by ±500, and tags the strokes with the curve's own tag.
        /// </summary>
        private static unsafe PolyLine[] CreateCurveDirectionArrow(CURVE_t curve)
        {
            try
            {
                List<PolyLine> list = new List<PolyLine>();
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                INTERVAL_t interval;
                errorCode = CURVE.ask_interval(curve, &interval);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetCurveIntervalDebug);
                }
                // Each end is compared with both -10000 and 10000: an interval of (-10000, 10000)
                // becomes (-500, 500), so the arrow sits at parameter 0.
                if (Math.Abs(interval.value[0] + 10000.0) < 1E-08)
                {
                    interval.value[0] = -500.0;
                }
                if (Math.Abs(interval.value[1] + 10000.0) < 1E-08)
                {
                    interval.value[1] = -500.0;
                }
                if (Math.Abs(interval.value[0] - 10000.0) < 1E-08)
                {
                    interval.value[0] = 500.0;
                }
                if (Math.Abs(interval.value[1] - 10000.0) < 1E-08)
                {
                    interval.value[1] = 500.0;
                }
                // The curve tag cast to int becomes the strokes' entity ID.
                return CreateDirectionArrow(curve, interval, (int) curve);
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreateCurveDirectionArrow, Resource.CouldNotCreateCurveDirectionArrowDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// This returns two strokes forming an arrowhead at the edge's mid-parameter point,
        /// pointing along the tangent of its curve.
        /// </summary>
        public static unsafe PolyLine[] CreateEdgeDirectionArrow(EDGE_t edge)
        {
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                CURVE_t curve = (CURVE_t)ENTITY_t.@null;
                // The edge's curve supplies the geometry, while the edge's own interval limits the
                // arrow to the part of the curve the edge covers.
                errorCode = EDGE.ask_curve(edge, &curve);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetEdgeCurveDebug);
                }
                INTERVAL_t interval;
                // The edge's interval is used as it is; no replacement of bounds near ±10000 is
                // made here.
                errorCode = EDGE.find_interval(edge, &interval);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetCurveIntervalDebug);
                }
                // Strokes are tagged with the edge tag, so picking the arrow picks the edge rather
                // than its curve.
                return CreateDirectionArrow(curve, interval, (int) edge);
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreateEdgeDirectionArrow, Resource.CouldNotCreateEdgeDirectionArrowDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// This returns the two strokes of an arrowhead at the middle of the interval of the
        /// curve, tagged with the given entity.
        /// </summary>
        private static unsafe PolyLine[] CreateDirectionArrow(CURVE_t curve, INTERVAL_t interval, int entityID)
        {
            List<PolyLine> list = new List<PolyLine>();
            ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
            // The arrow sits at the parameter midway through the interval: [2, 10] gives 6.
            double midParam = interval.value[0] + ((interval.value[1] - interval.value[0]) / 2.0);
            VECTOR_t[] startVectors = new VECTOR_t[2];
            fixed (VECTOR_t* startVectorsPtr = startVectors)
            {
                // The start point is evaluated with one derivative into a two-slot array, but only
                // slot 0, the position, is read.
                errorCode = CURVE.eval(curve, interval.value[0], 1, startVectorsPtr);
            }
            VECTOR_t start = startVectors[0];
            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
            {
                throw new SelraliaUtilityException("", Resource.CouldNotGetPointOnTheCurveDebug);
            }
            VECTOR_t[] midVectors = new VECTOR_t[1];
            VECTOR_t tangent;
            fixed (VECTOR_t* midVectorsPtr = midVectors)
            {
                // No derivatives are asked for at the mid point; the tangent comes back through
                // its own pointer.
                errorCode = CURVE.eval_with_tangent(curve, midParam, 0, midVectorsPtr, &tangent);
            }
            VECTOR_t mid = midVectors[0];
            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
            {
                throw new SelraliaUtilityException("", Resource.CouldNotGetPointOnTheCurveDebug);
            }
            VECTOR1_t tangentDirection = new VECTOR1_t(tangent.coord[0], tangent.coord[1], tangent.coord[2]);
            VECTOR_t origin = new VECTOR_t(0.0, 0.0, 0.0);
            VECTOR1_t perpendicularVector = new VECTOR1_t();
            // The perpendicular gives the sideways spread of the arrowhead; its direction is
            // chosen by the kernel.
            errorCode = VECTOR.perpendicular(tangentDirection, origin, &perpendicularVector);
            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
            {
                throw new SelraliaUtilityException("", Resource.CouldNotCalculatePerpendicularVectorDebug);
            }
            Vertex arrowPoint = new Vertex(null, mid.coord[0], mid.coord[1], mid.coord[2], null, Color.Empty);
            Vertex startPoint = new Vertex(null, start.coord[0], start.coord[1], start.coord[2], null, Color.Empty);
            // Arrow size follows the distance from the start point to the mid point, so longer
            // curves get larger heads; for a full circle these points are opposite and the
            // distance is the diameter.
            double distanceBetweenPoints = Vertex.GetDistanceBetweenPoints(arrowPoint, startPoint);
            // Each head point steps back along the tangent and out along the perpendicular, scaled
            // by 0.1 of that distance. With start (0,0,0), mid (5,0,0), tangent (1,0,0) and
            // perpendicular (0,1,0), the distance is 5 and the head points are (4.5, 0.5, 0) and
            // (4.5, -0.5, 0), a V whose tip points along the tangent.
            Vertex headPoint1 = new Vertex(null, arrowPoint.X + ((0.1 * distanceBetweenPoints) * (-tangent.coord[0] + perpendicularVector.coord[0])), arrowPoint.Y + ((0.1 * distanceBetweenPoints) * (-tangent.coord[1] + perpendicularVector.coord[1])), arrowPoint.Z + ((0.1 * distanceBetweenPoints) * (-tangent.coord[2] + perpendicularVector.coord[2])), null, Color.Empty);
            Vertex headPoint2 = new Vertex(null, arrowPoint.X + ((0.1 * distanceBetweenPoints) * (-tangent.coord[0] - perpendicularVector.coord[0])), arrowPoint.Y + ((0.1 * distanceBetweenPoints) * (-tangent.coord[1] - perpendicularVector.coord[1])), arrowPoint.Z + ((0.1 * distanceBetweenPoints) * (-tangent.coord[2] - perpendicularVector.coord[2])), null, Color.Empty);
            // Both strokes start at the tip and are typed as curve geometry.
            list.Add(new PolyLine(new int[] { entityID }, new Vertex[] { arrowPoint, headPoint1 }, Color.Empty, PolyLineType.CurveGeometry));
            list.Add(new PolyLine(new int[] { entityID }, new Vertex[] { arrowPoint, headPoint2 }, Color.Empty, PolyLineType.CurveGeometry));
            return list.ToArray();
        }

        /// <summary>
        /// Draws an arrow along a face's normal: a shaft from the middle of the face's UV box plus
        /// a two-stroke head. The normal comes from the face's surface and is reversed when the
        /// face uses the surface in the opposite sense, and the arrow's size follows the distance
        /// from the mid point to the surface point at the box's low corner. Lines are tagged with
        /// the surface tag and typed as plain geometry.
        /// </summary>
        public static unsafe PolyLine[] CreateFaceNormalArrow(FACE_t face)
        {
            try
            {
                List<PolyLine> list = new List<PolyLine>();
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                SURF_t sourceSurface = (SURF_t)ENTITY_t.@null;
                LOGICAL_t isoSense = LOGICAL_t.@true;
                errorCode = FACE.ask_oriented_surf(face, &sourceSurface, &isoSense);
                // A face without a surface fails here just as a kernel error does.
                if ((errorCode != ERROR.code_t.PK_ERROR_no_errors) || ((int)sourceSurface == (int)ENTITY_t.@null))
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetSurfaceFromFaceDebug);
                }
                UVBOX_t uvbox = new UVBOX_t();
                // The face's own UV box is used as it is, without replacing bounds near ±10000.
                errorCode = FACE.find_uvbox(face, &uvbox);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetFaceUVBoxDebug);
                }
                // The mid point halves each range: a UV box (0, 0, 10, 4) gives (5, 2).
                double midU = uvbox.param[0] + ((uvbox.param[2] - uvbox.param[0]) / 2.0);
                double midV = uvbox.param[1] + ((uvbox.param[3] - uvbox.param[1]) / 2.0);
                VECTOR_t[] evaluatedVectors = new VECTOR_t[2];
                VECTOR_t normal;
                fixed (VECTOR_t* evaluatedVectorsPtr = evaluatedVectors)
                {
                    // One u derivative and no v derivatives are asked for, so the two slots hold
                    // the position and the u derivative, which later orients the arrowhead.
                    errorCode = SURF.eval_with_normal(sourceSurface, new UV_t(midU, midV), 1, 0, LOGICAL_t.@false, evaluatedVectorsPtr, &normal);
                }
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetPointOnTheSurfaceDebug);
                }
                VECTOR_t position = evaluatedVectors[0];
                VECTOR_t uDerivative = evaluatedVectors[1];
                // A false sense means the face runs against its surface, so the normal is reversed
                // and the arrow follows the face's orientation rather than the surface's.
                if (isoSense == LOGICAL_t.@false)
                {
                    normal.coord[0] = -normal.coord[0];
                    normal.coord[1] = -normal.coord[1];
                    normal.coord[2] = -normal.coord[2];
                }
                VECTOR_t cornerPosition = new VECTOR_t();
                // The low-u, low-v corner of the face's UV box sets the arrow's scale.
                errorCode = SURF.eval(sourceSurface, new UV_t(uvbox.param[0], uvbox.param[1]), 0, 0, LOGICAL_t.@false, &cornerPosition);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetPointOnTheSurfaceDebug);
                }
                Vector normalVector = new Vector(new double[] { normal.coord[0], normal.coord[1], normal.coord[2] }).Normalise();
                Vector uDirection = new Vector(new double[] { uDerivative.coord[0], uDerivative.coord[1], uDerivative.coord[2] }).Normalise();
                Vertex p_start = new Vertex(null, position.coord[0], position.coord[1], position.coord[2], normalVector, Color.Empty);
                Vertex cornerPoint = new Vertex(null, cornerPosition.coord[0], cornerPosition.coord[1], cornerPosition.coord[2], null, Color.Empty);
                // For a surface mapping (u, v) to (u, v, 0) and a UV box (0, 0, 10, 10), the mid
                // point is (5, 5, 0), the corner (0, 0, 0), the distance about 7.07 and the shaft
                // about 3.54 long.
                double distanceBetweenPoints = Vertex.GetDistanceBetweenPoints(p_start, cornerPoint);
                Vector shaft = normalVector.Multiply(distanceBetweenPoints / 2.0);
                Vertex point = new Vertex(null, p_start.X + shaft[0], p_start.Y + shaft[1], p_start.Z + shaft[2], null, Color.Empty);
                list.Add(new PolyLine(new int[] { (int) sourceSurface }, new Vertex[] { p_start, point }, Color.Empty, PolyLineType.Geometry));
                // The head directions are u minus normal and minus u minus normal, so both strokes
                // slant back from the tip towards the surface, one each way along u.
                Vector headDirection1 = Vector.Subtract(uDirection, normalVector);
                Vector headDirection2 = Vector.Subtract(uDirection.Multiply(-1.0), normalVector);
                // Heads use 0.2 of the distance: in the example above each head point lies about
                // 1.41 along ±u and 1.41 back down the normal from the tip.
                Vertex headPoint1 = new Vertex(null, point.X + ((0.2 * headDirection1[0]) * distanceBetweenPoints), point.Y + ((0.2 * headDirection1[1]) * distanceBetweenPoints), point.Z + ((0.2 * headDirection1[2]) * distanceBetweenPoints), null, Color.Empty);
                Vertex headPoint2 = new Vertex(null, point.X + ((0.2 * headDirection2[0]) * distanceBetweenPoints), point.Y + ((0.2 * headDirection2[1]) * distanceBetweenPoints), point.Z + ((0.2 * headDirection2[2]) * distanceBetweenPoints), null, Color.Empty);
                list.Add(new PolyLine(new int[] { (int) sourceSurface }, new Vertex[] { point, headPoint1 }, Color.Empty, PolyLineType.Geometry));
                list.Add(new PolyLine(new int[] { (int) sourceSurface }, new Vertex[] { point, headPoint2 }, Color.Empty, PolyLineType.Geometry));
                return list.ToArray();
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreateSurfaceNormalArrow, Resource.CouldNotCreateSurfaceNormalArrowDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Draws a circle as a ring of 41 points from its centre, axis and radius, the last at
        /// angle 2π and so back at the first.
        /// </summary>
        private static unsafe PolyLine CreatePolyLineFromCircle(CIRCLE_t curve, ENTITY_t entityID)
        {
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                INTERVAL_t interval;
                // A failing interval query still aborts the method before the circle is drawn.
                errorCode = CURVE.ask_interval((CURVE_t)curve, &interval);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetCurveIntervalDebug);
                }
                CIRCLE_sf_t circleSf;
                errorCode = CIRCLE.ask(curve, &circleSf);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetCircleStandardFormDebug);
                }
                double[] centre = new double[3];
                double[] normal = new double[3];
                for (int i = 0; i < 3; i++)
                {
                    centre[i] = circleSf.basis_set.location.coord[i];
                    normal[i] = circleSf.basis_set.axis.coord[i];
                }
                // With no start or end point the whole circle is drawn: 40 segments, 41 points.
                float[][] points = GetPointsFromCircle(centre, normal, circleSf.radius, null, null);
                Vertex[] vertexArray = new Vertex[points.Length];
                for (int j = 0; j < points.Length; j++)
                {
                    // Each vertex and the polyline itself carry the caller's entity ID.
                    vertexArray[j] = new Vertex(new int[] { entityID.Value }, points[j][0], points[j][1], points[j][2], null, Color.Empty);
                }
                return new PolyLine(new int[] { entityID.Value }, vertexArray, Color.Empty, PolyLineType.CurveGeometry);
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreatePolyLineFromCurve, Resource.CouldNotCreatePolyLineFromCurveDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// A curve of any other class is sampled along its interval with evenly spaced parameters.
        /// The number of spans is doubled until every span's midpoint lies within the chord
        /// tolerance of its chord, or until 1024 spans are reached.
        /// </summary>
        private static unsafe PolyLine CreatePolyLineFromGenericCurve(CURVE_t curve, RenderingTolerances renderTolerances, ENTITY_t entityID)
        {
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                INTERVAL_t interval;
                errorCode = CURVE.ask_interval(curve, &interval);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetCurveIntervalDebug);
                }
                // Only the low end is compared with -10000 and only the high end with 10000, each
                // replaced by the matching ±500.
                if (Math.Abs(interval.value[0] + 10000.0) < 1E-08)
                {
                    interval.value[0] = -500.0;
                }
                if (Math.Abs(interval.value[1] - 10000.0) < 1E-08)
                {
                    interval.value[1] = 500.0;
                }
                // The tolerance bounds how far each chord's midpoint may lie from the curve.
                double chordTolerance = renderTolerances.CurveChordTolerance;
                VECTOR_t[] points = null;
                for (int spans = 8; spans <= 1024; spans *= 2)
                {
                    // Samples are spaced half a span apart: an interval [0, 1] with 8 spans gives
                    // a step of 1/16 and 17 samples.
                    double step = (interval.value[1] - interval.value[0]) / (2 * spans);
                    // The curve is evaluated at every half span, so each chord end and its
                    // midpoint on the curve are known.
                    VECTOR_t[] samples = new VECTOR_t[(2 * spans) + 1];
                    fixed (VECTOR_t* samplesPtr = samples)
                    {
                        for (int i = 0; i < samples.Length; i++)
                        {
                            // Each sample is written straight into the pinned array at its own
                            // offset; any failure ends the whole call.
                            errorCode = CURVE.eval(curve, interval.value[0] + (i * step), 0, samplesPtr + i);
                            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                            {
                                throw new SelraliaUtilityException("", Resource.CouldNotGetVectorsFromCurveDebug);
                            }
                        }
                    }
                    // Even-indexed samples become the polyline's vertices, spans + 1 of them.
                    points = new VECTOR_t[spans + 1];
                    bool withinTolerance = true;
                    for (int j = 0; j <= spans; j++)
                    {
                        // Odd samples lie on the curve halfway through each span and are only used
                        // for the deviation test.
                        points[j] = samples[2 * j];
                        if (j < spans)
                        {
                            double deviation = 0.0;
                            for (int k = 0; k < 3; k++)
                            {
                                // The deviation is the distance between the curve's mid-span point
                                // and the chord's midpoint: chord ends (0,0,0) and (2,0,0) with
                                // mid sample (1, 0.1, 0) give 0.1.
                                double chordMidpoint = (samples[2 * j].coord[k] + samples[(2 * j) + 2].coord[k]) / 2.0;
                                deviation += (samples[(2 * j) + 1].coord[k] - chordMidpoint) * (samples[(2 * j) + 1].coord[k] - chordMidpoint);
                            }
                            // One span over tolerance is enough to double the count for the whole
                            // curve.
                            if (Math.Sqrt(deviation) > chordTolerance)
                            {
                                withinTolerance = false;
                            }
                        }
                    }
                    // Passes run at 8, 16, 32 and so on up to 1024 spans, at most eight of them;
                    // if even 1024 spans fail the test, the loop ends and those 1025 points are
                    // used anyway.
                    if (withinTolerance)
                    {
                        break;
                    }
                }
                Vertex[] vertexArray = new Vertex[points.Length];
                for (int m = 0; m < points.Length; m++)
                {
                    vertexArray[m] = new Vertex(new int[] { entityID.Value }, points[m].coord[0], points[m].coord[1], points[m].coord[2], null, Color.Empty);
                }
                return new PolyLine(new int[] { entityID.Value }, vertexArray, Color.Empty, PolyLineType.CurveGeometry);
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreatePolyLineFromCurve, Resource.CouldNotCreatePolyLineFromCurveDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Draws a line as a single segment between its points at the two ends of its interval.
        /// </summary>
        private static unsafe PolyLine CreatePolyLineFromLine(LINE_t curve, ENTITY_t entityID)
        {
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                INTERVAL_t interval;
                errorCode = CURVE.ask_interval((CURVE_t)curve, &interval);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetCurveIntervalDebug);
                }
                // Each end is compared with both -10000 and 10000, so a line with interval
                // (-10000, 10000) is drawn from parameter -500 to parameter 500.
                if (Math.Abs(interval.value[0] + 10000.0) < 1E-08)
                {
                    interval.value[0] = -500.0;
                }
                if (Math.Abs(interval.value[1] + 10000.0) < 1E-08)
                {
                    interval.value[1] = -500.0;
                }
                if (Math.Abs(interval.value[0] - 10000.0) < 1E-08)
                {
                    interval.value[0] = 500.0;
                }
                if (Math.Abs(interval.value[1] - 10000.0) < 1E-08)
                {
                    interval.value[1] = 500.0;
                }
                VECTOR_t[] startVectors = new VECTOR_t[1];
                VECTOR_t[] endVectors = new VECTOR_t[1];
                fixed (VECTOR_t* startVectorsPtr = startVectors)
                {
                    // No derivatives are asked for, so one slot per evaluation holds the position.
                    errorCode = CURVE.eval((CURVE_t)curve, interval.value[0], 0, startVectorsPtr);
                }
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetPointOnTheCurveDebug);
                }
                VECTOR_t start = startVectors[0];
                fixed (VECTOR_t* endVectorsPtr = endVectors)
                {
                    errorCode = CURVE.eval((CURVE_t)curve, interval.value[1], 0, endVectorsPtr);
                }
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetPointOnTheCurveDebug);
                }
                VECTOR_t end = endVectors[0];
                Vertex[] vertexArray = new Vertex[2];
                vertexArray[0] = new Vertex(new int[] { entityID.Value }, start.coord[0], start.coord[1], start.coord[2], null, Color.Empty);
                vertexArray[1] = new Vertex(new int[] { entityID.Value }, end.coord[0], end.coord[1], end.coord[2], null, Color.Empty);
                return new PolyLine(new int[] { entityID.Value }, vertexArray, Color.Empty, PolyLineType.CurveGeometry);
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreatePolyLineFromCurve, Resource.CouldNotCreatePolyLineFromCurveDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Samples a circle through GetPointsFromEllipse with equal radii. The major axis is a
        /// kernel-chosen perpendicular to the normal for a full circle, or the unit direction from
        /// the centre to the start point for an arc, and the minor axis is the cross product of the
        /// normal with it, so points run from the major axis towards the minor one.
        /// </summary>
        public static unsafe float[][] GetPointsFromCircle(double[] centre, double[] normal, double radius, double[] start, double[] end)
        {
            try
            {
                Vector majorAxis = new Vector();
                Vector minorAxis = new Vector();
                // Only when both start and end are null is the full circle drawn.
                if ((start == null) && (end == null))
                {
                    VECTOR1_t normalDirection = new VECTOR1_t();
                    VECTOR_t origin = new VECTOR_t(0.0, 0.0, 0.0);
                    VECTOR1_t perpendicularVector = new VECTOR1_t();
                    Vector unitNormal = new Vector(normal);
                    // The normal is made unit length before the kernel is asked for a
                    // perpendicular.
                    unitNormal = unitNormal.Normalise();
                    for (int j = 0; j < unitNormal.Arity; j++)
                    {
                        normalDirection.coord[j] = unitNormal[j];
                    }
                    VECTOR.perpendicular(normalDirection, origin, &perpendicularVector);
                    double[] elements = new double[3];
                    for (int k = 0; k < 3; k++)
                    {
                        elements[k] = perpendicularVector.coord[k];
                    }
                    majorAxis = new Vector(elements);
                }
                else
                {
                    // For an arc, angle zero is placed at the start point.
                    majorAxis = Vector.Subtract(new Vector(start), new Vector(centre));
                    majorAxis = majorAxis.Normalise();
                }
                minorAxis = Vector.CrossProduct(new Vector(normal), majorAxis);
                // Passing the radius twice makes the ellipse a circle; start and end pass through
                // to set the angle range.
                return GetPointsFromEllipse(centre, majorAxis.Elements, minorAxis.Elements, radius, radius, start, end);
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotGetPointsFromTheSpecifiedCircle, Resource.CouldNotGetPointsFromTheSpecifiedCircleDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Samples an ellipse at evenly spaced angles, 40 segments per full turn, with each point
        /// at centre + majorRadius·cos θ·major + minorRadius·sin θ·minor. With no start and end the
        /// full turn is drawn; otherwise the angles of the two points are found and the sweep runs
        /// forward from start to end.
        /// </summary>
        public static float[][] GetPointsFromEllipse(double[] centre, double[] majorAxis, double[] minorAxis, double majorRadius, double minorRadius, double[] start, double[] end)
        {
            try
            {
                int index;
                int segmentsPerRevolution = 40;
                double[] angles = new double[2];
                if ((start == null) && (end == null))
                {
                    // A full turn from 0 to 2π gives 40 segments and 41 points.
                    angles[0] = 0.0;
                    angles[1] = 2.0 * Math.PI;
                }
                else
                {
                    for (index = 0; index < 2; index++)
                    {
                        Vector offset = new Vector();
                        if (index == 0)
                        {
                            offset = Vector.Subtract(new Vector(start), new Vector(centre));
                        }
                        else
                        {
                            offset = Vector.Subtract(new Vector(end), new Vector(centre));
                        }
                        // The cosine of the point's angle is its offset along the major axis
                        // divided by the major radius.
                        double cosine = Vector.DotProduct(offset, new Vector(majorAxis)) / majorRadius;
                        // Values within 1E-08 of ±1 are snapped, since Math.Acos returns NaN for
                        // any argument past ±1, such as 1.0000000001 from rounding.
                        if (Math.Abs(cosine - 1.0) < 1E-08)
                        {
                            cosine = 1.0;
                        }
                        else if (Math.Abs(cosine + 1.0) < 1E-08)
                        {
                            cosine = -1.0;
                        }
                        angles[index] = Math.Acos(cosine);
                        // Math.Acos only yields 0 to π, so a point on the negative minor side is
                        // mirrored: an offset along minus the minor axis gives π/2, which becomes
                        // 3π/2.
                        if (Vector.DotProduct(offset, new Vector(minorAxis)) < 0.0)
                        {
                            angles[index] = (2.0 * Math.PI) - angles[index];
                        }
                    }
                    // An end angle before the start is moved a full turn on: start 3π/2 and end
                    // π/2 give a sweep from 3π/2 to 5π/2, a half turn.
                    if (angles[1] < angles[0])
                    {
                        angles[1] += 2.0 * Math.PI;
                    }
                }
                // The segment count is the sweep's share of a full turn times 40, rounded down: a
                // half turn gives 20 segments and 21 points.
                int segmentCount = (int) Math.Floor(((angles[1] - angles[0]) / (2.0 * Math.PI)) * segmentsPerRevolution);
                // Very short sweeps still get one segment: a sweep of 0.1 gives floor(0.64) = 0,
                // raised to 1, so the result is just the two end points.
                segmentCount = Math.Max(segmentCount, 1);
                float[][] points = new float[segmentCount + 1][];
                for (int j = 0; j <= segmentCount; j++)
                {
                    Vector majorComponent = new Vector();
                    Vector minorComponent = new Vector();
                    Vector position = new Vector();
                    // Both ends are included: j = 0 gives the start angle and j = segmentCount the
                    // end angle.
                    double angle = angles[0] + (((angles[1] - angles[0]) * j) / segmentCount);
                    majorComponent = Vector.Multiply(new Vector(majorAxis), majorRadius * Math.Cos(angle));
                    minorComponent = Vector.Multiply(new Vector(minorAxis), minorRadius * Math.Sin(angle));
                    position = Vector.Add(new Vector(centre), majorComponent);
                    position = Vector.Add(position, minorComponent);
                    points[j] = new float[3];
                    for (index = 0; index < 3; index++)
                    {
                        // Points are narrowed to floats.
                        points[j][index] = (float) position[index];
                    }
                }
                return points;
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotGetPointsFromTheSpecifiedEllipse, Resource.CouldNotGetPointsFromTheSpecifiedEllipseDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Hatches a surface with polylines. A surface with faces is drawn within those faces when
        /// asked; otherwise the surface class picks the method, with cylinders, planes, spheres and
        /// cones handled by their own shape and every other class by iso-parameter lines. The
        /// normal arrow, when wanted, comes first in the result.
        /// </summary>
        public static unsafe PolyLine[] CreatePolyLinesFromSurface(SURF_t surface, int nUHatchLines, int nVHatchLines, RenderingTolerances renderTolerances, ENTITY_t entityID, bool showSurfaceNormalArrow, bool withinFaceBoundaries)
        {
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                CLASS_t surfaceClass;
                FACE_t* faces = null;
                int faceCount = 0;
                bool hasFaces = false;
                errorCode = ENTITY.ask_class((ENTITY_t)surface, &surfaceClass);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetVisualisationEntityClassDebug);
                }
                // The faces are only counted here; the array is released at once and asked for
                // again when the face-bounded path is taken.
                errorCode = SURF.ask_faces(surface, &faceCount, &faces);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetVisualisationSurfaceFacesDebug);
                }
                if (faceCount > 0)
                {
                    hasFaces = true;
                    MEMORY.free(faces);
                }
                PolyLine[] lines = null;
                // The face-bounded path wins over the class-specific ones for any surface that has
                // faces.
                if (hasFaces && withinFaceBoundaries)
                {
                    lines = CreatePolylinesWithinFacesOfSurface(surface, nUHatchLines, nVHatchLines, renderTolerances, entityID);
                }
                else if (surfaceClass == CLASS_t.PK_CLASS_cyl)
                {
                    lines = CreatePolyLinesFromCylinder((CYL_t)surface, nUHatchLines, nVHatchLines, entityID);
                }
                else if (surfaceClass == CLASS_t.PK_CLASS_plane)
                {
                    lines = CreatePolyLinesFromPlane((PLANE_t)surface, nUHatchLines, nVHatchLines, entityID);
                }
                else if (surfaceClass == CLASS_t.PK_CLASS_sphere)
                {
                    lines = CreatePolyLinesFromSphere((SPHERE_t)surface, nUHatchLines, nVHatchLines, entityID);
                }
                else if (surfaceClass == CLASS_t.PK_CLASS_cone)
                {
                    lines = CreatePolyLinesFromCone((CONE_t)surface, nUHatchLines, nVHatchLines, renderTolerances, entityID);
                }
                else
                {
                    lines = CreatePolyLinesFromGenericSurface(surface, nUHatchLines, nVHatchLines, renderTolerances, entityID);
                }
                if (showSurfaceNormalArrow)
                {
                    // Arrow strokes are placed before the hatch lines.
                    PolyLine[] collection = CreateSurfaceNormalArrow(surface);
                    List<PolyLine> list = new List<PolyLine>();
                    list.AddRange(collection);
                    list.AddRange(lines);
                    lines = list.ToArray();
                }
                return lines;
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreatePolyLinesFromSurface, Resource.CouldNotCreatePolyLinesFromSurfaceDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Draws an arrow along the surface normal at the middle of the surface's UV box, after
        /// replacing bounds near ±10000 by ±500. Unlike the face arrow, no orientation flip is
        /// made, the head uses 0.1 of the scale distance instead of 0.2 and the lines are typed as
        /// surface geometry.
        /// </summary>
        private static unsafe PolyLine[] CreateSurfaceNormalArrow(SURF_t surface)
        {
            try
            {
                List<PolyLine> list = new List<PolyLine>();
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                UVBOX_t uvbox;
                errorCode = SURF.ask_uvbox(surface, &uvbox);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetSurfaceUVBoxDebug);
                }
                // With bounds (-10000, -10000, 10000, 10000) replaced by ±500, the mid point
                // becomes (0, 0).
                if (Math.Abs(uvbox.param[0] + 10000.0) < 1E-08)
                {
                    uvbox.param[0] = -500.0;
                }
                if (Math.Abs(uvbox.param[1] + 10000.0) < 1E-08)
                {
                    uvbox.param[1] = -500.0;
                }
                if (Math.Abs(uvbox.param[2] - 10000.0) < 1E-08)
                {
                    uvbox.param[2] = 500.0;
                }
                if (Math.Abs(uvbox.param[3] - 10000.0) < 1E-08)
                {
                    uvbox.param[3] = 500.0;
                }
                double midU = uvbox.param[0] + ((uvbox.param[2] - uvbox.param[0]) / 2.0);
                double midV = uvbox.param[1] + ((uvbox.param[3] - uvbox.param[1]) / 2.0);
                CLASS_t surfaceClass;
                errorCode = ENTITY.ask_class((ENTITY_t)surface, &surfaceClass);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetVisualisationEntityClassDebug);
                }
                if (surfaceClass == CLASS_t.PK_CLASS_cone)
                {
                    // For a cone the v parameter is moved to just above the low bound: a v range
                    // [0, 10] gives 0.002 instead of 5.
                    midV = uvbox.param[1] + ((uvbox.param[3] - uvbox.param[1]) / 5000.0);
                }
                VECTOR_t[] evaluatedVectors = new VECTOR_t[2];
                VECTOR_t normal;
                fixed (VECTOR_t* evaluatedVectorsPtr = evaluatedVectors)
                {
                    errorCode = SURF.eval_with_normal(surface, new UV_t(midU, midV), 1, 0, LOGICAL_t.@false, evaluatedVectorsPtr, &normal);
                }
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetPointOnTheSurfaceDebug);
                }
                VECTOR_t position = evaluatedVectors[0];
                VECTOR_t uDerivative = evaluatedVectors[1];
                VECTOR_t cornerPosition = new VECTOR_t();
                // The low-u, low-v corner sets the arrow's scale, as in the face arrow.
                errorCode = SURF.eval(surface, new UV_t(uvbox.param[0], uvbox.param[1]), 0, 0, LOGICAL_t.@false, &cornerPosition);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetPointOnTheSurfaceDebug);
                }
                Vector normalVector = new Vector(new double[] { normal.coord[0], normal.coord[1], normal.coord[2] }).Normalise();
                Vector uDirection = new Vector(new double[] { uDerivative.coord[0], uDerivative.coord[1], uDerivative.coord[2] }).Normalise();
                Vertex p_start = new Vertex(null, position.coord[0], position.coord[1], position.coord[2], normalVector, Color.Empty);
                Vertex cornerPoint = new Vertex(null, cornerPosition.coord[0], cornerPosition.coord[1], cornerPosition.coord[2], null, Color.Empty);
                double distanceBetweenPoints = Vertex.GetDistanceBetweenPoints(p_start, cornerPoint);
                // The shaft is half the distance from the mid point to the corner.
                Vector shaft = normalVector.Multiply(distanceBetweenPoints / 2.0);
                Vertex point = new Vertex(null, p_start.X + shaft[0], p_start.Y + shaft[1], p_start.Z + shaft[2], null, Color.Empty);
                list.Add(new PolyLine(new int[] { (int) surface }, new Vertex[] { p_start, point }, Color.Empty, PolyLineType.SurfaceGeometry));
                Vector headDirection1 = Vector.Subtract(uDirection, normalVector);
                Vector headDirection2 = Vector.Subtract(uDirection.Multiply(-1.0), normalVector);
                // The head points lie 0.1 of that distance along u minus normal and along minus u
                // minus normal from the tip.
                Vertex headPoint1 = new Vertex(null, point.X + ((0.1 * headDirection1[0]) * distanceBetweenPoints), point.Y + ((0.1 * headDirection1[1]) * distanceBetweenPoints), point.Z + ((0.1 * headDirection1[2]) * distanceBetweenPoints), null, Color.Empty);
                Vertex headPoint2 = new Vertex(null, point.X + ((0.1 * headDirection2[0]) * distanceBetweenPoints), point.Y + ((0.1 * headDirection2[1]) * distanceBetweenPoints), point.Z + ((0.1 * headDirection2[2]) * distanceBetweenPoints), null, Color.Empty);
                list.Add(new PolyLine(new int[] { (int) surface }, new Vertex[] { point, headPoint1 }, Color.Empty, PolyLineType.SurfaceGeometry));
                list.Add(new PolyLine(new int[] { (int) surface }, new Vertex[] { point, headPoint2 }, Color.Empty, PolyLineType.SurfaceGeometry));
                return list.ToArray();
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreateSurfaceNormalArrow, Resource.CouldNotCreateSurfaceNormalArrowDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Outlines a surface of any class with its four boundary iso-parameter lines and then adds
        /// nU lines of constant u and nV lines of constant v, each made as a kernel iso curve,
        /// sampled and deleted again by CalculateUIsoParamLine or CalculateVIsoParamLine.
        /// </summary>
        private static unsafe PolyLine[] CreatePolyLinesFromGenericSurface(SURF_t surface, int nUHatchLines, int nVHatchLines, RenderingTolerances renderTolerances, ENTITY_t entityID)
        {
            try
            {
                List<PolyLine> list = new List<PolyLine>();
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                UVBOX_t uvbox;
                errorCode = SURF.ask_uvbox(surface, &uvbox);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetSurfaceUVBoxDebug);
                }
                const double tolerance = 1E-08;
                if (Math.Abs(uvbox.param[0] + 10000.0) < tolerance)
                {
                    uvbox.param[0] = -500.0;
                }
                if (Math.Abs(uvbox.param[1] + 10000.0) < tolerance)
                {
                    uvbox.param[1] = -500.0;
                }
                if (Math.Abs(uvbox.param[2] - 10000.0) < tolerance)
                {
                    uvbox.param[2] = 500.0;
                }
                if (Math.Abs(uvbox.param[3] - 10000.0) < tolerance)
                {
                    uvbox.param[3] = 500.0;
                }
                PolyLine item = null;
                // Boundary lines come first: low u, high u, low v, high v. A boundary line is only
                // added when the helper returns one; the helpers return null when the error code
                // they end with isn't success.
                item = CalculateUIsoParamLine(surface, uvbox.param[0], renderTolerances, entityID);
                if (item != null)
                {
                    list.Add(item);
                }
                item = CalculateUIsoParamLine(surface, uvbox.param[2], renderTolerances, entityID);
                if (item != null)
                {
                    list.Add(item);
                }
                item = CalculateVIsoParamLine(surface, uvbox.param[1], renderTolerances, entityID);
                if (item != null)
                {
                    list.Add(item);
                }
                item = CalculateVIsoParamLine(surface, uvbox.param[3], renderTolerances, entityID);
                if (item != null)
                {
                    list.Add(item);
                }
                if (nUHatchLines > 0)
                {
                    // Hatch lines start at the low bound and step by range over n, so the high
                    // bound itself is not hatched: u from 0 to 10 with n = 5 gives lines at 0, 2,
                    // 4, 6 and 8.
                    double uStep = (uvbox.param[2] - uvbox.param[0]) / nUHatchLines;
                    for (int i = 0; i < nUHatchLines; i++)
                    {
                        list.Add(CalculateUIsoParamLine(surface, uvbox.param[0] + (i * uStep), renderTolerances, entityID));
                    }
                }
                if (nVHatchLines > 0)
                {
                    // The v hatch follows the same spacing between low and high v.
                    double vStep = (uvbox.param[3] - uvbox.param[1]) / nVHatchLines;
                    for (int j = 0; j < nVHatchLines; j++)
                    {
                        list.Add(CalculateVIsoParamLine(surface, uvbox.param[1] + (j * vStep), renderTolerances, entityID));
                    }
                }
                return list.ToArray();
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreatePolyLinesFromSurface, Resource.CouldNotCreatePolyLinesFromSurfaceDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Hatches a cylinder with straight rulings of constant u between its v bounds and with
        /// circles of constant v. The circles use the radius and axis from the cylinder's standard
        /// form and a centre found on the axis at each v by FindCylinderCentre.
        /// </summary>
        private static unsafe PolyLine[] CreatePolyLinesFromCylinder(CYL_t surface, int nUHatchLines, int nVHatchLines, ENTITY_t entityID)
        {
            try
            {
                List<PolyLine> list = new List<PolyLine>();
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                UVBOX_t uvbox;
                errorCode = SURF.ask_uvbox((SURF_t)surface, &uvbox);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetSurfaceUVBoxDebug);
                }
                if (Math.Abs(uvbox.param[0] + 10000.0) < 1E-08)
                {
                    uvbox.param[0] = -500.0;
                }
                if (Math.Abs(uvbox.param[1] + 10000.0) < 1E-08)
                {
                    uvbox.param[1] = -500.0;
                }
                if (Math.Abs(uvbox.param[2] - 10000.0) < 1E-08)
                {
                    uvbox.param[2] = 500.0;
                }
                if (Math.Abs(uvbox.param[3] - 10000.0) < 1E-08)
                {
                    uvbox.param[3] = 500.0;
                }
                CYL_sf_t cylinderSf;
                // The standard form supplies the radius and axis direction used by the circles.
                errorCode = CYL.ask(surface, &cylinderSf);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetCylinderStandardFormDebug);
                }
                // Centres at the low and high v bounds.
                Vector lowCentre = FindCylinderCentre(surface, uvbox, uvbox.param[1], entityID);
                Vector highCentre = FindCylinderCentre(surface, uvbox, uvbox.param[3], entityID);
                double[] normal = new double[3];
                for (int i = 0; i < 3; i++)
                {
                    normal[i] = cylinderSf.basis_set.axis.coord[i];
                }
                GetPointsFromCircle(highCentre.Elements, normal, cylinderSf.radius, null, null);
                GetPointsFromCircle(lowCentre.Elements, normal, cylinderSf.radius, null, null);
                // Each ruling is one segment from the point at low v to the point at high v: a u
                // range of [0, 2π] with n = 4 gives rulings at 0, π/2, π and 3π/2.
                if (nUHatchLines > 0)
                {
                    double uStep = (uvbox.param[2] - uvbox.param[0]) / nUHatchLines;
                    for (int j = 0; j < nUHatchLines; j++)
                    {
                        double u = uvbox.param[0] + (j * uStep);
                        Vertex vertex = EvaluateSurface((SURF_t)surface, u, uvbox.param[1], entityID);
                        Vertex vertex2 = EvaluateSurface((SURF_t)surface, u, uvbox.param[3], entityID);
                        list.Add(new PolyLine(new int[] { entityID.Value }, new Vertex[] { vertex, vertex2 }, Color.Empty, PolyLineType.SurfaceGeometry));
                    }
                }
                if (nVHatchLines > 0)
                {
                    // Circles start at low v and step by range over n, so high v gets none: v from
                    // 0 to 10 with n = 2 gives circles at 0 and 5.
                    double vStep = (uvbox.param[3] - uvbox.param[1]) / nVHatchLines;
                    for (int k = 0; k < nVHatchLines; k++)
                    {
                        Vector centre = FindCylinderCentre(surface, uvbox, uvbox.param[1] + (k * vStep), entityID);
                        // Each circle is a full 41-point ring around the axis direction.
                        float[][] points = GetPointsFromCircle(centre.Elements, normal, cylinderSf.radius, null, null);
                        Vertex[] vertexArray = new Vertex[points.Length];
                        for (int m = 0; m < points.Length; m++)
                        {
                            vertexArray[m] = new Vertex(new int[] { entityID.Value }, points[m][0], points[m][1], points[m][2], null, Color.Empty);
                        }
                        list.Add(new PolyLine(new int[] { entityID.Value }, vertexArray, Color.Empty, PolyLineType.SurfaceGeometry));
                    }
                }
                return list.ToArray();
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreatePolyLinesFromSurface, Resource.CouldNotCreatePolyLinesFromSurfaceDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Finds the axis point of a cylinder at height v as the midpoint of the surface points at
        /// u and u + π; when u is an angle these lie opposite each other, so points (r, 0, h) and
        /// (-r, 0, h) give (0, 0, h).
        /// </summary>
        private static unsafe Vector FindCylinderCentre(CYL_t surface, UVBOX_t uvbox, double v, ENTITY_t entityID)
        {
            try
            {
                Vertex vertex = EvaluateSurface((SURF_t)surface, uvbox.param[0], v, entityID);
                Vertex vertex2 = EvaluateSurface((SURF_t)surface, uvbox.param[0] + Math.PI, v, entityID);
                Vector vector = new Vector(new double[] { vertex.X, vertex.Y, vertex.Z });
                Vector vector2 = new Vector(new double[] { vertex2.X, vertex2.Y, vertex2.Z });
                // The midpoint is half of the difference added back to the first point.
                Vector centre = Vector.Subtract(vector2, vector);
                centre = Vector.Multiply(centre, 0.5);
                centre = Vector.Add(centre, vector);
                return centre;
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCalculateCylinderCentre, Resource.CouldNotCalculateCylinderCentreDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Draws a plane as the outline of its UV box plus straight hatch lines, each a two-point
        /// segment between opposite sides of the box.
        /// </summary>
        private static unsafe PolyLine[] CreatePolyLinesFromPlane(PLANE_t surface, int nUHatchLines, int nVHatchLines, ENTITY_t entityID)
        {
            try
            {
                List<PolyLine> list = new List<PolyLine>();
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                UVBOX_t uvbox;
                errorCode = SURF.ask_uvbox((SURF_t)surface, &uvbox);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetSurfaceUVBoxDebug);
                }
                if (Math.Abs(uvbox.param[0] + 10000.0) < 1E-08)
                {
                    uvbox.param[0] = -500.0;
                }
                if (Math.Abs(uvbox.param[1] + 10000.0) < 1E-08)
                {
                    uvbox.param[1] = -500.0;
                }
                if (Math.Abs(uvbox.param[2] - 10000.0) < 1E-08)
                {
                    uvbox.param[2] = 500.0;
                }
                if (Math.Abs(uvbox.param[3] - 10000.0) < 1E-08)
                {
                    uvbox.param[3] = 500.0;
                }
                // Corners: start at (low u, low v), end at (low u, high v), lowVCorner at (high u,
                // low v) and highVCorner at (high u, high v).
                Vertex start = EvaluateSurface((SURF_t)surface, uvbox.param[0], uvbox.param[1], entityID);
                Vertex end = EvaluateSurface((SURF_t)surface, uvbox.param[0], uvbox.param[3], entityID);
                Vertex lowVCorner = EvaluateSurface((SURF_t)surface, uvbox.param[2], uvbox.param[1], entityID);
                Vertex highVCorner = EvaluateSurface((SURF_t)surface, uvbox.param[2], uvbox.param[3], entityID);
                // The outline runs start, end, highVCorner, lowVCorner and back to start as four
                // separate segments.
                list.Add(new PolyLine(new int[] { entityID.Value }, new Vertex[] { start, end }, Color.Empty, PolyLineType.SurfaceGeometry));
                list.Add(new PolyLine(new int[] { entityID.Value }, new Vertex[] { end, highVCorner }, Color.Empty, PolyLineType.SurfaceGeometry));
                list.Add(new PolyLine(new int[] { entityID.Value }, new Vertex[] { highVCorner, lowVCorner }, Color.Empty, PolyLineType.SurfaceGeometry));
                list.Add(new PolyLine(new int[] { entityID.Value }, new Vertex[] { lowVCorner, start }, Color.Empty, PolyLineType.SurfaceGeometry));
                if (nUHatchLines > 0)
                {
                    // Lines of constant u run from low v to high v, starting at low u, so the
                    // first one lies on the outline.
                    double uStep = (uvbox.param[2] - uvbox.param[0]) / nUHatchLines;
                    for (int i = 0; i < nUHatchLines; i++)
                    {
                        double u = uvbox.param[0] + (i * uStep);
                        Vertex lowPoint = EvaluateSurface((SURF_t)surface, u, uvbox.param[1], entityID);
                        Vertex highPoint = EvaluateSurface((SURF_t)surface, u, uvbox.param[3], entityID);
                        list.Add(new PolyLine(new int[] { entityID.Value }, new Vertex[] { lowPoint, highPoint }, Color.Empty, PolyLineType.SurfaceGeometry));
                    }
                }
                if (nVHatchLines > 0)
                {
                    // Lines of constant v run from low u to high u, starting at low v in the same
                    // way.
                    double vStep = (uvbox.param[3] - uvbox.param[1]) / nVHatchLines;
                    for (int j = 0; j < nVHatchLines; j++)
                    {
                        double v = uvbox.param[1] + (j * vStep);
                        Vertex lowPoint = EvaluateSurface((SURF_t)surface, uvbox.param[0], v, entityID);
                        Vertex highPoint = EvaluateSurface((SURF_t)surface, uvbox.param[2], v, entityID);
                        list.Add(new PolyLine(new int[] { entityID.Value }, new Vertex[] { lowPoint, highPoint }, Color.Empty, PolyLineType.SurfaceGeometry));
                    }
                }
                return list.ToArray();
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreatePolyLinesFromSurface, Resource.CouldNotCreatePolyLinesFromSurfaceDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Hatches a cone with u iso-parameter lines through the kernel and with circles of
        /// constant v around its axis. Each circle's centre comes from FindConeCentre and its
        /// radius grows linearly from zero with its index, using the cone's semi-angle.
        /// </summary>
        private static unsafe PolyLine[] CreatePolyLinesFromCone(CONE_t surface, int nUHatchLines, int nVHatchLines, RenderingTolerances renderTolerances, ENTITY_t entityID)
        {
            try
            {
                List<PolyLine> list = new List<PolyLine>();
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                UVBOX_t uvbox;
                errorCode = SURF.ask_uvbox((SURF_t)surface, &uvbox);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetSurfaceUVBoxDebug);
                }
                const double tolerance = 1E-08;
                if (Math.Abs(uvbox.param[0] + 10000.0) < tolerance)
                {
                    uvbox.param[0] = -500.0;
                }
                if (Math.Abs(uvbox.param[1] + 10000.0) < tolerance)
                {
                    uvbox.param[1] = -500.0;
                }
                if (Math.Abs(uvbox.param[2] - 10000.0) < tolerance)
                {
                    uvbox.param[2] = 500.0;
                }
                if (Math.Abs(uvbox.param[3] - 10000.0) < tolerance)
                {
                    uvbox.param[3] = 500.0;
                }
                CONE_sf_t coneSf;
                // The standard form supplies the semi-angle and the axis.
                errorCode = CONE.ask(surface, &coneSf);
                double semi_angle = coneSf.semi_angle;
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetSphereStandardFormDebug);
                }
                if (nUHatchLines > 0)
                {
                    double uStep = (uvbox.param[2] - uvbox.param[0]) / nUHatchLines;
                    for (int j = 0; j < nUHatchLines; j++)
                    {
                        // Lines of constant u are drawn through kernel iso curves, starting at low
                        // u and stepping by range over n.
                        list.Add(CalculateUIsoParamLine((SURF_t)surface, uvbox.param[0] + (j * uStep), renderTolerances, entityID));
                    }
                }
                double[] normal = new double[3];
                for (int k = 0; k < 3; k++)
                {
                    normal[k] = coneSf.basis_set.axis.coord[k];
                }
                if (nVHatchLines > 0)
                {
                    // Dividing by n - 1 spreads n circles from low v to high v inclusive: v from 0
                    // to 10 with n = 3 gives 0, 5 and 10; with n = 1 the step is the whole range
                    // and the single circle sits at low v.
                    double vStep = (uvbox.param[3] - uvbox.param[1]) / Math.Max(nVHatchLines - 1, 1);
                    double[] radii = new double[nVHatchLines];
                    for (int m = 0; m < nVHatchLines; m++)
                    {
                        // Radii are step · index · tan(semi-angle): a semi-angle of π/4 with step
                        // 5 gives 0, 5 and 10, so the first circle has zero radius.
                        radii[m] = Math.Tan(semi_angle) * vStep * m;
                    }
                    for (int n = 0; n < nVHatchLines; n++)
                    {
                        // Each circle is centred on the axis at its own v.
                        Vector centre = FindConeCentre(surface, uvbox, uvbox.param[1] + (n * vStep), entityID);
                        float[][] points = GetPointsFromCircle(centre.Elements, normal, radii[n], null, null);
                        Vertex[] vertexArray = new Vertex[points.Length];
                        for (int p = 0; p < points.Length; p++)
                        {
                            vertexArray[p] = new Vertex(new int[] { entityID.Value }, points[p][0], points[p][1], points[p][2], null, Color.Empty);
                        }
                        list.Add(new PolyLine(new int[] { entityID.Value }, vertexArray, Color.Empty, PolyLineType.SurfaceGeometry));
                    }
                }
                return list.ToArray();
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreatePolyLinesFromSurface, Resource.CouldNotCreatePolyLinesFromSurfaceDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// A sphere is hatched with circular lines: meridians at evenly spaced u and parallels at
        /// evenly spaced v, each sampled on the surface across the whole other parameter range.
        /// </summary>
        private static unsafe PolyLine[] CreatePolyLinesFromSphere(SPHERE_t surface, int nUHatchLines, int nVHatchLines, ENTITY_t entityID)
        {
            try
            {
                List<PolyLine> list = new List<PolyLine>();
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                UVBOX_t uvbox;
                // The sphere's UV box is used unchanged, without the ±10000 replacement.
                errorCode = SURF.ask_uvbox((SURF_t)surface, &uvbox);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetSurfaceUVBoxDebug);
                }
                // Each circular line is sampled with as many segments as a full circle.
                const int segments = 40;
                if (nUHatchLines > 0)
                {
                    // Meridians start at low u and step by range over n, each sampled at 41 points
                    // from low v to high v inclusive.
                    double uStep = (uvbox.param[2] - uvbox.param[0]) / nUHatchLines;
                    double vStep = (uvbox.param[3] - uvbox.param[1]) / segments;
                    for (int i = 0; i < nUHatchLines; i++)
                    {
                        Vertex[] vertexArray = new Vertex[segments + 1];
                        for (int j = 0; j <= segments; j++)
                        {
                            vertexArray[j] = EvaluateSurface((SURF_t)surface, uvbox.param[0] + (i * uStep), uvbox.param[1] + (j * vStep), entityID);
                        }
                        list.Add(new PolyLine(new int[] { entityID.Value }, vertexArray, Color.Empty, PolyLineType.SurfaceGeometry));
                    }
                }
                if (nVHatchLines > 0)
                {
                    // The parallels are spread over the open v range, so that none of them
                    // shrinks to a pole.
                    double vStep = (uvbox.param[3] - uvbox.param[1]) / (nVHatchLines + 1);
                    // A v range of [-1.5, 1.5] with n = 2 gives a step of 1 and parallels at v =
                    // -0.5 and 0.5, each sampled at 41 points across the whole u range.
                    double uStep = (uvbox.param[2] - uvbox.param[0]) / segments;
                    for (int k = 1; k <= nVHatchLines; k++)
                    {
                        Vertex[] vertexArray = new Vertex[segments + 1];
                        for (int m = 0; m <= segments; m++)
                        {
                            vertexArray[m] = EvaluateSurface((SURF_t)surface, uvbox.param[0] + (m * uStep), uvbox.param[1] + (k * vStep), entityID);
                        }
                        list.Add(new PolyLine(new int[] { entityID.Value }, vertexArray, Color.Empty, PolyLineType.SurfaceGeometry));
                    }
                }
                return list.ToArray();
            }
            catch (Exception exception)
            {
                // Failures here carry the circular-hatch-line message rather than the general
                // surface one.
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreateCircularHatchLine, Resource.CouldNotCreatePolyLinesFromSurfaceDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Finds a cone's axis point at v the same way as FindCylinderCentre, as the midpoint of
        /// the surface points at u and u + π, and reports failures with the cylinder-centre
        /// messages.
        /// </summary>
        private static unsafe Vector FindConeCentre(CONE_t surface, UVBOX_t uvbox, double v, ENTITY_t entityID)
        {
            try
            {
                Vertex vertex = EvaluateSurface((SURF_t)surface, uvbox.param[0], v, entityID);
                Vertex vertex2 = EvaluateSurface((SURF_t)surface, uvbox.param[0] + Math.PI, v, entityID);
                Vector vector = new Vector(new double[] { vertex.X, vertex.Y, vertex.Z });
                Vector vector2 = new Vector(new double[] { vertex2.X, vertex2.Y, vertex2.Z });
                Vector centre = Vector.Subtract(vector2, vector);
                centre = Vector.Multiply(centre, 0.5);
                centre = Vector.Add(centre, vector);
                return centre;
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCalculateCylinderCentre, Resource.CouldNotCalculateCylinderCentreDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Draws each face of a surface from its boundary and its interior. Each edge is drawn from
        /// the edge's curve when its precision is at most 1E-08, otherwise from the curves of the
        /// edge's fins that lie on this face. Hatch lines of constant u and v are then spread
        /// strictly inside the face's UV box and clipped to the face.
        /// </summary>
        private static unsafe PolyLine[] CreatePolylinesWithinFacesOfSurface(SURF_t surface, int nUHatchLines, int nVHatchLines, RenderingTolerances renderTolerances, ENTITY_t entityID)
        {
            try
            {
                List<PolyLine> list = new List<PolyLine>();
                const double tolerance = 1E-08;
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                CURVE_t curve = (CURVE_t)ENTITY_t.@null;
                int faceCount = 0;
                FACE_t* faces;
                // The face array is allocated by the kernel and released after all faces are
                // drawn.
                errorCode = SURF.ask_faces(surface, &faceCount, &faces);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetFacesOfSurfaceDebug);
                }
                for (int f = 0; f < faceCount; f++)
                {
                    UVBOX_t uvbox;
                    // Each face's own UV box bounds its hatch lines.
                    errorCode = FACE.find_uvbox(faces[f], &uvbox);
                    if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                    {
                        throw new SelraliaUtilityException("", Resource.CouldNotGetFaceUVBoxDebug);
                    }
                    int edgeCount = 0;
                    EDGE_t* edges;
                    // The edge array is released once all edges of the face are drawn.
                    errorCode = FACE.ask_edges(faces[f], &edgeCount, &edges);
                    if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                    {
                        throw new SelraliaUtilityException("", Resource.CouldNotEdgesOfFaceDebug);
                    }
                    FACE_t finFace = (FACE_t)ENTITY_t.@null;
                    double precision = 0.0;
                    for (int k = 0; k < edgeCount; k++)
                    {
                        errorCode = EDGE.ask_precision(edges[k], &precision);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetPrecisionOfEdgeDebug);
                        }
                        // A precise edge is drawn once from its own curve, over the edge's
                        // interval.
                        if (precision <= tolerance)
                        {
                            errorCode = EDGE.ask_curve(edges[k], &curve);
                            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                            {
                                throw new SelraliaUtilityException("", Resource.CouldNotGetEdgeCurveDebug);
                            }
                            // Edges without a curve are skipped.
                            if ((int)curve != (int)ENTITY_t.@null)
                            {
                                INTERVAL_t edgeInterval;
                                errorCode = EDGE.find_interval(edges[k], &edgeInterval);
                                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                                {
                                    throw new SelraliaUtilityException("", Resource.CouldNotGetEdgeIntervalDebug);
                                }
                                list.Add(CreatePolyLineForCurveAndInterval(curve, edgeInterval, renderTolerances, entityID));
                            }
                        }
                        else
                        {
                            int finCount = 0;
                            FIN_t* fins;
                            // An edge shared by several faces has a fin on each; only fins on the
                            // current face are drawn, so each face draws its own side.
                            errorCode = EDGE.ask_fins(edges[k], &finCount, &fins);
                            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                            {
                                throw new SelraliaUtilityException("", Resource.CouldNotGetFinsOfEdgeDebug);
                            }
                            for (int m = 0; m < finCount; m++)
                            {
                                errorCode = FIN.ask_face(fins[m], &finFace);
                                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                                {
                                    throw new SelraliaUtilityException("", Resource.CouldNotGetFaceOfFinDebug);
                                }
                                // Fins are matched to the face by tag value.
                                if (finFace.Value == faces[f].Value)
                                {
                                    errorCode = FIN.ask_curve(fins[m], &curve);
                                    if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                                    {
                                        throw new SelraliaUtilityException("", Resource.CouldNotGetCurveOfFinDebug);
                                    }
                                    if ((int)curve != (int)ENTITY_t.@null)
                                    {
                                        INTERVAL_t finInterval;
                                        errorCode = FIN.find_interval(fins[m], &finInterval);
                                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                                        {
                                            throw new SelraliaUtilityException("", Resource.CouldNotGetIntervalOfFinDebug);
                                        }
                                        list.Add(CreatePolyLineForCurveAndInterval(curve, finInterval, renderTolerances, entityID));
                                    }
                                }
                            }
                            // Kernel arrays are freed only when the kernel reported a non-zero
                            // count.
                            if (finCount > 0)
                            {
                                MEMORY.free(fins);
                            }
                        }
                    }
                    if (edgeCount > 0)
                    {
                        MEMORY.free(edges);
                    }
                    // Lines of constant u span the face's u range and lines of constant v its v
                    // range, each clipped to the face.
                    PolyLine[] uHatchLines = CreateHatchLinesStrictlyWithinFace(uvbox.param[0], uvbox.param[2], nUHatchLines, true, surface, faces[f], renderTolerances, entityID);
                    list.AddRange(uHatchLines);
                    PolyLine[] vHatchLines = CreateHatchLinesStrictlyWithinFace(uvbox.param[1], uvbox.param[3], nVHatchLines, false, surface, faces[f], renderTolerances, entityID);
                    list.AddRange(vHatchLines);
                }
                if (faceCount > 0)
                {
                    MEMORY.free(faces);
                }
                return list.ToArray();
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreatePolyLinesFromSurface, Resource.CouldNotCreatePolyLinesFromSurfaceDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Keeps the pieces of an iso curve that lie inside a face. The curve is intersected with
        /// the face over its whole interval, and each pair of neighbouring intersections whose
        /// types both mark an inside boundary becomes one polyline over the parameters between
        /// them.
        /// </summary>
        private static unsafe PolyLine[] CreatePolyLinesStrictlyWithinFaceForIsoCurve(CURVE_t isoCurve, FACE_t face, RenderingTolerances renderTolerances, ENTITY_t entityID)
        {
            ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
            List<PolyLine> list = new List<PolyLine>();
            INTERVAL_t interval;
            int intersectionCount = 0;
            VECTOR_t* intersectionPoints = null;
            UV_t* intersectionUVs = null;
            double* intersectionParams = null;
            TOPOL_t* intersectionTopols = null;
            intersect_fc_t* intersectionTypes = null;
            errorCode = CURVE.ask_interval(isoCurve, &interval);
            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
            {
                throw new SelraliaUtilityException("", Resource.CouldNotGetCurveIntervalDebug);
            }
            // The kernel returns parallel arrays of points, UV positions, curve parameters,
            // topology and intersection types, one entry per intersection.
            errorCode = FACE.intersect_curve(face, isoCurve, interval, &intersectionCount, &intersectionPoints, &intersectionUVs, &intersectionParams, &intersectionTopols, &intersectionTypes);
            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
            {
                throw new SelraliaUtilityException("", Resource.CouldNotIntersectCurveWithFaceDebug);
            }
            // Points, UVs and topology are not read, so they are freed at once; parameters and
            // types are freed after the loop.
            if (intersectionCount > 0)
            {
                MEMORY.free(intersectionUVs);
                MEMORY.free(intersectionPoints);
                MEMORY.free(intersectionTopols);
            }
            // n intersections give n - 1 neighbouring pairs; with one or none the loop does not
            // run.
            int lastIndex = intersectionCount - 1;
            for (int j = 0; j < lastIndex; j++)
            {
                intersect_fc_t current = intersectionTypes[j];
                intersect_fc_t next = intersectionTypes[j + 1];
                // A pair is kept when the first intersection is first, middle, last, within or
                // surface start, and the next is first, middle, last, within or surface end.
                if (((((current == intersect_fc_t.PK_INTERSECT_first_c) || (current == intersect_fc_t.PK_INTERSECT_middle_c)) || (current == intersect_fc_t.PK_INTERSECT_last_c)) || ((current == intersect_fc_t.PK_INTERSECT_within_c) || (current == intersect_fc_t.PK_INTERSECT_surf_start_c))) && ((((next == intersect_fc_t.PK_INTERSECT_first_c) || (next == intersect_fc_t.PK_INTERSECT_middle_c)) || (next == intersect_fc_t.PK_INTERSECT_last_c)) || ((next == intersect_fc_t.PK_INTERSECT_within_c) || (next == intersect_fc_t.PK_INTERSECT_surf_end_c))))
                {
                    // The curve's interval variable is reused to carry each kept pair's
                    // parameters.
                    interval.value[0] = intersectionParams[j];
                    interval.value[1] = intersectionParams[j + 1];
                    // A reversed pair on a periodic curve crosses the period's seam and is
                    // unwrapped; on a non-periodic curve it is passed on unchanged.
                    if (interval.value[0] > interval.value[1])
                    {
                        PARAM_sf_t paramSf;
                        errorCode = CURVE.ask_param(isoCurve, &paramSf);
                        if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new SelraliaUtilityException("", Resource.CouldNotGetCurveParametersDebug);
                        }
                        if ((paramSf.periodic == PARAM_periodic_r_t.PK_param_periodic_yes_c) || (paramSf.periodic == PARAM_periodic_r_t.PK_param_periodic_unsigned_c))
                        {
                            double baseParamOfPeriod = paramSf.range.value[0];
                            double topParamOfPeriod = paramSf.range.value[1];
                            // The low end is brought into the base period, then the high end is
                            // raised by whole periods until it is not below the low end and
                            // lowered while the span exceeds one period. With a base period [0,
                            // 2π] and the pair (5.5, 0.5), the high end becomes about 6.78, giving
                            // a piece from 5.5 to 6.78 across the seam.
                            interval.value[0] = CalculateEquivalentParamWithinBasePeriod(interval.value[0], baseParamOfPeriod, topParamOfPeriod);
                            double period = topParamOfPeriod - paramSf.range.value[0];
                            while (interval.value[0] > interval.value[1])
                            {
                                interval.value[1] += period;
                            }
                            while ((interval.value[1] - interval.value[0]) > period)
                            {
                                interval.value[1] -= period;
                            }
                        }
                    }
                    // The piece is turned into a temporary b-curve, sampled and deleted by
                    // CreatePolyLineForCurveAndInterval.
                    list.Add(CreatePolyLineForCurveAndInterval(isoCurve, interval, renderTolerances, entityID));
                }
            }
            if (intersectionCount > 0)
            {
                MEMORY.free(intersectionParams);
                MEMORY.free(intersectionTypes);
            }
            return list.ToArray();
        }

        /// <summary>
        /// This makes n iso curves at evenly spaced u (or v) between the low and high parameter,
        /// and returns the pieces of each that lie inside the face.
        /// </summary>
        private static unsafe PolyLine[] CreateHatchLinesStrictlyWithinFace(double lowParam, double highParam, int nHatchLines, bool isU, SURF_t surface, FACE_t face, RenderingTolerances renderTolerances, ENTITY_t entityID)
        {
            List<PolyLine> list = new List<PolyLine>();
            // Zero or negative counts give no lines.
            if (nHatchLines <= 0)
            {
                return list.ToArray();
            }
            ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
            // The lines lie strictly inside the range: n lines divide it into n + 1 gaps, so no
            // hatch line falls on the face's UV box boundary.
            double step = (highParam - lowParam) / (nHatchLines + 1);
            // Lines run from i = 1 to n: a range from 0 to 10 with n = 4 gives a step of 2 and
            // lines at 2, 4, 6 and 8.
            for (int i = 1; i <= nHatchLines; i++)
            {
                CURVE_t isoCurve = (CURVE_t)ENTITY_t.@null;
                if (isU)
                {
                    errorCode = SURF.make_curve_u_isoparam(surface, lowParam + (i * step), &isoCurve);
                }
                else
                {
                    errorCode = SURF.make_curve_v_isoparam(surface, lowParam + (i * step), &isoCurve);
                }
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotCreateSurfaceIsoParameterCurveDebug);
                }
                list.AddRange(CreatePolyLinesStrictlyWithinFaceForIsoCurve(isoCurve, face, renderTolerances, entityID));
                // The iso curve is deleted once its pieces have been built, so each pass leaves no
                // new curve behind.
                errorCode = GEOM.delete_single((GEOM_t)isoCurve);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotDeleteEntityDebug);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Draws a curve over a given interval by making a b-curve for just that interval at 1E-08
        /// accuracy, drawing it through CreatePolyLineFromCurve without an arrow, retyping the line
        /// as surface geometry and deleting the b-curve. The polyline carries the caller's entity
        /// ID, not the b-curve's tag, so the deletion removes nothing the line refers to.
        /// </summary>
        private static unsafe PolyLine CreatePolyLineForCurveAndInterval(CURVE_t curve, INTERVAL_t t_int, RenderingTolerances renderTolerances, ENTITY_t entityID)
        {
            PolyLine line;
            ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
            LOGICAL_t exact = LOGICAL_t.@false;
            BCURVE_t bcurve = (BCURVE_t)ENTITY_t.@null;
            errorCode = CURVE.make_bcurve(curve, t_int, LOGICAL_t.@false, LOGICAL_t.@false, 1E-08, &bcurve, &exact);
            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
            {
                throw new SelraliaUtilityException("", Resource.CouldNotMakeBcurveForIntervalPolyLineDebug);
            }
            // Only element 0 is taken, which is the curve line since no arrow was asked for.
            PolyLine[] lineArray = CreatePolyLineFromCurve((CURVE_t)bcurve, renderTolerances, entityID, false);
            line = lineArray[0];
            // Retyping marks the line as part of a surface drawing rather than a curve.
            line.LineType = PolyLineType.SurfaceGeometry;
            ENTITY_t[] entities = new ENTITY_t[] { (ENTITY_t)bcurve };
            fixed (ENTITY_t* entitiesPtr = entities)
            {
                errorCode = ENTITY.delete(1, entitiesPtr);
            }
            if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
            {
                throw new SelraliaUtilityException("", Resource.CouldNotDeleteEntityDebug);
            }
            return line;
        }

        /// <summary>
        /// Shifts a parameter by whole periods until it lies in [base, top]: with base 0 and top
        /// 10, 23 becomes 13 and then 3, and -4 becomes 6. Values already inside, including either
        /// end, come back unchanged. Top must be greater than base; with an empty or reversed range
        /// an outside value is never brought inside and the loop does not end.
        /// </summary>
        public static double CalculateEquivalentParamWithinBasePeriod(double inputParam, double baseParamOfPeriod, double topParamOfPeriod)
        {
            double param = inputParam;
            double period = topParamOfPeriod - baseParamOfPeriod;
            while ((param < baseParamOfPeriod) || (param > topParamOfPeriod))
            {
                if (param < baseParamOfPeriod)
                {
                    param += period;
                }
                if (param > topParamOfPeriod)
                {
                    param -= period;
                }
            }
            return param;
        }

        /// <summary>
        /// Draws the line of constant u on a surface. The kernel iso curve is made, and when it is
        /// a line and the surface's v bounds are not exactly -500 and 500 after the ±10000
        /// replacement, it is trimmed to the stretch between the surface points at low and high v
        /// by making a b-curve over that parameter range. The curve is then drawn without an arrow,
        /// retyped as surface geometry and deleted. Null is returned when the error code checked at
        /// the end isn't success.
        /// </summary>
        private static unsafe PolyLine CalculateUIsoParamLine(SURF_t surface, double u, RenderingTolerances renderTolerances, ENTITY_t entityID)
        {
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                CURVE_t isoCurve = (CURVE_t)ENTITY_t.@null;
                // Several error codes in this method are overwritten before being checked, so the
                // test at the end sees only the most recent one.
                errorCode = SURF.make_curve_u_isoparam(surface, u, &isoCurve);
                UVBOX_t uvbox;
                errorCode = SURF.ask_uvbox(surface, &uvbox);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetSurfaceUVBoxDebug);
                }
                const double tolerance = 1E-08;
                if (Math.Abs(uvbox.param[0] + 10000.0) < tolerance)
                {
                    uvbox.param[0] = -500.0;
                }
                if (Math.Abs(uvbox.param[1] + 10000.0) < tolerance)
                {
                    uvbox.param[1] = -500.0;
                }
                if (Math.Abs(uvbox.param[2] - 10000.0) < tolerance)
                {
                    uvbox.param[2] = 500.0;
                }
                if (Math.Abs(uvbox.param[3] - 10000.0) < tolerance)
                {
                    uvbox.param[3] = 500.0;
                }
                VECTOR_t lowPoint = new VECTOR_t();
                // The points at low and high v bound the stretch a line iso curve is trimmed to.
                errorCode = SURF.eval(surface, new UV_t(u, uvbox.param[1]), 0, 0, LOGICAL_t.@false, &lowPoint);
                VECTOR_t highPoint = new VECTOR_t();
                errorCode = SURF.eval(surface, new UV_t(u, uvbox.param[3]), 0, 0, LOGICAL_t.@false, &highPoint);
                double lowParam = 0.0;
                // These points are turned into parameters on the iso curve, which then form the
                // b-curve's interval.
                errorCode = CURVE.parameterise_vector(isoCurve, lowPoint, &lowParam);
                double highParam = 0.0;
                errorCode = CURVE.parameterise_vector(isoCurve, highPoint, &highParam);
                CLASS_t curveClass;
                errorCode = ENTITY.ask_class((ENTITY_t)isoCurve, &curveClass);
                // A line iso curve on a v range [0, 20] is trimmed to the stretch between the
                // points at v = 0 and v = 20; with bounds of exactly -500 and 500 it is drawn
                // untrimmed.
                if ((curveClass == CLASS_t.PK_CLASS_line) && ((uvbox.param[1] != -500.0) || (uvbox.param[3] != 500.0)))
                {
                    INTERVAL_t t_int = new INTERVAL_t(lowParam, highParam);
                    BCURVE_t bcurve = (BCURVE_t)ENTITY_t.@null;
                    LOGICAL_t exact;
                    errorCode = CURVE.make_bcurve(isoCurve, t_int, LOGICAL_t.@false, LOGICAL_t.@false, 1E-08, &bcurve, &exact);
                    // The original line is deleted and replaced by the b-curve, so the final
                    // delete removes the b-curve instead.
                    errorCode = GEOM.delete_single((GEOM_t)isoCurve);
                    isoCurve = (CURVE_t)bcurve;
                }
                PolyLine line = null;
                if (errorCode == ERROR.code_t.PK_ERROR_no_errors)
                {
                    // A success code with no curve is treated as a failure.
                    if ((int)isoCurve == (int)ENTITY_t.@null)
                    {
                        throw new SelraliaUtilityException("", Resource.CouldNotCreateSurfaceIsoParameterCurveDebug);
                    }
                    PolyLine[] lineArray = CreatePolyLineFromCurve(isoCurve, renderTolerances, entityID, false);
                    line = lineArray[0];
                    line.LineType = PolyLineType.SurfaceGeometry;
                    // The temporary curve is deleted after the polyline has been built from it.
                    errorCode = GEOM.delete_single((GEOM_t)isoCurve);
                    if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                    {
                        throw new SelraliaUtilityException("", Resource.CouldNotDeleteEntityDebug);
                    }
                }
                return line;
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreateSurfaceIsoParameterCurve, Resource.CouldNotCreateSurfaceIsoParameterCurveDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Draws the line of constant v from the kernel iso curve without any trimming, without an
        /// arrow and retyped as surface geometry. The iso curve is deleted afterwards, and null is
        /// returned when the kernel reports an error making it.
        /// </summary>
        private static unsafe PolyLine CalculateVIsoParamLine(SURF_t surface, double v, RenderingTolerances renderTolerances, ENTITY_t entityID)
        {
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                CURVE_t isoCurve = (CURVE_t)ENTITY_t.@null;
                errorCode = SURF.make_curve_v_isoparam(surface, v, &isoCurve);
                PolyLine line = null;
                // A kernel failure gives null rather than an exception, and the generic surface
                // hatcher skips a null boundary line.
                if (errorCode == ERROR.code_t.PK_ERROR_no_errors)
                {
                    if ((int)isoCurve == (int)ENTITY_t.@null)
                    {
                        throw new SelraliaUtilityException("", Resource.CouldNotCreateSurfaceIsoParameterCurveDebug);
                    }
                    PolyLine[] lineArray = CreatePolyLineFromCurve(isoCurve, renderTolerances, entityID, false);
                    line = lineArray[0];
                    line.LineType = PolyLineType.SurfaceGeometry;
                    errorCode = GEOM.delete_single((GEOM_t)isoCurve);
                    if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                    {
                        throw new SelraliaUtilityException("", Resource.CouldNotDeleteEntityDebug);
                    }
                }
                return line;
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotCreateSurfaceIsoParameterCurve, Resource.CouldNotCreateSurfaceIsoParameterCurveDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Evaluates one surface position with no derivatives and returns it as a vertex tagged
        /// with the caller's entity ID and no normal.
        /// </summary>
        private static unsafe Vertex EvaluateSurface(SURF_t surface, double u, double v, ENTITY_t entityID)
        {
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.PK_ERROR_no_errors;
                UV_t uv = new UV_t(u, v);
                VECTOR_t position = new VECTOR_t();
                errorCode = SURF.eval(surface, uv, 0, 0, LOGICAL_t.@false, &position);
                if (errorCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    throw new SelraliaUtilityException("", Resource.CouldNotGetPointOnTheSurfaceDebug);
                }
                Vertex vertex = new Vertex(new int[] { (int) entityID }, position.coord[0], position.coord[1], position.coord[2], null, Color.Empty);
                return vertex;
            }
            catch (Exception exception)
            {
                SelraliaUtilityException exception2 = new SelraliaUtilityException(Resource.CouldNotGetPointOnTheSurface, Resource.CouldNotGetPointOnTheSurfaceDebug, exception);
                throw exception2;
            }
        }

        /// <summary>
        /// Checks that a full circle of radius 10 around the x axis yields at least one point; by
        /// GetPointsFromEllipse's spacing it yields 41.
        /// </summary>
        [UnitTest]
        public static UnitTestResult Test()
        {
            try
            {
                double[] centre = new double[3];
                // With the normal along x the circle lies in the y-z plane around the origin.
                double[] normal = new double[] { 1.0, 0.0, 0.0 };
                const double radius = 10.0;
                float[][] pointsFromCircle = GetPointsFromCircle(centre, normal, radius, null, null);
                Assert.IsNotEqual<int>(pointsFromCircle.Length, 0);
            }
            catch (Exception exception)
            {
                throw exception;
            }
            // Reached only when the assertion did not throw.
            return new UnitTestResult("SelraliaUtilities.Visualisation", "Test", true, "Test Passes!");
        }
    }
}

/*
 * Queries a Selralia body through the unsafe native interface and turns the answers into managed
 * results: the body's dimension, and arrays of its faces, edges and vertices and of the surfaces,
 * curves and points attached to them. The three entity getters ask the native layer for a count
 * and a buffer of handles, copy the handles into a List, free the buffer and return an array. The
 * three geometry getters build on those: surfaces come from faces, curves from edges and their
 * fins, and points from vertices, each then joined by the construction geometry asked of the body
 * cast to a part. Each nonzero native error code is thrown as a SelraliaUtilityException carrying
 * a step-specific debug detail, and each method's catch wraps it again with a user-facing message.
 */
namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia
{
    using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
    using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.Exceptions;
    using PelvaNex.Selralia.PK_.Unsafe;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class for utility methods for Selralia Bodies.
    /// </summary>
    public class BodyUtilities
    {
        /// <summary>
        /// Gets the dimension of the body.
        /// </summary>
        /// <param name="body">Selralia body to check dimension of.</param>
        /// <returns>Returns the dimension of the body.</returns>
        public static unsafe int GetBodyDimension(BODY_t body)
        {
            try
            {
                // Stays 0 for any type not matched below, and for a general or empty body with no
                // solid region, no faces and no edges.
                int dimension = 0;

                ERROR.code_t code = ERROR.code_t.no_errors;
                // The initial value is only there so its address can be passed; ask_type writes
                // the real type through the pointer, and a failed call throws before any branch
                // reads it.
                BODY.type_t type = BODY.type_t.solid;

                code = BODY.ask_type(body, &type);
                if (code != ERROR.code_t.no_errors)
                {
                    // The user message is left empty because the outer catch supplies it. Only the
                    // debug detail identifies which Selralia call failed.
                    throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetTypeOfBodyDebug);
                }

                // Fixed types map directly: solid 3, sheet 2, wire 1, and point, ucurve and
                // usurface 0. Only general and empty bodies need their contents inspected.
                if (type == BODY.type_t.solid)
                {
                    dimension = 3;
                }
                else if (type == BODY.type_t.sheet)
                {
                    dimension = 2;
                }
                else if (type == BODY.type_t.wire)
                {
                    dimension = 1;
                }
                else if (type == BODY.type_t.point)
                {
                    dimension = 0;
                }
                else if (type == BODY.type_t.ucurve)
                {
                    dimension = 0;
                }
                else if (type == BODY.type_t.usurface)
                {
                    dimension = 0;
                }
                else if (type == BODY.type_t.general || type == BODY.type_t.empty)
                {
                    // General and empty bodies have no fixed dimension, so it is derived from
                    // their contents in priority order: any solid region gives 3, otherwise any
                    // face gives 2, otherwise any edge gives 1.
                    int region_count = 0;
                    REGION_t* regions = null;

                    // The count and a native array of region handles come back through the two
                    // pointers, and regions[i] below reads that array directly.
                    code = BODY.ask_regions(body, &region_count, &regions);
                    if (code != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetRegionsOfGeneralBodyDebug);
                    }

                    bool isSolid = false;
                    // Every region is checked rather than stopping at the first solid one, so a
                    // failing is_solid on any region still throws. Example: with two regions where
                    // only the second is solid, isSolid becomes true on the second pass and the
                    // result is 3.
                    for (int i = 0; i < region_count; i++)
                    {
                        LOGICAL_t logicalIsSolid = LOGICAL_t.@false;

                        code = REGION.is_solid(regions[i], &logicalIsSolid);
                        if (code != ERROR.code_t.no_errors)
                        {
                            throw new SelraliaUtilityException(string.Empty, Resource.CouldNotDetermineIfRegionIsSolidDebug);
                        }

                        if (logicalIsSolid)
                        {
                            isSolid = true;
                        }
                    }

                    if (isSolid)
                    {
                        dimension = 3;
                    }
                    else
                    {
                        int face_count = 0;
                        // Only the count matters here, so null is passed in place of an array
                        // pointer. The edge count below is asked the same way.
                        code = BODY.ask_faces(body, &face_count, null);
                        if (code != ERROR.code_t.no_errors)
                        {
                            throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetNumberOfFacesInBody);
                        }

                        int edge_count = 0;
                        code = BODY.ask_edges(body, &edge_count, null);
                        if (code != ERROR.code_t.no_errors)
                        {
                            throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetNumberOfEdgesInBody);
                        }

                        // Faces take precedence over edges: a body with 4 faces and 12 edges gives
                        // 2, one with 0 faces and 3 edges gives 1, and one with neither keeps the
                        // initial 0.
                        if (face_count > 0)
                        {
                            dimension = 2;
                        }
                        else if (edge_count > 0)
                        {
                            dimension = 1;
                        }
                    }
                }

                return dimension;
            }
            catch (Exception exception)
            {
                // Every failure, including the exceptions thrown inside this try, is wrapped here
                // with the user message. So the caller always gets a SelraliaUtilityException
                // whose inner exception carries the step-specific debug detail.
                throw new SelraliaUtilityException(Resource.CouldNotDetermineTheDimensionsOfTheBody, Resource.CouldNotDetermineTheDimensionsOfTheBodyDebug, exception);
            }
        }

        /// <summary>
        /// Gets the Faces of the body.
        /// </summary>
        /// <param name="body">Body to get Faces from.</param>
        /// <returns>Returns Faces of the body.</returns>
        public static unsafe FACE_t[] GetFacesFromBody(BODY_t body)
        {
            try
            {
                List<FACE_t> facesList = new List<FACE_t>();

                ERROR.code_t code = ERROR.code_t.no_errors;

                int numberOfFaces = 0;
                FACE_t* facesPointer = null;

                // One native query fills both the count and a buffer of face handles; the handles
                // are copied into the managed list before the buffer is released.
                code = BODY.ask_faces(body, &numberOfFaces, &facesPointer);
                if (code != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetBodyFacesDebug);
                }

                // The buffer is freed only when at least one face was reported, so with zero faces
                // the method returns an empty array without calling free.
                if (numberOfFaces > 0)
                {
                    for (int i = 0; i < numberOfFaces; i++)
                    {
                        facesList.Add(facesPointer[i]);
                    }

                    // Freeing has to come after the copy loop because the handles are read out of
                    // this buffer; facesPointer must not be dereferenced after this call.
                    code = MEMORY.free(facesPointer);
                    if (code != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(string.Empty, Resource.CouldNotFreeMemoryDebug);
                    }
                }

                // The returned array is built from the managed list, so it does not refer to the
                // freed native buffer.
                return facesList.ToArray();
            }
            catch (Exception exception)
            {
                throw new SelraliaUtilityException(Resource.CouldNotGetBodyFaces, Resource.CouldNotGetBodyFacesDebug, exception);
            }
        }

        /// <summary>
        /// Gets the Edges of the body.
        /// </summary>
        /// <param name="body">Body to get Edges from.</param>
        /// <returns>Returns Edges of the body.</returns>
        public static unsafe EDGE_t[] GetEdgesFromBody(BODY_t body)
        {
            try
            {
                List<EDGE_t> edgesList = new List<EDGE_t>();

                ERROR.code_t code = ERROR.code_t.no_errors;

                int numberOfEdges = 0;
                EDGE_t* edgesPointer = null;

                // Same count, copy and free sequence as GetFacesFromBody, applied to the body's
                // edges.
                code = BODY.ask_edges(body, &numberOfEdges, &edgesPointer);
                if (code != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetBodyEdgesDebug);
                }

                if (numberOfEdges > 0)
                {
                    for (int i = 0; i < numberOfEdges; i++)
                    {
                        edgesList.Add(edgesPointer[i]);
                    }

                    // Runs only after every edge handle has been copied, since the buffer cannot
                    // be read once released.
                    code = MEMORY.free(edgesPointer);
                    if (code != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(string.Empty, Resource.CouldNotFreeMemoryDebug);
                    }
                }

                return edgesList.ToArray();
            }
            catch (Exception exception)
            {
                throw new SelraliaUtilityException(Resource.CouldNotGetBodyEdges, Resource.CouldNotGetBodyEdgesDebug, exception);
            }
        }

        /// <summary>
        /// Gets the Vertices of the body.
        /// </summary>
        /// <param name="body">Body to get Vertices from.</param>
        /// <returns>Returns Vertices of the body.</returns>
        public static unsafe VERTEX_t[] GetVerticesFromBody(BODY_t body)
        {
            try
            {
                List<VERTEX_t> verticesList = new List<VERTEX_t>();

                ERROR.code_t code = ERROR.code_t.no_errors;

                int numberOfVertices = 0;
                VERTEX_t* verticesPointer = null;

                // Same count, copy and free sequence as GetFacesFromBody, applied to the body's
                // vertices.
                code = BODY.ask_vertices(body, &numberOfVertices, &verticesPointer);
                if (code != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetBodyVerticesDebug);
                }

                if (numberOfVertices > 0)
                {
                    for (int i = 0; i < numberOfVertices; i++)
                    {
                        verticesList.Add(verticesPointer[i]);
                    }

                    // Runs only after every vertex handle has been copied; with zero vertices this
                    // call is skipped.
                    code = MEMORY.free(verticesPointer);
                    if (code != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(string.Empty, Resource.CouldNotFreeMemoryDebug);
                    }
                }

                return verticesList.ToArray();
            }
            catch (Exception exception)
            {
                throw new SelraliaUtilityException(Resource.CouldNotGetBodyVertices, Resource.CouldNotGetBodyVerticesDebug, exception);
            }
        }

        /// <summary>
        /// Gets the Surfaces of the body.
        /// </summary>
        /// <param name="body">Body to get Surfaces from.</param>
        /// <returns>Returns Surfaces of the body.</returns>
        public static unsafe SURF_t[] GetSurfacesFromBody(BODY_t body)
        {
            try
            {
                List<SURF_t> surfacesList = new List<SURF_t>();

                ERROR.code_t code = ERROR.code_t.no_errors;

                // A failure inside GetFacesFromBody arrives here already wrapped with its own user
                // message and is wrapped once more by this method's catch.
                FACE_t[] facesArray = GetFacesFromBody(body);
                for (int i = 0; i < facesArray.Length; i++)
                {
                    SURF_t surface = ENTITY_t.@null;
                    code = FACE.ask_surf(facesArray[i], &surface);
                    if (code != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetSurfaceFromFaceDebug);
                    }

                    // A face reporting the null entity as its surface adds nothing. Example: three
                    // faces where one reports null give two face surfaces.
                    if (surface != ENTITY_t.@null)
                    {
                        surfacesList.Add(surface);
                    }
                }

                int numberOfConstructionSurfaces = 0;
                SURF_t* surfacePointer = null;

                // The body handle is cast to a part handle to ask for its construction surfaces;
                // these are appended after the face surfaces with no duplicate check.
                PART.ask_construction_surfs((PART_t)body, &numberOfConstructionSurfaces, &surfacePointer);
                if (code != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetSurfacesFromBodyDebug);
                }

                if (numberOfConstructionSurfaces > 0)
                {
                    for (int i = 0; i < numberOfConstructionSurfaces; i++)
                    {
                        surfacesList.Add(surfacePointer[i]);
                    }

                    // The construction-surface buffer is released only after its handles are
                    // copied, and only when the count is above zero.
                    code = MEMORY.free(surfacePointer);
                    if (code != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(string.Empty, Resource.CouldNotFreeMemoryDebug);
                    }
                }

                return surfacesList.ToArray();
            }
            catch (Exception exception)
            {
                throw new SelraliaUtilityException(Resource.CouldNotGetSurfacesFromBody, Resource.CouldNotGetSurfacesFromBodyDebug, exception);
            }
        }

        /// <summary>
        /// Gets the Curves of the body.
        /// </summary>
        /// <param name="body">Body to get Curves from.</param>
        /// <returns>Returns Curves of the body.</returns>
        public static unsafe CURVE_t[] GetCurvesFromBody(BODY_t body)
        {
            try
            {
                List<CURVE_t> curvesList = new List<CURVE_t>();

                ERROR.code_t code = ERROR.code_t.no_errors;

                // A failure inside GetEdgesFromBody arrives here already wrapped and is wrapped
                // again by this method's catch.
                EDGE_t[] edgesArray = GetEdgesFromBody(body);
                for (int i = 0; i < edgesArray.Length; i++)
                {
                    CURVE_t curve = ENTITY_t.@null;
                    code = EDGE.ask_curve(edgesArray[i], &curve);
                    if (code != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetCurveFromEdgeDebug);
                    }

                    // The edge's own curve is added without a duplicate check, so two edges
                    // reporting the same curve both appear.
                    if (curve != ENTITY_t.@null)
                    {
                        curvesList.Add(curve);
                    }

                    int numberOfFins = 0;
                    FIN_t* finsPointer = null;
                    // Each edge also has fins, and each fin may report its own curve; these are
                    // collected in addition to the edge curve.
                    code = EDGE.ask_fins(edgesArray[i], &numberOfFins, &finsPointer);
                    if (code != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetEdgeFinsDebug);
                    }

                    for (int j = 0; j < numberOfFins; j++)
                    {
                        CURVE_t finCurve = ENTITY_t.@null;
                        code = FIN.ask_curve(finsPointer[j], &finCurve);
                        if (code != ERROR.code_t.no_errors)
                        {
                            throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetFinCurveDebug);
                        }

                        // A fin curve is added only when it is not null and not already in the
                        // list, whether the earlier copy came from an edge or from another fin.
                        // Contains scans the whole list, so this step gets slower as more curves
                        // are collected.
                        if (finCurve != ENTITY_t.@null && !curvesList.Contains(finCurve))
                        {
                            curvesList.Add(finCurve);
                        }
                    }

                    // Each edge's fin buffer is freed inside the loop, right after that edge's
                    // fins have been read, so only one fin buffer is held at a time.
                    if (numberOfFins > 0)
                    {
                        code = MEMORY.free(finsPointer);
                        if (code != ERROR.code_t.no_errors)
                        {
                            throw new SelraliaUtilityException(string.Empty, Resource.CouldNotFreeMemoryDebug);
                        }
                    }
                }

                int numberOfConstructionCurves = 0;
                CURVE_t* curvePointer = null;

                // Construction curves are asked of the body cast to a part and appended after the
                // edge and fin curves without a duplicate check.
                PART.ask_construction_curves((PART_t)body, &numberOfConstructionCurves, &curvePointer);
                if (code != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetCurvesFromBodyDebug);
                }

                if (numberOfConstructionCurves > 0)
                {
                    for (int i = 0; i < numberOfConstructionCurves; i++)
                    {
                        curvesList.Add(curvePointer[i]);
                    }

                    // The construction-curve buffer is released only after its handles are copied,
                    // and only when the count is above zero.
                    code = MEMORY.free(curvePointer);
                    if (code != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(string.Empty, Resource.CouldNotFreeMemoryDebug);
                    }
                }

                return curvesList.ToArray();
            }
            catch (Exception exception)
            {
                throw new SelraliaUtilityException(Resource.CouldNotGetCurvesFromBody, Resource.CouldNotGetCurvesFromBodyDebug, exception);
            }
        }

        /// <summary>
        /// Gets the Points of the body.
        /// </summary>
        /// <param name="body">Body to get Points from.</param>
        /// <returns>Returns Points of the body.</returns>
        public static unsafe POINT_t[] GetPointsFromBody(BODY_t body)
        {
            try
            {
                List<POINT_t> pointsList = new List<POINT_t>();

                ERROR.code_t code = ERROR.code_t.no_errors;

                // A failure inside GetVerticesFromBody arrives here already wrapped and is wrapped
                // again by this method's catch.
                VERTEX_t[] verticesArray = GetVerticesFromBody(body);
                for (int i = 0; i < verticesArray.Length; i++)
                {
                    POINT_t point = ENTITY_t.@null;
                    code = VERTEX.ask_point(verticesArray[i], &point);
                    if (code != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetPointFromVertexDebug);
                    }

                    // A vertex reporting the null entity as its point adds nothing; the other
                    // vertex points are added without a duplicate check.
                    if (point != ENTITY_t.@null)
                    {
                        pointsList.Add(point);
                    }
                }

                int numberOfConstructionPoints = 0;
                POINT_t* pointPointer = null;

                // Construction points are asked of the body cast to a part and appended after the
                // vertex points.
                PART.ask_construction_points((PART_t)body, &numberOfConstructionPoints, &pointPointer);
                if (code != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetPointsFromBodyDebug);
                }

                if (numberOfConstructionPoints > 0)
                {
                    for (int i = 0; i < numberOfConstructionPoints; i++)
                    {
                        pointsList.Add(pointPointer[i]);
                    }

                    // The construction-point buffer is released only after its handles are copied,
                    // and only when the count is above zero.
                    code = MEMORY.free(pointPointer);
                    if (code != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(string.Empty, Resource.CouldNotFreeMemoryDebug);
                    }
                }

                return pointsList.ToArray();
            }
            catch (Exception exception)
            {
                // Any failure in this method, including one already wrapped by
                // GetVerticesFromBody, reaches the caller under the user message for points.
                throw new SelraliaUtilityException(Resource.CouldNotGetPointsFromBody, Resource.CouldNotGetPointsFromBodyDebug, exception);
            }
        }
    }
}

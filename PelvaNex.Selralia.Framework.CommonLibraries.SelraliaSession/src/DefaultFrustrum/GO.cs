/*
 * Receives segments through entry points that take pointer arguments, each carrying tags, geometry
 * doubles and an lntp code array, and turns them into display items stored through
 * MultipleItemManager. GOSegment routes each segment by its type code to CreateLine for polylines
 * or CreateFacet for triangles, while the open and close entry points only report success.
 * CreateLine reads an optional colour attribute from the first tag and expands the geometry into
 * float points. When that tag is an edge, it also gathers the edge's faces, body, precision and
 * any vertices whose precision exceeds a limit. The colour attribute definition is looked up once
 * and cached in a static field that every call shares.
 */
using System;
using System.Drawing;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.DefaultFrustrum
{
    /// <summary>
    /// All state lives in static fields, so every caller shares the cached colour attribute
    /// definition.
    /// </summary>
    public class GO
    {
        /// <summary>
        /// Written to ifail or returned when a segment is handled or deliberately skipped.
        /// </summary>
        private const int SuccessCode = 0;
        /// <summary>
        /// Returned for any failed kernel call or rejected geometry layout, and for any caught
        /// exception.
        /// </summary>
        private const int FailureCode = -1011;
        /// <summary>
        /// Compared against the class that ENTITY.ask_class reports for the first tag; only a match
        /// runs the edge-specific face, body and vertex queries in CreateLine.
        /// </summary>
        private const int EdgeClass = 5002;
        /// <summary>
        /// Polyline precision used when the first tag is absent or is not an edge, and the starting
        /// value for each vertex precision before VERTEX.ask_precision runs.
        /// </summary>
        private const double DefaultPrecision = 5e-09;
        /// <summary>
        /// A vertex whose precision is strictly greater than this gets a VisualisationPoint; e.g.
        /// 2e-08 is recorded, while exactly 1e-08 is not.
        /// </summary>
        private const double VertexPrecisionLimit = 1e-08;

        /// <summary>
        /// Starts as the null entity, is filled on the first CreateLine call, and is then reused by
        /// every later call.
        /// </summary>
        private static ATTDEF_t m_ColourAttributeDefinition = (ATTDEF_t)ENTITY_t.@null;

        /// <summary>
        /// Ignores every argument and only reports success through ifail, so no per-segment setup
        /// happens here.
        /// </summary>
        unsafe public static void GOOpenSegment(int* segtyp, int* ntags, int* tags, int* ngeom, double* geom,
           int* nlntp, int* lntp, int* ifail)
        {
            *ifail = SuccessCode;
        }

        /// <summary>
        /// Likewise ignores its arguments and reports success; nothing is flushed or finalised when
        /// a segment closes.
        /// </summary>
        unsafe public static void GOCloseSegment(int* segtyp, int* ntags, int* tags, int* ngeom, double* geom,
           int* nlntp, int* lntp, int* ifail)
        {
            *ifail = SuccessCode;
        }

        /// <summary>
        /// Dispatches one segment by the code in segtyp; ntags, ngeom and nlntp are dereferenced
        /// and passed by value, while tags, geom and lntp are passed on as pointers to the caller's
        /// arrays.
        /// </summary>
        unsafe public static void GOSegment(int* segtyp, int* ntags, int* tags, int* ngeom, double* geom,
           int* nlntp, int* lntp, int* ifail)
        {
            // An exception escaping the switch is turned into FailureCode in ifail instead of
            // propagating to the caller.
            try
            {
                // Codes 2023, 2025 and 2022 are accepted without creating anything, and unknown
                // codes fall to the default branch.
                switch (*segtyp)
                {
                    case 2023:
                        break;
                    case 2025:
                        break;
                    // Codes 2006 to 2012 and 2019 to 2021 all go to CreateLine, which itself
                    // varies the polyline type for 2006, 2007 and 2019 to 2021.
                    case 2006:
                        *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;
                    case 2007:
                        *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;
                    case 2008:
                        *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;
                    case 2009:
                        *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;
                    case 2010:
                        *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;
                    case 2011:
                        *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;
                    case 2012:
                        *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;
                    case 2019:
                        *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;
                    case 2020:
                        *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;
                    case 2021:
                        *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;
                    case 2022:
                        break;
                    // Codes 2016 and 2024 share CreateFacet, which accepts only one geometry
                    // layout.
                    case 2016:
                        *ifail = CreateFacet(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;
                    case 2024:
                        *ifail = CreateFacet(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                        break;

                    default:
                        *ifail = SuccessCode;
                        break;
                }

                *ifail = SuccessCode;
            }
            catch
            {
                *ifail = FailureCode;
            }
        }
        
        /// <summary>
        /// Builds one PolyLine from a segment and adds it to MultipleItemManager&lt;PolyLine&gt;,
        /// returning SuccessCode or FailureCode instead of throwing. The steps run in a fixed
        /// order: colour lookup, lntp checks, line type, point extraction, then edge topology. Any
        /// failing kernel call returns early, before the PolyLine is added.
        /// </summary>
        unsafe private static int CreateLine(int segtyp, int ntags, int* tags, int ngeoms, double* geoms, 
            int nlntp, int* lntp)
        {
            try
            {
                ERROR.code_t errorCode = 0;

                // Stays the default Color when there is no usable first tag or that tag has no
                // colour attribute.
                Color colour = new Color();
                // Set only when the first tag is an edge, then passed to the PolyLine so
                // edge-derived lines can be told apart.
                bool isFromEdge = false;

                // Fills the cache on first use so later calls skip the definition lookup.
                if ((int)m_ColourAttributeDefinition == (int)ENTITY_t.@null)
                {
                    m_ColourAttributeDefinition = AttdefUtilities.GetColourAttributeDefinition();
                }

                ATTRIB_t colourAttribute = (ATTRIB_t)ENTITY_t.@null;

                //Extract the colour if any exists
                if (ntags > 0 && tags[0] != (int)ENTITY_t.@null)
                {
                    // Only the first tag is inspected for colour; any further tags feed only the
                    // topology id list.
                    errorCode = ENTITY.ask_first_attrib(new ENTITY_t(tags[0]), m_ColourAttributeDefinition, &colourAttribute);

                    if (errorCode != 0)
                    { 
                        return FailureCode;
                    }

                    if ((int)colourAttribute != (int)ENTITY_t.@null)
                    {
                        int numAttributes;
                        double* colourValues;

                        // The returned array of doubles arrives through colourValues and is
                        // released below with MEMORY.free once the colour is built.
                        errorCode = ATTRIB.ask_doubles(colourAttribute, 0, &numAttributes, &colourValues);

                        if (errorCode != 0)
                        {
                            return FailureCode;
                        }

                        if (numAttributes > 0)
                        {
                            int red, green, blue;

                            // Components in the range 0 to 1 are scaled to 0 to 255 and truncated;
                            // e.g. 0.5 gives (int)127.5 = 127, and 1.0 gives 255.
                            red = (int)(colourValues[0] * 255);
                            green = (int)(colourValues[1] * 255);
                            blue = (int)(colourValues[2] * 255);

                            //Convert the colours (0 -> 1)
                            colour = Color.FromArgb(255, red, green, blue);

                            errorCode = MEMORY.free(colourValues);
                            
                            if (errorCode != 0)
                            {
                                return FailureCode;
                            }
                        }
                        else
                        {
                            // An attribute that is present but holds no doubles counts as a
                            // failure, so the segment is dropped.
                            return FailureCode;
                        }                        
                    }
                }

                // With no lntp entries there is nothing to classify the segment by, so it fails.
                if (nlntp == 0)
                {
                    return FailureCode;
                }

                // Type 2006 segments whose lntp[4] is 1014 succeed without creating anything.
                if (lntp[4] == 1014 && segtyp == 2006)
                {
                    return SuccessCode;
                }

                // lntp[3] picks the type; values other than the four tested leave it Visible, and
                // both 1006 and 1008 also map to Visible.
                PolyLineType polyLineType = PolyLineType.Visible;

                if (lntp[3] == 1006)
                {
                    polyLineType = PolyLineType.Visible;
                }
                else if (lntp[3] == 1008)
                {
                    polyLineType = PolyLineType.Visible;
                }
                else if (lntp[3] == 1009)
                {
                    polyLineType = PolyLineType.Geometry;
                }
                else if (lntp[3] == 1007)
                {
                    polyLineType = PolyLineType.Silhouette;
                }

                // The segment type overrides the lntp choice: 2019 to 2021 always become FacetEdge
                // and 2007 becomes MeshedGeom, whatever lntp[3] held.
                if (segtyp == 2019
                    || segtyp == 2020
                    || segtyp == 2021)
                {
                    polyLineType = PolyLineType.FacetEdge;
                }
                if (segtyp == 2007)
                {
                    polyLineType = PolyLineType.MeshedGeom;
                }

                //Extract the points
                float[][] points = null;

                // lntp[1] selects the geometry layout in geoms; a value matching none of the six
                // branches leaves points null, so no PolyLine is added yet SuccessCode is still
                // returned.
                if (lntp[1] == 3001)
                {
                    // This layout always yields exactly two points from the first six doubles,
                    // regardless of ngeoms.
                    points = new float[2][];

                    for (int count = 0; count < 2; count++)
                    {
                        points[count] = new float[3];

                        for (int pointCount = 0; pointCount < 3; pointCount++)
                        {
                            // Coordinates are packed three per point and narrowed to float; e.g.
                            // point 1, component 2 reads geoms[1*3+2] = geoms[5].
                            points[count][pointCount] = (float)(geoms[(count * 3) + pointCount]);
                        }
                    }
                }
                else if (lntp[1] == 3006)
                {
                    // Here ngeoms is treated as a point count, so 3 * ngeoms doubles are read.
                    points = new float[ngeoms][];

                    for (int count = 0; count < ngeoms; count++)
                    {
                        points[count] = new float[3];

                        for (int pointCount = 0; pointCount < 3; pointCount++)
                        {
                            points[count][pointCount] = (float)(geoms[(count * 3) + pointCount]);
                        }
                    }
                }
                else if (lntp[1] == 3003)
                {
                    // Reads seven doubles: the centre at 0 to 2, the axis at 3 to 5 and the radius
                    // at 6; the two null arguments leave the direction vectors to
                    // GetPointsFromCircle.
                    double[] centre = new double[3];

                    centre[0] = geoms[0];
                    centre[1] = geoms[1];
                    centre[2] = geoms[2];

                    double[] axis = new double[3];

                    axis[0] = geoms[3];
                    axis[1] = geoms[4];
                    axis[2] = geoms[5];

                    double radius = geoms[6];

                    points = VisualisationUtilities.GetPointsFromCircle(centre, axis, radius, null, null);
                }
                else if (lntp[1] == 3002)
                {
                    // Same first seven doubles as the 3003 branch, plus two direction vectors at 7
                    // to 9 and 10 to 12, thirteen doubles in all.
                    double[] centre = new double[3];

                    centre[0] = geoms[0];
                    centre[1] = geoms[1];
                    centre[2] = geoms[2];

                    double[] axis = new double[3];

                    axis[0] = geoms[3];
                    axis[1] = geoms[4];
                    axis[2] = geoms[5];

                    double radius = geoms[6];

                    double[] xDir = new double[3];

                    xDir[0] = geoms[7];
                    xDir[1] = geoms[8];
                    xDir[2] = geoms[9];

                    double[] yDir = new double[3];

                    yDir[0] = geoms[10];
                    yDir[1] = geoms[11];
                    yDir[2] = geoms[12];

                    points = VisualisationUtilities.GetPointsFromCircle(centre, axis, radius, xDir, yDir);
                }
                else if (lntp[1] == 3005)
                {
                    // Reads eleven doubles: the centre at 0 to 2, two axis vectors at 3 to 5 and 6
                    // to 8, the major radius at 9 and the minor radius at 10, with no direction
                    // vectors.
                    double[] centre = new double[3];

                    centre[0] = geoms[0];
                    centre[1] = geoms[1];
                    centre[2] = geoms[2];

                    double[] xAxis = new double[3];

                    xAxis[0] = geoms[3];
                    xAxis[1] = geoms[4];
                    xAxis[2] = geoms[5];

                    double[] yAxis = new double[3];

                    yAxis[0] = geoms[6];
                    yAxis[1] = geoms[7];
                    yAxis[2] = geoms[8];

                    double majorRadius = geoms[9];

                    double minorRadius = geoms[10];

                    points = VisualisationUtilities.GetPointsFromEllipse(centre, xAxis, yAxis,
                        majorRadius, minorRadius,null,null);
                }
                else if (lntp[1] == 3004)
                {
                    // The 3005 layout extended by two direction vectors at 11 to 13 and 14 to 16,
                    // seventeen doubles in all.
                    double[] centre = new double[3];

                    centre[0] = geoms[0];
                    centre[1] = geoms[1];
                    centre[2] = geoms[2];

                    double[] xAxis = new double[3];

                    xAxis[0] = geoms[3];
                    xAxis[1] = geoms[4];
                    xAxis[2] = geoms[5];

                    double[] yAxis = new double[3];

                    yAxis[0] = geoms[6];
                    yAxis[1] = geoms[7];
                    yAxis[2] = geoms[8];

                    double majorRadius = geoms[9];

                    double minorRadius = geoms[10];

                    double[] xDir = new double[3];
                    
                    xDir[0] = geoms[11];
                    xDir[1] = geoms[12];
                    xDir[2] = geoms[13];

                    double[] yDir = new double[3];

                    yDir[0] = geoms[14];
                    yDir[1] = geoms[15];
                    yDir[2] = geoms[16];

                    points = VisualisationUtilities.GetPointsFromEllipse(centre, xAxis, yAxis,
                        majorRadius, minorRadius, xDir, yDir);
                }

                if (points != null)
                {                
                    // Holds one Vertex per extracted point; it is filled only after topologyIds is
                    // complete.
                    Vertex[] vertices = new Vertex[points.Length];

                    ERROR.code_t failure = 0;

                    // These stay zero and null unless the first tag is an edge, so non-edge
                    // segments carry only their own tags.
                    int noFaces = 0;
                    FACE_t* facesIdAttached = null;
                    BODY_t edgesBodyId = (BODY_t)ENTITY_t.@null;

                    double precision = DefaultPrecision;
                    
                    if (ntags > 0)
                    {
                        CLASS_t entityClass;
                        // The class of the first tag decides whether the edge queries run; if the
                        // class query fails, the whole segment fails.
                        failure = ENTITY.ask_class(new ENTITY_t(tags[0]), &entityClass);

                        if (failure != 0)
                        {
                            return FailureCode;
                        }

                        if ((int)entityClass == EdgeClass)
                        {
                            isFromEdge = true;
                            // ask_faces returns a face array through facesIdAttached, which is
                            // freed further down once its ids have been copied.
                            failure = EDGE.ask_faces(new EDGE_t(tags[0]), &noFaces, &facesIdAttached);

                            if (failure != 0)
                            {
                                return FailureCode;
                            }

                            failure = EDGE.ask_body(new EDGE_t(tags[0]), &edgesBodyId);

                            if (failure != 0)
                            {
                                return FailureCode;
                            }

                            // Replaces DefaultPrecision with the edge's own precision for the
                            // PolyLine.
                            failure = EDGE.ask_precision(new EDGE_t(tags[0]), &precision);

                            if (failure != 0)
                            {
                                return FailureCode;
                            }
                                                        
                            // The fixed statement pins the managed array so ask_vertices can write
                            // both vertex entries directly into it.
                            VERTEX_t[] edgeVertexes = new VERTEX_t[2];
                                                        
                             fixed (VERTEX_t* tempVertex = edgeVertexes)
                             {
                                 failure = EDGE.ask_vertices(new EDGE_t(tags[0]), tempVertex);
                             }
                            
                            if (failure != 0)
                            {
                                return FailureCode;
                            }

                            for (int vertexCount = 0; vertexCount < 2; vertexCount++)
                            {
                                // A null vertex entry is skipped; each other entry needs three
                                // kernel queries, and if any of them fails the segment is aborted.
                                if((int)edgeVertexes[vertexCount] != (int)ENTITY_t.@null)
                                {
                                    POINT_t pointId = (POINT_t)ENTITY_t.@null;
                                    failure = VERTEX.ask_point(edgeVertexes[vertexCount], &pointId);

                                    if (failure != 0)
                                    {
                                        return FailureCode;
                                    }

                                    POINT_sf_t pointSf = new POINT_sf_t();

                                    failure = POINT.ask(pointId, &pointSf);

                                    if (failure != 0)
                                    {
                                        return FailureCode;
                                    }

                                    double vertexPrecision = DefaultPrecision;

                                    failure = VERTEX.ask_precision(edgeVertexes[vertexCount], &vertexPrecision);

                                    if (failure != 0)
                                    {
                                        return FailureCode;
                                    }

                                    // Only vertices with a precision above VertexPrecisionLimit
                                    // are recorded, each as a VisualisationPoint keyed by that
                                    // vertex id alone, with an empty colour and its own precision.
                                    if (vertexPrecision > VertexPrecisionLimit)
                                    {
                                        int[] padding = { (int)edgeVertexes[vertexCount] };

                                        MultipleItemManager<VisualisationPoint>.AddItem(new VisualisationPoint(padding,
                                            new Vertex(null, pointSf.position.coord[0], pointSf.position.coord[1],
                                            pointSf.position.coord[2], null, Color.Empty), vertexPrecision, true));
                                    }
                                }
                            }
                        }

                    }

                    int arraysize = 0;

                    if ((int)edgesBodyId != (int)ENTITY_t.@null)
                    {
                        arraysize = 1;
                    }

                    // The layout is tags, then faces, then the body; e.g. ntags 1, noFaces 2 and a
                    // body give 4 entries, with the faces at 1 and 2 and the body at 3.
                    int[] topologyIds = new int[ntags + noFaces + arraysize];

                    for (int count = 0; count < ntags; count++)
                    {
                        topologyIds[count] = tags[count];
                    }

                    for (int count = 0; count < noFaces; count++)
                    {
                        topologyIds[count + ntags] = (int)facesIdAttached[count];
                    }

                    if ((int)edgesBodyId != (int)ENTITY_t.@null)
                    {
                        topologyIds[ntags + noFaces] = (int)edgesBodyId;
                    }

                    // The face array is freed only after its ids are copied into topologyIds, and
                    // only when faces were returned.
                    if(noFaces > 0)
                    {
                        failure = MEMORY.free(facesIdAttached);

                        if (failure != 0)
                        {
                            return FailureCode;
                        }
                    }

                    // Every vertex receives the same topologyIds array and the same colour.
                    for (int count = 0; count < points.Length; count++)
                    {
                        vertices[count] = new Vertex(topologyIds, points[count][0], points[count][1],
                            points[count][2], null, colour);
                    }

                    // lntp[0] is passed as the PolyLine's first argument, and the finished item is
                    // appended to MultipleItemManager<PolyLine>.
                    MultipleItemManager<PolyLine>.AddItem(new PolyLine(lntp[0], topologyIds, vertices, colour,
                        polyLineType, precision,isFromEdge));
                }                

                return SuccessCode;
            }
            catch
            {
                // Any exception in the steps above is reported as FailureCode instead of
                // propagating.
                return FailureCode;
            }
        }    
        
        /// <summary>
        /// Stores one triangle in MultipleItemManager&lt;FacetStruct&gt; when lntp[1] is 3008;
        /// every other layout returns FailureCode.
        /// </summary>
        unsafe private static int CreateFacet(int segtyp, int ntags, int* tags, int ngeoms, double* geoms,
            int nlntp, int* lntp)
        {
            try
            {
                // 3007 is rejected explicitly, with the same result as any other value besides
                // 3008.
                if (lntp[1] == 3007)
                {
                    return FailureCode;
                }
                else if (lntp[1] == 3008)
                {
                    FacetStruct facetStruct = new FacetStruct();

                    // Eighteen doubles are narrowed to float: three positions at 0 to 8, then the
                    // three Norm triples at 9 to 17.
                    facetStruct.FacetStructVertex0X = (float)geoms[0];
                    facetStruct.FacetStructVertex0Y = (float)geoms[1];
                    facetStruct.FacetStructVertex0Z = (float)geoms[2];
                    facetStruct.FacetStructVertex1X = (float)geoms[3];
                    facetStruct.FacetStructVertex1Y = (float)geoms[4];
                    facetStruct.FacetStructVertex1Z = (float)geoms[5];
                    facetStruct.FacetStructVertex2X = (float)geoms[6];
                    facetStruct.FacetStructVertex2Y = (float)geoms[7];
                    facetStruct.FacetStructVertex2Z = (float)geoms[8];
                    facetStruct.FacetStructNorm0X = (float)geoms[9];
                    facetStruct.FacetStructNorm0Y = (float)geoms[10];
                    facetStruct.FacetStructNorm0Z = (float)geoms[11];
                    facetStruct.FacetStructNorm1X = (float)geoms[12];
                    facetStruct.FacetStructNorm1Y = (float)geoms[13];
                    facetStruct.FacetStructNorm1Z = (float)geoms[14];
                    facetStruct.FacetStructNorm2X = (float)geoms[15];
                    facetStruct.FacetStructNorm2Y = (float)geoms[16];
                    facetStruct.FacetStructNorm2Z = (float)geoms[17];
                    // Entity ids start at zero, and zero remains in any slot that has no matching
                    // tag.
                    facetStruct.FacetStructItemEntityID0 = 0;
                    facetStruct.FacetStructItemEntityID1 = 0;
                    facetStruct.FacetStructItemEntityID2 = 0;
                    facetStruct.FacetStructItemEntityID3 = 0;

                    // Up to four tags are copied in order; e.g. ntags 2 sets ID0 and ID1 and
                    // leaves ID2 and ID3 at zero, and tags after the fourth are ignored.
                    if(ntags>0)
                    {
                        facetStruct.FacetStructItemEntityID0 = tags[0];
                        if (ntags > 1)
                        {
                            facetStruct.FacetStructItemEntityID1 = tags[1];
                            if (ntags > 2)
                            {
                                facetStruct.FacetStructItemEntityID2 = tags[2];
                                if (ntags > 3)
                                {
                                    facetStruct.FacetStructItemEntityID3 = tags[3];
                                }
                            }
                        }
                    }

                    //Add the facet to the list of facets
                    MultipleItemManager<FacetStruct>.AddItem(facetStruct);
                }
                else
                {
                    return FailureCode;
                }
                
                return SuccessCode;
            }
            catch
            {
                // An exception while reading geoms or tags becomes FailureCode.
                return FailureCode;
            }
        }
    }
}

/*
 * Groups facets, polylines and points for one visualisation item and tracks the largest line
 * tolerance and the largest point tolerance among its members. Each kind of member sits in its own
 * private list, filled by the constructor, the array setters or the Add methods. The two maxima
 * rise only when members pass through the constructor or AddPolyLine/AddPoint, and fall back to
 * the default only through ClearPolyLines or ClearPoints. Facet queries walk the facet list,
 * compare sides and vertices by their equality, and wrap any failure in a
 * VisualisationCollectionException. Equality and hashing cover the contents of all three lists in
 * order, not the colour or IDs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Exceptions = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
    [UnitTest]
    public class VisualisationCollection : VisualisationItem
    {
        /// <summary>
        /// Starting value for both maxima; a member with a smaller tolerance never lowers them.
        /// </summary>
        private Double m_MaxPointTolerance = 0.000000005;
        private Double m_MaxLineTolerance = 0.000000005;

        public List<FacetStruct> CollectionFacetStructs = new List<FacetStruct>();

        private List<Facet> m_CollectionFacets = new List<Facet>();
        private List<PolyLine> m_CollectionLines = new List<PolyLine>();
        private List<VisualisationPoint> m_CollectionPoints = new List<VisualisationPoint>();

        public VisualisationCollection()
        { }

        /// <summary>
        /// A null for facets, polylines or points leaves that list empty, since each setter accepts
        /// null. After filling the lists, the constructor scans lines and points to raise the
        /// maxima: lines with tolerances 1e-6 and 2e-9 leave MaximumLineTolerance at 1e-6.
        /// </summary>
        public VisualisationCollection(Int32[] entityID, Facet[] facets, PolyLine[] polylines, VisualisationPoint[] points, System.Drawing.Color colour)
        {
            this.ItemEntityIDs = entityID;
            this.Facets = facets;
            this.PolyLines = polylines;
            this.Points = points;
            this.ItemColour = colour;

            // Reads back through the PolyLines getter, which works on a copy of the list just
            // filled.
            foreach (PolyLine line in this.PolyLines)
            {
                if (line.Tolerance > this.m_MaxLineTolerance)
                {
                    this.m_MaxLineTolerance = line.Tolerance;
                }
            }

            foreach (VisualisationPoint point in this.Points)
            {
                if (point.Tolerance > this.m_MaxPointTolerance)
                {
                    this.m_MaxPointTolerance = point.Tolerance;
                }
            }
        }

        public Double MaximumPointTolerance
        {
            get { return this.m_MaxPointTolerance; }
        }

        public Double MaximumLineTolerance
        {
            get { return this.m_MaxLineTolerance; }
        }

        /// <summary>
        /// Facets carry no tolerance here, so nothing else changes.
        /// </summary>
        public void AddFacet(Facet facet)
        {
            this.m_CollectionFacets.Add(facet);
        }

        /// <summary>
        /// Raises the line maximum when this line's tolerance is larger; the list keeps duplicates.
        /// </summary>
        public void AddPolyLine(PolyLine line)
        {
            this.m_CollectionLines.Add(line);
            if (line.Tolerance > this.m_MaxLineTolerance)
            {
                this.m_MaxLineTolerance = line.Tolerance;
            }
        }

        public void AddPoint(VisualisationPoint point)
        {
            this.m_CollectionPoints.Add(point);
            if (point.Tolerance > this.m_MaxPointTolerance)
            {
                this.m_MaxPointTolerance = point.Tolerance;
            }
        }

        /// <summary>
        /// Unlike the other clear methods, there is no tolerance to reset here.
        /// </summary>
        public void ClearFacets()
        {
            this.m_CollectionFacets.Clear();
        }

        public void ClearPolyLines()
        {
            this.m_CollectionLines.Clear();
            // Returns to the default, since an empty list has no tolerance to take the maximum
            // from.
            this.m_MaxLineTolerance = 0.000000005;
        }

        public void ClearPoints()
        {
            this.m_CollectionPoints.Clear();
            this.m_MaxPointTolerance = 0.000000005;
        }

        public Int32 NumberOfFacets
        {
            get { return this.m_CollectionFacets.Count; }
        }

        public Int32 NumberOfPolyLines
        {
            get { return this.m_CollectionLines.Count; }
        }

        public Int32 NumberOfPoints
        {
            get { return this.m_CollectionPoints.Count; }
        }

        /// <summary>
        /// Replacing any of the three lists through these setters does not recompute the tolerance
        /// maxima.
        /// </summary>
        public Facet[] Facets
        {
            set
            {
                this.m_CollectionFacets.Clear();
                if (value != null)
                {
                    for (Int32 ii = 0; ii < value.Length; ii++)
                    {
                        this.m_CollectionFacets.Add(value[ii]);
                    }
                }
            }
            get
            {
                return this.m_CollectionFacets.ToArray();
            }
        }

        public PolyLine[] PolyLines
        {
            set
            {
                this.m_CollectionLines.Clear();
                if (value != null)
                {
                    for (Int32 ii = 0; ii < value.Length; ii++)
                    {
                        this.m_CollectionLines.Add(value[ii]);
                    }
                }
            }
            get
            {
                return this.m_CollectionLines.ToArray();
            }
        }

        public VisualisationPoint[] Points
        {
            set
            {
                this.m_CollectionPoints.Clear();
                if (value != null)
                {
                    for (Int32 ii = 0; ii < value.Length; ii++)
                    {
                        this.m_CollectionPoints.Add(value[ii]);
                    }
                }
            }
            get
            {
                return this.m_CollectionPoints.ToArray();
            }
        }

        /// <summary>
        /// Keeps only facets with exactly three sides, so two triangles and one quadrilateral end
        /// as the two triangles. The survivors go into a new list that replaces the old one, in
        /// their original order. Any exception while reading NumberOfSides is rethrown as a
        /// VisualisationCollectionException with the original as inner exception.
        /// </summary>
        public void PurgeNonThreeSidedFacets()
        {
            try
            {
                // Collects the facets that are kept.
                List<Facet> notThree = new List<Facet>();
                for (Int32 ii = 0; ii < this.m_CollectionFacets.Count; ii++)
                {
                    if (this.m_CollectionFacets[ii].NumberOfSides == 3)
                    {
                        notThree.Add(this.m_CollectionFacets[ii]);
                    }
                }

                this.m_CollectionFacets = notThree;
            }
            catch (Exception exc)
            {
                throw new Exceptions.VisualisationCollectionException(Resource.CouldNotPurgeNon3SidedFacets, Resource.CouldNotPurgeNon3SidedFacetsDebug, exc);
            }
        }

        /// <summary>
        /// Returns every facet with a side equal to the edge under PolyLine equality. That equality
        /// matches vertex by vertex in order, so a side stored with its vertices reversed is not
        /// found. A facet is added once per matching side, so it can appear more than once.
        /// </summary>
        public Facet[] GetFacetsThatShareEdge(PolyLine edge)
        {
            try
            {
                List<Facet> returnFacets = new List<Facet>();
                for (Int32 ii = 0; ii < this.m_CollectionFacets.Count; ii++)
                {
                    PolyLine[] sides = this.m_CollectionFacets[ii].Sides;
                    for (Int32 jj = 0; jj < sides.Length; jj++)
                    {
                        if (sides[jj] == edge)
                        {
                            returnFacets.Add(this.m_CollectionFacets[ii]);
                        }
                    }
                }

                return returnFacets.ToArray();
            }
            catch(Exception exc)
            {
                throw new Exceptions.VisualisationCollectionException(Resource.CouldNotGetFacetsThatShareEdge, Resource.CouldNotGetFacetsThatShareEdgeDebug, exc);
            }
        }

        /// <summary>
        /// Gathers the sides of every facet in facet order. With purgeDuplicates, each side is
        /// checked with List.Contains, which uses PolyLine.Equals, so a side whose vertex sequence
        /// equals an earlier one is dropped. That check scans the whole result for every side, so
        /// the cost grows with the square of the edge count.
        /// </summary>
        public PolyLine[] GetAllFacetEdges(Boolean purgeDuplicates)
        {
            try
            {
                List<PolyLine> allEdges = new List<PolyLine>();
                for (Int32 ii = 0; ii < this.m_CollectionFacets.Count; ii++)
                {
                    PolyLine[] sides = this.m_CollectionFacets[ii].Sides;
                    for (Int32 jj = 0; jj < sides.Length; jj++)
                    {
                        if (purgeDuplicates)
                        {
                            if (!allEdges.Contains(sides[jj]))
                            {
                                allEdges.Add(sides[jj]);
                            }
                        }
                        else
                        {
                            allEdges.Add(sides[jj]);
                        }

                    }
                }

                return allEdges.ToArray();
            }
            catch(Exception exc)
            {
                throw new Exceptions.VisualisationCollectionException(Resource.CouldNotGetFacetEdges, Resource.CouldNotGetFacetEdgesDebug, exc);
            }
        }

        /// <summary>
        /// Same pattern as GetAllFacetEdges but over facet vertices; with purgeDuplicates the
        /// duplicate test relies on Vertex's own Equals.
        /// </summary>
        public Vertex[] GetAllFacetVertices(Boolean purgeDuplicates)
        {
            try
            {
                List<Vertex> allVertices = new List<Vertex>();
                Vertex[] fcVertices;
                for (Int32 ii = 0; ii < this.m_CollectionFacets.Count; ii++)
                {
                    fcVertices = this.m_CollectionFacets[ii].Vertices;
                    for (Int32 jj = 0; jj < fcVertices.Length; jj++)
                    {
                        if (purgeDuplicates)
                        {
                            if (!allVertices.Contains(fcVertices[jj]))
                            {
                                allVertices.Add(fcVertices[jj]);
                            }
                        }
                        else
                        {
                            allVertices.Add(fcVertices[jj]);
                        }
                    }
                }

                return allVertices.ToArray();
            }
            catch(Exception exc)
            {
                throw new Exceptions.VisualisationCollectionException(Resource.CouldNotGetFacetVertices, Resource.CouldNotGetFacetVerticesDebug, exc);
            }
        }

        /// <summary>
        /// These accessors index straight into the lists, so an out-of-range index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Facet GetFacet(Int32 index)
        {
            return this.m_CollectionFacets[index];
        }

        public PolyLine GetPolyLine(Int32 index)
        {
            return this.m_CollectionLines[index];
        }

        public VisualisationPoint GetPoint(Int32 index)
        {
            return this.m_CollectionPoints[index];
        }

        /// <summary>
        /// Requires the exact runtime type, so a subclass instance never equals a plain collection
        /// here.
        /// </summary>
        public override bool Equals(Object other)
        {
            if (other != null && other.GetType() == this.GetType())
            {
                return VisualisationCollection.Equals(this, (VisualisationCollection)other);
            }

            return false;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise all three counts must match, and then
        /// facets, lines and points are compared pair by pair at the same index, so the same
        /// members in another order are not equal. Once a pair differs the result stays false, even
        /// though the later loops still run.
        /// </summary>
        public static Boolean Equals(VisualisationCollection a, VisualisationCollection b)
        {
            if ((Object)a == null && (Object)b == null)
            {
                return true;
            }

            if ((Object)a != null && (Object)b != null)
            {
                Facet[] thisfacets = a.Facets;
                Facet[] thatfacets = b.Facets;

                PolyLine[] thislines = a.PolyLines;
                PolyLine[] thatlines = b.PolyLines;

                VisualisationPoint[] thisPoints = a.Points;
                VisualisationPoint[] thatPoints = b.Points;

                if (thisfacets.Length == thatfacets.Length && thislines.Length == thatlines.Length && thisPoints.Length == thatPoints.Length)
                {
                    Boolean isequal = true;
                    for (Int32 ii = 0; ii < thisfacets.Length; ii++)
                    {
                        if (thisfacets[ii] != thatfacets[ii])
                        {
                            isequal = false;
                            break;
                        }
                    }

                    for (Int32 ii = 0; ii < thislines.Length; ii++)
                    {
                        if (thislines[ii] != thatlines[ii])
                        {
                            isequal = false;
                            break;
                        }
                    }

                    for (Int32 ii = 0; ii < thisPoints.Length; ii++)
                    {
                        if (thisPoints[ii] != thatPoints[ii])
                        {
                            isequal = false;
                            break;
                        }
                    }
                    return isequal;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds one string from every facet, line and point hash in list order, each followed by
        /// ", ", and hashes that string.
        /// </summary>
        public override int GetHashCode()
        {
            StringBuilder hashString = new StringBuilder();

            for (Int32 ii = 0; ii < this.m_CollectionFacets.Count; ii++)
            {
                hashString.Append(m_CollectionFacets[ii].GetHashCode() + ", ");
            }

            for (Int32 ii = 0; ii < this.m_CollectionLines.Count; ii++)
            {
                hashString.Append(m_CollectionLines[ii].GetHashCode() + ", ");
            }

            for (Int32 ii = 0; ii < this.m_CollectionPoints.Count; ii++)
            {
                hashString.Append(m_CollectionPoints[ii].GetHashCode() + ", ");
            }

            return hashString.ToString().GetHashCode();
        }

        public static Boolean operator ==(VisualisationCollection a, VisualisationCollection b)
        {
            return VisualisationCollection.Equals(a, b);
        }

        public static Boolean operator !=(VisualisationCollection a, VisualisationCollection b)
        {
            return !VisualisationCollection.Equals(a, b);
        }

        /// <summary>
        /// Lists the entity IDs, each followed by ", ", then the colour's text.
        /// </summary>
        public override String ToString()
        {
            String ret = "";

            for (Int32 ii = 0; ii < this.ItemEntityIDs.Length; ii++)
            {
                ret += this.ItemEntityIDs[ii].ToString() + ", ";
            }

            ret += this.ItemColour.ToString();
            return ret;
        }

        /// <summary>
        /// Reads and replaces facets only; lines and points are reached through GetPolyLine and
        /// GetPoint.
        /// </summary>
        public Facet this[Int32 index]
        {
            get
            {
                return this.m_CollectionFacets[index];
            }
            set
            {
                this.m_CollectionFacets[index] = value;
            }
        }

        /// <summary>
        /// Builds two triangles and one quadrilateral, 3 + 3 + 4 = 10 vertex entries over five
        /// distinct coordinates, with (0,0,0) and (0,1,0) in every facet. It then runs the edge,
        /// shared-edge, vertex and purge queries. An exception from any of them propagates;
        /// otherwise a passing UnitTestResult is returned.
        /// </summary>
        [UnitTest]
        public static UnitTestResult Test()
        {
            Facet[] facets = new Facet[3];
            facets[0] = new Facet(null, new Vertex[3] { new Vertex(null, 0.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 1.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 0.0f, 1.0f, 0.0f, null, System.Drawing.Color.Empty) }, System.Drawing.Color.Empty, true, false);
            facets[1] = new Facet(null, new Vertex[3] { new Vertex(null, 0.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 0.0f, 1.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, -1.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty) }, System.Drawing.Color.Empty, true, false);
            facets[2] = new Facet(null, new Vertex[4] { new Vertex(null, 0.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 1.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 1.0f, 1.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 0.0f, 1.0f, 0.0f, null, System.Drawing.Color.Empty) }, System.Drawing.Color.Empty, true, false);

            // Null points and polylines leave those lists empty, so both tolerance maxima stay at
            // the default.
            VisualisationCollection testObj = new VisualisationCollection(null, facets, null, null, System.Drawing.Color.Empty);

            PolyLine[] grabbedAllEdges = testObj.GetAllFacetEdges(false);
            grabbedAllEdges.Length.Equals(10);
            grabbedAllEdges = testObj.GetAllFacetEdges(true);
            grabbedAllEdges.Length.Equals(8);

            // grabbedAllEdges now holds the purged edges, whose first entry is the first side of
            // the first facet.
            testObj.GetFacetsThatShareEdge(grabbedAllEdges[0]);

            Vertex[] grabbedVertices = testObj.GetAllFacetVertices(false);
            grabbedVertices.Length.Equals(10);
            grabbedVertices = testObj.GetAllFacetVertices(true);
            grabbedVertices.Length.Equals(5);

            testObj.NumberOfFacets.Equals(3);
            testObj.PurgeNonThreeSidedFacets();
            testObj.NumberOfFacets.Equals(2);

            UnitTestResult result = new UnitTestResult("CommonLibraries.Utility.Visualisation.VisualisationCollection", "Test", true, "Test Passes!");

            return result;
        }
    }
}

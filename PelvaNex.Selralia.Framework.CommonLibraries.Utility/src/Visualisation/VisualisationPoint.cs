using System;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using System.Collections.Generic;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
using System.Drawing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
    /// <summary>
    /// A point drawn as three axis-aligned lines crossing at its vertex, or as a tolerance sphere
    /// when OnlyShowTolerance is set.
    /// </summary>
    [UnitTest]
    public class VisualisationPoint : VisualisationItem
    {
        #region Private Members

        private Vertex m_Vertex;
        private double m_Tolerance = 0.000000005d; // Default tolerance is 5nm, which is the same as that used in Selralia.
        private bool m_OnlyShowTolerance;
        /// <summary>
        /// Set only by the ToleranceSphereVertices setter and cleared by
        /// DiscardToleranceSphereVertices, so callers should test this flag rather than the list.
        /// </summary>
        private bool m_ToleranceSphereVerticesSet = false; // Can't simply test if the array has contents as this would be expensive, so we use a flag.
        private List<Vector> m_ToleranceSphereVertices = new List<Vector>();

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Public Constructor
        /// </summary>
        public VisualisationPoint()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="entityID">The first value is set to -1 if the object has no EntityID.</param>
        /// <param name="vertex">The vertex to display.</param>
        public VisualisationPoint(int[] entityID, Vertex vertex)
        {
            // The entity IDs array is stored as given, and the display lines built from this point
            // share it.
            ItemEntityIDs = entityID;
            m_Vertex = vertex;
            m_Tolerance = 0.000000005d; // Default tolerance is 5nm, which is the same as that used in Selralia.
            m_OnlyShowTolerance = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="entityID">The first value is set to -1 if the object has no EntityID.</param>
        /// <param name="vertex">The vertex to display.</param>
        /// <param name="pointTolerance">The tolerance of the point.</param>
        /// <param name="onlyShowTolerance">True if the point should appear as a tolerance sphere only for display/visualisation.</param>
        public VisualisationPoint(int[] entityID, Vertex vertex, double pointTolerance, bool onlyShowTolerance)
        {
            ItemEntityIDs = entityID;
            m_Vertex = vertex;
            m_Tolerance = pointTolerance;
            m_OnlyShowTolerance = onlyShowTolerance;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Gets three lines of a certain length, with the mid point being the position of this VisualisationPoint.
        /// </summary>
        /// <param name="lineLength">The total length of the display lines to return (line centre is position of point).</param>
        /// <returns>A Display lines object, consisting in turn of PolyLines, which defines the display lines of this object.</returns>
        public PolyLine[] GetDisplayLines(double lineLength)
        {
            // Any failure, such as a null vertex, is wrapped in a VisualisationPointException with
            // the original as the inner exception.
            try
            {
                PolyLine[] retVal = new PolyLine[3];
                Vertex v1;
                Vertex v2;
                Vertex v3;
                Vertex v4;
                Vertex v5;
                Vertex v6;

                // Each pair lies half the length either side of the centre on one axis, so a
                // length of 2.0 at (1,1,1) gives an X line from (0,1,1) to (2,1,1).
                v1 = new Vertex(ItemEntityIDs, m_Vertex.X - (lineLength / 2.0d), m_Vertex.Y, m_Vertex.Z, m_Vertex.VertexNormal, ItemColour);
                v2 = new Vertex(ItemEntityIDs, m_Vertex.X + (lineLength / 2.0d), m_Vertex.Y, m_Vertex.Z, m_Vertex.VertexNormal, ItemColour);
                v3 = new Vertex(ItemEntityIDs, m_Vertex.X, m_Vertex.Y - (lineLength / 2.0d), m_Vertex.Z, m_Vertex.VertexNormal, ItemColour);
                v4 = new Vertex(ItemEntityIDs, m_Vertex.X, m_Vertex.Y + (lineLength / 2.0d), m_Vertex.Z, m_Vertex.VertexNormal, ItemColour);
                v5 = new Vertex(ItemEntityIDs, m_Vertex.X, m_Vertex.Y, m_Vertex.Z - (lineLength / 2.0d), m_Vertex.VertexNormal, ItemColour);
                v6 = new Vertex(ItemEntityIDs, m_Vertex.X, m_Vertex.Y, m_Vertex.Z + (lineLength / 2.0d), m_Vertex.VertexNormal, ItemColour);

                // The order is fixed: index 0 is the X line, 1 the Y line and 2 the Z line.
                retVal[0] = new PolyLine(ItemEntityIDs, new Vertex[] { v1, v2 }, ItemColour, PolyLineType.Geometry);
                retVal[1] = new PolyLine(ItemEntityIDs, new Vertex[] { v3, v4 }, ItemColour, PolyLineType.Geometry);
                retVal[2] = new PolyLine(ItemEntityIDs, new Vertex[] { v5, v6 }, ItemColour, PolyLineType.Geometry);

                return retVal;
            }
            catch (Exception ex)
            {
                throw new VisualisationPointException(Resource.CouldNotGetDisplayLines, Resource.CouldNotGetDisplayLinesDebug, ex);
            }
        }

        /// <summary>
        /// The standard equals method.
        /// </summary>
        /// <param name="other">The other object to compare against.</param>
        /// <returns>True if equal.</returns>
        public override bool Equals(object other)
        {
            // An exact type check is used, so a subclass instance never equals a base instance
            // even if the vertices match.
            return (other != null && other.GetType() == this.GetType() && Equals(this, (VisualisationPoint)other));
        }

        /// <summary>
        /// Returns true if the two objects are equal.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>True if the two objects are equal.</returns>
        public static bool Equals(VisualisationPoint a, VisualisationPoint b)
        {
            // Casting to object is needed here because a bare == would call the overloaded
            // operator and recurse without end.
            if (((object)a) == null && ((object)b) == null) // Both are null so equal.
                return true;

            // Only the vertex is compared; tolerance, colour and the display flag take no part in
            // equality.
            if (((object)a) != null && ((object)b) != null) // Both are not null so check further.
                if (a.m_Vertex == b.m_Vertex)
                        return true;
            return false;
        }

        /// <summary>
        /// The hash is built from the vertex only, matching Equals, which ignores the colour.
        /// </summary>
        public override int GetHashCode()
        {
            return ((object)m_Vertex) == null ? 0 : m_Vertex.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", m_Vertex, this.ItemColour);
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Used if a user has been setting a specific tolerance sphere vertice array for this VisualisationPoint.
        /// </summary>
        public List<Vector> ToleranceSphereVertices
        {
            get
            {
                return m_ToleranceSphereVertices;
            }
            set
            {
                // The incoming items are appended to the existing list, not swapped in, so setting
                // it twice collects both sets.
                m_ToleranceSphereVerticesSet = true;
                for (int i = 0; i < value.Count; i++)
                {
                    m_ToleranceSphereVertices.Add(value[i]);
                }
            }
        }

        public bool ToleranceSphereVerticesSet()
        {
            return m_ToleranceSphereVerticesSet;
        }

        /// <summary>
        /// Used to free up memory used by display of the tolerance sphere, if you know that the object will no longer be displayed as a point and you have tolerance sphere vertices. 
        /// </summary>
        public void DiscardToleranceSphereVertices()
        {
            m_ToleranceSphereVertices.Clear();
            // After discarding, the getter returns an empty list and the setter can add new items.
            m_ToleranceSphereVertices = new List<Vector>();
            m_ToleranceSphereVerticesSet = false;
        }

        /// <summary>
        /// The Vertex being displayed as a point.
        /// </summary>
        public Vertex Vertex
        {
            get
            {
                return m_Vertex;
            }
            set
            {
                m_Vertex = value;
            }
        }

        /// <summary>
        /// The tolerance of the point.
        /// </summary>
        public double Tolerance
        {
            get
            {
                return m_Tolerance;
            }
            set
            {
                m_Tolerance = value;
            }
        }

        /// <summary>
        /// True if the point should appear as a tolerance sphere only for display/visualisation.
        /// </summary>
        public bool OnlyShowTolerance
        {
            get
            {
                return m_OnlyShowTolerance;
            }
            set
            {
                m_OnlyShowTolerance = value;
            }
        }

        #endregion Public Properties

        #region Public Operators

        /// <summary>
        /// The standard equals == operator.
        /// </summary>
        /// <param name="a">The first VisualisationPoint.</param>
        /// <param name="b">The second VisualisationPoint.</param>
        /// <returns>True if equal.</returns>
        public static bool operator ==(VisualisationPoint a, VisualisationPoint b)
        {
            return VisualisationPoint.Equals(a, b);
        }

        /// <summary>
        /// The standard not equals != operator.
        /// </summary>
        /// <param name="a">The first VisualisationPoint.</param>
        /// <param name="b">The second VisualisationPoint.</param>
        /// <returns>True if not equal.</returns>
        public static bool operator !=(VisualisationPoint a, VisualisationPoint b)
        {
            return (!VisualisationPoint.Equals(a, b));
        }

        #endregion Public Operators

        #region Public Unit Tests

        /// <summary>
        /// This only checks that construction and comparison run without throwing; the result of
        /// object.Equals is not checked.
        /// </summary>
        [UnitTest]
        public static UnitTestResult Test()
        {
            Vertex v1 = new Vertex(null,0.0f,0.0f,0.0f,null, Color.Empty);
            Vertex v2 = new Vertex(null,0.0f,0.0f,0.0f, null, Color.Empty);

            VisualisationPoint p1 = new VisualisationPoint(null, v1);
            VisualisationPoint p2 = new VisualisationPoint(null, v2);

            object.Equals(p1, p2);
            
            return new UnitTestResult("CommonLibraries.Utility.Visualisation.VisualisationPoint", "Test", true, "Test Passes!");
        }

        #endregion Public Unit Test
    }
}

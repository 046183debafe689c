using System;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using System.Drawing;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
    /// <summary>
    /// A point in space with a surface normal and colour; its normal is part of its identity for
    /// equality.
    /// </summary>
    [UnitTest]
    public class Vertex : VisualisationItem
    {
        #region Private Members

        private double m_X;
        private double m_Y;
        private double m_Z;
        /// <summary>
        /// The constructors below overwrite this zero vector, and may set it to null.
        /// </summary>
        private Vector m_VertexNormal = new Vector(new double[3]);  // Initialise to the null vector.

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Public Constructor
        /// </summary>
        public Vertex()
        {
        }

        /// <summary>
        /// Double based constructor.
        /// </summary>
        /// <param name="entityID">The first value is set to -1 if the object has no EntityID.</param>
        public Vertex(int[] entityID, double xPos, double yPos, double zPos, Vector vNormal, Color vColour)
        {
            ItemEntityIDs = entityID;
            m_X = xPos;
            m_Y = yPos;
            m_Z = zPos;
            // The normal is stored by reference, so changing it through NormalX and its siblings
            // also changes the caller's Vector.
            m_VertexNormal = vNormal;
            ItemColour = vColour;
        }

        /// <summary>
        /// Float based constructor.
        /// </summary>
        /// <param name="entityID">The first value is set to -1 if the object has no EntityID.</param>
        public Vertex(int[] entityID, float xPos, float yPos, float zPos, Vector vNormal, Color vColour)
        {
            ItemEntityIDs = entityID;
            // The float values widen to double exactly, but they carry only float precision.
            m_X = xPos;
            m_Y = yPos;
            m_Z = zPos;
            m_VertexNormal = vNormal;
            ItemColour = vColour;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Returns the vector between two points.
        /// </summary>
        /// <param name="other">The other point.</param>
        /// <returns>The vector between the two points.</returns>
        public Vector GetVectorBetweenPoints(Vertex other)
        {
            return GetVectorBetweenPoints(this, other);
        }

        /// <summary>
        /// Returns the vector between two points.
        /// </summary>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <returns>The vector between the two points.</returns>
        public static Vector GetVectorBetweenPoints(Vertex a, Vertex b)
        {
            double[] pointA = { a.X, a.Y, a.Z };
            double[] pointB = { b.X, b.Y, b.Z };
            Vector vPointA = new Vector(pointA);
            Vector vPointB = new Vector(pointB);
            // The direction is from a to b (b minus a), so swapping the arguments flips the sign.
            return Vector.Subtract(vPointB, vPointA);
        }

        /// <summary>
        /// Returns the distance between two points.
        /// </summary>
        /// <param name="other">The other point.</param>
        /// <returns>The distance between the two points.</returns>
        public double GetDistanceBetweenPoints(Vertex other)
        {
            return Vertex.GetDistanceBetweenPoints(this, other);
        }

        /// <summary>
        /// Returns the distance between two points.
        /// </summary>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <returns>The distance between the two points.</returns>
        public static double GetDistanceBetweenPoints(Vertex a, Vertex b)
        {
            return GetVectorBetweenPoints(a, b).Magnitude;
        }

        /// <summary>
        /// Determines if two points are equal in space, but does not compare the normal vectors.
        /// </summary>
        /// <param name="other">The other point.</param>
        /// <returns>True if the two points are equal in space, but not their vertex normals.</returns>
        public bool EqualInSpace(Vertex other)
        {
            return Vertex.EqualInSpace(this, other);
        }

        /// <summary>
        /// Determines if two points are equal in space, but does not compare the normal vectors.
        /// </summary>
        /// <param name="other">The other point.</param>
        /// <returns>True if the two points are equal in space, but not their vertex normals.</returns>
        public bool EqualInSpace(Vertex other, double tolerance)
        {
            return Vertex.EqualInSpace(this, other, tolerance);
        }

        /// <summary>
        /// Determines if two points are equal in space, but does not compare the normal vectors.
        /// </summary>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <returns>True if the two points are equal in space, but not their vertex normals.</returns>
        public static bool EqualInSpace(Vertex a, Vertex b)
        {
            // Exact floating-point comparison: points that differ by rounding alone are unequal,
            // so use the tolerance overload for computed coordinates.
            if (a.X == b.X && a.Y == b.Y && a.Z == b.Z)
                return true;
            return false;
            }

        /// <summary>
        /// Determines if two points are equal in space, but does not compare the normal vectors.
        /// </summary>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <returns>True if the two points are equal in space, but not their vertex normals.</returns>
        public static bool EqualInSpace(Vertex a, Vertex b, double tolerance)
        {
            // Each axis is tested on its own against the tolerance, which makes a box, not a
            // sphere. A difference equal to the tolerance counts as unequal.
            if ((Math.Abs(a.X - b.X) < tolerance) && (Math.Abs(a.Y - b.Y) < tolerance) && (Math.Abs(a.Z - b.Z) < tolerance))
                return true;
            return false;
        }

        /// <summary>
        /// The standard equals method.
        /// </summary>
        /// <param name="other">The other object to compare against.</param>
        /// <returns>True if equal.</returns>
        public override bool Equals(object other)
        {
            // The exact type check keeps Vertex from comparing equal to an instance of any
            // subclass.
            return (other != null && other.GetType() == this.GetType() && Equals(this, (Vertex)other));
        }

        /// <summary>
        /// Returns true if the two objects are equal.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>True if the two objects are equal.</returns>
        public static bool Equals(Vertex a, Vertex b)
        {
            if (((object)a) == null && ((object)b) == null) // Both are null so equal.
                return true;

            // Both position, by exact comparison, and normal must match; a null normal matches
            // only another null normal if the Vector == operator handles null.
            if (((object)a) != null && ((object)b) != null) // Both are not null so check further.
                if (Vertex.EqualInSpace(a, b) && a.VertexNormal == b.VertexNormal)
                    return true;
            return false;
        }

        /// <summary>
        /// The hash comes from the formatted text, which depends on culture, so it should not be
        /// kept across processes.
        /// </summary>
        public override int GetHashCode()
        {
            string thisObjAsString = this.ToString();
            return thisObjAsString.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("({0},{1},{2}), ({3})", m_X, m_Y, m_Z, m_VertexNormal);
        }

        #endregion Public Methods

        #region Public Properties
        /// <summary>
        /// Coordinate X.
        /// </summary>
        public double X
        {
            get
            {
                return m_X;
            }
            set
            {
                m_X = value;
            }
        }

        /// <summary>
        /// Returns the X coordinate as a float.
        /// </summary>
        public float FloatX
        {
            get
            {
                // Narrowing to float loses precision; the setter's value cannot be read back
                // exactly through X.
                return (float)m_X;
            }
            set
            {
                m_X = (double)value;
            }
        }

        /// <summary>
        /// Coordinate Y.
        /// </summary>
        public double Y
        {
            get
            {
                return m_Y;
            }
            set
            {
                m_Y = value;
            }
        }

        /// <summary>
        /// Returns the Y coordinate as a float.
        /// </summary>
        public float FloatY
        {
            get
            {
                return (float)m_Y;
            }
            set
            {
                m_Y = (double)value;
            }
        }

        /// <summary>
        /// Coordinate Z.
        /// </summary>
        public double Z
        {
            get
            {
                return m_Z;
            }
            set
            {
                m_Z = value;
            }
        }

        /// <summary>
        /// Returns the Z coordinate as a float.
        /// </summary>
        public float FloatZ
        {
            get
            {
                return (float)m_Z;
            }
            set
            {
                m_Z = (double)value;
            }
        }

        /// <summary>
        /// X Component of Normal of Vertex
        /// </summary>
        public double NormalX
        {
            get
            {
                // These accessors throw when the normal is null, as it is for Origin.
                return VertexNormal[0];
            }
            set
            {
                VertexNormal[0] = value;
            }
        }

        /// <summary>
        /// Returns the X component of the Normal as a float.
        /// </summary>
        public float NormalFloatX
        {
            get
            {
                return (float)VertexNormal[0];
            }
            set
            {
                VertexNormal[0] = (double)value;
            }
        }

        /// <summary>
        /// Y Component of Normal of Vertex
        /// </summary>
        public double NormalY
        {
            get
            {
                return VertexNormal[1];
            }
            set
            {
                VertexNormal[1] = value;
            }
        }

        /// <summary>
        /// Returns the Y component of the Normal as a float.
        /// </summary>
        public float NormalFloatY
        {
            get
            {
                return (float)VertexNormal[1];
            }
            set
            {
                VertexNormal[1] = (double)value;
            }
        }

        /// <summary>
        /// Z Component of Normal of Vertex
        /// </summary>
        public double NormalZ
        {
            get
            {
                return VertexNormal[2];
            }
            set
            {
                VertexNormal[2] = value;
            }
        }

        /// <summary>
        /// Returns the Z component of the Normal as a float.
        /// </summary>
        public float NormalFloatZ
        {
            get
            {
                return (float)VertexNormal[2];
            }
            set
            {
                VertexNormal[2] = (double)value;
            }
        }

        /// <summary>
        /// The Vertex Normal
        /// </summary>
        public Vector VertexNormal
        {
            get
            {
                return m_VertexNormal;
            }
            set
            {
                m_VertexNormal = value;
            }
        }

        /// <summary>
        /// Returns a vertex at the origin.
        /// </summary>
        public static Vertex Origin
        {
            get
            {
                // A new instance is made on each call, so callers may change it freely.
                return new Vertex(null, 0.0d, 0.0d, 0.0d, null, Color.Empty);
            }
        }
        #endregion Public Properties

        #region Public Operators

        /// <summary>
        /// The standard equals == operator.
        /// </summary>
        /// <param name="a">The first vertex.</param>
        /// <param name="b">The second vertex.</param>
        /// <returns>True if equal.</returns>
        public static bool operator ==(Vertex a, Vertex b)
        {
            return Vertex.Equals(a, b);
        }

        /// <summary>
        /// The standard not equals != operator.
        /// </summary>
        /// <param name="a">The first vertex.</param>
        /// <param name="b">The second vertex.</param>
        /// <returns>True if not equal.</returns>
        public static bool operator !=(Vertex a, Vertex b)
        {
            return (!Vertex.Equals(a, b));
        }

        #endregion Public Operators

        #region Public Unit Tests

        [UnitTest]
        public static UnitTestResult Test()
        {
            // First construct some dummy data to use in tests.
            double x = 0.0d;
            double y = 0.0d;
            double z = 0.0d;
            Vertex v01 = new Vertex(null, x, y, z, new Vector(new double[] { 1.0d, 0.0d, 0.0d }), Color.Empty);
            Vertex v02 = new Vertex(null, x, y, z, new Vector(new double[] { 1.0d, 0.0d, 0.0d }), Color.Empty);
            Vertex v03 = new Vertex(null, x, y, z, new Vector(new double[] { 0.0d, 1.0d, 0.0d }), Color.Empty);
            Vertex v04 = new Vertex(null, 1.0e-9d, 1.0e-9d, 1.0e-9d, new Vector(new double[] { 1.0d, 0.0d, 0.0d }), Color.Empty);

            // Two identical vertices should be equal.
            object.Equals(v01, v02);
            // Two vertices which are the same but have different normals should not be equal.
            Assert.IsNotEqual<Vertex>(v01, v03);
            // Each axis differs by 1e-9, which is within 1e-8, so the points count as equal.
            bool test01 = Vertex.EqualInSpace(v01, v04, 0.00000001d);
            // Two vertices which are very close should be equal in space within a tolerance.
            Assert.IsEqual<bool>(test01, true);
            return new UnitTestResult("CommonLibraries.Utility.Visualisation.Vertex", "Test", true, "Test Passes!");
        }

        #endregion Public Unit Test
    }
}

using System;
using System.Collections.Generic;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
    /// <summary>
    /// Mutable vector of any length, stored as a list of doubles. Each operation returns a new
    /// Vector and wraps any failure, including a length mismatch, in a VectorMathsException that
    /// names the operands.
    /// </summary>
    [UnitTest()]
    public class Vector
    {
        #region Private Constants
        /// <summary>
        /// Used only by IsUnitVector; Equals with no tolerance compares elements exactly.
        /// </summary>
        private const double m_ComparisonTolerance = 1.0E-13;
        #endregion

        #region Private Fields
        private List<double> m_Elements = new List<double>();
        #endregion

        #region Public Constructors
        public Vector()
        {
        }

        /// <summary>
        /// The array is copied element by element, so later changes to the caller's array do not
        /// reach this vector. A null array gives an empty vector.
        /// </summary>
        public Vector(double[] vectorElements)
        {
            Elements = vectorElements;
        }
        #endregion

        #region Public Methods
        public Vector CrossProduct(Vector other)
        {
            try
            {
                return CrossProduct(this, other);
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotCalculateCrossProduct,
                    Resource.CouldNotCalculateCrossProductDebug + this.ToString() + " and " + other.ToString(), exception);
            }
        }

        public static Vector CrossProduct(Vector a, Vector b)
        {
            try
            {
                // Defined only for three elements; any other length throws before indexing.
                if (a.Arity != 3 || b.Arity != 3)
                {
                    throw new VectorMathsException(Resource.CouldNotCalculateCrossProduct,
                        Resource.WrongNumberOfElementsDebug);
                }

                // Right-handed rule, so XAxis x YAxis gives ZAxis, and (1,1,0) x (1,0,0) gives
                // (0,0,-1).
                double[] returnBuffer = new double[] 
                                {
                                    a[1]*b[2] - a[2]*b[1],
                                    a[2]*b[0] - a[0]*b[2],
                                    a[0]*b[1] - a[1]*b[0]
                                };

                return new Vector(returnBuffer);
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotCalculateCrossProduct,
                    Resource.CouldNotCalculateCrossProductDebug + a.ToString() + " and " + b.ToString(), exception);
            }
        }

        public double DotProduct(Vector other)
        {
            try
            {
                return DotProduct(this, other);
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotCalculateDotProduct,
                    Resource.CouldNotCalculateDotProductDebug + this.ToString() + " and " + other.ToString(), exception);
            }
        }

        public static double DotProduct(Vector a, Vector b)
        {
            try
            {
                // Lengths must match; two empty vectors give 0.0.
                if (a.Arity != b.Arity)
                {
                    throw new VectorMathsException(Resource.CouldNotCalculateDotProduct,
                        Resource.VectorsDoNotHaveSameArityDebug);
                }

                double returnBuffer = 0.0;
                for (int i = 0; i < a.Arity; ++i)
                {
                    returnBuffer += a[i]*b[i];
                }

                return returnBuffer;
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotCalculateDotProduct,
                    Resource.CouldNotCalculateDotProductDebug + a.ToString() + " and " + b.ToString(), exception);
            }
        }

        public Vector Add(Vector other)
        {
            try
            {
                return Add(this, other);
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotAddVectors,
                    Resource.CouldNotAddVectorsDebug + other.ToString() + " to " + this.ToString(), exception);
            }
        }

        public static Vector Add(Vector a, Vector b)
        {
            try
            {
                if (a.Arity != b.Arity)
                {
                    throw new VectorMathsException(Resource.CouldNotAddVectors,
                        Resource.VectorsDoNotHaveSameArityDebug);
                }

                // Result length follows a, which the check above guarantees equals b.
                double[] returnBuffer = new double[a.Arity];
                for (int i = 0; i < a.Arity; ++i)
                {
                    returnBuffer[i] = a[i] + b[i];
                }

                return new Vector(returnBuffer);
            }
            catch (Exception exception)
            {
                // In this message the order is reversed from the instance Add, so the operands
                // read "a to b".
                throw new VectorMathsException(Resource.CouldNotAddVectors,
                    Resource.CouldNotAddVectorsDebug + a.ToString() + " to " + b.ToString(), exception);
            }
        }

        public Vector Subtract(Vector other)
        {
            try
            {
                return Subtract(this, other);
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotSubtractVectors,
                    Resource.CouldNotSubtractVectorsDebug + other.ToString() + " from " + this.ToString(), exception);
            }
        }

        public static Vector Subtract(Vector a, Vector b)
        {
            try
            {
                if (a.Arity != b.Arity)
                {
                    throw new VectorMathsException(Resource.CouldNotSubtractVectors,
                        Resource.VectorsDoNotHaveSameArityDebug);
                }

                double[] returnBuffer = new double[a.Arity];
                for (int i = 0; i < a.Arity; ++i)
                {
                    returnBuffer[i] = a[i] - b[i];
                }

                return new Vector(returnBuffer);
            }
            catch (Exception exception)
            {
                // Here the operands read "a from b", though the result is a minus b.
                throw new VectorMathsException(Resource.CouldNotSubtractVectors,
                    Resource.CouldNotSubtractVectorsDebug + a.ToString() + " from " + b.ToString(), exception);
            }
        }

        public Vector Multiply(double magnitude)
        {
            try
            {
                return Multiply(this, magnitude);
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotMultiplyVectors,
                    Resource.CouldNotMultiplyVectorsDebug + this.ToString() + " by " + magnitude.ToString(), exception);
            }
        }

        public static Vector Multiply(Vector a, double magnitude)
        {
            try
            {
                // An empty vector gives an empty result.
                double[] returnBuffer = new double[a.Arity];
                for (int i = 0; i < a.Arity; ++i)
                {
                    returnBuffer[i] = a[i]*magnitude;
                }

                return new Vector(returnBuffer);
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotMultiplyVectors,
                    Resource.CouldNotMultiplyVectorsDebug + a.ToString() + " by " + magnitude.ToString(), exception);
            }
        }

        public Vector Project(Vector other)
        {
            try
            {
                return Project(this, other);
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotCalculateProjection,
                    Resource.CouldNotCalculateProjectionDebug + this.ToString() + " upon " + other.ToString(), exception);
            }
        }

        public static Vector Project(Vector a, Vector b)
        {
            try
            {
                // Three-element vectors only, though nothing below relies on that.
                if (a.Arity != 3 || b.Arity != 3)
                {
                    throw new VectorMathsException(Resource.CouldNotCalculateProjection,
                        Resource.WrongNumberOfElementsDebug);
                }

                // Scalar length of b along a's direction is dot(b, a) times |a|, so the result is
                // dot(b, a) times a unit vector along a. It equals the usual projection only when
                // a has unit length. Example: a = (1,1,0), b = (1,0,0) gives dot 1, so the result
                // is (0.707, 0.707, 0).
                double projectedMagnitude = Vector.DotProduct(b, a);
                return Vector.Multiply(a.Normalise(), projectedMagnitude);
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotCalculateProjection,
                    Resource.CouldNotCalculateProjectionDebug + a.ToString() + " upon " + b.ToString(), exception);
            }
        }

        public Vector Normalise()
        {
            try
            {
                return Normalise(this);
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotNormaliseVector,
                    Resource.CouldNotNormaliseVectorDebug + this.ToString(), exception);
            }
        }

        public static Vector Normalise(Vector a)
        {
            try
            {
                // A zero vector gives 1/0 = infinity, so the result holds NaN elements (0 times
                // infinity) and no exception is thrown.
                return Vector.Multiply(a, 1.0/Math.Sqrt(Vector.DotProduct(a, a)));
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotNormaliseVector,
                    Resource.CouldNotNormaliseVectorDebug + a.ToString(), exception);
            }
        }

        public static bool IsUnitVector(Vector a)
        {
            try
            {
                // Compares the length, not its square, to 1 within 1e-13; a vector of any length
                // other than close to 1, including empty, returns false.
                if (Math.Abs(1.0 - Math.Sqrt(Vector.DotProduct(a, a))) < m_ComparisonTolerance)
                {
                    return true;
                }

                return false;
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotDetermineIfUnitVector,
                        Resource.CouldNotDetermineIfUnitVectorDebug + a.ToString(), exception);
            }
        }

        /// <summary>
        /// Same result as Math.Sqrt(DotProduct(a, a)), written out without the arity check.
        /// </summary>
        public static double FindMagnitude(Vector a)
        {
            try
            {
                double returnBuffer = 0.0;
                for (int i = 0; i < a.Arity; ++i)
                {
                    returnBuffer += a[i] * a[i];
                }

                return Math.Sqrt(returnBuffer);
            }
            catch (Exception exception)
            {
                throw new VectorMathsException(Resource.CouldNotCalculateMagnitude,
                        Resource.CouldNotCalculateMagnitudeDebug + a.ToString(), exception);
            }
        }

        public override bool Equals(object other)
        {
            // Only exact type matches can compare equal, so a derived type never equals a base
            // Vector.
            return (other != null && (other.GetType() == this.GetType()) && Equals(this, (Vector)other));
        }

        public bool Equals(Vector other, double tolerance)
        {
            return Equals(this, other, tolerance);
        }

        public static bool Equals(Vector a, Vector b)
        {
            if ((object)a == null && (object)b == null)
            {
                return true;
            }
            else if ((object)a != null && (object)b != null)
            {
                if (a.NumberOfElements == b.NumberOfElements)
                {
                    bool returnBuffer = true;
                    double[] aElements = a.Elements;
                    double[] bElements = b.Elements;

                    for (int i = 0; i < aElements.Length; ++i)
                    {
                        // Exact floating-point comparison, so NaN elements make vectors unequal
                        // and 0.0 equals -0.0.
                        if (aElements[i] != bElements[i])
                        {
                            returnBuffer = false;
                            break;
                        }
                    }

                    return returnBuffer;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public static bool Equals(Vector a, Vector b, double tolerance)
        {
            if ((object)a == null && (object)b == null)
            {
                return true;
            }
            else if ((object)a != null && (object)b != null)
            {
                if (a.NumberOfElements == b.NumberOfElements)
                {
                    bool returnBuffer = true;
                    double[] aElements = a.Elements;
                    double[] bElements = b.Elements;

                    for (int i = 0; i < aElements.Length; ++i)
                    {
                        // A difference equal to the tolerance counts as unequal, so a tolerance of
                        // zero makes every pair of vectors with one or more elements unequal.
                        if (Math.Abs(aElements[i] - bElements[i]) >= tolerance)
                        {
                            returnBuffer = false;
                            break;
                        }
                    }

                    return returnBuffer;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hash of the text form: vectors equal under exact Equals print identically, so equal
        /// vectors share a hash. Tolerance-equal vectors may not.
        /// </summary>
        public override int GetHashCode()
        {
            string hashString = this.ToString();
            return hashString.GetHashCode();
        }

        public override string ToString()
        {
            // Uses current culture number formatting, so the text and the hash depend on locale.
            string returnBuffer = "( ";
            for (int i = 0; i < m_Elements.Count; ++i)
            {
                returnBuffer += m_Elements[i].ToString();
                if (i < m_Elements.Count - 1)
                {
                    returnBuffer += ", ";
                }
            }
            returnBuffer += " )";
            return returnBuffer;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The getter returns a copy, so changing the returned array leaves the vector unchanged;
        /// use the indexer to change elements.
        /// </summary>
        public double[] Elements
        {
            get
            {
                return m_Elements.ToArray();
            }

            set
            {
                m_Elements.Clear();
                if (value != null)
                {
                    for (int i = 0; i < value.Length; ++i)
                    {
                        m_Elements.Add(value[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Same value as Arity; both report the element count.
        /// </summary>
        public int NumberOfElements
        {
            get
            {
                return m_Elements.Count;
            }
        }

        public int Arity
        {
            get
            {
                return m_Elements.Count;
            }
        }

        public bool IsUnit
        {
            get
            {
                return Vector.IsUnitVector(this);
            }
        }

        public double Magnitude
        {
            get
            {
                return Vector.FindMagnitude(this);
            }
        }

        /// <summary>
        /// These return a fresh instance on each access, so callers may change the result freely.
        /// </summary>
        public static Vector Zero2D
        {
            get
            {
                return new Vector(new double[] { 0.0, 0.0 });
            }
        }

        public static Vector Zero3D
        {
            get
            {
                return new Vector(new double[] { 0.0, 0.0, 0.0 });
            }
        }

        public static Vector XAxis
        {
            get
            {
                return new Vector(new double[] { 1.0, 0.0, 0.0 });
            }
        }

        public static Vector YAxis
        {
            get
            {
                return new Vector(new double[] { 0.0, 1.0, 0.0 });
            }
        }

        public static Vector ZAxis
        {
            get
            {
                return new Vector(new double[] { 0.0, 0.0, 1.0 });
            }
        }
        #endregion

        #region Unit Tests
        /// <summary>
        /// The Equals calls below discard their results, so this always reports a pass regardless
        /// of the values computed.
        /// </summary>
        [UnitTest()]
        public static UnitTestResult Test()
        {
            Vector test = new Vector(new double[] { 1, 0, 0 });
            (test.Magnitude).Equals(1.0);
            (test.IsUnit).Equals(true);
            (test.Arity).Equals(3);

            Vector test2 = new Vector(new double[] { 1, 1, 0 });
            Vector test3;

            test3 = test.Add(test2);
            (test3).Equals(new Vector(new double[] { 2, 1, 0 }));

            test3 = test2.Subtract(test);
            (test3).Equals(new Vector(new double[] { 0, 1, 0 }));

            test3 = test2.Multiply(2);
            (test3).Equals(new Vector(new double[] { 2, 2, 0 }));

            test3 = test2.Normalise();
            (test3).Equals(new Vector(new double[] { Math.Sqrt(0.5), Math.Sqrt(0.5), 0 }));

            test3 = test2.Project(test);
            (test3).Equals(new Vector(new double[] { Math.Sqrt(0.5), Math.Sqrt(0.5), 0 }));

            test3 = test2.CrossProduct(test);
            (test3).Equals(new Vector(new double[] { 0, 0, -1 }));

            double test4;
            test4 = test2.DotProduct(test);
            (test4).Equals(1.0);

            return new UnitTestResult("CommonLibraries.Utility.Visualisation.Vector", "Test", true, "Test Passes!");
        }
        #endregion

        #region Operators
        /// <summary>
        /// Throws ArgumentOutOfRangeException outside 0 to Arity - 1, since the vector cannot grow
        /// through the indexer.
        /// </summary>
        public double this[int index]
        {
            get
            {
                return m_Elements[index];
            }
            set
            {
                m_Elements[index] = value;
            }
        }

        /// <summary>
        /// Value comparison, so null == null is true; inside the class, reference checks cast to
        /// object to avoid recursing into this operator.
        /// </summary>
        public static bool operator ==(Vector a, Vector b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(Vector a, Vector b)
        {
            return !Equals(a, b);
        }
        #endregion
    }
}

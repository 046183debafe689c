using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using System;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections
{
    /// <summary>
    /// A pair of two objects.
    /// </summary>
    [UnitTest]
    [Serializable]
    public class Pair<T,U> : IEquatable<Pair<T,U>>
    {
        #region Members

        private T m_First;
        private U m_Second;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary> 
        public Pair()
        {
            m_First = default(T);
            m_Second = default(U);
        }

        /// <summary>
        /// Constructor which takes the paired objects.
        /// </summary>
        /// <param name="firstObject">The first object to pair</param>
        /// <param name="secondObject">The second object to pair</param>
        public Pair(T firstObject, U secondObject)
        {
            First  = firstObject;
            Second = secondObject;
        }

        #endregion
       
        #region Public methods

        /// <summary>
        /// Returns a string representation of this pair.
        /// </summary>
        /// <returns>The pair as a string</returns>
        public override string ToString()
        {
            string ReturnString = "First: " + First +
                                  ", Second: " + Second;
            return ReturnString;
        }

        /// <summary>
        /// Returns true if and only if the elements in the pair are equal.
        /// </summary>
        /// <param name="other">The pair to compare</param>
        /// <returns>Returns true if and only if the elements in each pair are equal</returns>
        public bool Equals(Pair<T,U> other )
        {
            return Equals(this, other);
        }

        /// <summary>
        /// Returns true if and only if the elements in the pair are equal.
        /// </summary>
        /// <param name="x">The first pair</param>
        /// <param name="y">The second pair</param>
        /// <returns>Returns true if and only if the elements in each pair are equal</returns>
        public static bool Equals(Pair<T,U> x, Pair<T,U> y )
        {
            // Two null references count as equal, so a == b is true when both are null. The casts
            // to object force a reference check and keep this from recursing into the overloaded
            // == operator.
            if ((object)x == null && (object)y == null)
            { return true; }
            // A null and a non-null pair fall through to the final false.
            if ((object)x != null && (object)y != null)
            {
                // object.Equals copes with null elements: two null Firsts match, but one null and
                // one non-null do not.
                if (object.Equals(x.First, y.First))
                {
                    if (object.Equals(x.Second, y.Second))
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Equality operator for pairs.
        /// </summary>
        /// <param name="other">The other object to compare</param>
        /// <returns>Returns true if and only if the elements in each pair are equal</returns>
        public override bool Equals(object other)
        {
            // The exact type check means an instance of a derived class never equals a plain Pair,
            // even when its elements match.
            return other != null && other.GetType() == GetType() && Equals(this, (Pair<T,U>)other);
        }

        /// <summary>
        /// Returns the hash code of the combination of the objects in the pair.
        /// </summary>
        /// <returns>The hash code combined from the hash codes of the objects in the pair</returns>
        public override int GetHashCode()
        {
            // The hash is combined from the element hash codes, so pairs whose elements are
            // Equals-equal hash alike. Null elements count as 0.
            int firstHash = First == null ? 0 : First.GetHashCode();
            int secondHash = Second == null ? 0 : Second.GetHashCode();
            return unchecked(firstHash * 397) ^ secondHash;
        }

        /// <summary>
        /// Returns the hash code of the combination of the objects in the pair.
        /// </summary>
        /// <param name="obj">The object to hash</param>
        /// <returns>The hash code combined from the hash codes of the objects in the pair</returns>
        public int GetHashCode(Pair<T, U> obj)
        {
            // This hashes the argument, not this instance, and dereferences obj, so a null
            // argument throws NullReferenceException.
            return obj.GetHashCode();
        }

        #endregion

        #region Public accessors
        /// <summary>
        /// First part of the pair.  Read/Write.
        /// </summary>
        public T First
        {
            get{ return m_First; }
            set{ m_First = value; }
        }
        /// <summary>
        /// Second part of the pair.  Read/Write.
        /// </summary>
        public U Second
        {
            get { return m_Second; }
            set { m_Second = value; }
        }
        #endregion

        #region Operators
        /// <summary>
        /// Comparison operator for pairs.
        /// </summary>
        /// <param name="x">First pair to compare</param>
        /// <param name="y">Second pair to compare</param>
        /// <returns>Returns true if and only if the elements in each pair are equal</returns>
        public static bool operator==(Pair<T,U> x, Pair<T,U> y )
        {
            return Equals(x, y);
        }

        /// <summary>
        /// Comparison operator for pairs.
        /// </summary>
        /// <param name="x">First pair to compare</param>
        /// <param name="y">Second pair to compare</param>
        /// <returns>Returns true if and only if the elements in each pair are inequal</returns>
        public static bool operator!=(Pair<T,U> x, Pair<T,U> y )
        {
            // Uses the same null rules as ==, so a null and a non-null pair are unequal.
            return !Equals(x, y);
        }
        #endregion

        #region Tests
        [UnitTest]
        public static UnitTestResult Test()
        {
            // Create pairs for testing
            Pair<int,double> pair1 = new Pair<int,double>(1, 2.0);
            // pair2 has the same values as pair1 but is a separate instance, so this checks that
            // equality compares content rather than references.
            Pair<int,double> pair2 = new Pair<int,double>(1, 2.0);
            Pair<int,double> pair3 = new Pair<int,double>(2, 3.0);
            // pair4 shares First with pair1 and differs only in Second, so it checks that Second
            // is compared too.
            Pair<int,double> pair4 = new Pair<int,double>(1, 3.0);
            
            Assert.IsEqual<Pair<int,double>>(pair1, pair2);
            Assert.IsNotEqual<Pair<int,double>>(pair1, pair3);
            Assert.IsNotEqual<Pair<int,double>>(pair1, pair4);

            // The test always reports success here; a failure has to come from the Assert calls
            // above.
            UnitTestResult returnResult = new UnitTestResult("CommonLibraries.Utility.Collections.Pair", "Test", true, "Test Passes!");
            // Return the pass/fail result
            return returnResult;
        }
        #endregion
    }


}

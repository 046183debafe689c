using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using System;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections
{
    /// <summary>
    /// A triple of three objects.
    /// </summary>
    [UnitTest]
    [Serializable]
    public class Triple<T, U, V> : IEquatable<Triple<T, U, V>>
    {
        #region Members

        private T m_First;
        private U m_Second;
        private V m_Third;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary> 
        public Triple()
        {
            m_First = default(T);
            m_Second = default(U);
            m_Third = default(V);
        }

        /// <summary>
        /// Constructor which takes the three objects.
        /// </summary>
        /// <param name="firstObject">The first object to pair</param>
        /// <param name="secondObject">The second object to pair</param>
        /// <param name="thirdObject">The third object to pair</param>
        public Triple(T firstObject, U secondObject, V thirdObject)
        {
            First = firstObject;
            Second = secondObject;
            Third = thirdObject;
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
                                  ", Second: " + Second +
                                  ", Third: " + Third;
            return ReturnString;
        }

        /// <summary>
        /// Returns true if and only if the elements in the pair are equal.
        /// </summary>
        /// <param name="other">The pair to compare</param>
        /// <returns>Returns true if and only if the elements in each pair are equal</returns>
        public bool Equals(Triple<T, U, V> other)
        {
            return Equals(this, other);
        }

        /// <summary>
        /// Returns true if and only if the elements in the pair are equal.
        /// </summary>
        /// <param name="x">The first pair</param>
        /// <param name="y">The second pair</param>
        /// <returns>Returns true if and only if the elements in each pair are equal</returns>
        public static bool Equals(Triple<T, U, V> x, Triple<T, U, V> y)
        {
            // Two null references count as equal. The casts to object force a reference check and
            // keep this from recursing into the overloaded == operator.
            if ((object)x == null && (object)y == null)
            { return true; }
            // A null and a non-null triple fall through to the final false.
            if ((object)x != null && (object)y != null)
            {
                // Elements are compared in order First, Second, Third, and the first mismatch
                // returns false. object.Equals treats two null elements as equal.
                if (object.Equals(x.First, y.First))
                {
                    if (object.Equals(x.Second, y.Second))
                    {
                        if (object.Equals(x.Third, y.Third))
                        {
                            return true;
                        }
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
            // The exact type check means an instance of a derived class never equals a plain
            // Triple, even when its elements match.
            return other != null && other.GetType() == GetType() && Equals(this, (Triple<T, U, V>)other);
        }

        /// <summary>
        /// Returns the hash code of the combination of the objects in the pair.
        /// </summary>
        /// <returns>The combined hash code of the objects in the pair</returns>
        public override int GetHashCode()
        {
            // The hash combines the element hash codes, so triples whose elements are equal
            // hash alike. A null element contributes zero.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (First == null ? 0 : First.GetHashCode());
                hash = hash * 31 + (Second == null ? 0 : Second.GetHashCode());
                hash = hash * 31 + (Third == null ? 0 : Third.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// Returns the hash code of the combination of the objects in the pair.
        /// </summary>
        /// <param name="obj">The object to hash</param>
        /// <returns>The combined hash code of the objects in the pair</returns>
        public int GetHashCode(Triple<T, U, V> obj)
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
            get { return m_First; }
            set { m_First = value; }
        }
        /// <summary>
        /// Second part of the pair.  Read/Write.
        /// </summary>
        public U Second
        {
            get { return m_Second; }
            set { m_Second = value; }
        }
        /// <summary>
        /// The third object.
        /// </summary>
        public V Third
        {
            get { return m_Third; }
            set { m_Third = value; }
        }
        #endregion

        #region Operators
        /// <summary>
        /// Comparison operator for pairs.
        /// </summary>
        /// <param name="x">First pair to compare</param>
        /// <param name="y">Second pair to compare</param>
        /// <returns>Returns true if and only if the elements in each pair are equal</returns>
        public static bool operator ==(Triple<T, U, V> x, Triple<T, U, V> y)
        {
            return Equals(x, y);
        }

        /// <summary>
        /// Comparison operator for pairs.
        /// </summary>
        /// <param name="x">First pair to compare</param>
        /// <param name="y">Second pair to compare</param>
        /// <returns>Returns true if and only if the elements in each pair are inequal</returns>
        public static bool operator !=(Triple<T, U, V> x, Triple<T, U, V> y)
        {
            // Uses the same null rules as ==.
            return !Equals(x, y);
        }
        #endregion

        #region Tests
        [UnitTest]
        public static UnitTestResult Test()
        {
            // Create pairs for testing
            Triple<int, double, string> triple1 = new Triple<int, double, string>(1, 2.0, "test1");
            // triple2 has the same values as triple1 but is a separate instance, so this checks
            // that equality compares content rather than references.
            Triple<int, double, string> triple2 = new Triple<int, double, string>(1, 2.0, "test1");
            Triple<int, double, string> triple3 = new Triple<int, double, string>(2, 3.0, "test1");
            // triple4 differs from triple1 only in Second, which checks that Second is compared.
            Triple<int, double, string> triple4 = new Triple<int, double, string>(1, 3.0, "test1");
            // triple5 differs from triple4 only in Third, but it is compared against triple1,
            // which already differs in Second, so this case does not isolate the Third comparison.
            Triple<int, double, string> triple5 = new Triple<int, double, string>(1, 3.0, "test2");


            Assert.IsEqual<Triple<int, double, string>>(triple1, triple2);
            Assert.IsNotEqual<Triple<int, double, string>>(triple1, triple3);
            Assert.IsNotEqual<Triple<int, double, string>>(triple1, triple4);
            Assert.IsNotEqual<Triple<int, double, string>>(triple1, triple5);

            // The test always reports success here; a failure has to come from the Assert calls
            // above.
            UnitTestResult returnResult = new UnitTestResult("CommonLibraries.Utility.Collections.Triple", "Test", true, "Test Passes!");
            // Return the pass/fail result
            return returnResult;
        }
        #endregion
    }
}

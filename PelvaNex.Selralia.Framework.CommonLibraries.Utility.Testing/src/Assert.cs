using System;
using System.Collections;
using System.Collections.Generic;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing.Properties;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing
{
    /// <summary>
    /// Every check returns normally on success and throws AssertionException on failure, so a test
    /// stops at the first failed check.
    /// </summary>
    public static class Assert
    {
        #region IsEqual / IsNotEqual / IsEqualToTolerance / IsNotEqualToTolerance

        /// <summary>
        /// Verifies that two objects are equal.
        /// </summary>
        public static void IsEqual(object a, object b)
        {
            // A null argument throws NullReferenceException here rather than an assertion failure.
            // Values of different runtime types fail before Equals is called, so a boxed int 1 and
            // a boxed long 1 never compare equal.
            if (a.GetType() != b.GetType()) throw new AssertionException(Resource.ProvidedObjectTypesAreNotEqual);

            // Equality is decided by the runtime type's Equals override, so reference types
            // without an override are compared by identity.
            if (!a.Equals(b)) throw new AssertionException("Object A (" + a.ToString() + ") is not equal to Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that two objects are equal.
        /// </summary>
        public static void IsEqual<T>(T a, T b)
        {
            // Both arguments share T at compile time, but no runtime type check is made. A null
            // reference in a throws NullReferenceException.
            if (!a.Equals(b)) throw new AssertionException(typeof(T).Name + " A (" + a.ToString() + ") is not equal to " + typeof(T).Name + " B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that two double floating-point numbers are equal to
        /// a given tolerance.
        /// </summary>
        public static void IsEqualToTolerance(double a, double b, double tolerance)
        {
            // If either value is NaN, the difference is NaN and the greater-than test is false, so
            // the check passes. For a = 1.0, b = 1.05 and tolerance 0.1, the difference of 0.05
            // passes.
            double diff = Math.Abs(a - b);
            // A difference exactly equal to the tolerance counts as equal.
            if (diff > tolerance) throw new AssertionException("Object A (" + a.ToString() + ") is not equal to Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that two float floating-point numbers are equal to
        /// a given tolerance.
        /// </summary>
        public static void IsEqualToTolerance(float a, float b, float tolerance)
        {
            // Math.Abs(float) keeps the arithmetic in single precision, so the result can differ
            // from the double overload for the same inputs.
            float diff = Math.Abs(a - b);
            if (diff > tolerance) throw new AssertionException("Object A (" + a.ToString() + ") is not equal to Object B (" + b.ToString() + ")");
        }


        /// <summary>
        /// Verifies that two objects are not equal.
        /// </summary>
        public static void IsNotEqual(object a, object b)
        {
            // Values of different runtime types are never equal, so they pass without calling
            // Equals. Values of the same type are compared with Equals.
            if (a.GetType() != b.GetType()) return;

            if (a.Equals(b)) throw new AssertionException("Object A (" + a.ToString() + ") is equal to Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that two objects are not equal.
        /// </summary>
        public static void IsNotEqual<T>(T a, T b)
        {
            // A null reference in a throws NullReferenceException, and value types are boxed for
            // this Equals call.
            if (a.Equals(b)) throw new AssertionException(typeof(T).Name + " A (" + a.ToString() + ") is equal to " + typeof(T).Name + " B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that two double floating-point numbers are NOT equal to
        /// a given tolerance.
        /// </summary>
        public static void IsNotEqualToTolerance(double a, double b, double tolerance)
        {
            // Unlike IsEqualToTolerance, a difference exactly equal to the tolerance passes here.
            // With tolerance 0.1, the values 1.0 and 1.1 are treated as not equal.
            double diff = Math.Abs(a - b);
            // A NaN difference makes the less-than test false, so NaN inputs always pass.
            if (diff < tolerance) throw new AssertionException("Object A (" + a.ToString() + ") is equal to Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that two float floating-point numbers are NOT equal to
        /// a given tolerance.
        /// </summary>
        public static void IsNotEqualToTolerance(float a, float b, float tolerance)
        {
            float diff = Math.Abs(a - b);
            if (diff < tolerance) throw new AssertionException("Object A (" + a.ToString() + ") is equal to Object B (" + b.ToString() + ")");
        }

        #endregion

        #region IsLessThan / IsGreaterThan

        /// <summary>
        /// Verifies that a double floating-point number
        /// is &lt; (less than) another number.
        /// </summary>
        public static void IsLessThan(double a, double b)
        {
            // Equal values fail; for example, IsLessThan(2, 2) throws.
            if (a >= b) throw new AssertionException("Object A (" + a.ToString() + ") is greater than Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that a float floating-point number
        /// is &lt; (less than) another number.
        /// </summary>
        public static void IsLessThan(float a, float b)
        {
            if (a >= b) throw new AssertionException("Object A (" + a.ToString() + ") is greater than Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that an int is &lt; (less than)
        /// another number.
        /// </summary>
        public static void IsLessThan(int a, int b)
        {
            if (a >= b) throw new AssertionException("Object A (" + a.ToString() + ") is greater than Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that a long &lt; (less than) number.
        /// </summary>
        public static void IsLessThan(long a, long b)
        {
            if (a >= b) throw new AssertionException("Object A (" + a.ToString() + ") is greater than Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that a decimal is &lt; (less than)
        /// another number.
        /// </summary>
        public static void IsLessThan(decimal a, decimal b)
        {
            if (a >= b) throw new AssertionException("Object A (" + a.ToString() + ") is greater than Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that a generic value is &lt; (less than)
        /// another number.
        /// </summary>
        public static void IsLessThan<T>(T a, T b) where T : IComparable<T>
        {
            // CompareTo is called on a, so a null reference-type a throws NullReferenceException.
            if (a.CompareTo(b) >= 0) throw new AssertionException(typeof(T).Name + " A (" + a.ToString() + ") is greater than " + typeof(T).Name + " B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that a double floating-point number
        /// is &gt; (greater than) another number.
        /// </summary>
        public static void IsGreaterThan(double a, double b)
        {
            // Equal values fail; for example, IsGreaterThan(5, 5) throws. Comparisons with NaN
            // are false, so NaN passes.
            if (a <= b) throw new AssertionException("Object A (" + a.ToString() + ") is less than Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that a float floating-point number
        /// is &gt; (greater than) another number.
        /// </summary>
        public static void IsGreaterThan(float a, float b)
        {
            if (a <= b) throw new AssertionException("Object A (" + a.ToString() + ") is less than Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that an int is &gt; (greater than)
        /// another number.
        /// </summary>
        public static void IsGreaterThan(int a, int b)
        {
            if (a <= b) throw new AssertionException("Object A (" + a.ToString() + ") is less than Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that a long &gt; (greater than) number.
        /// </summary>
        public static void IsGreaterThan(long a, long b)
        {
            if (a <= b) throw new AssertionException("Object A (" + a.ToString() + ") is less than Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that a decimal is &gt; (greater than)
        /// another number.
        /// </summary>
        public static void IsGreaterThan(decimal a, decimal b)
        {
            if (a <= b) throw new AssertionException("Object A (" + a.ToString() + ") is less than Object B (" + b.ToString() + ")");
        }

        /// <summary>
        /// Verifies that a generic value is &gt; (greater than)
        /// another number.
        /// </summary>
        public static void IsGreaterThan<T>(T a, T b) where T : IComparable<T>
        {
            // A CompareTo result of 0 fails, in line with the non-generic overloads.
            if (a.CompareTo(b) <= 0) throw new AssertionException(typeof(T).Name + " A (" + a.ToString() + ") is less than " + typeof(T).Name + " B (" + b.ToString() + ")");
        }

        #endregion

        #region IsArrayEmpty / IsArrayNotEmpty

        /// <summary>
        /// Asserts that the given array is empty, throws exception
        /// if it is not empty.
        /// </summary>
        public static void IsArrayEmpty(object[] arr)
        {
            // A null array counts as empty and passes.
            if (arr != null && arr.Length != 0) throw new AssertionException(Resource.ArrayIsNotEmpty);
        }

        /// <summary>
        /// Asserts that the given array is empty, throws exception
        /// if it is not empty.
        /// </summary>
        public static void IsArrayEmpty<T>(T[] arr)
        {
            if (arr != null && arr.Length != 0) throw new AssertionException(Resource.ArrayIsNotEmpty);
        }

        /// <summary>
        /// Asserts that the given array is not empty, throws exception
        /// if it is empty.
        /// </summary>
        public static void IsArrayNotEmpty(object[] arr)
        {
            // A null array counts as empty and fails with the same message as a zero-length array.
            if (arr == null || arr.Length == 0) throw new AssertionException(Resource.ArrayIsEmpty);
        }

        /// <summary>
        /// Asserts that the given array is not empty, throws exception
        /// if it is empty.
        /// </summary>
        public static void IsArrayNotEmpty<T>(T[] arr)
        {
            if (arr == null || arr.Length == 0) throw new AssertionException(Resource.ArrayIsEmpty);
        }

        #endregion

        #region IsCollectionEmpty / IsCollectionNotEmpty

        /// <summary>
        /// Asserts that the given collection is empty.
        /// </summary>
        public static void IsCollectionEmpty(ICollection coll)
        {
            // A null collection counts as empty and passes.
            if (coll != null && coll.Count != 0) throw new AssertionException(Resource.CollectionIsNotEmpty);
        }

        /// <summary>
        /// Asserts that the given collection is empty.
        /// </summary>
        public static void IsCollectionEmpty<T>(ICollection<T> coll)
        {
            if (coll != null && coll.Count != 0) throw new AssertionException(Resource.CollectionIsNotEmpty);
        }

        /// <summary>
        /// Asserts that the given collection is not empty.
        /// </summary>
        public static void IsCollectionNotEmpty(ICollection coll)
        {
            // A null collection fails with the same message as a collection with no items.
            if (coll == null || coll.Count == 0) throw new AssertionException(Resource.CollectionIsEmpty);
        }

        /// <summary>
        /// Asserts that the given collection is not empty.
        /// </summary>
        public static void IsCollectionNotEmpty<T>(ICollection<T> coll)
        {
            if (coll == null || coll.Count == 0) throw new AssertionException(Resource.CollectionIsEmpty);
        }

        #endregion

        #region IsItemIn(Not)Collection

        /// <summary>
        /// Test whether a certain object is not in a collection object.
        /// </summary>
        public static void IsItemNotInCollection(ICollection coll, object item)
        {
            // The catch block below also catches the AssertionException thrown inside, so a found
            // item is reported with the "could not determine" message, never with
            // ItemIsInCollection.
            try
            {
                IEnumerator enumr = coll.GetEnumerator();
                // The loop is bounded by Count rather than by the result of MoveNext, so the
                // collection must not change size while it is being read.
                for (int i = 0; i < coll.Count; i = i + 1)
                {
                    enumr.MoveNext();
                    // Items are compared with object.Equals, so boxed value types and equal
                    // strings held in different instances are matched.
                    if (object.Equals(item, enumr.Current))
                    {
                        throw new AssertionException(Resource.ItemIsInCollection);
                    }
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is not in a collection object.
        /// </summary>
        public static void IsItemNotInCollection<T>(ICollection<T> coll, T item)
        {
            // The bare catch swallows the AssertionException thrown inside, so every failure,
            // including a found item, surfaces as CouldNotDetermineIfItemIsInCollection. A null
            // collection lands there too.
            try
            {
                // Contains uses the collection's own equality rules.
                if (coll.Contains(item))
                {
                    throw new AssertionException(Resource.ItemIsInCollection);
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is not in a collection object.
        /// </summary>
        public static void IsItemNotInCollection(ArrayList coll, object item)
        {
            try
            {
                if (coll.Contains(item))
                {
                    throw new AssertionException(Resource.ItemIsInCollection);
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is not in a collection object.
        /// </summary>
        public static void IsItemNotInCollection(Stack coll, object item)
        {
            try
            {
                if (coll.Contains(item))
                {
                    throw new AssertionException(Resource.ItemIsInCollection);
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is not in a collection object.
        /// </summary>
        public static void IsItemNotInCollection(Queue coll, object item)
        {
            try
            {
                if (coll.Contains(item))
                {
                    throw new AssertionException(Resource.ItemIsInCollection);
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is not in an Array object.
        /// </summary>
        public static void IsItemNotInCollection(Array coll, object item)
        {
            try
            {
                // A multidimensional array enumerates every element, and Length counts them all,
                // so the loop covers all elements.
                IEnumerator enumr = coll.GetEnumerator();
                for (int i = 0; i < coll.Length; i = i + 1)
                {
                    enumr.MoveNext();
                    if (object.Equals(item, enumr.Current))
                    {
                        throw new AssertionException(Resource.ItemIsInCollection);
                    }
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is not in a collection object.
        /// </summary>
        public static void IsItemNotInCollection(Hashtable coll, object item)
        {
            try
            {

                // Only values are searched; an item present only as a key is not found.
                if (coll.ContainsValue(item))
                {
                    throw new AssertionException(Resource.ItemIsInCollection);
                }

            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is in a collection object.
        /// </summary>
        public static void IsItemInCollection(ICollection coll, object item)
        {
            // Any failure inside the try, including the not-found AssertionException, is replaced
            // by the CouldNotDetermineIfItemIsInCollection message.
            try
            {
                bool found = false;
                IEnumerator enumr = coll.GetEnumerator();
                for (int i = 0; i < coll.Count; i = i + 1)
                {
                    enumr.MoveNext();
                    // Items are compared with object.Equals. Scanning does not stop at the first
                    // match, so a match costs a full pass.
                    if (object.Equals(item, enumr.Current))
                    {
                        found = true;
                    }
                }

                if (!found)
                {
                    throw new AssertionException(Resource.ItemIsNotInCollection);
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is in a collection object.
        /// </summary>
        public static void IsItemInCollection<T>(ICollection<T> coll, T item)
        {
            try
            {
                if (!coll.Contains(item))
                {
                    throw new AssertionException(Resource.ItemIsNotInCollection);
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is in a collection object.
        /// </summary>
        public static void IsItemInCollection(ArrayList coll, object item)
        {
            try
            {
                if (!coll.Contains(item))
                {
                    throw new AssertionException(Resource.ItemIsNotInCollection);
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is in a collection object.
        /// </summary>
        public static void IsItemInCollection(Stack coll, object item)
        {
            try
            {
                if (!coll.Contains(item))
                {
                    throw new AssertionException(Resource.ItemIsNotInCollection);
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is in a collection object.
        /// </summary>
        public static void IsItemInCollection(Queue coll, object item)
        {
            try
            {
                if (!coll.Contains(item))
                {
                    throw new AssertionException(Resource.ItemIsNotInCollection);
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is in an Array object.
        /// </summary>
        public static void IsItemInCollection(Array coll, object item)
        {
            try
            {
                bool found = false;
                IEnumerator enumr = coll.GetEnumerator();
                for (int i = 0; i < coll.Length; i = i + 1)
                {
                    enumr.MoveNext();
                    if (object.Equals(item, enumr.Current))
                    {
                        found = true;
                    }
                }

                if (!found)
                {
                    throw new AssertionException(Resource.ItemIsNotInCollection);
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        /// <summary>
        /// Test whether a certain object is in a collection object.
        /// </summary>
        public static void IsItemInCollection(Hashtable coll, object item)
        {
            try
            {
                // Keys are ignored; only values are searched.
                if (!coll.ContainsValue(item))
                {
                    throw new AssertionException(Resource.ItemIsNotInCollection);
                }
            }
            catch
            {
                throw new AssertionException(Resource.CouldNotDetermineIfItemIsInCollection);
            }
        }

        #endregion

        #region IsNull / IsNotNull

        /// <summary>
        /// Test whether an object is null.
        /// </summary>
        public static void IsNull(object a)
        {
            if (a != null)
            {
                throw new AssertionException(Resource.ObjectIsNotNull);
            }
        }

        /// <summary>
        /// Test whether an object is null.
        /// </summary>
        public static void IsNull<T>(T a) where T: class
        {
            if (a != null)
            {
                throw new AssertionException(Resource.ObjectIsNotNull);
            }
        }

        /// <summary>
        /// Test whether an object is null.
        /// </summary>
        public static void IsNull<T>(Nullable<T> a) where T: struct
        {
            // The Nullable overload is chosen for T? arguments, so an empty nullable fails without
            // ever being boxed.
            if (a.HasValue)
            {
                throw new AssertionException(Resource.ObjectIsNotNull);
            }
        }



        /// <summary>
        /// Test whether an object is not null.
        /// </summary>
        public static void IsNotNull(object a)
        {
            if (a == null)
            {
                throw new AssertionException(Resource.ObjectIsNull);
            }
        }

        /// <summary>
        /// Test whether an object is not null.
        /// </summary>
        public static void IsNotNull<T>(T a) where T: class
        {
            if (a == null)
            {
                throw new AssertionException(Resource.ObjectIsNull);
            }
        }

        /// <summary>
        /// Test whether an object is not null.
        /// </summary>
        public static void IsNotNull<T>(Nullable<T> a) where T: struct
        {
            if (!a.HasValue)
            {
                throw new AssertionException(Resource.ObjectIsNull);
            }
        }

        #endregion

        #region IsZero / IsNotZero

        /// <summary>
        /// Asserts whether the given value is zero.
        /// </summary>
        public static void IsZero(int a)
        {
            if (a != 0)
            {
                throw new AssertionException(Resource.ValueIsNotZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is zero.
        /// </summary>
        public static void IsZero(long a)
        {
            if (a != 0)
            {
                throw new AssertionException(Resource.ValueIsNotZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is zero.
        /// </summary>
        public static void IsZero(float a)
        {
            // Both zero and negative zero pass. NaN is not equal to zero, so it fails.
            if (a != 0)
            {
                throw new AssertionException(Resource.ValueIsNotZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is zero.
        /// </summary>
        public static void IsZero(double a)
        {
            if (a != 0)
            {
                throw new AssertionException(Resource.ValueIsNotZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is zero.
        /// </summary>
        public static void IsZero(decimal a)
        {
            if (a != 0)
            {
                throw new AssertionException(Resource.ValueIsNotZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is zero to a given tolerance.
        /// </summary>
        public static void IsZero(float a, float tolerance)
        {
            // The float difference is widened to double before the comparison with the tolerance.
            // A difference exactly equal to the tolerance passes.
            double diff = Math.Abs(a - 0);
            if (diff > tolerance)
            {
                throw new AssertionException(Resource.ValueIsNotZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is zero to a given tolerance.
        /// </summary>
        public static void IsZero(double a, double tolerance)
        {
            double diff = Math.Abs(a - 0);
            if (diff > tolerance)
            {
                throw new AssertionException(Resource.ValueIsNotZero);
            }
        }



        /// <summary>
        /// Asserts whether the given value is not zero.
        /// </summary>
        public static void IsNotZero(int a)
        {
            if (a == 0)
            {
                throw new AssertionException(Resource.ValueIsZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is not zero.
        /// </summary>
        public static void IsNotZero(long a)
        {
            if (a == 0)
            {
                throw new AssertionException(Resource.ValueIsZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is not zero.
        /// </summary>
        public static void IsNotZero(float a)
        {
            if (a == 0)
            {
                throw new AssertionException(Resource.ValueIsZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is not zero.
        /// </summary>
        public static void IsNotZero(double a)
        {
            // NaN is not equal to zero, so it passes as "not zero".
            if (a == 0)
            {
                throw new AssertionException(Resource.ValueIsZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is not zero.
        /// </summary>
        public static void IsNotZero(decimal a)
        {
            if (a == 0)
            {
                throw new AssertionException(Resource.ValueIsZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is not zero to a given tolerance.
        /// </summary>
        public static void IsNotZero(float a, float tolerance)
        {
            double diff = Math.Abs(a - 0);
            // A value whose magnitude exactly equals the tolerance counts as non-zero. NaN passes
            // because the comparison is false.
            if (diff < tolerance)
            {
                throw new AssertionException(Resource.ValueIsZero);
            }
        }

        /// <summary>
        /// Asserts whether the given value is not zero to a given tolerance.
        /// </summary>
        public static void IsNotZero(double a, double tolerance)
        {
            double diff = Math.Abs(a - 0);
            if (diff < tolerance)
            {
                throw new AssertionException(Resource.ValueIsZero);
            }
        }

        #endregion

        #region Fail

        /// <summary>
        /// Forces a test fail.
        /// </summary>
        public static void Fail()
        {
            throw new AssertionException(Resource.TestFails);
        }

        /// <summary>
        /// Forces a test fail, provides a message.
        /// </summary>
        public static void Fail(string message)
        {
            // A null message is concatenated as an empty string, so the call still throws.
            throw new AssertionException("Test Fails with the following message: " + message);
        }

        #endregion
    }
}

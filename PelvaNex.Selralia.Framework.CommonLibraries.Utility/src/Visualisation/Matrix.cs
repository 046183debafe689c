/*
 * Holds a rectangular grid of doubles and provides construction, transposition, row
 * orthonormalisation, value equality and a text round trip for 3x3 and 4x4 matrices. Every
 * constructor ends in a double[,] stored in m_Matrix, with m_NRows and m_NCols cached from it, and
 * the loops in the methods read those cached counts rather than the array's own lengths. Transpose
 * and both Orthogonalise overloads change the instance in place. The axis-specific Orthogonalise
 * reorders rows around the X-based routine and then restores them. ToString writes
 * invariant-culture numbers that Parse reads back, inferring the shape from a count of 9 or 16
 * values. Transpose, Orthogonalise and Parse rethrow any failure as MatrixMathsException, with the
 * original as inner exception.
 */
using System;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
using System.Globalization;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
    /// <summary>
    /// Rows index the first dimension of m_Matrix and columns the second, everywhere in this class.
    /// </summary>
    [UnitTest]
    public class Matrix
    {
        #region Private Members

        /// <summary>
        /// Cached row count, kept in step with m_Matrix by the constructors and Transpose; Equals,
        /// ToString, FlatValueArray, Rows and Columns bound their loops by it.
        /// </summary>
        private int m_NRows;
        private int m_NCols;
        /// <summary>
        /// Starts as an empty 0x0 array, but every constructor replaces it, so it stays empty only
        /// when a caller passes an empty array.
        /// </summary>
        private double[,] m_Matrix = new double[0, 0];

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Delegates to MakeZeroMatrix and then to the copy constructor, so this instance adopts
        /// the zero array built there; negative sizes fail with OverflowException from the array
        /// allocation.
        /// </summary>
        public Matrix(int nRows, int nCols) : this(Matrix.MakeZeroMatrix(nRows, nCols))
        {
        }

        public Matrix(double[,] matrix)
        {
            // The array is stored by reference, not copied, so later writes through either the
            // caller's array or this instance's indexer are visible to both.
            m_Matrix = matrix;
            // GetLength(0) is the row count and GetLength(1) the column count; for example, new
            // double[3,4] gives 3 rows and 4 columns.
            m_NRows = matrix.GetLength(0);
            m_NCols = matrix.GetLength(1);
        }

        public Matrix(int nRows, int nCols, double[] matrix) // Allows us to input things a bit more easily without bothering to double angle bracket our initializations.
        {
            double[,] newMatrix = new double[nRows, nCols];
            for (int i = 0; i < nRows; i++)
            {
                for (int j = 0; j < nCols; j++)
                {
                    // Row-major unpacking: element (i, j) comes from index i * nCols + j, so for a
                    // 3x3 matrix element (1, 2) reads index 5. An input shorter than nRows * nCols
                    // throws IndexOutOfRangeException, and extra trailing values are ignored.
                    newMatrix[i, j] = matrix[i * nCols + j];
                }
            }
            m_Matrix = newMatrix;
            m_NRows = newMatrix.GetLength(0);
            m_NCols = newMatrix.GetLength(1);
        }

        /// <summary>
        /// Passes the source's ValueArray straight to the array constructor, so both instances
        /// share one double[,] and a write through either indexer changes the other.
        /// </summary>
        public Matrix(Matrix matrix) : this(matrix.ValueArray)
        {
        }

        #endregion Constructors

        #region Public Methods

        public static Matrix MakeZeroMatrix(int nRows, int nCols)
        {
            double[,] newMatrix = new double[nRows, nCols];
            for (int i = 0; i < nRows; i++)
            {
                for (int j = 0; j < nCols; j++)
                {
                    newMatrix[i, j] = 0.0d;
                }
            }

            // The array constructor adopts newMatrix, so the returned instance holds an array that
            // no other caller references.
            return new Matrix(newMatrix);
        }

        public static Matrix MakeIdentityMatrix(int dimensions)
        {
            // Starts from a fresh square zero matrix and sets only the diagonal, so dimensions 3
            // gives rows (1,0,0), (0,1,0), (0,0,1); dimensions 0 gives an empty matrix.
            Matrix retVal = Matrix.MakeZeroMatrix(dimensions, dimensions);
            for (int i = 0; i < dimensions; i++)
            {
                retVal[i, i] = 1.0d;
            }
            return retVal;
        }

        /// <summary>
        /// Tranpose this matrix.
        /// </summary>
        public void Transpose()
        {
            try
            {
                // The target is allocated with swapped extents, so a 2x3 matrix becomes 3x2 and
                // element (0, 2) moves to (2, 0).
                double[,] tempArray = new double[m_NCols, m_NRows];
                int tempRows = m_NCols;
                int tempCols = m_NRows;

                for (int i = 0; i < m_NRows; i++)
                {
                    for (int j = 0; j < m_NCols; j++)
                    {
                        tempArray[j, i] = m_Matrix[i, j];
                    }
                }
                // The array and both counts are replaced only after the copy finishes, so an
                // exception inside the loop leaves the instance unchanged.
                m_Matrix = tempArray;
                m_NRows = tempRows;
                m_NCols = tempCols;
            }
            catch (Exception ex)
            {
                throw new MatrixMathsException(Resource.CouldNotTransposeMatrix, Resource.CouldNotTransposeMatrixDebug, ex);
            }
        }

        public void Orthogonalise(OrthogonaliseWithRespectTo orthWithRespectTo)
        {
            try
            {
                // Each dimension is checked on its own, so a 3x4 matrix passes this guard; the
                // parameterless Orthogonalise then rejects it, and the catch below wraps that
                // exception again.
                if ((m_NCols != 3 && m_NCols != 4) || (m_NRows != 3 && m_NRows != 4))
                {
                    // This exception is itself caught by the catch below and rethrown with the
                    // generic orthogonalisation debug text, carrying this one as inner exception.
                    throw new MatrixMathsException(Resource.CouldNotOrthogonaliseMatrix, Resource.WrongMatrixArityDebug);
                }

                if (orthWithRespectTo == OrthogonaliseWithRespectTo.X)
                {
                    Orthogonalise();
                }
                else if (orthWithRespectTo == OrthogonaliseWithRespectTo.Y)
                {
                    // ortho is the same instance as this, not a copy, so the row swaps and the
                    // orthogonalisation below all act on this matrix directly.
                    Matrix ortho = this;
                    // Shift the Y to X to take advantage of orthogonalisation with
                    // respect to X.
                    double temp1 = ortho[0, 0];
                    // Rotates the first three rows upward: afterwards row 0 holds the old Y row,
                    // row 1 the old Z row and row 2 the old X row. Only columns 0 to 2 move, which
                    // is all the 3x3 orthogonalisation reads from a 4x4 matrix.
                    double temp2 = ortho[0, 1];
                    double temp3 = ortho[0, 2];
                    ortho[0, 0] = ortho[1, 0];
                    ortho[0, 1] = ortho[1, 1];
                    ortho[0, 2] = ortho[1, 2];
                    ortho[1, 0] = ortho[2, 0];
                    ortho[1, 1] = ortho[2, 1];
                    ortho[1, 2] = ortho[2, 2];
                    ortho[2, 0] = temp1;
                    ortho[2, 1] = temp2;
                    ortho[2, 2] = temp3;

                    // The old Y row now sits in row 0, so Gram-Schmidt keeps its direction and
                    // only normalises it, adjusting the other two rows around it.
                    ortho.Orthogonalise();

                    // Reverse the process to put the X bit back where it started
                    temp1 = ortho[2, 0];
                    // Rotates the rows back down: row 0 goes to row 1, row 1 to row 2 and row 2 to
                    // row 0, restoring the X, Y, Z order.
                    temp2 = ortho[2, 1];
                    temp3 = ortho[2, 2];
                    ortho[2, 0] = ortho[1, 0];
                    ortho[2, 1] = ortho[1, 1];
                    ortho[2, 2] = ortho[1, 2];
                    ortho[1, 0] = ortho[0, 0];
                    ortho[1, 1] = ortho[0, 1];
                    ortho[1, 2] = ortho[0, 2];
                    ortho[0, 0] = temp1;
                    ortho[0, 1] = temp2;
                    ortho[0, 2] = temp3;
                }
                else if (orthWithRespectTo == OrthogonaliseWithRespectTo.Z)
                {
                    Matrix ortho = this;
                    // Shift the Z to X to take advantage of orthogonalisation with
                    // respect to X.
                    double temp1 = ortho[2, 0];
                    // Rotates the first three rows downward, so row 0 holds the old Z row, row 1
                    // the old X row and row 2 the old Y row.
                    double temp2 = ortho[2, 1];
                    double temp3 = ortho[2, 2];
                    ortho[2, 0] = ortho[1, 0];
                    ortho[2, 1] = ortho[1, 1];
                    ortho[2, 2] = ortho[1, 2];
                    ortho[1, 0] = ortho[0, 0];
                    ortho[1, 1] = ortho[0, 1];
                    ortho[1, 2] = ortho[0, 2];
                    ortho[0, 0] = temp1;
                    ortho[0, 1] = temp2;
                    ortho[0, 2] = temp3;

                    // Z now leads, so its direction is the one that is kept.
                    ortho.Orthogonalise();

                    // Reverse the process to put the X bit back where it started
                    temp1 = ortho[0, 0];
                    // Inverse rotation: row 1 goes to row 0, row 2 to row 1 and row 0 to row 2,
                    // back to the X, Y, Z order.
                    temp2 = ortho[0, 1];
                    temp3 = ortho[0, 2];
                    ortho[0, 0] = ortho[1, 0];
                    ortho[0, 1] = ortho[1, 1];
                    ortho[0, 2] = ortho[1, 2];
                    ortho[1, 0] = ortho[2, 0];
                    ortho[1, 1] = ortho[2, 1];
                    ortho[1, 2] = ortho[2, 2];
                    ortho[2, 0] = temp1;
                    ortho[2, 1] = temp2;
                    ortho[2, 2] = temp3;
                }
            }
            catch (Exception ex)
            {
                throw new MatrixMathsException(Resource.CouldNotOrthogonaliseMatrix, Resource.CouldNotOrthogonaliseMatrixDebug, ex);
            }
        }

        public void Orthogonalise()
        {
            try
            {
                // Ensure this matrix is a 3x3.
                if (m_NCols == 4 && m_NRows == 4)
                {
                    // Copies the top-left 3x3 block into a new array, orthogonalises it as a
                    // separate matrix and copies the nine results back; the fourth row and column
                    // stay as they were.
                    double[,] oldMatrix = m_Matrix;
                    double[,] newMatrix = { { oldMatrix[0, 0], oldMatrix[0, 1], oldMatrix[0, 2] }, { oldMatrix[1, 0], oldMatrix[1, 1], oldMatrix[1, 2] }, { oldMatrix[2, 0], oldMatrix[2, 1], oldMatrix[2, 2] } };
                    Matrix newMatrixClass = new Matrix(newMatrix);
                    newMatrixClass.Orthogonalise();
                    this[0, 0] = newMatrixClass[0, 0];
                    this[0, 1] = newMatrixClass[0, 1];
                    this[0, 2] = newMatrixClass[0, 2];
                    this[1, 0] = newMatrixClass[1, 0];
                    this[1, 1] = newMatrixClass[1, 1];
                    this[1, 2] = newMatrixClass[1, 2];
                    this[2, 0] = newMatrixClass[2, 0];
                    this[2, 1] = newMatrixClass[2, 1];
                    this[2, 2] = newMatrixClass[2, 2];
                }
                else if (m_NCols == 3 && m_NRows == 3)
                {
                    // Use the Gram-Schmidt orthogonalisation technique on the matrix rows do do the job.
                    Vector x = new Vector(new double[] { this[0, 0], this[0, 1], this[0, 2] });
                    Vector y = new Vector(new double[] { this[1, 0], this[1, 1], this[1, 2] });
                    Vector z = new Vector(new double[] { this[2, 0], this[2, 1], this[2, 2] });

                    // Gram-Schmidt order matters: x keeps its direction, y loses its part along
                    // the normalised x, and z loses its parts along x and the already normalised
                    // y. For rows (1,0,0), (1,1,0), (0,0,2) this yields (1,0,0), (0,1,0), (0,0,1).
                    x = x.Normalise();

                    Vector yProj = x.Project(y);
                    y = y.Subtract(yProj);
                    y = y.Normalise();

                    // Both projections are taken from the original z; because x and y are already
                    // orthonormal here, subtracting them one after the other removes each
                    // component once.
                    Vector zProj1 = x.Project(z);
                    Vector zProj2 = y.Project(z);

                    z = z.Subtract(zProj1);
                    z = z.Subtract(zProj2);

                    z = z.Normalise();

                    // Nothing is written back to the matrix unless all three rows pass this check
                    // and the column check below.
                    if (!x.IsUnit || !y.IsUnit || !z.IsUnit)
                        throw new MatrixMathsException(Resource.CouldNotOrthogonaliseMatrix, Resource.MatrixRowsAreNotNormalisedDebug);

                    // The columns of a matrix with orthonormal rows are also unit length, so this
                    // second test checks the result from the other direction before anything is
                    // written.
                    Vector newCol0 = new Vector(new double[] {x[0], y[0], z[0]});
                    Vector newCol1 = new Vector(new double[] {x[1], y[1], z[1]});
                    Vector newCol2 = new Vector(new double[] {x[2], y[2], z[2]});

                    if (!newCol0.IsUnit || !newCol1.IsUnit || !newCol2.IsUnit)
                        throw new MatrixMathsException(Resource.CouldNotOrthogonaliseMatrix, Resource.MatrixColsAreNotNormalisedDebug);

                    // The matrix changes only here, after both checks pass; a failed check leaves
                    // it untouched.
                    this[0, 0] = x[0];
                    this[0, 1] = x[1];
                    this[0, 2] = x[2];
                    this[1, 0] = y[0];
                    this[1, 1] = y[1];
                    this[1, 2] = y[2];
                    this[2, 0] = z[0];
                    this[2, 1] = z[1];
                    this[2, 2] = z[2];
                }
                else
                {
                    // Any shape other than 3x3 or 4x4 ends here, and the catch below wraps this
                    // exception again.
                    throw new MatrixMathsException(Resource.CouldNotOrthogonaliseMatrix, Resource.WrongMatrixArityDebug);
                }
            }
            catch (Exception ex)
            {
                throw new MatrixMathsException(Resource.CouldNotOrthogonaliseMatrix, Resource.CouldNotOrthogonaliseMatrixDebug, ex);
            }
        }

        /// <summary>
        /// Standard Equals method.
        /// </summary>
        public override bool Equals(object other)
        {
            // GetType equality means a subclass instance never equals a Matrix, even with
            // identical values.
            return (other != null && other.GetType() == this.GetType() && Matrix.Equals(this, (Matrix)other));
        }

        /// <summary>
        /// Standard Equals method.
        /// </summary>
        public static bool Equals(Matrix a, Matrix b)
        {
            // Casting to object makes these null checks compare references instead of using the
            // overloaded ==, which calls back into this method.
            if (((object)a) == null && ((object)b) == null) // Both are null so equal.
                return true;

            if (((object)a) != null && ((object)b) != null) // Both are not null so check further.
            {
                double[,] aMatVal = a.m_Matrix;
                double[,] bMatVal = b.m_Matrix;

                // Matrices of different shape are unequal whatever their contents, for example a
                // 2x2 and a 4x1 holding the same four values.
                if (a.NRows == b.NRows && a.NCols == b.NCols)
                {
                    bool retVal = true;
                    for (int i = 0; i < a.NRows; i++)
                    {
                        for (int j = 0; j < a.NCols; j++)
                        {
                            // Exact double comparison with no tolerance: values that differ in the
                            // last bit are unequal, and a NaN entry makes a matrix unequal even to
                            // itself.
                            if (aMatVal[i, j] != bMatVal[i, j])
                            {
                                retVal = false;
                                // break leaves only the inner loop; the outer loop carries on, but
                                // retVal can no longer become true.
                                break;
                            }
                        }
                    }
                    return retVal;
                }
                else
                    return false;
            }
            // Reached when exactly one side is null.
            return false;
        }

        /// <summary>
        /// The hash comes from ToString, which uses the invariant culture's number format.
        /// </summary>
        public override int GetHashCode()
        {
            string thisObjAsString = this.ToString();
            return thisObjAsString.GetHashCode();
        }

        public override string ToString()
        {
            // Values are written with the invariant culture so that Parse can read the output back.
            string retVal = "(";
            // Values are written row by row with no row markers, so the shape is lost: a 2x2
            // matrix [[1,2],[3,4]] prints as (1, 2, 3, 4).
            for (int i = 0; i < m_NRows; i++)
            {
                for (int j = 0; j < m_NCols; j++)
                {
                    retVal += m_Matrix[i, j].ToString(CultureInfo.InvariantCulture);
                    // A separator follows every element except the last, which sits at row m_NRows
                    // - 1 and column m_NCols - 1.
                    if (i < (m_NRows - 1) || j < (m_NCols - 1))
                        retVal += ", ";
                }
            }
            retVal += ")";
            return retVal;
        }

        public static Matrix Parse(string matrixString)
        {
            try
            {
                // For example, " (1, 2, 3, 4, 5, 6, 7, 8, 9)" is trimmed, stripped of its outer
                // parentheses, split into nine tokens and built as a 3x3 matrix.
                matrixString = matrixString.Trim();
                // The leading parenthesis is removed only when it is the first character after
                // trimming.
                if (matrixString.IndexOf("(", 0) == 0)
                    matrixString = matrixString.Substring(1, matrixString.Length - 1);
                // The closing parenthesis is removed only when its first occurrence is the last
                // character, so input with more than one ')' keeps it, and that token then fails
                // number parsing.
                if (matrixString.IndexOf(")", 0) == (matrixString.Length - 1))
                    matrixString = matrixString.Substring(0, matrixString.Length - 1);

                // Treat all the separators the same way.
                matrixString = matrixString.Replace(',', ';');
                matrixString = matrixString.Replace(' ', ';');
                // Spaces, commas and the newline sequence all become ';'; runs such as ";;" from
                // ", " leave empty tokens, which the split drops.
                matrixString = matrixString.Replace(Environment.NewLine, ";");
                matrixString = matrixString.Replace('\t', ';');

                string[] numbers = matrixString.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                // Only 9 or 16 values are accepted, so only 3x3 and 4x4 matrices survive a round
                // trip through ToString and Parse; the output of Zero2D cannot be read back.
                if (numbers.Length == 9 || numbers.Length == 16)
                {
                    double[] numberArray = new double[numbers.Length];
                    for (int i = 0; i < numbers.Length; i++)
                    {
                        // The invariant culture matches ToString, so the decimal separator is '.'
                        // and ',' only ever separates values.
                        numberArray[i] = double.Parse(numbers[i].Trim(), CultureInfo.InvariantCulture);
                    }

                    if (numberArray.Length == 9)
                        return new Matrix(3, 3, numberArray);
                    else if (numberArray.Length == 16)
                        return new Matrix(4, 4, numberArray);
                    else
                        throw new MatrixMathsException("", Resource.WrongMatrixArityDebug);
                }
                else
                {
                    // This exception, and any number format error, is wrapped by the catch below
                    // with the parse-failure messages.
                    throw new MatrixMathsException("", Resource.WrongMatrixArityDebug);
                }
            }
            catch (Exception ex)
            {
                throw new MatrixMathsException(Resource.CouldNotParseMatrix, Resource.CouldNotParseMatrixDebug, ex);
            }
        }
        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Returns a 2D identity matrix.
        /// </summary>
        public static Matrix Identity2D
        {
            get
            {
                // Each access builds a new matrix, so callers may modify the result without
                // affecting later reads; the same holds for the other identity and zero
                // properties.
                return MakeIdentityMatrix(2);
            }
        }

        /// <summary>
        /// Returns a 3D identity matrix.
        /// </summary>
        public static Matrix Identity3D
        {
            get
            {
                return MakeIdentityMatrix(3);
            }
        }

        /// <summary>
        /// Returns a 4D identity matrix.
        /// </summary>
        public static Matrix Identity4D
        {
            get
            {
                return MakeIdentityMatrix(4);
            }
        }

        /// <summary>
        /// Returns a 2D zero matrix.
        /// </summary>
        public static Matrix Zero2D
        {
            get
            {
                return MakeZeroMatrix(2,2);
            }
        }

        /// <summary>
        /// Returns a 3D zero matrix.
        /// </summary>
        public static Matrix Zero3D
        {
            get
            {
                return MakeZeroMatrix(3,3);
            }
        }

        /// <summary>
        /// Returns a 4D zero matrix.
        /// </summary>
        public static Matrix Zero4D
        {
            get
            {
                return MakeZeroMatrix(4,4);
            }
        }

        public double[,] ValueArray
        {
            get
            {
                // Returns the backing array itself, not a copy; writes to it change this matrix.
                return m_Matrix;
            }
            set
            {
                // Only the array is replaced; m_NRows and m_NCols keep their previous values, so
                // the new array must have the current shape for the loops bounded by those counts
                // to match it.
                this.m_Matrix = value;
            }
        }

        public double[] FlatValueArray
        {
            get
            {
                // Row-major flattening, the inverse of the (nRows, nCols, double[]) constructor:
                // for a 3x3 matrix, element (2, 1) lands at index 7. A new array is built on each
                // access.
                double[] retVal = new double[m_NRows * m_NCols];

                for (int i = 0; i < m_NRows; i++)
                {
                    for (int j = 0; j < m_NCols; j++)
                    {
                        retVal[i * m_NCols + j] = m_Matrix[i, j];
                    }
                }

                return retVal;
            }
        }

        public int NRows
        {
            get
            {
                return m_NRows;
            }
        }

        public int NCols
        {
            get
            {
                return m_NCols;
            }
        }

        public Vector[] Rows
        {
            get
            {
                // Each row is copied into a newly allocated array before it is wrapped in a
                // Vector, one Vector per row.
                Vector[] retVal = new Vector[m_NRows];
                for (int i = 0; i < m_NRows; i++)
                {
                    double[] row = new double[m_NCols];
                    for (int j = 0; j < m_NCols; j++)
                    {
                        row[j] = m_Matrix[i, j];
                    }

                    retVal[i] = new Vector(row);
                }
                return retVal;
            }
        }

        public Vector[] Columns
        {
            get
            {
                Vector[] retVal = new Vector[m_NCols];
                for (int i = 0; i < m_NCols; i++)
                {
                    double[] col = new double[m_NRows];
                    for (int j = 0; j < m_NRows; j++)
                    {
                        // Column i collects element i of every row, so for a 3x3 matrix column 1
                        // is (m[0,1], m[1,1], m[2,1]).
                        col[j] = m_Matrix[j, i];
                    }

                    retVal[i] = new Vector(col);
                }
                return retVal;
            }
        }

        /// <summary>
        /// The standard equals == operator.
        /// </summary>
        /// <param name="a">The first Matrix.</param>
        /// <param name="b">The second Matrix.</param>
        /// <returns>True if equal.</returns>
        public static bool operator ==(Matrix a, Matrix b)
        {
            // The static Equals handles null on either side, so this operator can compare against
            // null.
            return Matrix.Equals(a, b);
        }

        /// <summary>
        /// The standard not equals != operator.
        /// </summary>
        /// <param name="a">The first Matrix.</param>
        /// <param name="b">The second Matrix.</param>
        /// <returns>True if not equal.</returns>
        public static bool operator !=(Matrix a, Matrix b)
        {
            return (!Matrix.Equals(a, b));
        }

        public double this[int row, int col]
        {
            get
            {
                // There is no bounds check beyond the array's own; out-of-range indices throw
                // IndexOutOfRangeException.
                return m_Matrix[row, col];
            }
            set
            {
                m_Matrix[row, col] = value;
            }
        }
        #endregion Public Properties

        #region Public Unit Tests

        [UnitTest]
        public static UnitTestResult Test()
        {
            Matrix m01 = new Matrix(new double[,] {{1.0d, 2.0d,  3.0d,  4.0d},
                                                   {5.0d, 6.0d,  7.0d,  8.0d },
                                                   {9.0d, 10.0d, 11.0d, 12.0d },
                                                   {13.0d, 14.0d, 15.0d, 16.0d}});
            Matrix m02 = new Matrix(4, 4);
            Matrix m03 = new Matrix(3,3,new double[] {1, 2, 3, 4, 5, 6, 7, 8, 9});
            // m04 shares m03's array, because the copy constructor passes the array through.
            Matrix m04 = new Matrix(m03);

            // Test breakage for incorrect array size.
            try
            {
                // Five values for a 3x3 matrix make the flat constructor read past the end at
                // index 5, which is row 1, column 2.
                Matrix m05 = new Matrix(3, 3, new double[] { 1, 2, 3, 4, 5 });
                Assert.Fail("Matrix creation succeeded");
            }
            catch
            {
                // Do nothing, this is expected.
            }

            Matrix mIdentity = Matrix.Identity3D;

            Assert.IsEqual<Matrix>(mIdentity, new Matrix(3, 3, new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 }));

            // Transposes m01 in place, turning its rows 1-4, 5-8, 9-12 and 13-16 into columns, as
            // the assertion below checks.
            m01.Transpose();

            // Test matrix transpose.
            Assert.IsEqual<Matrix>(m01, new Matrix(new double[,] {{1.0d,  5.0d,  9.0d, 13.0d},
                                                                  {2.0d,  6.0d, 10.0d, 14.0d},
                                                                  {3.0d,  7.0d, 11.0d, 15.0d},
                                                                  {4.0d,  8.0d, 12.0d, 16.0d}}));

            //Non Orthogonal Matrix
            int num = 3; // nRows
            int num1 = 3; // nCols
            double sqrt_2_on_2 = Math.Sqrt(2.0)/2.0;
            double[] array1 = new double[] {0, -0.5, 0.5, 0, -0.5, 0.5, 0, 0, 0 };
            array1[0] = -sqrt_2_on_2;
            array1[3] = -array1[0];
            array1[7] = array1[3];
            array1[8] = array1[3];
            // After the assignments above, the rows are (-√2/2, -0.5, 0.5), (√2/2, -0.5, 0.5) and
            // (0, √2/2, √2/2).
            Matrix m09 = new Matrix(num, num1, array1);

            //Orthogonalise the matrix
            m09.Orthogonalise();
            // The Y and Z variants run on the result just orthogonalised, which exercises the row
            // rotations; the test checks only that no exception is thrown.
            m09.Orthogonalise(OrthogonaliseWithRespectTo.Y);
            m09.Orthogonalise(OrthogonaliseWithRespectTo.Z);

            // If we made it to here, then all the Orthogonalise methods passed.

            return new UnitTestResult("CommonLibraries.Utility.Visualisation.Matrix", "Test", true, "Test Passes!");

        }

        #endregion Public Unit Test
    }
}

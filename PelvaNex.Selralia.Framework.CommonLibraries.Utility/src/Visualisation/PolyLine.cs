/*
 * Holds an ordered chain of vertices as one visualisation line, with colour, entity IDs, a
 * PolyLineType, a tolerance and an edge flag on top of VisualisationItem. The vertices live in one
 * private list. The constructors, the Vertices setter, AddLineSegment and the indexer write to it,
 * and equality, hashing and GetLineSegments read from it. Two lines count as equal when their
 * vertex sequences match position by position, whatever their colour, tolerance or IDs. A separate
 * set of tolerance cylinder vertex groups can be attached and later discarded, and a flag records
 * whether it was supplied.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
    public class PolyLine : VisualisationItem
    {
        /// <summary>
        /// Set only through the constructors or IsEdgeLine; the four-argument constructor always
        /// leaves it false.
        /// </summary>
        private Boolean m_IsEdgeLine = false;

        /// <summary>
        /// Becomes true when ToleranceCylinderVertices is assigned and false again after
        /// DiscardToleranceCylinderVertices.
        /// </summary>
        private Boolean m_ToleranceCylinderVerticesSet = false;

        /// <summary>
        /// Stays 0 unless the occurrence-number constructor sets it; GetPathMapIndex reads it.
        /// </summary>
        private int m_PathMapIndex;

        private List<Vertex> m_LineVertices = new List<Vertex>();
        private PolyLineType m_LineType = PolyLineType.Visible;
        /// <summary>
        /// Default tolerance; the four-argument constructor and every segment from GetLineSegments
        /// end up with this same value.
        /// </summary>
        private Double m_Tolerance = 0.000000005;

        /// <summary>
        /// Each inner list is one group of points; the setter appends copies of the inner lists
        /// here.
        /// </summary>
        private List<List<Vector>> m_ToleranceCylinderVertices = new List<List<Vector>>();


        private System.Drawing.Color m_InheritedColour = System.Drawing.Color.Empty;

        public PolyLine()
        { }

        public PolyLine(Int32[] entityID, Vertex[] lineVertices, System.Drawing.Color colour, PolyLineType lineType)
        {
            this.ItemEntityIDs = entityID;
            // The setter copies the array's elements into the private list, so later changes to
            // the caller's array don't reach this line.
            this.Vertices = lineVertices;
            this.ItemColour = colour;
            this.LineType = lineType;
            this.Tolerance = 0.000000005;
            this.m_IsEdgeLine = false;
        }

        public PolyLine(Int32[] entityID, Vertex[] lineVertices, System.Drawing.Color colour, PolyLineType lineType, Double lineTolerance, Boolean isEdgeLine)
        {
            this.ItemEntityIDs = entityID;
            this.Vertices = lineVertices;
            this.ItemColour = colour;
            this.LineType = lineType;
            this.Tolerance = lineTolerance;
            this.IsEdgeLine = isEdgeLine;
        }

        /// <summary>
        /// Same as the previous constructor, but also stores occurenceNumber as the path map index.
        /// </summary>
        public PolyLine(Int32 occurenceNumber, Int32[] entityID, Vertex[] lineVertices, System.Drawing.Color colour, PolyLineType lineType, Double lineTolerance, Boolean isEdgeLine)
        {
            this.ItemEntityIDs = entityID;
            this.Vertices = lineVertices;
            this.ItemColour = colour;
            this.LineType = lineType;
            this.Tolerance = lineTolerance;
            this.IsEdgeLine = isEdgeLine;

            this.m_PathMapIndex = occurenceNumber;

        }

        /// <summary>
        /// The getter returns a fresh array on each call; setting null leaves the line with no
        /// vertices.
        /// </summary>
        public Vertex[] Vertices
        {
            set
            {
                this.m_LineVertices.Clear();
                if (value != null)
                {
                    for (Int32 ii = 0; ii < value.Length; ii++)
                    {
                        this.m_LineVertices.Add(value[ii]);
                    }
                }
            }
            get
            {
                return this.m_LineVertices.ToArray();
            }
        }

        /// <summary>
        /// Appends one vertex at the end, so a line of n vertices grows to n+1 and gains one
        /// segment.
        /// </summary>
        public void AddLineSegment(Vertex vertex)
        {
            this.m_LineVertices.Add(vertex);
        }

        public PolyLineType LineType
        {
            set
            {
                this.m_LineType = value;
            }
            get
            {
                return this.m_LineType;
            }
        }

        public Double Tolerance
        {
            set
            {
                this.m_Tolerance = value;
            }
            get
            {
                return this.m_Tolerance;
            }
        }

        public Boolean IsEdgeLine
        {
            set
            {
                this.m_IsEdgeLine = value;
            }
            get
            {
                return this.m_IsEdgeLine;
            }
        }

        /// <summary>
        /// Splits the line into two-vertex lines, one per consecutive pair: vertices v0..v3 give
        /// segments (v0,v1), (v1,v2), (v2,v3). Each segment takes this line's entity IDs, colour
        /// and line type but goes through the four-argument constructor, so it has the default
        /// tolerance, is not an edge line and has path map index 0. A single vertex yields an empty
        /// array; with no vertices the length is -1 and the allocation throws an OverflowException.
        /// </summary>
        public PolyLine[] GetLineSegments()
        {
            PolyLine[] returnArray = new PolyLine[this.m_LineVertices.Count - 1];
            for (Int32 ii = 0; ii < this.m_LineVertices.Count - 1; ii++)
            {
                returnArray[ii] = new PolyLine(this.ItemEntityIDs, new Vertex[2] { this.m_LineVertices[ii], this.m_LineVertices[ii + 1] }, this.ItemColour, this.m_LineType);
            }

            return returnArray;
        }

        public System.Drawing.Color InheritedColour
        {
            set
            {
                this.m_InheritedColour = value;
            }
            get
            {
                return this.m_InheritedColour;
            }
        }

        /// <summary>
        /// Needs at least one entity ID; an empty array throws IndexOutOfRangeException.
        /// </summary>
        public Int32 GetFirstEntityID()
        {
            return this.ItemEntityIDs[0];
        }

        public Int32 GetPathMapIndex()
        {
            return this.m_PathMapIndex;
        }

        /// <summary>
        /// Requires the exact same runtime type, so an instance of a subclass never equals a plain
        /// PolyLine here.
        /// </summary>
        public override bool Equals(Object other)
        {
            if (other != null && other.GetType() == this.GetType())
            {
                return PolyLine.Equals(this, (PolyLine)other);
            }

            return false;
        }

        /// <summary>
        /// Two nulls are equal, and one null against a line is not. Otherwise the lengths must
        /// match and every vertex must compare equal at the same index, so the same points in
        /// reverse order do not match. Only vertices are compared.
        /// </summary>
        public static Boolean Equals(PolyLine a, PolyLine b)
        {
            if ((Object)a == null && (Object)b == null)
            {
                return true;
            }

            if ((Object)a != null && (Object)b != null)
            {
                Vertex[] thisverts = a.Vertices;
                Vertex[] thatverts = b.Vertices;

                if (thisverts.Length == thatverts.Length)
                {
                    Boolean isequal = true;
                    for (Int32 ii = 0; ii < thisverts.Length; ii++)
                    {
                        if (thisverts[ii] != thatverts[ii])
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
        /// Joins each vertex hash followed by ", " into one string and hashes that, so the result
        /// depends on vertex order just as equality does.
        /// </summary>
        public override int GetHashCode()
        {
            StringBuilder hashString = new StringBuilder();

            for (Int32 ii = 0; ii < this.m_LineVertices.Count; ii++)
            {
                hashString.Append(m_LineVertices[ii].GetHashCode() + ", ");
            }

            return hashString.ToString().GetHashCode();
        }

        public static Boolean operator ==(PolyLine a, PolyLine b)
        {
            return PolyLine.Equals(a, b);
        }

        public static Boolean operator !=(PolyLine a, PolyLine b)
        {
            return !PolyLine.Equals(a, b);
        }

        public Vertex this[Int32 index]
        {
            get
            {
                return this.m_LineVertices[index];
            }
            set
            {
                this.m_LineVertices[index] = value;
            }
        }

        /// <summary>
        /// Lists the entity IDs, each followed by ", ": IDs {4, 7} give "4, 7, ". Colour and
        /// vertices are not included.
        /// </summary>
        public override String ToString()
        {
            String ret = "";

            for (Int32 ii = 0; ii < this.ItemEntityIDs.Length; ii++)
            {
                ret += this.ItemEntityIDs[ii].ToString() + ", ";
            }

            return ret;
        }

        /// <summary>
        /// The getter hands out the live list, not a copy. The setter never clears existing groups,
        /// so assigning twice keeps both sets, and a null value throws on value.Count.
        /// </summary>
        public List<List<Vector>> ToleranceCylinderVertices
        {
            get
            {
                return this.m_ToleranceCylinderVertices;
            }
            set
            {
                this.m_ToleranceCylinderVerticesSet = true;
                for (Int32 ii = 0; ii < value.Count; ii++)
                {
                    List<Vector> holder = new List<Vector>();
                    for (Int32 jj = 0; jj < value[ii].Count; jj++)
                    {
                        holder.Add(value[ii][jj]);
                    }
                    this.m_ToleranceCylinderVertices.Add(holder);
                }
            }
        }

        public Boolean ToleranceCylinderVerticesSet()
        {
            return this.m_ToleranceCylinderVerticesSet;
        }

        /// <summary>
        /// After this the getter returns null rather than an empty list.
        /// </summary>
        public void DiscardToleranceCylinderVertices()
        {
            this.m_ToleranceCylinderVertices.Clear();
            this.m_ToleranceCylinderVertices = null;
            this.m_ToleranceCylinderVerticesSet = false;
        }
    }
}

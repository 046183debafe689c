using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using System.Drawing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
    /// <summary>
    /// The Facet Class is used to store Facet information, used for rendering facets to the graphics window.
    /// </summary>
    public class Facet : VisualisationItem
    {
        #region Private Fields

        /// <summary>
        /// These settings are static and shared by every facet. Changing them affects all facets
        /// created afterwards.
        /// </summary>
        private static bool m_EnableOverlayWireFacets = false;
        private static bool m_EnableHarlequinFacets = false; //colour code polyline fins or not
        private static string m_HarlequinColourSet = "light"; //possible values "light", "dreamcoat", "rainbow" specify the type of colour coding sequence to use with harlequin facetes
        private static Color[] m_DreamCoatSequence = new Color[]{
        Color.Red,
        Color.Yellow,
			Color.Green,
			Color.Brown,
			Color.IndianRed,
			Color.Black,
			Color.DarkOrange,
			Color.PeachPuff,
			Color.RosyBrown,
			Color.Olive,
			Color.Violet,
			Color.Beige,
			Color.Lavender,
			Color.Gold,
			Color.Chocolate,
			Color.Maroon,
			Color.Ivory,
			Color.Crimson,
			Color.Silver,
			Color.LightCoral,
			Color.Azure,
			Color.LemonChiffon,
			Color.SaddleBrown,
			Color.Gray,
			Color.Purple,
			Color.White,
			Color.Pink,
			Color.Orange,
			Color.Blue
			};
    private static Color[] m_RainbowSequence = new Color[]{Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Blue, Color.Indigo, Color.Violet
      };
    /// <summary>
    /// One index is shared by the dreamcoat and rainbow sequences. Switching set therefore
    /// continues from the current position rather than starting again, unless HarlequinColour(true)
    /// is called.
    /// </summary>
    private static int m_ColourSequenceIndex = 0;//to enumerate the index into either the m_DreamCoatSequence or the m_RainbowSequence
    private static double m_ColourCodeR = 0.2,
        m_ColourCodeG = 0.4,
        m_ColourCodeB = 0.8;//starting RGB colour code "probably" valid for Harlequin mode

        /// <summary>
        /// Corners are stored in the order they were given. IsClockwise records which winding that
        /// order represents, and the getters reorder on request.
        /// </summary>
        private List<Vertex> m_FacetVertices = new List<Vertex>();
        private bool m_IsSheetFacet;
        private bool m_IsClockwise = true;

        #endregion

        #region  Overloaded Facet option constructors 

        /// <overloads> Overloaded constructors for the Facet class.</overloads>
        /// <summary> Default Constructor - Defaults all parameters</summary>
        public Facet() { }

        /// <summary>Initialises a new instance of the Facet class.</summary>
        /// <param name="entityID">ID of the Entity the Facet relates to.</param>
        /// <param name="vertices">Vertices of the Facet.</param>
        /// <param name="colour">Colour of the Facet.</param>
        /// <param name="isClockwise">Whether the Facet is Clockwise.</param>
        /// <param name="isSheet">Whether the Facet forms part of a face having a Sheet Parent Body  - This is required so that the graphics window can 
        /// take advantage of IS_SINGLE_SIDED flag information and draw appropriate lighting</param>
        public Facet(int[] entityID, Vertex[] vertices, Color colour, bool isClockwise, bool isSheet)
        {
            // ItemEntityIDs, Vertices and IsClockwise are set through their properties, so the
            // copying done in those setters applies here too.
            ItemEntityIDs = entityID;
            Vertices = vertices;
            ItemColour = colour;
            this.IsClockwise = isClockwise;
            IsSheetFacet = isSheet;
            // When harlequin mode is on, the colour passed in is replaced by the next colour in
            // the shared sequence. Each new facet advances the sequence.
            if (m_EnableHarlequinFacets) ItemColour = Facet.HarlequinColour(false);
        }
        #endregion

        #region Public Methods

        /// <summary>Returns the Facet Vertices in Clockwise Order.</summary>
        /// <returns>Vertex Array</returns>
        public Vertex[] GetClockwiseFacetVertices()
        {
            try
            {
                Vertex[] vertices = null;
                if (m_IsClockwise)
                {
                    vertices = m_FacetVertices.ToArray();
                }
                else
                {
                    // Reversing the winding keeps the first corner fixed and reverses the rest.
                    // For example, a,b,c,d becomes a,d,c,b. This keeps both orders starting at the
                    // same vertex.
                    vertices = new Vertex[m_FacetVertices.Count];
                    // An empty facet makes this indexing throw. The error comes back to the caller
                    // wrapped in a FacetException.
                    vertices[0] = m_FacetVertices[0];
                    for (int i = 1; i < m_FacetVertices.Count; i++)
                    {
                        vertices[i] = m_FacetVertices[m_FacetVertices.Count - i];
                    }
                }
                return vertices;
            }
            catch (Exception e)
            {
                throw new FacetException(Resource.CouldNotGetFacets, Resource.CouldNotGetFacetsDebug, e);
            }
        }

        /// <summary>Returns the Facet Vertices in Anti-Clockwise Order.</summary>
        /// <returns>Vertex Array</returns>
        public Vertex[] GetAntiClockwiseFacetVertices()
        {
            // Mirror of GetClockwiseFacetVertices. The stored order is returned as it is when the
            // facet is anticlockwise, and otherwise it is reversed with the first corner held in
            // place.
            try
            {
                Vertex[] vertices = null;
                if (!m_IsClockwise)
                {
                    vertices = m_FacetVertices.ToArray();
                }
                else
                {
                    vertices = new Vertex[m_FacetVertices.Count];
                    vertices[0] = m_FacetVertices[0];
                    for (int i = 1; i < m_FacetVertices.Count; i++)
                    {
                        vertices[i] = m_FacetVertices[m_FacetVertices.Count - i];
                    }
                }
                return vertices;
            }
            catch (Exception e)
            {
                throw new FacetException(Resource.CouldNotGetFacets, Resource.CouldNotGetFacetsDebug, e);
            }
        }

        /// <summary>Returns an array of Polylines comprising the Facets Sides.</summary>
        /// <returns>Array of Polyline.</returns>
        public PolyLine[] GetFacetSides()
        {
            try
            {
                // There is one side per corner, because the last side closes the loop back to
                // corner 0. For example, a,c,b gives a-c, c-b and b-a. A facet with no corners
                // gives an empty array.
                PolyLine[] sides = new PolyLine[m_FacetVertices.Count];
                for (int i = 0; i < m_FacetVertices.Count; i++)
                {
                    Vertex from = m_FacetVertices[i];
                    Vertex to = m_FacetVertices[0];
                    if (i < (m_FacetVertices.Count - 1))
                        to = m_FacetVertices[i + 1];
                    // Each side takes its entity IDs and colour from the facet at the time of the
                    // call.
                    sides[i] = new PolyLine(base.ItemEntityIDs, new Vertex[] { from, to }, ItemColour, PolyLineType.FacetEdge);
                }
                return sides;
            }
            catch (Exception e)
            {
                throw new FacetException(Resource.CouldNotGetFacetSides, Resource.CouldNotGetFacetSidesDebug, e);
            }
        }
        /// <summary>Determines whether another object is a Facet equal to this one</summary>
        /// <param name="other">the other Facet to compare to this one</param>
        /// <returns>True if the objects are exactly equal</returns>
        public override bool Equals(object other)
        {
            if (other != null && other.GetType() == this.GetType() && Facet.Equals(this, (Facet)other)) return true;
            return false;
        }
        /// <summary>Static method to [compare to] whether two Facet objects are equal</summary>
        /// <param name="a">Sole argument to method equals</param>
        /// <param name="b">The other Facet to compare to this one</param>
        /// <returns>True if the objects are exactly equal</returns>
        public static bool Equals(Facet a, Facet b)
        {
            // Two nulls are equal. The casts to object avoid calling the overloaded == operator
            // recursively.
            if ((object)a == null && (object)b == null) return true;
            if ((object)a != null && (object)b != null)
            {
                Vertex[] verticesA = a.Vertices;
                Vertex[] verticesB = b.Vertices;
                // Only the corner order and the winding flag are compared. Colour, entity IDs and
                // the sheet flag are ignored, and the same corners given in a rotated order count
                // as different.
                if (verticesA.Length == verticesB.Length &&
                        a.IsClockwise == b.IsClockwise)
                {
                    bool IsEqual = true;
                    for (int i = 0; i < verticesA.Length; i++)
                    {
                        if (verticesA[i] != verticesB[i])
                        {
                            IsEqual = false;
                            break;
                        }
                    }
                    return IsEqual;
                }
                return false;
            }
            return false;
        }

        /// <summary>Overrdides implicit call to base Object GetHashCode()</summary>
        /// <returns>The Hash code which should be unique to this object</returns>
        public override int GetHashCode()
        {
            // The hash is built from each vertex hash in stored order, which matches the
            // order-sensitive comparison in Equals.
            System.Text.StringBuilder tempString = new System.Text.StringBuilder();
            for (int i = 0; i < m_FacetVertices.Count; i++)
            {
                tempString.Append(m_FacetVertices[i].GetHashCode() + ", ");
            }
            return tempString.ToString().GetHashCode();
        }
        /// <summary>Overrides implicit call to base Object ToString()</summary>
        /// <returns>A string representing this object</returns>
        public override String ToString()
        {
            String tempString = "";
            for (int i = 0; i < base.ItemEntityIDs.Length; i++)
            {
                tempString += (base.ItemEntityIDs[i]).ToString() + ", ";
            }

            tempString += base.ItemColour.ToString() + ", ";
            if (m_IsClockwise) tempString += "Clockwise";
            else tempString += "Anti-Clockwise";
            return tempString;
        }

        /// <summary>Returns the next colour in the Harlequin Colour Sequence</summary>
        /// <param name="reset">Whether to restart the colour sequence first.</param>
        /// <returns>Colour.</returns>
        public static Color HarlequinColour(bool reset)
        {
            // Stays as the empty colour if the set name is none of the three known values. The
            // property setter only ever stores one of those three.
            Color result = new Color();
            //Reset Colour Order for new uniform entity ie new body!
            if (reset)
            {
                m_ColourSequenceIndex = 0;
                m_ColourCodeR = 0.2;
                m_ColourCodeG = 0.4;
                m_ColourCodeB = 0.8;
            }
            // In "light" mode red and green rise by 0.2 per call while blue falls by 0.2. Each
            // channel wraps when it leaves its range. The first call after a reset gives RGB (51,
            // 102, 204) and the second gives (102, 153, 153).
            if (m_HarlequinColourSet == "light")
            {
                //Check our code....
                if (m_ColourCodeR >= 1)
                {
                    m_ColourCodeR = 0.4;
                }
                if (m_ColourCodeG >= 1)
                {
                    m_ColourCodeG = 0.4;
                }
                if (m_ColourCodeB <= 0.2)
                {
                    m_ColourCodeB = 1;
                }

                result = Color.FromArgb((int)(m_ColourCodeR * 255.0), (int)(m_ColourCodeG * 255.0), (int)(m_ColourCodeB * 255.0));

                //Increment colour codes
                m_ColourCodeR += 0.2;
                m_ColourCodeG += 0.2;
                m_ColourCodeB -= 0.2;
            }
            else if (m_HarlequinColourSet == "dreamcoat")
            {
                // The index wraps to the start once it passes the end, so the 29 dreamcoat colours
                // repeat in a cycle.
                if (m_ColourSequenceIndex >= m_DreamCoatSequence.GetLength(0)) m_ColourSequenceIndex = 0;//Ignore overflow!
                result = m_DreamCoatSequence[m_ColourSequenceIndex];
                m_ColourSequenceIndex++;
            }
            else if (m_HarlequinColourSet == "rainbow")
            {
                // The 7 rainbow colours are cycled in the same way.
                if (m_ColourSequenceIndex >= m_RainbowSequence.GetLength(0)) m_ColourSequenceIndex = 0;//Ignore overflow!
                result = m_RainbowSequence[m_ColourSequenceIndex];
                m_ColourSequenceIndex++;
            }
            return result;
        }

        #endregion

        #region Public Properties

        /// <summary>Gets or Sets the array of Vertices that comprise the Facet.
        /// The order does NOT specify whether it's clockwise or anti-clockwise;
        /// it just specifies each vertex 
        /// </summary>
        /// <value>Value of Facet Vertices.</value>
        public Vertex[] Vertices
        {
            get
            {
                // The getter returns a copy, so editing the returned array does not change the
                // facet. Use the indexer to change a single corner.
                return m_FacetVertices.ToArray();
            }
            set
            {
                // Setting null leaves the facet with no corners instead of throwing an exception.
                m_FacetVertices.Clear();
                if (value != null)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        m_FacetVertices.Add(value[i]);
                    }
                }
            }
        }

        /// <summary>Gets the Facets Vertices as a Clockwise Vertex Array</summary>
        /// <value>A clockwise ordered Vertex Array of read-only vertices comprising the polygon</value>
        public Vertex[] ClockwiseVertices
        {
            get
            {
                return GetClockwiseFacetVertices();
            }
        }

        /// <summary>Gets the Facets Vertices as an Anti-Clockwise Vertex Array</summary>
        /// <value>An anti-clockwise ordered Vertex Array of read-only vertices comprising the polygon</value>
        public Vertex[] AntiClockwiseVertices
        {
            get
            {
                return GetAntiClockwiseFacetVertices();
            }
        }

        /// <summary>Gets the Number of Sides the Facet has.</summary>
        /// <value>An integer value that can be <b>0 or Greater</b></value>
        public int NumberOfSides
        {
            get { return m_FacetVertices.Count; }
        }

        /// <summary>Gets the Sides of the Facet as an array of Polylines.</summary>
        /// <value>A read only Array of Polylines.</value>
        public PolyLine[] Sides
        {
            get
            {
                return GetFacetSides();
            }
        }

        /// <summary>Gets or Sets whether Overlay Wire Facets Should be Displayed</summary>
        /// <remarks>This is a static property</remarks>
        /// <value>A Boolean value</value>
        public static bool EnableOverlayWireFacets
        {
            get { return m_EnableOverlayWireFacets; }
            set { m_EnableOverlayWireFacets = value; }
        }

        /// <summary> gets or Set whether the facet is Clockwise</summary>
        /// <value>true if the facet is clockwise, false otherwise</value>
        public bool IsClockwise
        {
            get
            {
                return m_IsClockwise;
            }
            set
            {
                m_IsClockwise = value;
            }
        }

        /// <summary> gets or Set whether the facet is part of a Sheet Parent Body (as opposed to a Solid Parent Body), amongst other things, is used to
        /// specify whether the polygon should only be drawn from one side.. </summary>
        /// <value>true if the facet is part of Sheet Body, false otherwise</value>
        public bool IsSheetFacet
        {
            get
            {
                return m_IsSheetFacet;
            }
            set
            {
                m_IsSheetFacet = value;
            }
        }

        /// <summary>Gets or Sets whether the Facet should be Harlequin Facets</summary>
        /// <value>true if harlequin facets enabled, otherwise false</value>
        public static bool EnableHarlequinFacets
        {
            get
            {
                return m_EnableHarlequinFacets;
            }
            set
            {
                m_EnableHarlequinFacets = value;
            }
        }

        /// <summary> gets or Set the Harlequin Colour Sequence required</summary>
        /// <value>"light", "dreamcoat" or "rainbow"; any other value is stored as "light"</value>
        public static String HarlequinColourSet
        {
            get
            {
                return m_HarlequinColourSet;
            }
            set
            {
                m_HarlequinColourSet = value;
                // Any value other than "dreamcoat" or "rainbow", including null, is stored as
                // "light".
                if (m_HarlequinColourSet != "dreamcoat" && m_HarlequinColourSet != "rainbow") m_HarlequinColourSet = "light";
                //in case reset to default setting!
            }
        }



        #endregion

        /// <overloads> 
        /// Overloaded Comparison Operators
        /// </overloads>
        /// <summary>
        /// Determines whether two Facet objects are exactly equal.
        /// </summary>
        /// <param name="a">
        /// The object on the left of the comparison operator.
        /// </param>
        /// <param name="b">
        /// The object on the right of the comparison operator.
        /// </param>
        /// <returns>
        /// True if the objects are exactly equal.
        /// </returns>
        public static bool operator ==(Facet a, Facet b)
        {
            return Facet.Equals(a, b);
        }
        /// <summary>
        /// Determines whether two Facet objects are not exactly equal.
        /// </summary>
        /// <param name="a">
        /// The object on the left of the comparison operator.
        /// </param>
        /// <param name="b">
        /// The object on the right of the comparison operator.
        /// </param>
        /// <returns>
        /// True if the objects are not exactly equal.
        /// </returns>
        public static bool operator !=(Facet a, Facet b)
        {
            return !Facet.Equals(a, b);
        }
        #region Indexers

        /// <summary>Retrieves the vertex located at the specified index</summary>
        /// <param name="index">Specifies the low-level index</param>
        /// <returns>A read-only vertex object</returns>
        public Vertex this[int index]
        {
            get
            {
                // Indexes the corners in stored order, not in clockwise order. An index out of
                // range throws an ArgumentOutOfRangeException.
                return m_FacetVertices[index];
            }
            set
            {
                m_FacetVertices[index] = value;
            }
        }

        #endregion

        #region Unit Test

        [Testing.UnitTest]
        public static Testing.UnitTestResult Test()
        {
            Vertex a, b, c;
            a = new Vertex(null, 0, 0, 0, null, Color.Empty);
            b = new Vertex(null, 0, 1, 0, null, Color.Empty);
            c = new Vertex(null, 1, 0, 0, null, Color.Empty);
            // The facet below is marked clockwise as a, b, c. Its anticlockwise order must then be
            // a, c, b, with a kept first.
            Facet f = new Facet(null, new Vertex[] { a, b, c }, Color.Empty, true, false);
            Vertex[] v = f.ClockwiseVertices;
            Testing.Assert.IsEqual<Vertex>(v[0], a);
            Testing.Assert.IsEqual<Vertex>(v[1], b);
            Testing.Assert.IsEqual<Vertex>(v[2], c);
            v = f.AntiClockwiseVertices;
            Testing.Assert.IsEqual<Vertex>(v[0], a);
            Testing.Assert.IsEqual<Vertex>(v[1], c);
            Testing.Assert.IsEqual<Vertex>(v[2], b);
            // The same triangle, stored anticlockwise as a, c, b, must give back the same two
            // orders as before.
            f = new Facet(null, new Vertex[] { a, c, b }, Color.Empty, false, false);
            v = f.ClockwiseVertices;
            Testing.Assert.IsEqual<Vertex>(v[0], a);
            Testing.Assert.IsEqual<Vertex>(v[1], b);
            Testing.Assert.IsEqual<Vertex>(v[2], c);
            v = f.AntiClockwiseVertices;
            Testing.Assert.IsEqual<Vertex>(v[0], a);
            Testing.Assert.IsEqual<Vertex>(v[1], c);
            Testing.Assert.IsEqual<Vertex>(v[2], b);
            PolyLine[] l = f.GetFacetSides();
            Testing.Assert.IsEqual<PolyLine>(l[0], new PolyLine(null, new Vertex[] { a, c }, Color.Empty, PolyLineType.FacetEdge));
            Testing.Assert.IsEqual<PolyLine>(l[1], new PolyLine(null, new Vertex[] { c, b }, Color.Empty, PolyLineType.FacetEdge));
            Testing.Assert.IsEqual<PolyLine>(l[2], new PolyLine(null, new Vertex[] { b, a }, Color.Empty, PolyLineType.FacetEdge));

            Testing.Assert.IsEqual<Facet>(f, f);

            Testing.UnitTestResult testResult = new Testing.UnitTestResult("CommonLibraries.Utility.Visualisation.Facet", "Test", true, "Test Passes!");
            return testResult;
        }

        #endregion
    }
}

/*
 * Models a 3D box by its centre point (Location) and its extents: Width along X, Height along Y
 * and Depth along Z. The Min/Max properties derive each face from the centre plus or minus half
 * the extent, and their setters move one face while the opposite face stays put. Equality compares
 * the three extents and the centre. Hash code and text output are both built from the same string.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
    [Testing.UnitTest]
    public class Box
    {
        public Box(double height, double width, double depth, Vertex location)
        {
            Height = height;
            Width = width;
            Depth = depth;
            Location = location;
        }

        /// <summary>
        /// Converts face bounds to centre-and-extent form. For example, minX=-1 and maxX=1 give
        /// Width 2 and centre X 0.
        /// </summary>
        public Box(double minX, double maxX, double minY, double maxY, double minZ, double maxZ)
        {
            Width = maxX - minX;
            Height = maxY - minY;
            Depth = maxZ - minZ;
            Location = new Vertex(null, ((maxX - minX) / 2) + minX, ((maxY - minY) / 2) + minY, ((maxZ - minZ) / 2) + minZ, null, Color.Empty);
        }

        public double Diagonal
        {
            get
            {
                // Two nested Pythagoras steps give sqrt(w²+h²+d²). For a 2×2×2 box that is
                // sqrt(12), about 3.46.
                double diagonal = Math.Sqrt((Width * Width) + (Height * Height));
                diagonal = Math.Sqrt((diagonal * diagonal) + (Depth * Depth));
                return diagonal;
            }
        }

        public override bool Equals(object other)
        {
            // Because the exact types must match, an instance of a subclass never equals a plain
            // Box.
            if (other != null && other.GetType() == this.GetType() && Box.Equals(this, (Box)other)) return true;
            return false;
        }


        public static bool Equals(Box a, Box b)
        {
            // The casts to object make these null checks skip the overloaded == operator, which
            // would otherwise call back into this method.
            if ((object)a == null && (object)b == null) return true;
            if ((object)a != null && (object)b != null)
            {
                // Doubles are compared exactly, so boxes that reach the same bounds through
                // different arithmetic can differ by rounding.
                if (a.Height == b.Height &&
                a.Width == b.Width &&
                a.Depth == b.Depth &&
                a.Location == b.Location) return true;
                return false;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash is taken from ToString, so boxes whose dimensions and Location print
            // identically get the same hash.
            String tempString = ToString();
            return tempString.GetHashCode();
        }

        public override String ToString()
        {
            String tempString = "Height: " + Height + ", ";
            tempString += "Width: " + Width + ", ";
            tempString += "Depth: " + Depth + ", ";
            tempString += "Location: " + Location;
            return tempString;
        }

        public double Height { get; set; }
        public double Width { get; set; }
        public double Depth { get; set; }
        public Vertex Location { get; set; } = Vertex.Origin;
        public double MinX
        {
            get
            {
                return Location.X - ((double)Width) / 2;
            }
            set
            {
                // MaxX is read before Width changes because it depends on both Width and the
                // centre. For example, on a box spanning -1..1, setting MinX=0 keeps maxX=1 and
                // gives Width 1 and centre 0.5.
                double maxX = MaxX;
                Width = maxX - value;
                Location.X = (maxX + value) / 2;
            }
        }
        public double MaxX
        {
            get
            {
                return Location.X + ((double)Width) / 2;
            }
            set
            {
                // This mirrors the MinX setter: MinX is captured first so the lower face stays
                // fixed.
                double minX = MinX;
                Width = value - minX;
                Location.X = (value + minX) / 2;
            }
        }
        public double MinY
        {
            get
            {
                return Location.Y - ((double)Height) / 2;
            }
            set
            {
                double maxY = MaxY;
                Height = maxY - value;
                Location.Y = (maxY + value) / 2;
            }
        }
        public double MaxY
        {
            get
            {
                return Location.Y + ((double)Height) / 2;
            }
            set
            {
                double minY = MinY;
                Height = value - minY;
                Location.Y = (value + minY) / 2;
            }
        }
        public double MinZ
        {
            get
            {
                return Location.Z - ((double)Depth) / 2;
            }
            set
            {
                double maxZ = MaxZ;
                Depth = maxZ - value;
                Location.Z = (maxZ + value) / 2;
            }
        }
        public double MaxZ
        {
            get
            {
                return Location.Z + ((double)Depth) / 2;
            }
            set
            {
                double minZ = MinZ;
                Depth = value - minZ;
                Location.Z = (value + minZ) / 2;
            }
        }
        /// <summary>
        /// Both operators defer to the static Equals, so a null on either side is handled there.
        /// </summary>
        public static bool operator ==(Box a, Box b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(Box a, Box b)
        {
            return !Equals(a, b);
        }

        #region Unit Test

        [Testing.UnitTest]
        public static Testing.UnitTestResult Test()
        {
            Box a, b;
            // The test expects the box built from bounds -1..1 on every axis to equal a 2×2×2 box
            // centred at the origin.
            a = new Box(-1, 1, -1, 1, -1, 1);
            b = new Box(2, 2, 2, new Vertex(null, 0, 0, 0, null, Color.Empty));
            Testing.Assert.IsEqual<Box>(a, b);

            Testing.UnitTestResult testResult = new Testing.UnitTestResult("CommonLibraries.Utility.Visualisation.Box", "Test", true, "Test Passes!");
            return testResult;
        }

        #endregion
    }
}

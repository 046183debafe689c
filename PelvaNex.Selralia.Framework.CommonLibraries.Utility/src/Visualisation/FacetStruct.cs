using System;
using System.Runtime.InteropServices;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
#region FacetStruct
    /// <summary>
    /// Packed to exactly 88 bytes: 18 four-byte floats (72) plus 4 four-byte ints (16), with no
    /// padding. Field order and types fix the binary layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 88, CharSet = CharSet.Ansi)]
    public struct FacetStruct
    {
        public Single FacetStructVertex0X;
        public Single FacetStructVertex0Y;
        public Single FacetStructVertex0Z;
        public Single FacetStructVertex1X;
        public Single FacetStructVertex1Y;
        public Single FacetStructVertex1Z;
        public Single FacetStructVertex2X;
        public Single FacetStructVertex2Y;
        public Single FacetStructVertex2Z;
        /// <summary>
        /// The normals are per vertex, one for each of the three vertices above.
        /// </summary>
        public Single FacetStructNorm0X;
        public Single FacetStructNorm0Y;
        public Single FacetStructNorm0Z;
        public Single FacetStructNorm1X;
        public Single FacetStructNorm1Y;
        public Single FacetStructNorm1Z;
        public Single FacetStructNorm2X;
        public Single FacetStructNorm2Y;
        public Single FacetStructNorm2Z;
        /// <summary>
        /// Four entity ids per facet, stored after all the floats.
        /// </summary>
        public Int32 FacetStructItemEntityID0;
        public Int32 FacetStructItemEntityID1;
        public Int32 FacetStructItemEntityID2;
        public Int32 FacetStructItemEntityID3;
    }
#endregion

}

using PelvaNex.Selralia.PK_.Unsafe;
using Assert = Xunit.Assert;

namespace Workshop.Tests
{
    /// <summary>Bodies that the tests make through the kernel.</summary>
    static class TestBodies
    {
        /// <summary>A block of x by y by z from the corner (cornerX, cornerY, 0), its edges along the axes.</summary>
        public static unsafe BODY_t Block(double x, double y, double z, double cornerX = 0, double cornerY = 0)
        {
            AXIS2_sf_t basis = new AXIS2_sf_t { location = new VECTOR_t(cornerX + x / 2, cornerY + y / 2, 0), axis = new VECTOR1_t(0, 0, 1), ref_direction = new VECTOR1_t(1, 0, 0) };
            BODY_t body;
            Assert.Equal(ERROR.code_t.no_errors, BODY.create_solid_block(x, y, z, &basis, &body));
            return body;
        }
    }
}

/*
 * Sets translator options through the wrappers' static setters and reads them back through getters
 * that write to pointers, then checks that a reset clears them and that a disposed instance
 * refuses calls. The IgPar calls hold options for reading IGES and the ParIg calls hold options
 * for writing it, so a value set on one side is not seen on the other.
 */
using System;
using PelvaNex.Selralia.Translators._Unsafe;
using Xunit;

namespace Workshop.Tests
{
    /// <summary>The translator wrappers over the stand-ins of their outside libraries.</summary>
    public unsafe class TranslatorTests
    {
        [Fact]
        public void IgesOptionsAreReadBackAndReset()
        {
            // A return of 0 is taken as success here and by the other setters that the test
            // checks.
            Assert.Equal(0, IGES.IgPar_ConvFreeCurves_Set(true));
            bool on;
            Assert.Equal(0, IGES.IgPar_ConvFreeCurves_Get(&on));
            Assert.True(on);
            IGES.ParIg_ConvFreeCurves_Get(&on);
            Assert.False(on); // writing IGES has options of its own

            // The two-tolerance form sets a step of 10.
            IGES.IgPar_SewTolerance_Set(0.001, 0.1);
            double min, max, step;
            IGES.IgPar_SewTolerance_Get(&min, &max, &step);
            Assert.Equal(new[] { 0.001, 0.1, 10 }, new[] { min, max, step });

            sbyte* dir;
            fixed (byte* tmp = new byte[] { (byte)'/', (byte)'t', 0 })
                IGES.ParIg_TempDirectory_Set((sbyte*)tmp);
            IGES.ParIg_TempDirectory_Get(&dir);
            // new string(sbyte*) reads up to the terminating zero.
            Assert.Equal("/t", new string(dir));

            Assert.Equal(0, IGES.ResetOptions());
            IGES.IgPar_ConvFreeCurves_Get(&on);
            IGES.ParIg_TempDirectory_Get(&dir);
            Assert.False(on);
            // After the reset no directory is set, so the getter writes a null pointer.
            Assert.True(dir == null);
        }

        [Fact]
        public void ProEOptionsAreReadBack()
        {
            Assert.True(ProE.SetHealBody(true));
            Assert.True(ProE.SetUnitValue(25.4));
            bool heal;
            double unit;
            Assert.True(ProE.GetHealBody(&heal));
            Assert.True(ProE.GetUnitValue(&unit));
            Assert.True(heal);
            Assert.Equal(25.4, unit);
        }

        [Fact]
        public void CatiaOptionsAreReadBack()
        {
            Assert.Equal(0, CatiaV4.ParCat_SaveMinorVersion_Set(3));
            Assert.Equal(0, CatiaV4.CatPar_SewSheets_Set(true));
            int minor;
            bool sew;
            Assert.Equal(0, CatiaV4.ParCat_SaveMinorVersion_Get(&minor));
            Assert.Equal(0, CatiaV4.CatPar_SewSheets_Get(&sew));
            Assert.Equal(3, minor);
            Assert.True(sew);
        }

        [Fact]
        public void DisposedProETranslatorIsReleased()
        {
            var proe = new ProE();
            // A live instance answers 0; after Dispose the same call gives a nonzero result.
            Assert.Equal(0, proe.SetAbort());
            proe.Dispose();
            Assert.NotEqual(0, proe.SetAbort());
        }
    }
}

/*
 * Drives the options dialog and the licence viewer as real forms, and runs kernel rendering calls
 * whose output is collected in named buffers and turned into visualisation models. The constructor
 * registers the GUI and settings plug-ins, and Dispose unregisters every event handler past the
 * count taken in the field initialiser, so each test leaves the handler list as long as it found
 * it. The drawing test builds a block and a sphere, draws them as lines, facets and hatching, and
 * checks the counts, lengths and radii against the sizes it made them with.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.GUI;
using Xunit;
using Assert = Xunit.Assert;

namespace Workshop.Tests
{
    /// <summary>GUI jobs: the options dialog, the licence viewer, and the drawing path of a view.</summary>
    public unsafe class GuiJobTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this count is taken before the
        /// two registrations below; xUnit builds a new instance for each test, so the count is
        /// taken again for every test.
        /// </summary>
        readonly int m_Registered = PluginManager.CountRegisteredPlugins();

        public GuiJobTests()
        {
            // What the program does on loading the GUI and the settings plug-ins; their handlers go again after each
            // test (with no main window, the GUI's answers to other plug-ins' events would be errors in later tests).
            new PelvaNex.Selralia.Workshop.GUI.PluginRegistration().RegisterPlugin();
            new PelvaNex.Selralia.Workshop.Settings.PluginRegistration().RegisterPlugin();
        }

        public void Dispose()
        {
            // Treats every handler past the first m_Registered as one added by this test's
            // constructor, and unregisters each by its handler and the event it handles.
            foreach (PluginManager.PluginEventHandler handler in PluginManager.GetPluginEventHandlers().Skip(m_Registered))
            {
                PluginManager.UnregisterPlugin(handler.EventHandler, handler.EventToHandle);
            }
        }

        /// <summary>
        /// Searches all descendants, not only direct children, and takes the first match; a missing
        /// name throws IndexOutOfRangeException and a control of another type throws
        /// InvalidCastException.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void OptionsCommittedThroughThePagesReachTheSettings()
        {
            // Read first so the test flips whatever value is stored, for example false becomes
            // true.
            bool before = Utilities.GetBoolWorkshopSetting("MaintainWindowLocationBetweenSessions");
            using (WorkshopOptions options = new WorkshopOptions())
            {
                // Distinct keeps the first page of each title in order, so the check is on the
                // titles and their order, not on how many pages there are.
                string[] pages = Find<TabControl>(options, "optionsTabControl").TabPages.Cast<TabPage>().Select(p => p.Text).Distinct().ToArray();
                Assert.Equal(new[] { "Display", "Rendering / Faceting", "Colours", "General" }, pages);
                // (every General page, should the GUI plug-in have been registered more than once)
                foreach (CheckBox maintain in options.Controls.Find("maintainWindowLocationCheckBox", true))
                {
                    maintain.Checked = !before;
                }
                // Button.PerformClick raises Click only when the button can be selected, which
                // needs the form to be shown.
                options.Show();
                Find<Button>(options, "OKBtn").PerformClick();
            }
            // The flipped value is read back after the OK button's handler has run.
            Assert.Equal(!before, Utilities.GetBoolWorkshopSetting("MaintainWindowLocationBetweenSessions"));
        }

        [Fact]
        public void LicenceViewerListsTheLicencesOfTheFileTheSettingNames()
        {
            string file = Path.GetTempFileName();
            // The expected list below has neither the blank line nor the padding, so the viewer
            // drops empty lines and trims the rest.
            File.WriteAllLines(file, new[] { "Selralia Workshop.Net, 2 users", "", "  Analyse plug-in  " });
            GlobalApplicationSettings settings = new GlobalApplicationSettings();
            // Kept so the finally block can restore the configured file even when the assertion
            // fails.
            object configured = settings.GetSetting("LicenceFileName");
            settings.SetSetting("LicenceFileName", file);
            try
            {
                // The list is checked straight after construction, so the viewer reads the setting
                // and the file while it is built.
                using (ViewLicenceDetails viewer = new ViewLicenceDetails())
                {
                    Assert.Equal(new[] { "Selralia Workshop.Net, 2 users", "Analyse plug-in" },
                        Find<ListBox>(viewer, "licenceListBox").Items.Cast<string>());
                }
            }
            finally
            {
                settings.SetSetting("LicenceFileName", configured);
                File.Delete(file);
            }
        }

        [Fact]
        public void BlockAndSphereBecomePolyLinesAndFacetModelsThroughTheGoCallbacks()
        {
            // Held until GC.KeepAlive at the end so the session cannot be collected while the
            // kernel calls below run.
            SelraliaSession session = new SelraliaSession();
            // The sphere's location is left at zero, so it is centred on the origin; the radius
            // check on its facets depends on that.
            AXIS2_sf_t axis = new AXIS2_sf_t();
            axis.axis = new VECTOR1_t(0, 0, 1);
            axis.ref_direction = new VECTOR1_t(1, 0, 0);
            BODY_t block = TestBodies.Block(10, 20, 30);
            BODY_t created;
            Assert.Equal(ERROR.code_t.no_errors, BODY.create_solid_sphere(5, &axis, &created));
            BODY_t sphere = created;
            TRANSF_t view = (TRANSF_t)ENTITY_t.@null;
            // The view starts as a null entity and is filled through ref with an identity
            // transform.
            VisualisationUtilities.CreatePkIdentityTransform(ref view);
            TOPOL_t[] bodies = { block, sphere };
            // Null transforms for both bodies, so each is drawn where it was made.
            TRANSF_t[] transfs = { (TRANSF_t)ENTITY_t.@null, (TRANSF_t)ENTITY_t.@null };
            // One buffer name is shared by the line, point and facet managers; each manager is
            // swapped before its items are read back.
            string buffer = "GuiJobTests";

            // Wireframe with silhouettes, collected as the display window does.
            MultipleItemManager<PolyLine>.SetDefaultBuffer(buffer);
            MultipleItemManager<VisualisationPoint>.SetDefaultBuffer(buffer);
            TOPOL.render_line_o_t lineOptions = new TOPOL.render_line_o_t(true);
            lineOptions.edge = render_edge_t.yes_c;
            lineOptions.silhouette = render_silhouette_t.with_norm_c;
            lineOptions.visibility = render_vis_t.all_c;
            fixed (TOPOL_t* b = bodies) fixed (TRANSF_t* t = transfs)
                Assert.Equal(ERROR.code_t.no_errors, TOPOL.render_line(2, b, t, view, &lineOptions));
            MultipleItemManager<PolyLine>.SwapBuffers(buffer);
            PolyLine[] lines = MultipleItemManager<PolyLine>.GetItems(buffer);
            // All twelve block edges come back as straight two-vertex edge lines carrying the
            // block's entity ID.
            Assert.Equal(12, lines.Count(l => l.IsEdgeLine && l.HasEntityID(block.Value) && l.Vertices.Length == 2));
            Assert.Single(lines, l => l.LineType == PolyLineType.Silhouette && l.GetPathMapIndex() == 1);
            // Distances are rounded to 6 places so floating error cannot break equality; the
            // expected list holds exactly twelve lengths, four for each side of 10, 20 and 30, so
            // every edge line here is one of the block's.
            double[] lengths = lines.Where(l => l.IsEdgeLine).Select(l => Math.Round(l.Vertices[0].GetDistanceBetweenPoints(l.Vertices[1]), 6)).OrderBy(d => d).ToArray();
            Assert.Equal(new double[] { 10, 10, 10, 10, 20, 20, 20, 20, 30, 30, 30, 30 }, lengths);
            // The conversion puts every line into the first collection of the first model.
            Assert.Equal(lines.Length, VisualisationUtilities.ConvertPolyLinesToModels(lines)[0].Collections[0].PolyLines.Length);

            // Shaded through render_facet and the GO facet segments, and through facet_2's tables.
            MultipleItemManager<FacetStruct>.SetDefaultBuffer(buffer);
            TOPOL.render_facet_o_t facetOptions = new TOPOL.render_facet_o_t(true);
            // Normals are requested so each facet carries them along with its vertices.
            facetOptions.go_option.go_normals = facet_go_normals_t.yes_c;
            fixed (TOPOL_t* b = bodies)
                Assert.Equal(ERROR.code_t.no_errors, TOPOL.render_facet(2, b, null, view, &facetOptions));
            MultipleItemManager<FacetStruct>.SwapBuffers(buffer);
            VisualisationModel[] rendered = VisualisationUtilities.ConvertFacetsToModels(MultipleItemManager<FacetStruct>.GetItems(buffer));

            TOPOL.facet_2_o_t tableOptions = new TOPOL.facet_2_o_t(true);
            // Selects the facet, fin, point and normal tables that ConvertFacetsToModels reads.
            tableOptions.choice.facet_fin = tableOptions.choice.fin_data = tableOptions.choice.data_point_idx = tableOptions.choice.data_normal_idx = true;
            tableOptions.choice.point_vec = tableOptions.choice.normal_vec = tableOptions.choice.facet_face = tableOptions.choice.fin_edge = true;
            TOPOL.facet_2_r_t tables;
            fixed (TOPOL_t* b = bodies)
                Assert.Equal(ERROR.code_t.no_errors, TOPOL.facet_2(2, b, null, &tableOptions, &tables));
            VisualisationModel[] tabled = VisualisationUtilities.ConvertFacetsToModels(tables);
            // The tables are freed only after the conversion above has read them.
            Assert.Equal(ERROR.code_t.no_errors, TOPOL.facet_2_r_f(&tables));

            // The callback path and the table path must give models of the same shape.
            foreach (VisualisationModel[] models in new[] { rendered, tabled })
            {
                // One model per body, compared in ID order so the kernel's output order does not
                // matter.
                Assert.Equal(new[] { block.Value, sphere.Value }, models.Select(m => m.ItemEntityIDs[0]).OrderBy(i => i));
                VisualisationModel blockModel = models.Single(m => m.ItemEntityIDs[0] == block.Value);
                // Six faces, each a rectangle split into two facets: 6 × 2 = 12 facets in all.
                Assert.Equal(6, blockModel.Collections.Length);
                Assert.All(blockModel.Collections, c => Assert.Equal(2, c.CollectionFacetStructs.Count));
                FacetStruct[] sphereFacets = models.Single(m => m.ItemEntityIDs[0] == sphere.Value).Collections.Single().CollectionFacetStructs.ToArray();
                Assert.True(sphereFacets.Length > 20);
                // The sphere has one face and is centred on the origin, so each facet's first
                // vertex lies 5 from it, checked to 4 decimal places.
                Assert.All(sphereFacets, f => Assert.Equal(5, Math.Sqrt(f.FacetStructVertex0X * f.FacetStructVertex0X + f.FacetStructVertex0Y * f.FacetStructVertex0Y + f.FacetStructVertex0Z * f.FacetStructVertex0Z), 4));
            }
            // A face's surface hatched within the face: its iso lines cut by FACE.intersect_curve and CURVE.make_bcurve.
            int faceCount;
            FACE_t* faces;
            SURF_t surface;
            // The kernel allocates the face array; it is freed once faces[0] has been used for the
            // last time.
            Assert.Equal(ERROR.code_t.no_errors, BODY.ask_faces(block, &faceCount, &faces));
            Assert.Equal(ERROR.code_t.no_errors, FACE.ask_surf(faces[0], &surface));
            BOX_t found;
            // The box holds the minimum corner in coord[0..2] and the maximum in coord[3..5], as
            // the bounds check below reads it.
            Assert.Equal(ERROR.code_t.no_errors, TOPOL.find_box(new TOPOL_t(faces[0].Value), &found));
            double[] box = { found.coord[0], found.coord[1], found.coord[2], found.coord[3], found.coord[4], found.coord[5] };
            PolyLine[] hatch = VisualisationUtilities.CreatePolyLinesFromSurface(surface, 3, 3, new RenderingTolerances(), faces[0], false, true);
            MEMORY.free(faces);
            Assert.Equal(4 + 3 + 3, hatch.Length);   // the face's edges, then three hatch lines each way
            // Every hatch vertex must lie inside the face's box, within 1e-6 on each axis.
            Assert.All(hatch.SelectMany(l => l.Vertices), v => Assert.True(Enumerable.Range(0, 3).All(k => new[] { v.X, v.Y, v.Z }[k] >= box[k] - 1e-6 && new[] { v.X, v.Y, v.Z }[k] <= box[k + 3] + 1e-6)));
            GC.KeepAlive(session);
        }
    }
}

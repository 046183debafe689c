/*
 * Checks the Analyse plug-in's menu, side-bar panels and analysis forms against blocks made by
 * TestBodies. The static constructor plays the host program: it starts a session, registers the
 * plug-in and answers GetActiveParts and AddControlToGUISideBar from two static fields. Each test
 * therefore steers what the plug-in sees by assigning s_ActiveParts, and reads what it showed from
 * s_SideBarControl. Both fields are shared by every test in the class, so tests that set parts put
 * null back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.Analyse;
using Xunit;
using Assert = Xunit.Assert;

namespace Workshop.Tests
{
    /// <summary>The Analyse plug-in: its menu and panels, and each analysis on stand-in blocks.</summary>
    public class AnalyseTests
    {
        /// <summary>
        /// Read by the handler at each GetActiveParts event, not when it is registered, so
        /// assigning it before a panel is built changes what that panel lists.
        /// </summary>
        static PART_t[] s_ActiveParts;
        /// <summary>
        /// Overwritten on each AddControlToGUISideBar event, so it holds only the most recently
        /// shown panel.
        /// </summary>
        static Control s_SideBarControl;

        static AnalyseTests()
        {
            // What the program does on loading the plug-in, and the GUI's side of the events it sends (no result while no
            // parts are set, as with no display window).
            new SelraliaSession();
            new PluginRegistration().RegisterPlugin();
            PluginManager.RegisterPlugin(arg => new PluginEventResult(s_ActiveParts, typeof(PART_t[])), new PluginEvent("GetActiveParts"));
            // The argument is a Pair whose First is the control and whose string half is ignored
            // here; answering true lets click below count the event as handled.
            PluginManager.RegisterPlugin(arg => { s_SideBarControl = ((Pair<Control, string>)arg.Value.Argument).First; return new PluginEventResult(true); }, new PluginEvent("AddControlToGUISideBar"));
        }

        /// <summary>
        /// Searches every descendant by name; Single fails the test on no match or on more than
        /// one.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Flattens a tree in pre-order, each node followed by all of its descendants, at any
        /// depth.
        /// </summary>
        static IEnumerable<TreeNode> All(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        [Fact]
        public void MenuOpensAnalysePanelWithNoFilesOpenBodyComparePanelAndCheckParts()
        {
            s_ActiveParts = null;
            // Clears menu items left by earlier events, so only the items added by the next event
            // are listed.
            ItemManager<MenuStripItemStruct>.ClearItems();
            PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.GUIExtension_AddMenuExtensions));
            MenuStripItemStruct[] items = ItemManager<MenuStripItemStruct>.GetItems().Where(i => i.ParentPath.SequenceEqual(new[] { "Analyse Part" })).ToArray();
            Assert.Equal(new[] { "&Analyse", "&Body Compare", "&Check Parts..." }, items.Select(i => i.Item.Text));
            // click(i) sends the i-th item's event with that item as its argument, and is true
            // only when every handler answered true. With no handlers it is also true, because All
            // over nothing is true.
            Func<int, bool> click = i => PluginManager.SendSynchronousEvent(new PluginEvent(items[i].PluginEvent, new PluginEventArgument(items[i].Item))).All(r => (bool)r.Result);

            Assert.True(click(0));
            AnalyseCtrl analyse = Assert.IsType<AnalyseCtrl>(s_SideBarControl);
            Assert.Equal("No Files Open", Find<TreeView>(analyse, "analyseTreeView").Nodes.Cast<TreeNode>().Single().Text);
            Assert.True(click(1));
            Assert.IsType<BodyCompareCtrl>(s_SideBarControl);
            Assert.True(click(2));
            // BodyCheck opens as a form of its own rather than on the side bar; it is closed so
            // that later Single lookups on OpenForms still find only one.
            Form check = Application.OpenForms.OfType<BodyCheck>().Single();
            check.Close();
        }

        [Fact]
        public void AnalysisTreeOfABlockListsItsBodyFacesEdgesAndVertices()
        {
            BODY_t block = TestBodies.Block(10, 20, 30);
            s_ActiveParts = new PART_t[] { block };
            try
            {
                // The tree is read straight after construction, so the panel fills it from
                // s_ActiveParts while it is being built, and the assignment above must come first.
                TreeView tree = Find<TreeView>(new AnalyseCtrl(), "analyseTreeView");
                Assert.Equal("Body " + block.Value, tree.Nodes[0].Text);
                // Distinct keeps the counts independent of how often one entity is listed in the
                // tree. A block has 6 faces, 12 edges and 8 vertices.
                string[] texts = All(tree.Nodes).Select(n => n.Text).Distinct().ToArray();
                Assert.Equal(6, texts.Count(t => t.StartsWith("Face ")));
                Assert.Equal(12, texts.Count(t => t.StartsWith("Edge ")));
                Assert.Equal(8, texts.Count(t => t.StartsWith("Vertex ")));
            }
            finally { s_ActiveParts = null; }
        }

        [Fact]
        public void MassPropertiesOfABlockGiveItsVolumeAndItsMiddle()
        {
            // For a 10 by 20 by 30 block: volume 10·20·30 = 6000, area 2·(200 + 600 + 300) = 2200.
            // The expected centre (5, 10, 15) puts one corner at the origin.
            string text = Find<TextBox>(new MassProperties(TestBodies.Block(10, 20, 30)), "massPropertiesTxt").Text;
            // The trailing NewLine makes 6000 the whole value, so 60000 or 6000.5 would not match.
            Assert.Contains("Volume: 6000" + Environment.NewLine, text);
            Assert.Contains("Centre of Gravity: (5, 10, 15)", text);
            Assert.Contains("Surface Area: 2200", text);
        }

        [Fact]
        public unsafe void EntityDetailsDescribeAFaceWithItsIdentifierAndBody()
        {
            BODY_t block = TestBodies.Block(10, 20, 30);
            int n; FACE_t* faces;
            // ask_faces returns a count and an array owned by the caller, which is freed once the
            // first face's tag has been copied out.
            Assert.Equal(ERROR.code_t.no_errors, BODY.ask_faces(block, &n, &faces));
            int face = faces[0].Value;
            MEMORY.free(faces);
            string text = Find<TextBox>(new EntityDetails(face), "entityDetailsTextBox").Text;
            Assert.StartsWith("face #" + face + Environment.NewLine + "identifier: ", text);
            Assert.Contains("owner: #" + block.Value + " (body)", text);
        }

        [Fact]
        public void BodyCheckReportsAValidBlock()
        {
            BodyCheck check = new BodyCheck();
            check.Check(new PART_t[] { TestBodies.Block(10, 20, 30) });
            Assert.Equal("0/1 bodies are invalid. (Total: 0 faults)", Find<Label>(check, "checkSummaryLbl").Text);
            Assert.Equal("No Errors Found!", Find<Label>(check, "errorDescriptionLbl").Text);
        }

        [Fact]
        public void StatisticsCountTheFacesEdgesAndVerticesOfABlock()
        {
            BODY_t block = TestBodies.Block(10, 20, 30);
            BodyStatistics statistics = new BodyStatistics();
            statistics.BuildStatstics(new PART_t[] { block });
            ListViewItem row = Find<ListView>(statistics, "statisticsListView").Items.Cast<ListViewItem>().Single();
            // Only the first six columns are compared; the counts 6, 12 and 8 are the block's
            // faces, edges and vertices.
            Assert.Equal(new[] { "Body " + block.Value, "6", "12", "8", "6", "12" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(6).Select(s => s.Text));
        }

        [Fact]
        public void BodyCompareOfTwoDifferentBlocksListsTheirDifferences()
        {
            BodyCompareCtrl compare = new BodyCompareCtrl();
            compare.MasterBody = TestBodies.Block(10, 20, 30);
            compare.SimilarBody = TestBodies.Block(10, 20, 40);
            compare.IsShowingDifferences = true;
            // Called after both bodies and the mode are set, so the list is built from all three.
            compare.UpdateUIElements();
            string[] differences = Find<ListBox>(compare.DifferencesControl, "differencesListBox").Items.Cast<string>().ToArray();
            // The top face, the four side faces and edges, the four top edges and vertices stand 5 or 10 apart:
            Assert.Equal(4 + 1 + 4 + 4 + 4, differences.Count(d => d.StartsWith("Not matched, deviation ")));
            // The list ends with a vertex entry 10 apart.
            Assert.Contains("Not matched, deviation 10: Vertex ", differences[differences.Length - 1]);
        }
    }
}

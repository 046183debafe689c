/*
 * Drives the Body Creation plug-in through its menu item, its side-bar panel and its CreateBody
 * form. The static constructor registers the plug-in and two handlers that record what it sends:
 * the side-bar control, and a copy of the parts given to a new window. The plug-in manager is
 * static, so handlers that other test classes registered in this process stay live.
 * WithoutOtherGuiHandlers therefore takes foreign handlers of the GUI events off for the length of
 * a job and puts them back afterwards. Call and Set reach the form's private handlers and text
 * boxes by reflection, which lets a test run a click's steps one at a time without hitting modal
 * dialogs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.BodyCreation;
using Xunit;
using Assert = Xunit.Assert;

namespace Workshop.Tests
{
    /// <summary>The Body Creation plug-in: menu and panel, and its CreateBody form's create path.</summary>
    public class BodyCreationTests
    {
        /// <summary>
        /// Most recent control the plug-in asked to show on the side bar.
        /// </summary>
        static Control s_SideBarControl;
        /// <summary>
        /// Parts sent with the last CreateNewSelraliaWindow event; tests set it to null first, so a
        /// missing event is noticed.
        /// </summary>
        static PART_t[] s_NewWindowParts;

        static BodyCreationTests()
        {
            // What the program does on loading the plug-in, and the GUI's side of the events it sends.
            new PluginRegistration().RegisterPlugin();
            PluginManager.RegisterPlugin(arg => { s_SideBarControl = ((Pair<Control, string>)arg.Value.Argument).First; return new PluginEventResult(true); }, new PluginEvent("AddControlToGUISideBar"));
            // The argument is a Triple whose First holds the parts. The array is cloned so the
            // recorded parts stay as they were sent.
            PluginManager.RegisterPlugin(arg => { s_NewWindowParts = (PART_t[])((Triple<PART_t[], ENTITY_t[], string>)arg.Value.Argument).First.Clone(); return new PluginEventResult(true); }, new PluginEvent(StandardPluginEvents.CreateNewSelraliaWindow));
        }

        /// <summary>
        /// Runs a job with only this plug-in's and these tests' handlers on the GUI's events: the GUI plug-in, when
        /// another test has registered it in this process, has no main window here and would report through a modal dialog.
        /// </summary>
        static void WithoutOtherGuiHandlers(Action job)
        {
            string[] events = { "AddControlToGUISideBar", "GetActiveWindowID", "AddPartToActiveDisplay", StandardPluginEvents.CreateNewSelraliaWindow.ToString() };
            // Handlers are told apart by the assembly that declares their method, so the lambdas
            // of this class's static constructor stay registered.
            PluginManager.PluginEventHandler[] others = PluginManager.GetPluginEventHandlers().Where(h => events.Contains(h.EventToHandle.Name)
                && h.EventHandler.Method.DeclaringType.Assembly != typeof(BodyCreationTests).Assembly).ToArray();
            // ToArray above fixes the list before any handler is removed, so the collection is not
            // changed while it is being enumerated.
            foreach (PluginManager.PluginEventHandler h in others) PluginManager.UnregisterPlugin(h.EventHandler, h.EventToHandle);
            // finally puts the handlers back even when an assertion fails inside the job, so later
            // tests see the full set.
            try { job(); }
            finally { foreach (PluginManager.PluginEventHandler h in others) PluginManager.RegisterPlugin(h.EventHandler, h.EventToHandle); }
        }

        /// <summary>Calls a private member of the form as its button would, unwrapping the reflection wrapper.</summary>
        static object Call(object target, string method, params object[] args)
        {
            // Rethrowing InnerException lets asserts see the form's own exception type and message
            // rather than TargetInvocationException; the rethrow replaces its stack trace.
            try { return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>
        /// Writes into the form's private text box field, found by name.
        /// </summary>
        static void Set(CreateBody form, string box, string text)
        {
            ((TextBox)typeof(CreateBody).GetField(box, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = text;
        }

        /// <summary>
        /// Builds the form for one body type and fills its four boxes without showing it.
        /// </summary>
        static CreateBody Form(string type, string x, string y, string z, string location)
        {
            CreateBody form = new CreateBody(type);
            Set(form, "dimXTextBox", x); Set(form, "dimYTextBox", y); Set(form, "dimZTextBox", z); Set(form, "locationTextBox", location);
            return form;
        }

        static bool Exists(ENTITY_t entity)
        {
            LOGICAL_t exists;
            // A failing call fails the test rather than counting as a missing entity.
            unsafe { Assert.Equal(ERROR.code_t.no_errors, ENTITY.@is(entity, &exists)); }
            return exists;
        }

        [Fact]
        public void MenuAddsBodyCreationWhoseItemShowsThePanelThatOpensTheForms()
        {
            WithoutOtherGuiHandlers(() =>
            {
                ItemManager<MenuStripItemStruct>.ClearItems();
                PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.GUIExtension_AddMenuExtensions));
                MenuStripItemStruct item = ItemManager<MenuStripItemStruct>.GetItems().Single(i => i.Item.Text == "Body Creation");
                // The item sits directly under the Modelling menu.
                Assert.Equal(new[] { "Modelling" }, item.ParentPath);

                PluginEventResult[] clicked = PluginManager.SendSynchronousEvent(new PluginEvent(item.PluginEvent, new PluginEventArgument(item.Item)));
                Assert.True(clicked.All(r => (bool)r.Result));
                CreationCtrl panel = Assert.IsType<CreationCtrl>(s_SideBarControl);

                // The side bar hosts the panel; a type is picked and Create pressed (Mono raises no TextChanged on a pick).
                Form sideBar = new Form();
                sideBar.Controls.Add(panel);
                // Shown so that PerformClick works: it raises no Click on a button that cannot be
                // selected, and a button on a hidden form cannot be.
                sideBar.Show();
                // The panel's first child holds the type list and the button; Single requires
                // exactly one of each.
                ComboBox bodyType = panel.Controls[0].Controls.OfType<ComboBox>().Single();
                Button create = panel.Controls[0].Controls.OfType<Button>().Single();
                bodyType.SelectedItem = "Sphere";
                create.PerformClick();
                Form sphere = Application.OpenForms.OfType<CreateBody>().Single();
                Assert.Equal("Sphere", sphere.Text);
                bodyType.SelectedItem = "Block";
                create.PerformClick();
                Assert.Equal("Block", Application.OpenForms.OfType<CreateBody>().Single().Text);
                // Choosing a second type disposes the form that was already open, so only one
                // CreateBody is open at a time.
                Assert.True(sphere.IsDisposed);
                Application.OpenForms.OfType<CreateBody>().Single().Close();
                sideBar.Close();
            });
        }

        /// <summary>
        /// Cases: a 10 by 20 by 30 block is a solid with 6 faces, 12 edges and 8 vertices; a zero Z
        /// gives a sheet of dimension 2 with one face, 4 edges and 4 vertices; a sphere, read from
        /// the first box only, has one face and no edges or vertices.
        /// </summary>
        [Theory]
        [InlineData("Block", "10", "20", "30", 3, 6, 12, 8)]
        [InlineData("Block", "10", "20", "0", 2, 1, 4, 4)]
        [InlineData("Sphere", "5", "", "", 3, 1, 0, 0)]
        public void CreateMakesTheBodyAndHandsItToANewWindow(string type, string x, string y, string z, int dimension, int faces, int edges, int vertices)
        {
            WithoutOtherGuiHandlers(() =>
            {
                s_NewWindowParts = null;
                // using disposes the form after each case, whether it passes or fails.
                using (CreateBody form = Form(type, x, y, z, "(0, 0, 0)"))
                {
                    // Runs the whole click handler, with no sender.
                    Call(form, "createBodyButton_Click", null, EventArgs.Empty);

                    // Single throws when no CreateNewSelraliaWindow event arrived (the field is
                    // still null) and fails unless exactly one part was sent.
                    BODY_t body = (BODY_t)(ENTITY_t)s_NewWindowParts.Single();
                    Assert.Equal(dimension, BodyUtilities.GetBodyDimension(body));
                    Assert.Equal(faces, BodyUtilities.GetFacesFromBody(body).Length);
                    Assert.Equal(edges, BodyUtilities.GetEdgesFromBody(body).Length);
                    Assert.Equal(vertices, BodyUtilities.GetVerticesFromBody(body).Length);
                }
            });
        }

        [Fact]
        public void BadInputIsRefusedWithItsMessageAndACreationRollsBackToTheMark()
        {
            // The negative Y makes the first createBlock call refuse.
            using (CreateBody form = Form("Block", "10", "-20", "30", "(0, 0, 0)"))
            {
                // The click's own steps, as createBodyButton_Click runs them (its final error dialog is modal).
                PARTITION_t partition;
                unsafe { SESSION.ask_curr_partition(&partition); }
                // The mark taken at the start of the click, in the current partition, is the point
                // a failed creation goes back to.
                PMARK_t mark = (PMARK_t)Call(form, "setPMark", partition);
                Exception refused = Assert.ThrowsAny<Exception>(() => Call(form, "createBlock"));
                Assert.Contains("Body Dimensions not Appropriate", refused.ToString());
                // With Y fixed, the location alone is tested: 500.1 is refused here, and 500 is
                // accepted below.
                Set(form, "dimYTextBox", "20"); Set(form, "locationTextBox", "(0, 500.1, 0)");
                refused = Assert.ThrowsAny<Exception>(() => Call(form, "createBlock"));
                Assert.Contains("Location Outside of the Size Box", refused.ToString());

                Set(form, "locationTextBox", "(0, 500, 0)");
                BODY_t made = (BODY_t)Call(form, "createBlock");
                Assert.True(Exists(made));
                // Going back to the mark removes the block made after it, then the mark itself is
                // deleted.
                Call(form, "goToPMark", mark);
                Call(form, "deletePMark", mark);
                Assert.False(Exists(made));
                // Deleting the same mark a second time fails with this message.
                Assert.Contains("Failed to delete PMARK", Assert.ThrowsAny<Exception>(() => Call(form, "deletePMark", mark)).Message);
            }
        }
    }
}

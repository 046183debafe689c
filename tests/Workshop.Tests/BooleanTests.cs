using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.Boolean;
using PelvaNex.Selralia.Workshop.Boolean.Exceptions;
using Xunit;
using Assert = Xunit.Assert;

namespace Workshop.Tests
{
    /// <summary>The Boolean plug-in: the panel's apply path on two stand-in blocks, and its rollback.</summary>
    public class BooleanTests
    {
        /// <summary>Calls a private member of the panel as its Apply button does, unwrapping the reflection wrapper.</summary>
        static object Call(object target, string method, params object[] args)
        {
            try { return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>The panel with the target picked, then the tool picked in tool mode, and the operation chosen.</summary>
        static BooleanCtrl Panel(BODY_t target, BODY_t tool, string operation)
        {
            BooleanCtrl panel = new BooleanCtrl(new PluginRegistration());
            panel.SelectedEntity(target);
            Call(panel, "listToolBody_Click", null, EventArgs.Empty);
            panel.SelectedEntity(tool);
            ((ComboBox)panel.Controls.Find("booleanOperationCombo", true).Single()).SelectedItem = operation;
            return panel;
        }

        /// <summary>btnApply_Click's steps up to the results: the guard mark, then the boolean (the result window is WPF and
        /// the Results dialog modal, so both are left out here).</summary>
        static PART_t[] Apply(BooleanCtrl panel, out PMARK_t guardPmark)
        {
            guardPmark = (PMARK_t)Call(panel, "MakePMark");
            typeof(BooleanCtrl).GetField("m_GuardPmark", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, guardPmark);
            return (PART_t[])Call(panel, "ApplyBoolean");
        }

        static unsafe double[] Box(PART_t part)
        {
            BOX_t box;
            Assert.Equal(ERROR.code_t.no_errors, TOPOL.find_box((BODY_t)part, &box));
            double[] coords = new double[6];
            for (int i = 0; i < 6; i++) coords[i] = Math.Round(box.coord[i], 6);
            return coords;
        }

        static unsafe int Bodies(int from)
        {
            int count = 0;
            for (int tag = from; tag < from + 1000; tag++)
            {
                CLASS_t cls;
                if (ENTITY.ask_class(new ENTITY_t(tag), &cls) == ERROR.code_t.no_errors && cls == CLASS_t.body) count++;
            }
            return count;
        }

        [Theory]
        [InlineData("Unite", 0, 15)]
        [InlineData("Intersect", 5, 10)]
        [InlineData("Subtract", 0, 5)]
        public void BooleanOfTwoBlocksGivesTheResultBodyAndTheResultsList(string operation, double xmin, double xmax)
        {
            BODY_t target = TestBodies.Block(10, 10, 10), tool = TestBodies.Block(10, 10, 10, 5);
            PMARK_t guardPmark;
            PART_t[] results = Apply(Panel(target, tool, operation), out guardPmark);

            Assert.Equal(new[] { xmin, 0, 0, xmax, 10, 10 }, Box(Assert.Single(results)));
            Assert.Equal(new[] { 0, 0, 0, 10, 10, 10.0 }, Box(target));
            using (Results dialog = new Results(results, guardPmark))
            {
                ListBox list = (ListBox)dialog.Controls.Find("resultsListBox", true).Single();
                Assert.Equal(new[] { "Body " + results[0].Value }, list.Items.Cast<string>());
            }
        }

        [Fact]
        public void FailingBooleanRollsBackToTheMark()
        {
            // The tool takes a corner off the target: the remainder is no block, which the stand-in does not make.
            BODY_t target = TestBodies.Block(10, 10, 10), tool = TestBodies.Block(10, 10, 10, 5, 5);
            BooleanCtrl panel = Panel(target, tool, "Subtract");
            int before = Bodies(target.Value);
            PMARK_t guardPmark;

            Assert.IsType<BooleanException>(Record.Exception(() => Apply(panel, out guardPmark)));
            Assert.Equal(before, Bodies(target.Value));
            Assert.Equal(new[] { 0, 0, 0, 10, 10, 10.0 }, Box(target));
        }
    }
}

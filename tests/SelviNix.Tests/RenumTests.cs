/*
 * Drives the drawing renumbering window and RenumDrawingsPlugin against a TestModel, then checks
 * the user properties written to the saved model. Field and Call reach private controls and event
 * handlers by reflection; Call passes null as both sender and event args. Open resets the shared
 * RDS.Default settings, picks the number field, clears the static IsLoaded flag, builds the
 * component and runs setup. It then shows the component in a form. User reads the value of a User
 * property in "type=value" form.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using SelviNix.EvdaRo;
using SelviNix.EvdaRo.RenumDrawings;
using Tekla.Structures.Drawing;
using Xunit;

namespace SelviNix.Tests
{
    public class RenumTests
    {
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        internal static void Call(object owner, string name)
        {
            // Handlers are invoked as (sender, e) with both set to null, so the handlers must not
            // depend on those arguments.
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, null });
        }

        /// <summary>The window as the start builds it.</summary>
        static RenumDrawingComponent Open(int useFieldType = eUseFieldType.Пользовательское, string numberField = "list")
        {
            // RDS.Default is shared, so it is reset before applying this window's choices.
            // Otherwise a filter or field left by an earlier test would carry over.
            RDS.Default.Reset();
            RDS.Default.UseFieldType = useFieldType;
            RDS.Default.NumberField = numberField;
            // IsLoaded is static and would otherwise keep the value left by an earlier window.
            RenumDrawingComponent.IsLoaded = false;
            RenumDrawingComponent rdc = new RenumDrawingComponent() { Dock = DockStyle.Fill };
            Assert.True(new RenumDrawingsPluginSetup().Setup(rdc));
            Form form = new Form();
            form.Controls.Add(rdc);
            form.Show();
            return rdc;
        }

        static string User(XElement model, int id, string name)
        {
            // Finds the first element anywhere with this id, then its User child with this name.
            // It returns the last attribute, which in these models is the typed value (string, int
            // or double), for example "int=10".
            XElement p = model.Descendants().First(e => (int?)e.Attribute("id") == id).Elements("User").First(e => (string)e.Attribute("name") == name);
            return p.Attributes().Last().Name + "=" + p.Attributes().Last().Value;
        }

        [Fact]
        public void RenumberingSelectedAssemblyDrawingsWritesTheirNumbersAndTheAssemblies()
        {
            using (TestModel model = new TestModel())
            {
                RenumDrawingComponent rdc = Open();
                DataGridView grid = Field<DataGridView>(rdc, "dgvDrawings");
                // The fourth drawing's number cannot be read, so its OldNumber is -1.
                Assert.Equal(new[] { 1, 2, 3, -1, 4, 5 }, rdc.Drawings.Cast<DrawingInfo>().Select(d => d.OldNumber));

                // Filter index 2 leaves only the two drawings marked [A.1] and [A.2], and the
                // choice is stored in RDS.Default.Filter.
                Field<ComboBox>(rdc, "cbTypeFilter").SelectedIndex = 2;
                Assert.Equal(new[] { "[A.1]", "[A.2]" }, rdc.Drawings.Cast<DrawingInfo>().Select(d => d.Mark));
                Assert.Equal(2, RDS.Default.Filter);

                grid.SelectAll();
                Field<NumericUpDown>(rdc, "nStartValue").Value = 10;
                Field<CheckBox>(rdc, "cbCopyNumberInAssembly").Checked = true;
                // bRenum numbers the selected rows from the start value 10, and bApply writes them
                // to the model.
                Call(rdc, "bRenum_Click");
                Call(rdc, "bApply_Click");

                XElement saved = model.Saved;
                // Drawings 101 and 102 get 10 and 11 in either order, so the values are sorted
                // before comparing.
                Assert.Equal(new[] { "int=10", "int=11" }, new[] { User(saved, 101, "list"), User(saved, 102, "list") }.OrderBy(s => s));
                // With cbCopyNumberInAssembly checked, each drawing's number is also written as a
                // string to DRAW_NUMBER on elements 10 and 11.
                Assert.Equal(User(saved, 101, "list").Replace("int", "string"), User(saved, 10, "DRAW_NUMBER"));
                Assert.Equal(User(saved, 102, "list").Replace("int", "string"), User(saved, 11, "DRAW_NUMBER"));
                // Drawing 103 was filtered out and keeps its number 3.
                Assert.Equal("int=3", User(saved, 103, "list"));
                Assert.Contains("SetUserProperty AssemblyDrawing 101: list=", model.Printed);
                Assert.Equal(2, rdc.Drawings.Count);
            }
        }

        [Fact]
        public void GetNumberReadsTheChosenFieldAndTriesStringThenIntThenDouble()
        {
            const string xml = "<Model><SinglePartDrawing id='1' name='7' title1='x' title2='8' title3='9'>" +
                "<User name='s' string='12' /><User name='i' int='3' /><User name='d' double='12.5' /></SinglePartDrawing></Model>";
            using (new TestModel(xml))
            {
                DrawingEnumerator drawings = new DrawingHandler().GetDrawings();
                drawings.MoveNext();
                RenumDrawingsPlugin plugin = new RenumDrawingsPlugin(null);
                int[] byField = new int[5];
                // Field types 1 to 4 read name, title1, title2 and title3, giving 7, -1, 8 and 9.
                // Title1 "x" is not a number, so it gives -1. Slot 0 is never written and stays 0.
                for (RDS.Default.UseFieldType = 1; RDS.Default.UseFieldType <= 4; RDS.Default.UseFieldType++)
                    byField[RDS.Default.UseFieldType] = plugin.GetNumber(drawings.Current);
                Assert.Equal(new[] { 0, 7, -1, 8, 9 }, byField);

                RDS.Default.UseFieldType = eUseFieldType.Пользовательское;
                // A user field is read as a string, an int or a double. "12" gives 12, 3 gives 3,
                // 12.5 gives 12, and a missing property gives -1.
                int[] byProperty = new[] { "s", "i", "d", "none" }.Select(n => { RDS.Default.NumberField = n; return plugin.GetNumber(drawings.Current); }).ToArray();
                Assert.Equal(new[] { 12, 3, 12, -1 }, byProperty);
                RDS.Default.Reset();
            }
        }

        [Fact]
        public void ApplySkipsADrawingWhoseNumberChangedSinceLoading()
        {
            const string xml = "<Model><SinglePartDrawing id='1'><User name='nr' double='1' /></SinglePartDrawing>" +
                "<SinglePartDrawing id='2'><User name='nr' double='2' /></SinglePartDrawing></Model>";
            using (TestModel model = new TestModel(xml))
            {
                RenumDrawingComponent rdc = Open(eUseFieldType.Пользовательское, "nr");
                // The new numbers become 21 and 22.
                foreach (DrawingInfo info in rdc.Drawings)
                    info.NewNumber = 20 + info.ID;

                XElement changed = model.Saved;
                // Drawing 2's number is changed to 5 on disk after the window loaded it, so it no
                // longer matches the number the window holds.
                changed.Elements().Last().Element("User").SetAttributeValue("double", "5");
                changed.Save(model.FileName);
                // Apply writes 21 to drawing 1 but skips drawing 2, whose stored number has
                // changed.
                rdc.ApplyInfo(rdc);

                Assert.Equal("double=21", User(model.Saved, 1, "nr"));
                Assert.Equal("double=5", User(model.Saved, 2, "nr"));

                // a second Apply in the same window renumbers the drawing the first one wrote
                foreach (DrawingInfo info in rdc.Drawings)
                    info.NewNumber = 30 + info.ID;
                // The first Apply left drawing 1 at 21, the number this window wrote. The second
                // Apply therefore writes 31 to it.
                rdc.ApplyInfo(rdc);
                Assert.Equal("double=31", User(model.Saved, 1, "nr"));
            }
        }

        [Fact]
        public void TheSettingsDialogSwitchesTheNumberField()
        {
            RDS.Default.Reset();
            SelectFieldDialog dialog = new SelectFieldDialog();
            // After a reset, the dialog opens with the user-field option checked.
            Assert.True(Field<RadioButton>(dialog, "rbUseUserField").Checked);
            Field<RadioButton>(dialog, "rbUseTitle2").Checked = true;
            // Ok stores the Title2 choice in the shared settings, which are reset afterwards.
            Call(dialog, "bOk_Click");
            Assert.Equal(eUseFieldType.Заголовок2, RDS.Default.UseFieldType);
            RDS.Default.Reset();
        }
    }
}

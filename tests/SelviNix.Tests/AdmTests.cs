/*
 * Runs the drawing manager window end to end against the model file. Each test opens the window as
 * the start does, edits rows of the shared drawings table and invokes button handlers by name,
 * then checks the saved model XML and the lines printed for each change. Tests that check a
 * restart call Open a second time inside the same model scope, so the second window reads what the
 * first one saved. The last two tests check mark sorting and the filter string with no window.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SelviNix.EvdaRo;
using SelviNix.EvdaRo.AdvancedDrawingManager;
using SelviNix.EvdaRo.AdvancedDrawingManager.Components;
using SelviNix.EvdaRo.AdvancedDrawingManager.Utilities;
using Xunit;
using static SelviNix.Tests.RenumTests;

namespace SelviNix.Tests
{
    public class AdmTests
    {
        /// <summary>The window as the start builds it (ADMRun.Run).</summary>
        static AdvancedDrawingManagerForm Open()
        {
            // IsRunning is static state on ADMGlobal, and it is reset before every Run because
            // some tests open the window twice.
            ADMGlobal.IsRunning = false;
            Assert.True(new AdvancedDrawingManagerPlugin().Run(false));
            AdvancedDrawingManagerForm form = new AdvancedDrawingManagerForm();
            form.Show();
            return form;
        }

        static DataGridView Grid(AdvancedDrawingManagerForm form)
        {
            return Field<DataGridView>(Field<DrawingsControl>(form, "dc"), "dgw");
        }

        static DataRow Row(string mark)
        {
            // The mark is put into the filter expression unquoted, so marks used here must contain
            // no single quote; [0] throws when no row has the mark.
            return ADMGlobal.DrawingsTable.Select("Mark = '" + mark + "'")[0];
        }

        static string[] Marks(DataGridView grid)
        {
            // The marks come back in display order, so the filter assertions check order as well
            // as membership.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Mark"].Value.ToString()).ToArray();
        }

        static void SelectRows(DataGridView grid, params int[] rows)
        {
            grid.ClearSelection();
            // Indexes refer to the grid's current order, which filters change.
            foreach (int row in rows)
                grid.Rows[row].Selected = true;
        }

        [Fact]
        public void EditsAndProvisionalNumbersAreSavedIntoTheDrawingsAndShowOnTheNextStart()
        {
            using (TestModel model = new TestModel())
            {
                AdvancedDrawingManagerForm form = Open();
                DrawingsControl dc = Field<DrawingsControl>(form, "dc");
                Row("[P.1]")["Title3"] = "temp";
                // Rollback drops the unsaved edit, so Title3 reads the file's empty value again.
                Call(dc, "tsbRollback_Click");
                Assert.Equal("", Row("[P.1]")["Title3"]);

                Row("[A.1]")["Title3"] = "Rev B";
                SelectRows(Grid(form), 1);
                Field<NumericUpDown>(form, "nStartValue").Value = 10;
                Field<CheckBox>(form, "cbCopyNumberInAssembly").Checked = true;
                // Renumbering the one selected row from 10, with copying into the assembly on,
                // gives drawing 102 the int user property list=10 and its assembly 11 the string
                // DRAW_NUMBER=10.
                Call(form, "bRenum_Click");
                Call(dc, "tsbSave_Click");

                XElement saved = model.Saved;
                Assert.Equal("Rev B", (string)saved.Elements().First(e => (int?)e.Attribute("id") == 101).Attribute("title3"));
                Assert.Contains("SetUserProperty AssemblyDrawing 102: list=10 (int)", model.Printed);
                Assert.Contains("SetUserProperty Assembly 11: DRAW_NUMBER=10 (string)", model.Printed);
                // No printed line names 103, so drawings outside the selection were not touched.
                Assert.DoesNotContain("103", model.Printed);
                form.Close();

                form = Open();
                // After the restart, the number saved in "list" is read back as OldNumber.
                Assert.Equal(10, Row("[A.2]")["OldNumber"]);
                Assert.Equal("Rev B", Row("[A.1]")["Title3"]);
                form.Close();
            }
        }

        [Fact]
        public void ColumnAndColourSettingsAndUserPropertyColumnsSurviveARestart()
        {
            using (TestModel model = new TestModel())
            {
                XElement xml = model.Saved;
                // The int QTY property is written into the file before the window opens, so the
                // load sees it with type int.
                xml.Elements().First(e => (int?)e.Attribute("id") == 101).Add(new XElement("User", new XAttribute("name", "QTY"), new XAttribute("int", "2")));
                xml.Save(model.FileName);
                AdvancedDrawingManagerForm form = Open();
                ColumnsSettingscs settings = new ColumnsSettingscs();
                DataGridView rows = Field<DataGridView>(settings, "dgvColumns");
                DataGridViewRow title3 = rows.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "Title3");
                title3.Cells[0].Value = false;
                title3.Cells[2].Value = "Revision";
                Call(settings, "bOk_Click");
                // The column is declared as ptInt, so after the restart the value reads back as
                // the number 2 from the int attribute.
                ADMGlobal.Columns.Add("QTY", new DrawingColumnsInfo("QTY", "Кол.", false, false, true, PropertyType.ptInt, false));
                ADMGlobal.Colors.Add(ColorsInfo.GetColorInfoStr("A", "[A.1]", "Title2"), new ColorsInfo("A", "[A.1]", "Title2", Color.Yellow));
                form.Close();

                form = Open();
                Assert.Equal("Revision", Grid(form).Columns["Title3"].HeaderText);
                Assert.False(Grid(form).Columns["Title3"].Visible);
                Assert.Equal(Color.Yellow.ToArgb(), ADMGlobal.Colors["A=[A.1]=Title2"].CellColor.ToArgb());
                Assert.Equal("Кол.", Grid(form).Columns["QTY"].HeaderText);
                Assert.Equal(2, Row("[A.1]")["QTY"]);
                Row("[A.1]")["QTY"] = 3;
                Call(Field<DrawingsControl>(form, "dc"), "tsbSave_Click");
                // The save succeeds as an int set because the property already has the int type in
                // the file; a set of another type would return false.
                Assert.Contains("SetUserProperty AssemblyDrawing 101: QTY=3 (int)", model.Printed);
                ADMGlobal.Drawings["A=[A.1]"].ClearChanges();
                // After ClearChanges, OldValue holds the saved value 3.
                Assert.Equal(3, ADMGlobal.Drawings["A=[A.1]"].iProperties["QTY"].OldValue);
                form.Close();
            }
        }

        [Fact]
        public void AMarkListSavedToXmlAndLoadedAgainFiltersTheGrid()
        {
            using (new TestModel())
            {
                AdvancedDrawingManagerForm form = Open();
                DrawingsControl dc = Field<DrawingsControl>(form, "dc");
                SaveDrawingListComponet lists = Field<SaveDrawingListComponet>(form, "compSaveDrawingList");
                SelectRows(Grid(form), 0, 2);
                // Adding rows 0 and 2 as a filter narrows the grid to just those two marks.
                Call(dc, "FilterAdd_Click");
                Assert.Equal(new[] { "[A.1]", "[P.1]" }, Marks(Grid(form)));
                Field<ComboBox>(lists, "cbSaveFileName").SelectedIndex = -1;
                Field<ComboBox>(lists, "cbSaveFileName").Text = "mylist";
                Call(lists, "bSave_Click");
                Call(dc, "FilterDelete_Click");
                // Deleting the filter brings back all six drawings.
                Assert.Equal(6, Grid(form).Rows.Count);

                Field<ComboBox>(lists, "cbLoadFileName").SelectedIndex = -1;
                Field<ComboBox>(lists, "cbLoadFileName").Text = "mylist.xml";
                Call(lists, "bLoad_Click");
                Assert.Equal(new[] { "[A.1]", "[P.1]" }, Marks(Grid(form)));
                // LoadFileName is the filter folder and the typed name joined with no separator
                // added.
                Assert.Equal(ADMGlobal.ModelFilterDirecory + "mylist.xml", lists.LoadFileName);
                form.Close();
            }
        }

        [Fact]
        public void TheTreeShowsTheAssemblyOfTheSelectedDrawingAndFiltersByItsParts()
        {
            using (new TestModel())
            {
                AdvancedDrawingManagerForm form = Open();
                AssemblyComponent ac = Field<AssemblyComponent>(form, "ac");
                SelectRows(Grid(form), 0);
                TreeView tree = Field<TreeView>(ac, "tw");
                // Selecting row 0 fills the tree with one assembly node, whose children are its
                // parts.
                Assert.Equal("A-1", tree.Nodes.Cast<TreeNode>().Single().Text);
                Assert.Equal(new[] { "PL-1", "PL-2" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                Call(ac, "bSelectAllWithAssembly_Click");
                Assert.Equal(new[] { "[A.1]", "[PL.1]" }, Marks(Grid(form)));
                form.Close();
            }
        }

        [Fact]
        public void OpenPrintAndUpdateActOnTheDrawingOfTheSelectedCell()
        {
            using (TestModel model = new TestModel())
            {
                AdvancedDrawingManagerForm form = Open();
                DrawingsControl dc = Field<DrawingsControl>(form, "dc");
                // Setting CurrentCell, rather than the row selection, picks the drawing: row 2 is
                // single-part drawing 103 with mark [P.1].
                Grid(form).CurrentCell = Grid(form).Rows[2].Cells["Name"];
                Call(dc, "OpenDrawing_Click");
                Call(dc, "PrintDrawing_Click");
                Call(dc, "RefreshDrawings_Click");
                // Opening the drawing writes its id into the root's activeDrawing attribute.
                Assert.Equal("103", (string)model.Saved.Attribute("activeDrawing"));
                Assert.Contains("SetActiveDrawing SinglePartDrawing 103: [P.1]", model.Printed);
                Assert.Contains("PrintDrawing SinglePartDrawing 103: [P.1]", model.Printed);
                Assert.Contains("RunMacro UpdateDrawing.cs", model.Printed);
                form.Close();
            }
        }

        [Fact]
        public void MarksSortByTheValueOfTheirNumbersHoweverLong()
        {
            // The 11-digit number must sort before the 12-digit one; a plain text compare would
            // put "B-1…" first, and both values exceed the int range of 2,147,483,647.
            Assert.True(new AdvSort().Compare("B-99999999999", "B-100000000000") < 0);
            Assert.True(new MarkComparer().Compare("B-99999999999", "B-100000000000") < 0);
        }

        [Fact]
        public void TheFilterStringJoinsTheTypeWithTheMarkPairsAndEscapesQuotes()
        {
            GridFilter filter = new GridFilter();
            Assert.Equal("", filter.GetFilterString());
            filter.SelectedDrawingType = "W";
            Assert.Equal("(DrawingType = 'W')", filter.GetFilterString());
            filter.AddDrawingFilter("[P.1]", "W");
            filter.AddDrawingFilter("[O'B]", "W");
            filter.AddDrawingFilter("[P.1]", "W");
            filter.AddDrawingFilter("", "W");
            // Each mark pair is the type ANDed with the mark, and the pairs are ORed under the
            // selected type. The repeated [P.1] appears once, the empty mark is dropped, and O'B
            // has its quote doubled as the DataTable filter syntax needs.
            Assert.Equal("(DrawingType = 'W') and (((DrawingType = 'W') and (Mark = '[P.1]')) or ((DrawingType = 'W') and (Mark = '[O''B]')))", filter.GetFilterString());
            filter.ClearFilter();
            Assert.Equal("", filter.GetFilterString());
        }
    }
}

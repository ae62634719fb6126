/*
 * Checks how a table of cells with text, width, height, colspan and rowspan is placed from picked
 * points, drawn as border lines and texts, and how TextOut wraps long text. Each test opens a
 * scratch TestModel, builds rows with the Table helper, sets STANDIN_PICKS to the picks the
 * drawing call will consume, and then reads the saved model XML and the printed lines. Cell
 * positions are read back from the table itself after drawing, so DrawInDrawing and
 * DrawInDrawingBy2Point must run before those asserts.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Point = Tekla.Structures.Geometry3d.Point;
using TSDTable;
using Xunit;

namespace SelviNix.Tests
{
    public class TableTests
    {
        /// <summary>A table as LoadFromClipboard leaves it: each row with its cells (text, width, height, colspan, rowspan).</summary>
        static TSDTable.TSDTable Table(params object[][] rows)
        {
            TSDTable.TSDTable table = new TSDTable.TSDTable();
            foreach (object[] cells in rows)
            {
                Row row = new Row() { Height = 10 };
                // Cells are read in groups of five, so a row array whose length is not a multiple
                // of five throws on the cast or index of its last group; every row starts at
                // Height 10.
                for (int i = 0; i < cells.Length; i += 5)
                    row.Cells.Add(new Cell((string)cells[i], row, null, (int)cells[i + 1], (int)cells[i + 2], (int)cells[i + 3], (int)cells[i + 4]));
                table.Rows.Add(row);
            }
            return table;
        }

        static string[] Texts(TestModel model)
        {
            // Text strings come back in the order the Text elements appear in the saved file,
            // which the asserts treat as drawing order.
            return model.Saved.Descendants("Text").Select(t => (string)t.Attribute("TextString")).ToArray();
        }

        [Fact]
        public void ATableIsLaidOutByRowspanAndColspanAndDrawnAsBordersAndFittedTexts()
        {
            using (TestModel model = new TestModel())
            {
                // A spans two rows, so it fills the first column of the second row as well; that
                // is why C and D are placed after it rather than at the left edge.
                TSDTable.TSDTable table = Table(new object[] { "A", 20, 20, 1, 2, "B", 30, 10, 2, 1 },
                    new object[] { "C", 15, 10, 1, 1, "D", 15, 10, 1, 1 },
                    new object[] { "E", 20, 10, 1, 1, "F", 15, 10, 1, 1, "G", 15, 10, 1, 1 });
                Environment.SetEnvironmentVariable("STANDIN_PICKS", "100 200");
                table.DrawInDrawing();

                // From the pick (100, 200): A has width 20, so B starts at x 120; row two sits 10
                // lower at y 190 and begins at x 120 beside A; D follows C at 120 + 15 = 135; row
                // three is back at x 100 and y 180.
                Assert.Equal(new[] { "A 100 200", "B 120 200", "C 120 190", "D 135 190", "E 100 180", "F 120 180", "G 135 180" },
                    table.Rows.SelectMany(r => r.Cells).Select(c => c.Text + " " + c.Point.X + " " + c.Point.Y));
                Assert.Equal(28, model.Saved.Descendants("Line").Count());
                Assert.Contains("Insert Line", model.Printed);
                Assert.Equal("A B C D E F G", string.Join(" ", Texts(model)));
                XElement a = model.Saved.Descendants("Text").First();
                // The first text sits at the centre of A: (100 + 20/2, 200 - 20/2) gives (110,
                // 190).
                Assert.Equal("110 190 0", (string)a.Attribute("InsertionPoint"));
                // The font is shrunk to fit, so its height stays under A's 20-unit cell height.
                Assert.True(double.Parse((string)a.Attribute("Attributes.Font.Height"), CultureInfo.InvariantCulture) < 20);
            }
        }

        [Fact]
        public void ScalingToAPickedWidthMultipliesWidthsAndHeights()
        {
            using (TestModel model = new TestModel())
            {
                // The widest row is 20 + 30 = 50, and the picks are 100 apart in x, so every width
                // and height is scaled by 2; the y of the second pick plays no part.
                TSDTable.TSDTable table = Table(new object[] { "A", 20, 10, 1, 1, "B", 30, 10, 1, 1 }, new object[] { "C", 50, 10, 2, 1 });
                Environment.SetEnvironmentVariable("STANDIN_PICKS", "0 0;100 7");
                table.DrawInDrawingBy2Point();

                // A becomes 40 by 20 at the origin, B starts at x 40, and C, now 100 by 20, lies
                // one scaled row (20) lower.
                Assert.Equal(new[] { "40 20 0 0", "60 20 40 0", "100 20 0 -20" },
                    table.Rows.SelectMany(r => r.Cells).Select(c => c.Width + " " + c.Height + " " + c.Point.X + " " + c.Point.Y));
                Assert.Equal(12, model.Saved.Descendants("Line").Count());
            }
        }

        static double Y(XElement text)
        {
            return double.Parse(((string)text.Attribute("InsertionPoint")).Split(' ')[1], CultureInfo.InvariantCulture);
        }

        [Fact]
        public void ALongCellTextIsWrittenByTextOutAsStackedLines()
        {
            using (TestModel model = new TestModel())
            {
                // 120 numbered words are far too long for one line in a 400-wide cell, so the text
                // has to be split.
                string text = string.Join(" ", Enumerable.Range(1, 120).Select(i => "word" + i));
                TSDTable.TSDTable table = Table(new object[] { text, 400, 300, 1, 1 });
                Environment.SetEnvironmentVariable("STANDIN_PICKS", "0 500");
                table.DrawInDrawing();

                string[] lines = Texts(model);
                Assert.True(lines.Length > 1);
                Assert.Equal(text, string.Join(" ", lines));
                double[] ys = model.Saved.Descendants("Text").Select(Y).ToArray();
                // Equal to its own descending sort means no line is placed above the one before
                // it.
                Assert.Equal(ys.OrderByDescending(y => y), ys);
            }
        }

        [Fact]
        public void TextOutWrapsEachWordThatOverflowsTheWidthOntoTheNextLine()
        {
            using (TestModel model = new TestModel())
            {
                TextOut to = new TextOut("Arial", 0, 1, 10, 1);
                Environment.SetEnvironmentVariable("STANDIN_PICKS", "0 50");
                to.BeginPoint = to.GetPoint("");
                // The end point is 1.5 times the measured width of one eight-letter word, so one
                // word fits on a line but two do not.
                to.EndPoint = new Point(1.5 * TSDTable.Global.Graphics.MeasureString("abcdefgh", new Font("Arial", 10)).Width, 50);
                to.SourceText = "abcdefgh bcdefghi cdefghij defghijk";
                to.Run(false, true);

                Assert.Equal(new[] { "abcdefgh", "bcdefghi", "cdefghij", "defghijk" }, Texts(model));
                // The first line starts at the y of the picked begin point.
                Assert.Equal(50, Y(model.Saved.Descendants("Text").First()));
            }
        }
    }
}

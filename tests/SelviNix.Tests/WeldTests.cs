/*
 * Checks weld drawing through the program's own entry point: Start resets the settings, sets the
 * picks and calls the non-public Program.Main by reflection, and the saved view elements are then
 * inspected. The tests cover symbol spacing on lines, circles and arcs, dashed patterns, the
 * choice of side, flipping and deleting the last pass, usage output for a bad word, break lines
 * and texts, and weld sections. Settings and environment variables are process-wide, so each Start
 * begins from the defaults.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using SelviNix.EvdaRo.DrawWeldPlugins.Utilities;
using Tekla.Structures.Geometry3d;
using Xunit;

namespace SelviNix.Tests
{
    public class WeldTests
    {
        /// <summary>Runs the start with the default settings and these picks (view 201, scale 10: step 15).</summary>
        internal static void Start(string picks, params string[] args)
        {
            // Without the reset, settings changed by an earlier run would alter the spacing and
            // attributes.
            Properties.Settings.Default.Reset();
            Environment.SetEnvironmentVariable("STANDIN_PICKS", picks);
            // Main returns 0 on success; a nonzero result fails here before any saved element is
            // checked.
            Assert.Equal(0, typeof(Global).Assembly.GetType("SelviNix.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args }));
        }

        static XElement[] Drawn(TestModel model, string kind)
        {
            // Only elements directly under a View count, so nested elements of the same name are
            // left out.
            return model.Saved.Descendants("View").Elements(kind).ToArray();
        }

        static Point At(XElement e, string name = "InsertionPoint")
        {
            // Coordinates are read with the invariant culture, matching the space-separated "x y
            // z" form in the file.
            double[] c = ((string)e.Attribute(name)).Split(' ').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            return new Point(c[0], c[1], c[2]);
        }

        static double[] Xs(TestModel model)
        {
            return Drawn(model, "Symbol").Select(s => Math.Round(At(s).X, 2)).ToArray();
        }

        [Fact]
        public void WeldAlongALineSpacesItsSymbolsByTheStepAndAShortLineGetsOnlyItsEnds()
        {
            using (TestModel model = new TestModel())
            {
                Start("0 0;100 0;50 10", "weld", "waT1V1", "wltLine");
                // The 100-long line holds 100 / 15 = 6.67 steps, so it is cut into 6 equal gaps of
                // 16.67, giving 7 symbols.
                Assert.Equal(new[] { 0, 16.67, 33.33, 50, 66.67, 83.33, 100 }, Xs(model));
                Assert.All(Drawn(model, "Symbol"), s => Assert.Equal("6 0 3", s.Attribute("SymbolInfo.SymbolIndex").Value + " " + s.Attribute("Attributes.Angle").Value + " " + s.Attribute("Attributes.Height").Value));
                Assert.Contains("Insert Symbol", model.Printed);
            }
            using (TestModel model = new TestModel())
            {
                Start("0 0;10 0;5 -5", "weld", "waT1V1");
                // A 10-long line is shorter than one 15 step, so only its two ends get symbols.
                Assert.Equal(new[] { 0d, 10 }, Xs(model));
            }
        }

        [Theory]
        [InlineData("wltCircle", "0 0;30 0;50 0", 13, -90)]
        [InlineData("wldArc", "0 0;30 0;0 -30;0 -50", 4, -90)]
        [InlineData("wldPoint", "30 0;0 30;-30 0;0 10", 7, 90)]
        public void WeldAroundCirclesAndArcsSpacesItsSymbolsOnTheCurve(string lineType, string picks, int count, double firstAngle)
        {
            using (TestModel model = new TestModel())
            {
                Start(picks, "weld", "waT1V1", lineType);
                XElement[] symbols = Drawn(model, "Symbol");
                Assert.Equal(count, symbols.Length);
                // Every symbol must lie on the radius-30 curve about the origin, to six decimal
                // places.
                Assert.All(symbols, s => Assert.Equal(30, Math.Sqrt(At(s).X * At(s).X + At(s).Y * At(s).Y), 6));
                Assert.Equal(firstAngle, double.Parse(symbols[0].Attribute("Attributes.Angle").Value, CultureInfo.InvariantCulture), 6);
                // The line type used is kept in Global.WeldLine after the run.
                Assert.Equal(lineType, Global.WeldLine.ToString());
            }
        }

        [Fact]
        public void DashedActionsLeaveOutEveryThirdOrEverySecondSymbol()
        {
            using (TestModel model = new TestModel())
            {
                Start("0 0;100 0;50 11", "weld", "waT1V3", "wltLine");
                // With the third action, the 3rd and 6th of the seven positions (33.33 and 83.33)
                // are left out.
                Assert.Equal(new[] { 0, 16.67, 50, 66.67, 100 }, Xs(model));
            }
            using (TestModel model = new TestModel())
            {
                Start("0 0;100 0;50 12", "weld", "waT2V3", "wltLine");
                // Here every second position is left out: 16.67, 50 and 83.33 go, and both ends
                // stay.
                Assert.Equal(new[] { 0d, 33.33, 66.67, 100 }, Xs(model));
            }
        }

        [Fact]
        public void TheSidePointPicksUpOrDown()
        {
            WeldRunner runner = new WeldRunner();
            Point o = new Point(0, 0);
            // For the 45-degree line, a point to its left gives rtDown and a point to its right
            // gives rtUp; the vertical cases below follow the same rule.
            Assert.Equal(RenderingType.rtDown, runner.GetRenderingByPoinsts(WeldLineType.wltLine, o, new Point(10, 10), new Point(0, 5)));
            Assert.Equal(RenderingType.rtUp, runner.GetRenderingByPoinsts(WeldLineType.wltLine, o, new Point(10, 10), new Point(5, 0)));
            Assert.Equal(RenderingType.rtUp, runner.GetRenderingByPoinsts(WeldLineType.wltLine, o, new Point(0, 10), new Point(1, 5)));
            Assert.Equal(RenderingType.rtDown, runner.GetRenderingByPoinsts(WeldLineType.wltLine, o, new Point(0, 10), new Point(-1, 5)));
            // within EqualBarier of vertical, as DrawByLine draws it
            Assert.Equal(RenderingType.rtUp, runner.GetRenderingByPoinsts(WeldLineType.wltLine, new Point(0, 100), new Point(0.5, 0), new Point(30, 50)));
            // For curves, a point outside the radius (11 against 10) gives rtUp and one inside (9)
            // gives rtDown.
            Assert.Equal(RenderingType.rtUp, runner.GetRenderingByPoinsts(WeldLineType.wltCircle, o, new Point(10, 0), new Point(0, 11)));
            Assert.Equal(RenderingType.rtDown, runner.GetRenderingByPoinsts(WeldLineType.wldArc, o, new Point(10, 0), new Point(0, 9)));
        }

        [Fact]
        public void AShortSlopedLineTurnsItsEndSymbolsAlongTheLine()
        {
            using (TestModel model = new TestModel())
            {
                Start("0 0;12 16;-10 10", "weld", "waT1V1", "wltLine");
                // The line is sqrt(12² + 16²) = 20 long, one 15 step at most, so only its two ends
                // get symbols, both turned to atan2(16, 12) = 53.13 degrees.
                Assert.Equal(new[] { 53.13, 53.13 }, Drawn(model, "Symbol").Select(s => Math.Round(double.Parse(s.Attribute("Attributes.Angle").Value, CultureInfo.InvariantCulture), 2)));
            }
        }

        [Fact]
        public void TheLastPassCanBeFlippedAndDeleted()
        {
            using (TestModel model = new TestModel())
            {
                Start("0 0;100 0;50 -10", "weld", "waT2V1", "wltLine", "flip");
                // After flipping, all seven symbols of the last pass carry the angle 360.
                Assert.All(Drawn(model, "Symbol"), s => Assert.Equal("360", s.Attribute("Attributes.Angle").Value));
                Assert.Equal(7, Drawn(model, "Symbol").Length);
            }
            using (TestModel model = new TestModel())
            {
                Start("0 0;100 0;50 -10", "weld", "waT2V1", "wltLine", "delete");
                Assert.Contains("Delete Symbol", model.Printed);
                Assert.Empty(Drawn(model, "Symbol"));
                // Deleting removes the last pass's symbols from the view and leaves no related
                // symbols recorded.
                Assert.False(Global.IsExistsRelatedSymbols());
            }
        }

        [Fact]
        public void AWordThatIsNotANameInItsEnumPrintsTheUsage()
        {
            using (TestModel model = new TestModel())
            {
                Properties.Settings.Default.Reset();
                string xml = model.Saved.ToString();
                // "7" is not accepted as a line type, so Main returns 1 instead of drawing.
                Assert.Equal(1, typeof(Global).Assembly.GetType("SelviNix.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new[] { "weld", "waT1V1", "7" } }));
                Assert.StartsWith("SelviNix <verb> [arguments]", model.Printed);
                Assert.Equal(WeldLineType.wltLine, Global.WeldLine);
                // Comparing the whole model before and after shows the rejected command saved
                // nothing.
                Assert.Equal(xml, model.Saved.ToString());
            }
        }

        [Fact]
        public void BreakLinesAndTextsCarryTheMarksOfTheClearTools()
        {
            using (TestModel model = new TestModel())
            {
                Start("0 0;100 0", "weld", "waLBT1");
                Start("0 0;100 0;50 5", "weld", "waLBT2");
                Start("10 10", "weldtext", "S1", "True", "3.5");
                // The three runs share one model, so their lines and arcs add up in the same view.
                Assert.Equal(new[] { "-5 0 0", "40 0 0", "45 -10 0", "55 10 0", "60 0 0" }, Drawn(model, "Line").Select(l => l.Attribute("StartPoint").Value));
                Assert.Equal(3, Drawn(model, "Arc").Length);
                // Every line and arc carries the same arrowhead height and width, 1.23 and 4.56,
                // after the default settings are reset.
                Assert.All(Drawn(model, "Line").Concat(Drawn(model, "Arc")), e => Assert.Equal("1.23 4.56", e.Attribute("Attributes.Arrowhead.Height").Value + " " + e.Attribute("Attributes.Arrowhead.Width").Value));
                XElement text = Drawn(model, "Text").Single();
                Assert.Equal("S1 Rectangular 3.5 1.23", text.Attribute("TextString").Value + " " + text.Attribute("Attributes.Frame.Type").Value + " " + text.Attribute("Attributes.Font.Height").Value + " " + text.Attribute("Attributes.ArrowHead.Height").Value);
            }
        }

        [Fact]
        public void AWeldSectionIsASymbolAtACornerOrAFilledTriangleWithItsFace()
        {
            using (TestModel model = new TestModel())
            {
                Start("10 10", "weldsection", "dwsBottomLeft");
                Start("0 0;0 100;-50 0", "weldsection", "dwsCalc");
                XElement symbol = Drawn(model, "Symbol").Single();
                Assert.Equal("19 180 3", symbol.Attribute("SymbolInfo.SymbolIndex").Value + " " + symbol.Attribute("Attributes.Angle").Value + " " + symbol.Attribute("Attributes.Height").Value);
                XElement[] polygons = Drawn(model, "Polygon");
                // From the corner (0, 0), the filled triangle goes 15 (one step) up the first edge
                // and 15 toward the side point (-50, 0).
                Assert.Equal("0 0 0;0 15 0;-15 0 0", polygons[0].Attribute("Points").Value);
                // The second polygon is the face from (0, 15) to (-15, 0), drawn with a bulge of
                // 0.1.
                Assert.Equal("0 15 0;-15 0 0 0.1", polygons[1].Attribute("Points").Value + " " + polygons[1].Attribute("Bulge").Value);
                Assert.All(polygons, p => Assert.Equal("1.23", p.Attribute("Attributes.Hatch.OffsetX").Value));
            }
        }
    }
}

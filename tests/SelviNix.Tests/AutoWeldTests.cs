/*
 * Runs the autoweld and clearwelds commands, and the weld parsing, sizing and geometry helpers,
 * against a TestModel. That model is built from the example model XML or from the small two-plate
 * Plates model. Results are read back from what the run saved (model.Saved) and what it logged
 * (model.Printed). Start wraps every command run in a local licence server, so the run can reach
 * its licence check. Marks, Points and Welds reduce the saved XML to arrays or short strings that
 * the tests compare literally. Several tests change static x_AutoWeldParams fields and restore
 * them in finally blocks, because those settings are shared by every test that runs later in the
 * process.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using SelviNix.EvdaRo.DrawWeldPlugins.Utilities;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using x_AutoWelding;
using Xunit;

namespace SelviNix.Tests
{
    /// <summary>
    /// The example's column (part 1, x -100..100, y -95..95, z 0..1000) with its end plate (2, below
    /// z 0) and stiffener (3, x 100..190, y -5..5, z 400..600); weld 12: site butt weld around the
    /// column, weld 13: shop fillet welds along both sides of the stiffener. Views of the open drawing
    /// 101: 201 from the front (-Y), 202 from above, 203 from -X; scale 10.
    /// </summary>
    public class AutoWeldTests
    {
        /// <summary>Runs the start (licence server: the stand-in).</summary>
        internal static void Start(params string[] args)
        {
            // The listener from LicenceTests.Server is disposed as soon as the run returns, so
            // each Start call opens a fresh server on the same port. WeldTests.Start gets null as
            // its first argument and the command words as args.
            using (LicenceTests.Server())
                WeldTests.Start(null, args);
        }

        /// <summary>
        /// Takes the first View element with this id anywhere in the saved model and returns its
        /// direct children with the given name, such as Symbol or Text. First throws if the view is
        /// missing, so a wrong view id fails the test instead of passing with an empty array.
        /// </summary>
        static XElement[] Marks(XElement model, int view, string kind)
        {
            return model.Descendants("View").First(v => (int)v.Attribute("id") == view).Elements(kind).ToArray();
        }

        /// <summary>
        /// Keeps only the symbols whose SymbolInfo.SymbolIndex text equals the index and returns
        /// their InsertionPoint strings in document order. Callers compare these strings exactly,
        /// so "100 400 0" must match the saved formatting character for character.
        /// </summary>
        static string[] Points(XElement model, int view, int symbolIndex)
        {
            return Marks(model, view, "Symbol").Where(s => s.Attribute("SymbolInfo.SymbolIndex").Value == symbolIndex.ToString())
                .Select(s => s.Attribute("InsertionPoint").Value).ToArray();
        }

        static string Welds(XElement model)
        {
            // Only top-level elements whose name ends in "Weld" count, which covers both Weld and
            // PolygonWeld. Each becomes name:main-secondary, and the results are joined by spaces,
            // for example "PolygonWeld:1-2 Weld:1-3".
            return string.Join(" ", model.Elements().Where(e => e.Name.LocalName.EndsWith("Weld")).Select(e => e.Name.LocalName + ":" + e.Attribute("main").Value + "-" + e.Attribute("secondary").Value));
        }

        [Fact]
        public void AutoweldMarksTheViewsOfTheOpenAssemblyDrawingAndARerunReplacesItsMarks()
        {
            using (TestModel model = new TestModel())
            {
                // Makes hidden shop fillet seams be drawn as symbols. The view-203 assertion below
                // depends on this, because from -X both stiffener seams lie behind the column. The
                // finally block sets it back to false because the field is static.
                x_AutoWeldParams.Shop.FilletHide.isSymbol = true;
                try
                {
                    Start("autoweld");
                    // Printed is the log of calls made on the model. The number of lines starting
                    // with "Insert " is the baseline that the rerun below must match.
                    int first = model.Printed.Split('\n').Count(l => l.StartsWith("Insert "));
                    XElement saved = model.Saved;
                    // front: the near stiffener seam, a tick every ShopWidth x scale = 20
                    Assert.Equal(Enumerable.Range(0, 11).Select(i => "100 " + (400 + 20 * i) + " 0"), Points(saved, 201, 21));
                    // from -X both stiffener seams lie behind the column: dashed, pairs of ticks
                    Assert.Equal(new[] { 400, 420, 460, 480, 520, 540, 580, 600 }, Points(saved, 203, 21).Where(p => p.StartsWith("5 ")).Select(p => int.Parse(p.Split(' ')[1])));
                    // from above the stiffener seams are seen end on: shop triangles at their top ends
                    Assert.Equal(new[] { "100 5 600", "100 -5 600" }, Points(saved, 202, 19));
                    // the site weld around the column: site ticks, labelled once with its size, framed
                    Assert.Equal(8, Points(saved, 201, 20).Count(p => p.EndsWith(" 0 0")));
                    // Views 201 and 202 must each hold exactly one text. Each text's string, frame
                    // type, arrow head height and arrow head width join to "8 Rectangular 1.23
                    // 4.56". SelectMany keeps view order, so any extra or missing text changes the
                    // array.
                    Assert.Equal(new[] { "8 Rectangular 1.23 4.56", "8 Rectangular 1.23 4.56" }, new[] { 201, 202 }.SelectMany(v => Marks(saved, v, "Text"))
                        .Select(t => string.Join(" ", new[] { "TextString", "Attributes.Frame.Type", "Attributes.ArrowHead.Height", "Attributes.ArrowHead.Width" }.Select(a => t.Attribute(a).Value))));

                    // Remembers the log length so that Substring can cut out just the second run's
                    // output.
                    int printed = model.Printed.Length;
                    Start("autoweld");
                    string again = model.Printed.Substring(printed);
                    // The rerun must delete exactly as many marks as the first run inserted.
                    Assert.Equal(first, again.Split('\n').Count(l => l.StartsWith("Delete ")));
                    Assert.Equal(first, again.Split('\n').Count(l => l.StartsWith("Insert ")));
                    // After the rerun, the total number of Symbol and Text elements across all
                    // views equals the first run's insert count. The old marks were therefore
                    // replaced, not added to.
                    Assert.Equal(first, model.Saved.Descendants("View").Elements().Count(e => e.Name == "Symbol" || e.Name == "Text"));
                }
                finally
                {
                    x_AutoWeldParams.Shop.FilletHide.isSymbol = false;
                }
            }
        }

        [Fact]
        public void SiteTicksTakeTheSiteWidth()
        {
            using (TestModel model = new TestModel())
            {
                // With SiteWidth 3, every site tick symbol (index 20) in front view 201 must have
                // Attributes.Height 6. Distinct folds them to one value, so a single "6" shows
                // that all the ticks agree.
                x_AutoWeldParams.SiteWidth = 3;
                try
                {
                    Start("autoweld");
                }
                finally
                {
                    // The setting is restored before the assertion runs, so a failed check still
                    // leaves SiteWidth equal to ShopWidth for later tests.
                    x_AutoWeldParams.SiteWidth = x_AutoWeldParams.ShopWidth;
                }
                Assert.Equal(new[] { "6" }, Marks(model.Saved, 201, "Symbol").Where(s => s.Attribute("SymbolInfo.SymbolIndex").Value == "20")
                    .Select(s => s.Attribute("Attributes.Height").Value).Distinct());
            }
        }

        [Fact]
        public void ClearweldsRemovesTheMarksAndLeavesTheOtherObjects()
        {
            using (TestModel model = new TestModel())
            {
                Start("autoweld");
                // Makes sure autoweld actually drew symbols; otherwise the empty checks after
                // clearwelds would prove nothing.
                Assert.NotEmpty(model.Saved.Descendants("Symbol"));
                Start("clearwelds");
                Assert.Empty(model.Saved.Descendants("Symbol"));
                Assert.Empty(model.Saved.Descendants("Text"));
                // The one Part element in the saved model has to survive clearwelds.
                Assert.Single(model.Saved.Descendants("Part"));
            }
        }

        [Fact]
        public void AutoweldOnAGaDrawingWithNoViewSelectedAsksForViewsAndClearweldsOnItClearsNothing()
        {
            string xml = System.IO.File.ReadAllText(System.IO.Path.Combine(TestModel.Root, "stubs/Tekla.Structures/ExampleModel/model.xml"));
            // Only the activeDrawing attribute changes, from drawing 101 to drawing 106. If the
            // stub text did not contain activeDrawing="101", Replace would leave it unchanged and
            // the test would run on drawing 101.
            using (TestModel model = new TestModel(xml.Replace("activeDrawing=\"101\"", "activeDrawing=\"106\"")))
            {
                Start("autoweld");
                // With no view selected, autoweld prints this MessageComm text and inserts
                // nothing.
                Assert.Contains(MessageComm.Для_чертежей_общего_вида_перед_запуском_необходимо_выделить_виды_в_которых_будет_нарисована_сварка.Get(), model.Printed);
                Assert.DoesNotContain("Insert", model.Printed);
                // drawing 106 has no views
                Start("clearwelds");
                // clearwelds on a drawing without views must neither throw nor delete anything.
                Assert.DoesNotContain("Exception", model.Printed);
                Assert.DoesNotContain("Delete", model.Printed);
            }
        }

        [Fact]
        public void WithNoDrawingOpenTheSelectedAssemblyIsReweldedOnlyWithAVerifiedLicence()
        {
            string xml = System.IO.File.ReadAllText(System.IO.Path.Combine(TestModel.Root, "stubs/Tekla.Structures/ExampleModel/model.xml"));
            // Replaces the active drawing with selected="3", so no drawing is open and model
            // object 3, the stiffener, is selected.
            using (TestModel model = new TestModel(xml.Replace("activeDrawing=\"101\"", "selected=\"3\"")))
            {
                Start("autoweld");
                // A plain autoweld run in this state neither inserts nor commits. This contrasts
                // with the direct x_Drawer.Run below, where LicenseVerify is set by hand.
                Assert.DoesNotContain("Insert", model.Printed);
                Assert.DoesNotContain("CommitChanges", model.Printed);

                // weld 12, a polygon weld all around, is kept for both reasons
                x_AutoWeldParams.LicenseVerify = x_AutoWeldParams.WSourceUseAroundW = true;
                try
                {
                    // Calls x_Drawer.Run directly with a BackgroundWorker that reports progress,
                    // without going through Start and its licence server. The LicenseVerify value
                    // set just above is therefore used as it is.
                    x_Drawer.Run(new System.ComponentModel.BackgroundWorker() { WorkerReportsProgress = true }, 100);
                }
                finally
                {
                    // Both flags are static and go back to false even if the run throws.
                    x_AutoWeldParams.LicenseVerify = x_AutoWeldParams.WSourceUseAroundW = false;
                }
                // the polygon weld 12 is kept (its seams again are dropped), the fillet weld 13 is
                // replaced by a new one along both sides of the stiffener; plate edges as short as
                // their thickness are no seam
                XElement saved = model.Saved;
                Assert.Equal("PolygonWeld:1-2 Weld:1-3", Welds(saved));
                XElement weld = saved.Elements("Weld").Single();
                // Checks the single Weld element left. "above" and "below" are each "start;end"
                // seams, one along y -5 and one along y 5, both from z 400 to z 600, and sizeAbove
                // is 4.
                Assert.Equal("100 -5 400;100 -5 600 100 5 400;100 5 600 4", weld.Attribute("above").Value + " " + weld.Attribute("below").Value + " " + weld.Attribute("sizeAbove").Value);
                Assert.Contains("Delete Weld 13", model.Printed);
                // CommitChanges must be the last logged line, so the model is committed after all
                // deletes and inserts.
                Assert.EndsWith("CommitChanges", model.Printed.Trim());
            }
        }

        [Fact]
        public void TheProgSourceDrawsTheGeneratedWeldsAndRemovesThemAfterwards()
        {
            using (TestModel model = new TestModel())
            {
                // With Source set to Prog, the run logs an Insert Weld. Afterwards the saved model
                // still holds only the two original welds, and weld 13 keeps its id.
                x_AutoWeldParams.Source = x_WeldSourceType.Prog;
                try
                {
                    Start("autoweld");
                }
                finally
                {
                    x_AutoWeldParams.Source = x_WeldSourceType.Model;
                }
                Assert.Contains("Insert Weld", model.Printed);
                Assert.Equal("PolygonWeld:1-2 Weld:1-3", Welds(model.Saved));
                Assert.Equal(13, (int)model.Saved.Elements("Weld").Single().Attribute("id"));
                // The two triangle points are sorted ordinally before comparing, so the order in
                // which the marks were inserted does not matter.
                Assert.Equal(new[] { "100 -5 600", "100 5 600" }, Points(model.Saved, 202, 19).OrderBy(p => p, StringComparer.Ordinal));
            }
        }

        [Fact]
        public void AutoweldSettingsFromTheCommandLineReachTheMarksOfAFreshRun()
        {
            using (TestModel model = new TestModel())
            using (LicenceTests.Server())
            {
                // a domain of its own reads the settings afresh, as a user's run does
                AppDomain run = AppDomain.CreateDomain("autoweld");
                try
                {
                    // Runs SelviNix.exe from the test output folder inside a new AppDomain,
                    // passing the command and a setting in name=value form. Statics in that domain
                    // start fresh, so the mark drawn in view 203 can only come from the
                    // command-line setting.
                    run.ExecuteAssembly(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SelviNix.exe"), new[] { "autoweld", "checkBox_ShopFilletHide_Symb=True" });
                }
                finally
                {
                    // Unloaded in finally so the domain and the assembly it loaded are released
                    // even if the run throws.
                    AppDomain.Unload(run);
                }
                // the hidden stiffener seams seen from -X: dashed shop ticks
                Assert.NotEmpty(Points(model.Saved, 203, 21));
            }
        }

        /// <summary>
        /// Two plates, 200 long and 10 thick. Plate 1 has its origin at x -50 and local x -50..50,
        /// so it spans x -100..0; plate 2 spans x 0..100. They meet at x 0, and shop butt weld 3
        /// runs along their top face at z 5 from y 0 to y 200. The sizing test changes
        /// PROFILE.WIDTH to 60.
        /// </summary>
        const string Plates = "<Model><ContourPlate id='1' origin='-50 100 0' axisX='1 0 0' axisY='0 1 0' min='-50 -100 -5' max='50 100 5'>" +
            "<Report name='PROFILE_TYPE' string='B' /><Report name='PROFILE.HEIGHT' double='200' /><Report name='PROFILE.WIDTH' double='10' /></ContourPlate>" +
            "<ContourPlate id='2' origin='50 100 0' axisX='1 0 0' axisY='0 1 0' min='-50 -100 -5' max='50 100 5'>" +
            "<Report name='PROFILE_TYPE' string='B' /><Report name='PROFILE.HEIGHT' double='200' /><Report name='PROFILE.WIDTH' double='10' /></ContourPlate>" +
            "<Weld id='3' main='1' secondary='2' sizeAbove='5' typeAbove='WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT' shop='true' above='0 0 5;0 200 5' /></Model>";

        static x_Weld Parsed(int weld, int piece)
        {
            // Looks up the weld by id in the current TestModel, parses it, and returns its
            // piece-th parsed seam. These tests call it only inside a TestModel scope.
            return new x_WeldParser((BaseWeld)new Model().SelectModelObject(new Identifier(weld))).WeldList[piece];
        }

        [Fact]
        public void TheJointTestsFindAFilletTJointAndAButtJointWithTheirOutsideDirections()
        {
            using (new TestModel())
            {
                // the fillet weld on the far side (y 5) of the stiffener, against the flange (x 100)
                x_Weld t = Parsed(13, 0);
                // The far-side seam of weld 13 is classed as a T connection.
                Assert.Equal(x_Weld.RelativePosition.T_conn, t.PartPos);
                Assert.Equal("(100, 5, 400) (100, 5, 600) (1, 0, 0) (0, 1, 0)", t.StartPoint + " " + t.EndPoint + " " + t.Dir1 + " " + t.Dir2);
            }
            using (new TestModel(Plates))
            {
                // two plates edge to edge at x 0: the seam on their top face faces up
                x_Weld butt = Parsed(3, 0);
                Assert.Equal(x_Weld.RelativePosition.Butt, butt.PartPos);
                // The seam lies on the plates' top face at z 5, and its outward direction is +Z.
                Assert.Equal("(0, 0, 1)", butt.DirOut.ToString());
            }
        }

        [Fact]
        public void AutoSizeTakesTheTableSizeOfTheThinnerPartUpToTheTablesLastSize()
        {
            using (new TestModel())
            {
                BaseWeld weld = (BaseWeld)new Model().SelectModelObject(new Identifier(13));
                // column web 6.5, stiffener 10: the thinner gives index 6 of the tMin table
                Assert.Equal("4", x_WeldParser.CalcAutoSize(weld, x_AutoWeldParams.AutoSizeText.ToString()));
                // a size typed on the weld (not the marker size) is kept
                Assert.Equal("5", x_WeldParser.CalcAutoSize(weld, "5"));
                // Without x_Profile.Type.I in ProfileList, CalcAutoSize gives an empty string for
                // weld 13. The finally block adds the type back because ProfileList is shared
                // static state.
                x_AutoWeldParams.ProfileList.Remove(x_Profile.Type.I);
                try
                {
                    Assert.Equal("", x_WeldParser.CalcAutoSize(weld, x_AutoWeldParams.AutoSizeText.ToString()));
                }
                finally
                {
                    x_AutoWeldParams.ProfileList.Add(x_Profile.Type.I);
                }
            }
            // With both plates 60 thick, the size comes out as 50.
            using (new TestModel(Plates.Replace("double='10'", "double='60'")))
                Assert.Equal("50", x_WeldParser.CalcAutoSize((BaseWeld)new Model().SelectModelObject(new Identifier(3)), x_AutoWeldParams.AutoSizeText.ToString()));
        }

        static string Rounded(ArrayList points)
        {
            // Rounds each coordinate to 6 decimals to drop floating-point noise, then sorts by X
            // and then Y so the order of the intersections does not matter. Point.ToString gives
            // "(x, y, z)".
            return string.Join(" ", points.Cast<Point>().Select(p => new Point(Math.Round(p.X, 6), Math.Round(p.Y, 6), Math.Round(p.Z, 6))).OrderBy(p => p.X).ThenBy(p => p.Y));
        }

        [Fact]
        public void SolidIntersectionsOfALineAndAPlaneAndTheCrossingOfTwoSegments()
        {
            using (new TestModel())
            {
                Solid column = ((Part)new Model().SelectModelObject(new Identifier(1))).GetSolid();
                // The diagonal through (0, 0, 500) reaches the column's y faces at ±95 before its
                // x faces at ±100. It therefore enters and leaves at (-95, -95, 500) and (95, 95,
                // 500).
                ArrayList through = x_Math.Intersection.SolidAndLine(column, new Line(new Point(0, 0, 500), new Vector(1, 1, 0)), new Point(0, 0, 500));
                Assert.Equal("(-95, -95, 500) (95, 95, 500)", Rounded(through));
                // The plane's normal (0, 0, 2) is not of unit length. The z 300 section still
                // yields the four corners of the column's 200 by 190 outline.
                ArrayList section = x_Math.Intersection.SolidAndPlaneArray(column, new GeometricPlane(new Point(0, 0, 300), new Vector(0, 0, 2)));
                Assert.Equal("(-100, -95, 300) (-100, 95, 300) (100, -95, 300) (100, 95, 300)", Rounded(section));
            }
            LineSegment a = new LineSegment(new Point(0, 0, 0), new Point(10, 10, 0));
            // The second segment lies 3 above the first. Seen from above the two cross at (5, 5),
            // and the returned point is the one on segment a, at z 0.
            Assert.Equal("(5, 5, 0)", x_Math.Intersection.SegmentAndSegment(a, new LineSegment(new Point(0, 10, 3), new Point(10, 0, 3))).ToString());
            // a's line meets the x axis only at the origin, and the second segment starts at x 6,
            // so there is no crossing and the result is null.
            Assert.Null(x_Math.Intersection.SegmentAndSegment(a, new LineSegment(new Point(6, 0, 0), new Point(20, 0, 0))));
        }
    }
}

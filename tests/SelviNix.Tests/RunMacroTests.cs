/*
 * Checks RunMacro and x_Tekla.Static.IsDrawing against a TestModel whose Printed log records every
 * macro run. OpenDrawing rewrites the model file's activeDrawing attribute; passing null removes
 * the attribute, which leaves no drawing open. ModelPlugin logs the create macro at first. Once
 * the plugin folder under the model folder is emptied, it shows a message box instead and logs
 * nothing. DrawingPlugin logs its macro only while a drawing is open.
 */
using System.IO;
using System.Xml.Linq;
using SelviNix.EvdaRo;
using Xunit;

namespace SelviNix.Tests
{
    public class RunMacroTests
    {
        static void OpenDrawing(TestModel model, object id)
        {
            XElement saved = model.Saved;
            saved.SetAttributeValue("activeDrawing", id);
            saved.Save(model.FileName);
        }

        [Fact]
        public void ModelPluginRunsTheCreateMacroOnlyWhenTheSetIsInstalled()
        {
            using (TestModel model = new TestModel())
            {
                RunMacro.ModelPlugin("x_Joint");
                Assert.Contains("Run macro: CommandEnd(); CommandStart(\"ail_create_plugin\", \"x_Joint\", \"main_frame\")", model.Printed);

                string set = Path.Combine(model.Folder, "xs/nt/bin/plugins/Tekla/Model");
                Directory.CreateDirectory(set);
                // Every file in the plugin folder is deleted, so the next call finds the folder
                // empty.
                foreach (string file in Directory.GetFiles(set)) File.Delete(file);
                string printed = model.Printed;
                // The box is closed by Dialogs.Shown, and its text must contain the expected site
                // address.
                Assert.Contains("www.nodes-kit.example", string.Join("", Dialogs.Shown(() => RunMacro.ModelPlugin("x_Joint"))));
                // An unchanged log shows that no macro ran.
                Assert.Equal(printed, model.Printed);
            }
        }

        [Fact]
        public void DrawingPluginNeedsAnOpenDrawing()
        {
            using (TestModel model = new TestModel())
            {
                OpenDrawing(model, null);
                RunMacro.DrawingPlugin("x_Mark");
                Assert.DoesNotContain("Run macro", model.Printed);

                OpenDrawing(model, 101);
                RunMacro.DrawingPlugin("x_Mark");
                Assert.Contains("Run macro: CommandEnd(); CommandStart(\"ail_create_drawing_plugin\", \"x_Mark\", \"main_frame\")", model.Printed);
            }
        }

        [Fact]
        public void IsDrawingNeedsAModelAndAnOpenDrawing()
        {
            // Outside any TestModel, IsDrawing is false.
            Assert.False(x_Tekla.Static.IsDrawing());
            using (TestModel model = new TestModel())
            {
                OpenDrawing(model, null);
                Assert.False(x_Tekla.Static.IsDrawing());
                OpenDrawing(model, 101);
                Assert.True(x_Tekla.Static.IsDrawing());
            }
        }
    }
}

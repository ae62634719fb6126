/*
 * Gives each test a private copy of the example model folder and captures console output while the
 * test runs. The constructor copies the folder tree into a fresh temporary folder, optionally
 * replaces model.xml, points STANDIN_MODEL at it and swaps Console.Out; Dispose undoes the console
 * and model settings and deletes the copy, so tests must wrap it in using.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace SelviNix.Tests
{
    /// <summary>
    /// A scratch copy of the example model that the host stand-in opens (STANDIN_MODEL), and the
    /// lines the stand-in prints while the test runs.
    /// </summary>
    public sealed class TestModel : IDisposable
    {
        readonly TextWriter _Out = Console.Out;
        readonly StringWriter _Lines = new StringWriter();

        public TestModel(string xml = null)
        {
            // A new GUID in the folder name keeps each test's copy apart from the others.
            Folder = Path.Combine(Path.GetTempPath(), "selvinix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            string example = Path.Combine(Root, "stubs/Tekla.Structures/ExampleModel");
            // Folders are created first because File.Copy does not create missing target
            // directories.
            foreach (string dir in Directory.GetDirectories(example, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(dir.Replace(example, Folder));
            foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
                File.Copy(file, file.Replace(example, Folder));
            if (xml != null) File.WriteAllText(FileName, xml);
            Environment.SetEnvironmentVariable("STANDIN_MODEL", FileName);
            // Clearing the picks stops values left by an earlier test from being read.
            Environment.SetEnvironmentVariable("STANDIN_PICKS", null);
            Console.SetOut(_Lines);
        }

        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "README.md"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public string Folder { get; private set; }

        public string FileName
        {
            get { return Path.Combine(Folder, "model.xml"); }
        }

        /// <summary>The model as saved in the file.</summary>
        public XElement Saved
        {
            // The file is loaded again on each access, so it shows what was saved after the latest
            // call.
            get { return XElement.Load(FileName); }
        }

        public string Printed
        {
            get { return _Lines.ToString(); }
        }

        public void Dispose()
        {
            // Restoring the console first keeps later tests from writing into this test's buffer.
            Console.SetOut(_Out);
            Environment.SetEnvironmentVariable("STANDIN_MODEL", null);
            Directory.Delete(Folder, true);
        }
    }
}

// Stand-in for the host CAD system's API (Tekla.Structures): only what src/ calls. The host would
// run a macro; the stand-in prints its commands.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Tekla.Structures
{
    public static class TeklaStructures
    {
        public static bool Connect()
        {
            return StandIn.Root != null;
        }

        public static void Disconnect() { }
    }

    public static class TeklaStructuresSettings
    {
        /// <summary>An option of the model file; a relative folder is taken from the model's folder.</summary>
        public static bool GetAdvancedOption(string name, ref string value)
        {
            XElement root = StandIn.Root;
            XElement option = root == null ? null : root.Elements("Option").FirstOrDefault(e => (string)e.Attribute("name") == name);
            if (option == null) return false;
            value = (string)option.Attribute("value");
            if (name.EndsWith("_DIR") && !Path.IsPathRooted(value))
                value = Path.Combine(StandIn.ModelPath, value);
            return true;
        }
    }

    public class MacroBuilder
    {
        readonly List<string> _Commands = new List<string>();

        public MacroBuilder CommandEnd()
        {
            _Commands.Add("CommandEnd()");
            return this;
        }

        public MacroBuilder CommandStart(string command, string parameters, string window)
        {
            _Commands.Add("CommandStart(\"" + command + "\", \"" + parameters + "\", \"" + window + "\")");
            return this;
        }

        public void Run()
        {
            StandIn.Change("Run macro: " + string.Join("; ", _Commands));
        }
    }
}

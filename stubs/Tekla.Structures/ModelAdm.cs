// Stand-in for the host CAD system's API (Tekla.Structures.Model and Model.Operations): what the
// drawing manager calls. A macro is run by the host; here it is only printed.
using System;
using System.Collections;

namespace Tekla.Structures.Model
{
    public partial class Assembly
    {
        /// <summary>The sub-assemblies: the ids of the attribute "subassemblies".</summary>
        public ArrayList GetHierarchicObjects()
        {
            return Ids("subassemblies");
        }
    }
}

namespace Tekla.Structures.Model.Operations
{
    public static partial class Operation
    {
        public static bool RunMacro(string name)
        {
            Console.WriteLine("RunMacro " + name);
            return true;
        }
    }
}

// Stand-in for the host CAD system's API (Tekla.Structures.Model.UI): only what src/ calls.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Tekla.Structures.Model.UI
{
    /// <summary>The objects selected in the model: the ids of the root attribute "selected".</summary>
    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetSelectedObjects()
        {
            XElement root = StandIn.Root;
            string ids = root == null ? "" : (string)root.Attribute("selected") ?? "";
            return new ModelObjectEnumerator(ids.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(id => StandIn.ById(int.Parse(id))).Where(e => e != null).ToArray());
        }
    }
}

// Stand-in for the host CAD system's API (Tekla.Structures.Model): only what src/ calls. The model
// objects are the elements of the model file (see StandIn.cs).
using System.Collections;
using System.Linq;
using System.Xml.Linq;

namespace Tekla.Structures.Model
{
    public partial class Model
    {
        /// <summary>
        /// True only when the model file has been read; the host API instead reports whether a
        /// connection to the running host application is open.
        /// </summary>
        public bool GetConnectionStatus()
        {
            return StandIn.Root != null;
        }

        public ModelInfo GetInfo()
        {
            return new ModelInfo() { ModelPath = StandIn.ModelPath };
        }

        public ModelObjectSelector GetModelObjectSelector()
        {
            return new ModelObjectSelector();
        }
    }

    public class ModelInfo
    {
        public string ModelPath { get; set; }
    }

    public partial class ModelObjectSelector
    {
        public ModelObjectEnumerator GetAllObjectsWithType(ModelObject.ModelObjectEnum type)
        {
            XElement root = StandIn.Root;
            return new ModelObjectEnumerator(root == null ? Enumerable.Empty<XElement>() : root.Elements().Where(e => string.Equals(e.Name.LocalName, type.ToString(), System.StringComparison.OrdinalIgnoreCase)));
        }
    }

    public class ModelObjectEnumerator : StandInEnumerator<ModelObject>
    {
        internal ModelObjectEnumerator(IEnumerable elements)
            : base(elements.Cast<object>().Select(o => o as ModelObject ?? ModelObject.From((XElement)o))) { }
    }

    public abstract partial class ModelObject : StandInObject
    {
        /// <summary>
        /// Only ASSEMBLY is declared here; the host API's enum lists many more kinds of model
        /// object, such as BEAM.
        /// </summary>
        public enum ModelObjectEnum
        {
            ASSEMBLY,
        }

        public Identifier Identifier { get; set; }

        protected ModelObject()
        {
            Identifier = new Identifier();
        }

        internal override void Loaded()
        {
            Identifier = new Identifier((int)Element.Attribute("id"));
        }

        internal static ModelObject From(XElement e)
        {
            return e == null ? null : StandIn.Wrap<ModelObject>(e, "Tekla.Structures.Model");
        }

        public bool GetReportProperty(string name, ref string value)
        {
            return GetTyped("Report", name, ref value);
        }

        public bool GetReportProperty(string name, ref int value)
        {
            return GetTyped("Report", name, ref value);
        }

        public bool GetReportProperty(string name, ref double value)
        {
            return GetTyped("Report", name, ref value);
        }

        public virtual bool Modify()
        {
            if (Element == null) return false;
            StandIn.Change("Modify " + Describe + ": " + Commit());
            return true;
        }
    }

    public partial class Assembly : ModelObject
    {
        ArrayList Ids(string attribute)
        {
            var list = new ArrayList();
            foreach (string id in (Get(attribute) ?? "").Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
                list.Add(From(StandIn.ById(int.Parse(id))));
            return list;
        }

        public ModelObject GetMainPart()
        {
            ArrayList main = Ids("main");
            return main.Count == 0 ? null : (ModelObject)main[0];
        }

        public ArrayList GetSecondaries()
        {
            return Ids("secondaries");
        }
    }

    public abstract partial class Part : ModelObject
    {
    }

    public partial class Beam : Part
    {
    }

    public partial class ContourPlate : Part
    {
    }
}

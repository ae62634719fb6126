// Stand-in for the host CAD system's API (Tekla.Structures.Drawing): only what src/ calls. The
// drawings are the elements of the model file (see StandIn.cs); a drawing object is an element of
// its view, named like its class, with one attribute per value the code can set, dotted for
// nested attributes ("Attributes.Angle"), points written "x y z" and point lists "x y z;x y z".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public partial class DrawingHandler
    {
        public bool GetConnectionStatus()
        {
            // In this stub the status only says whether a model file is loaded, unlike Tekla
            // Structures, where it tells whether a connection to a running instance of the
            // application exists.
            return StandIn.Root != null;
        }

        /// <summary>Throws when no model is open.</summary>
        public DrawingEnumerator GetDrawings()
        {
            XElement root = StandIn.Root;
            if (root == null) throw new InvalidOperationException("No model is open");
            return new DrawingEnumerator(root.Elements().Select(Drawing.From).Where(d => d != null).ToArray());
        }

        public UI.Picker GetPicker()
        {
            return new UI.Picker();
        }

        public Drawing GetActiveDrawing()
        {
            XElement root = StandIn.Root;
            if (root == null || root.Attribute("activeDrawing") == null) return null;
            return Drawing.From(StandIn.ById((int)root.Attribute("activeDrawing")));
        }
    }

    public class DrawingEnumerator : StandInEnumerator<Drawing>
    {
        internal DrawingEnumerator(IEnumerable<Drawing> items) : base(items) { }
    }

    public abstract partial class Drawing : StandInObject
    {
        internal static Drawing From(XElement e)
        {
            return e == null ? null : StandIn.Wrap<Drawing>(e, "Tekla.Structures.Drawing");
        }

        public string Name { get { return Get("name") ?? ""; } set { Set("name", value); } }
        public string Title1 { get { return Get("title1") ?? ""; } set { Set("title1", value); } }
        public string Title2 { get { return Get("title2") ?? ""; } set { Set("title2", value); } }
        public string Title3 { get { return Get("title3") ?? ""; } set { Set("title3", value); } }
        public string Mark { get { return Get("mark") ?? ""; } }

        public bool Modify()
        {
            StandIn.Change("Modify " + Describe + ": " + Commit());
            // This stub always reports success once the values are written, unlike Tekla
            // Structures, whose Drawing.Modify returns false when the change could not be made.
            return true;
        }
    }

    public partial class AssemblyDrawing : Drawing
    {
        public Identifier AssemblyIdentifier
        {
            get { return new Identifier(int.Parse(Get("assembly") ?? "0")); }
        }
    }

    public partial class GADrawing : Drawing { }

    public partial class MultiDrawing : Drawing { }

    public partial class SinglePartDrawing : Drawing { }

    public partial class CastUnitDrawing : Drawing { }

    /// <summary>
    /// An object in a view. Its values are written into the model file by Insert and Modify and
    /// read back when the view's objects are listed. Insert always adds a new object, so the same
    /// instance can be inserted again.
    /// </summary>
    public abstract partial class DrawingObject : StandInObject
    {
        internal ViewBase OwnerView;

        internal override void Loaded()
        {
            foreach (XAttribute a in Element.Attributes().Where(a => a.Name != "id"))
                Read(this, a.Name.LocalName.Split('.'), 0, a.Value);
            if (OwnerView == null && Element.Parent != null)
                OwnerView = StandIn.Wrap<DrawingObject>(Element.Parent, "Tekla.Structures.Drawing") as ViewBase;
        }

        public virtual bool Insert()
        {
            if (OwnerView == null || OwnerView.Element == null) return false;
            Element = new XElement(GetType().Name, new XAttribute("id", StandIn.NewId()));
            Write(this, "", Element);
            OwnerView.Element.Add(Element);
            StandIn.Change("Insert " + Describe + " in " + OwnerView.Describe + ": " + Values());
            return true;
        }

        public virtual bool Modify()
        {
            if (Element == null || Element.Parent == null) return false;
            Write(this, "", Element);
            StandIn.Change("Modify " + Describe + ": " + Values());
            return true;
        }

        public virtual bool Delete()
        {
            if (Element == null || Element.Parent == null) return false;
            Element.Remove();
            StandIn.Change("Delete " + Describe);
            return true;
        }

        string Values()
        {
            return string.Join(" ", Element.Attributes().Where(a => a.Name != "id").Select(a => a.Name + "=" + a.Value));
        }

        static IEnumerable<MemberInfo> Members(Type type)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            return type.GetFields(flags).Cast<MemberInfo>()
                .Concat(type.GetProperties(flags).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
                .Where(m => m.DeclaringType != typeof(DrawingObject) && m.DeclaringType != typeof(StandInObject));
        }

        static Type TypeOf(MemberInfo m)
        {
            return m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
        }

        static object ValueOf(MemberInfo m, object owner)
        {
            return m is FieldInfo ? ((FieldInfo)m).GetValue(owner) : ((PropertyInfo)m).GetValue(owner);
        }

        static void SetValue(MemberInfo m, object owner, object value)
        {
            if (m is FieldInfo) ((FieldInfo)m).SetValue(owner, value);
            else ((PropertyInfo)m).SetValue(owner, value);
        }

        static bool IsLeaf(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Point).IsAssignableFrom(type) || typeof(IList).IsAssignableFrom(type);
        }

        static Point ParsePoint(Type type, string text)
        {
            Point p = StandIn.ParsePoint(text);
            return (Point)Activator.CreateInstance(type, p.X, p.Y, p.Z);
        }

        static void Write(object owner, string prefix, XElement e)
        {
            foreach (MemberInfo m in Members(owner.GetType()))
            {
                object value = ValueOf(m, owner);
                if (value == null) continue;
                string name = prefix + m.Name;
                if (value is IList)
                    e.SetAttributeValue(name, string.Join(";", ((IList)value).Cast<Point>().Select(StandIn.Format)));
                else if (IsLeaf(value.GetType()))
                    e.SetAttributeValue(name, StandIn.Format(value));
                else
                    Write(value, name + ".", e);
            }
        }

        static void Read(object owner, string[] path, int index, string text)
        {
            MemberInfo m = Members(owner.GetType()).FirstOrDefault(x => x.Name == path[index]);
            if (m == null) return;
            Type type = TypeOf(m);
            if (index < path.Length - 1)
            {
                object inner = ValueOf(m, owner);
                if (inner == null) SetValue(m, owner, inner = Activator.CreateInstance(type, true));
                Read(inner, path, index + 1, text);
            }
            else if (typeof(Point).IsAssignableFrom(type))
                SetValue(m, owner, ParsePoint(type, text));
            else if (typeof(IList).IsAssignableFrom(type))
            {
                IList list = (IList)Activator.CreateInstance(type, true);
                foreach (string p in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    list.Add(StandIn.ParsePoint(p));
                SetValue(m, owner, list);
            }
            else if (type.IsEnum)
                SetValue(m, owner, Enum.Parse(type, text));
            else
                SetValue(m, owner, Convert.ChangeType(text, type, StandIn.Inv));
        }
    }

    public partial class DrawingObjectEnumerator : StandInEnumerator<DrawingObject>
    {
        internal DrawingObjectEnumerator(IEnumerable<DrawingObject> items) : base(items) { }
    }

    /// <summary>A view of a drawing: an element that holds the drawing objects shown in it.</summary>
    public abstract partial class ViewBase : DrawingObject
    {
        public DrawingObjectEnumerator GetObjects()
        {
            return new DrawingObjectEnumerator(Element.Elements().Select(e => StandIn.Wrap<DrawingObject>(e, "Tekla.Structures.Drawing")));
        }
    }

    public partial class View : ViewBase
    {
        public View()
        {
            Attributes = new ViewAttributes();
        }

        public ViewAttributes Attributes { get; set; }

        public partial class ViewAttributes
        {
            public double Scale { get; set; }
        }
    }
}

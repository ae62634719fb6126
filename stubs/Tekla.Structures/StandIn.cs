// Stand-in for the host CAD system's API. The host's open model is an XML file; this file reads
// and writes it. Every Insert, Modify, Delete and other change prints one line to standard output
// and is saved back into the file at once, so that a later run sees it.
//
// The model file is named by the environment variable STANDIN_MODEL. Unset, or no such file:
// there is no connection (Model.GetConnectionStatus() is false). The model path is the folder of
// the file. Format (element names are the class names of the objects they hold):
//
// <Model activeDrawing="101">                       activeDrawing: id of the open drawing
//   <Option name="XS_DIR" value="xs\" />            advanced options
//   <Assembly id="10" main="1" secondaries="2 3">   the parts of an assembly, by id
//     <Report name="ASSEMBLY_POS" string="A1" />    report properties, typed string|int|double
//     <User name="DRAW_NUMBER" string="4" />        user properties, typed string|int|double
//   </Assembly>
//   <Beam id="1"> <Report name="PART_POS" string="P1" /> </Beam>   parts: Beam, ContourPlate, ...
//   <AssemblyDrawing id="101" name="1" title1="Column" title2="" title3="" mark="[A.1]"
//       assembly="10">                               drawings: AssemblyDrawing, GADrawing,
//     <User name="list" int="3" />                   MultiDrawing, SinglePartDrawing,
//     <View id="201" Attributes.Scale="10"> objects </View>   CastUnitDrawing
//   </AssemblyDrawing>
// </Model>
//
// A user property keeps the type it has in the file: a get of another type returns false and so
// does a set of another type. A set of a property that is not there yet adds it with the type set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures
{
    /// <summary>The open model file: loaded when it changes on disk, saved after every change.</summary>
    internal static class StandIn
    {
        static string _Path;
        static DateTime _Time;
        static XDocument _Doc;
        static int _NextId;

        public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static XElement Root
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("STANDIN_MODEL");
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    _Path = null;
                    _Doc = null;
                    return null;
                }
                path = Path.GetFullPath(path);
                if (path != _Path || File.GetLastWriteTimeUtc(path) != _Time)
                {
                    _Doc = XDocument.Load(path);
                    _Path = path;
                    _Time = File.GetLastWriteTimeUtc(path);
                    _NextId = _Doc.Root.Descendants().Select(e => (int?)e.Attribute("id") ?? 0).DefaultIfEmpty(0).Max();
                }
                return _Doc.Root;
            }
        }

        public static string ModelPath
        {
            get { return Root == null ? "" : Path.GetDirectoryName(_Path); }
        }

        public static int NewId()
        {
            return ++_NextId;
        }

        public static XElement ById(int id)
        {
            XElement root = Root;
            return root == null ? null : root.Descendants().FirstOrDefault(e => (int?)e.Attribute("id") == id);
        }

        /// <summary>Prints what happened and saves the model file.</summary>
        public static void Change(string line)
        {
            Console.WriteLine(line);
            if (_Doc == null) return;
            _Doc.Save(_Path);
            _Time = File.GetLastWriteTimeUtc(_Path);
        }

        public static string Format(object value)
        {
            Point p = value as Point;
            if (p != null) return Format(p.X) + " " + Format(p.Y) + " " + Format(p.Z);
            if (value is double) return ((double)value).ToString("R", Inv);
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", Inv);
            return Convert.ToString(value, Inv);
        }

        public static double ToDouble(string s)
        {
            return string.IsNullOrEmpty(s) ? 0 : double.Parse(s, Inv);
        }

        /// <summary>A point written "x y z"; none is the origin.</summary>
        public static Point ParsePoint(string text)
        {
            double[] c = (text ?? "0 0 0").Split(' ').Select(ToDouble).ToArray();
            return new Point(c[0], c[1], c[2]);
        }

        /// <summary>Finds the type named like the element in one of the API's namespaces.</summary>
        public static T Wrap<T>(XElement e, string ns) where T : StandInObject
        {
            Type type = typeof(StandIn).Assembly.GetType(ns + "." + e.Name.LocalName);
            if (type == null || !typeof(T).IsAssignableFrom(type)) return null;
            T obj = (T)Activator.CreateInstance(type, true);
            obj.Element = e;
            obj.Loaded();
            return obj;
        }
    }

    /// <summary>Identifier of a model object (its id in the model file).</summary>
    public class Identifier
    {
        public Identifier() { }
        public Identifier(int id) { ID = id; }
        public int ID { get; set; }
    }

    /// <summary>Enumerator over a list of objects read from the model file.</summary>
    public class StandInEnumerator<T> : System.Collections.IEnumerator
    {
        readonly T[] _Items;
        int _Index = -1;

        internal StandInEnumerator(IEnumerable<T> items)
        {
            _Items = items.Where(o => o != null).ToArray();
        }

        public T Current
        {
            get { return _Items[_Index]; }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            return ++_Index < _Items.Length;
        }

        public void Reset()
        {
            _Index = -1;
        }

        public int GetSize()
        {
            return _Items.Length;
        }
    }

    /// <summary>
    /// Base of the stand-in's objects that live in the model file: values set in code wait until
    /// Insert or Modify; typed properties are written at once.
    /// </summary>
    public abstract class StandInObject
    {
        internal XElement Element;
        readonly Dictionary<string, string> _Pending = new Dictionary<string, string>();

        internal virtual void Loaded() { }

        internal string Describe
        {
            get { return GetType().Name + " " + (Element == null ? "(new)" : (string)Element.Attribute("id")); }
        }

        internal string Get(string name)
        {
            string value;
            if (_Pending.TryGetValue(name, out value)) return value;
            return Element == null ? null : (string)Element.Attribute(name);
        }

        internal bool Flag(string name)
        {
            return string.Equals(Get(name), "true", StringComparison.OrdinalIgnoreCase);
        }

        internal void Set(string name, object value)
        {
            _Pending[name] = StandIn.Format(value);
        }

        /// <summary>Writes the values set in code into the element; returns them as text.</summary>
        internal string Commit()
        {
            var changes = new List<string>();
            foreach (var p in _Pending)
            {
                if ((string)Element.Attribute(p.Key) == p.Value) continue;
                Element.SetAttributeValue(p.Key, p.Value);
                changes.Add(p.Key + "=\"" + p.Value + "\"");
            }
            _Pending.Clear();
            return changes.Count == 0 ? "no change" : string.Join(" ", changes);
        }

        internal bool GetTyped<T>(string tag, string name, ref T value)
        {
            XElement p = Element == null ? null : Element.Elements(tag).FirstOrDefault(e => (string)e.Attribute("name") == name);
            string type = typeof(T) == typeof(double) ? "double" : typeof(T) == typeof(int) ? "int" : "string";
            if (p == null || p.Attribute(type) == null) return false;
            string raw = (string)p.Attribute(type);
            value = (T)(type == "double" ? (object)StandIn.ToDouble(raw) : type == "int" ? (object)int.Parse(raw, StandIn.Inv) : raw);
            return true;
        }

        public bool GetUserProperty(string name, ref string value)
        {
            return GetTyped("User", name, ref value);
        }

        public bool GetUserProperty(string name, ref int value)
        {
            return GetTyped("User", name, ref value);
        }

        public bool GetUserProperty(string name, ref double value)
        {
            return GetTyped("User", name, ref value);
        }

        public bool SetUserProperty(string name, string value)
        {
            return SetTyped(name, value);
        }

        public bool SetUserProperty(string name, int value)
        {
            return SetTyped(name, value);
        }

        public bool SetUserProperty(string name, double value)
        {
            return SetTyped(name, value);
        }

        bool SetTyped(string name, object value)
        {
            if (Element == null) return false;
            string type = value is double ? "double" : value is int ? "int" : "string";
            XElement p = Element.Elements("User").FirstOrDefault(e => (string)e.Attribute("name") == name);
            if (p == null)
                Element.Add(p = new XElement("User", new XAttribute("name", name)));
            else if (p.Attribute(type) == null)
                return false;
            p.SetAttributeValue(type, StandIn.Format(value));
            StandIn.Change("SetUserProperty " + Describe + ": " + name + "=" + StandIn.Format(value) + " (" + type + ")");
            return true;
        }
    }
}

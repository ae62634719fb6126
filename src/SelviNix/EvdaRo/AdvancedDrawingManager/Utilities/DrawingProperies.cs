/*
 * Holds a named value twice. OldValue is fixed at construction and NewValue starts equal to it, so
 * IsModified stays false until NewValue is set to something different. The three subclasses fix
 * the value type to nullable int, nullable double or string. AssemlyProperiesClassifierItem is a
 * separate read-only record of a name, title, type and system flag.
 */
using System;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Utilities
{
    /// <summary>
    /// A drawing user property behind a user-property column: the value loaded from the drawing
    /// and the value to save.
    /// </summary>
    public class DrawingProperies<T>
    {
        public DrawingProperies(String name, T value)
        {
            Name = name;
            OldValue = value;
            NewValue = value;
        }

        public String Name { get; private set; }
        public T OldValue { get; private set; }
        public T NewValue { get; set; }

        public bool IsModified()
        {
            // The static object.Equals handles nulls and compares boxed values. Null against null
            // is unchanged, null against 5 is modified, and strings compare by content.
            return !Equals(OldValue, NewValue);
        }
    }

    public class DrawingIntProperies : DrawingProperies<int?>
    {
        public DrawingIntProperies(String name, int? value) : base(name, value) { }
    }

    public class DrawingDoubleProperies : DrawingProperies<double?>
    {
        public DrawingDoubleProperies(String name, double? value) : base(name, value) { }
    }

    public class DrawingStringProperies : DrawingProperies<String>
    {
        public DrawingStringProperies(String name, String value) : base(name, value) { }
    }

    /// <summary>
    /// An assembly property the manager knows by name.
    /// </summary>
    public class AssemlyProperiesClassifierItem
    {
        public AssemlyProperiesClassifierItem(String name, String title, PropertyType type, bool issystem)
        {
            Name = name;
            Title = title;
            Type = type;
            IsSystem = issystem;
        }

        public String Name { get; private set; }
        public String Title { get; private set; }
        public PropertyType Type { get; private set; }
        public bool IsSystem { get; private set; }
    }
}

/*
 * Bundles weld drawing parameters read from Global and compares them field by field, so two
 * separately built objects holding the same values are equal.
 */
namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities
{
    /// <summary>
    /// Параметры сварного шва: высота и шаг знаков, масштаб, тип линии и сторона нанесения.
    /// Сравниваются по значению.
    /// </summary>
    public class WeldProperties
    {
        public double Height { get; set; }
        public double Step { get; set; }
        public bool UseDrawingScale { get; set; }
        public WeldLineType WeldLine { get; set; }
        public RenderingType Rendering { get; set; }
        public double Scale { get; set; }

        public override bool Equals(object obj)
        {
            WeldProperties p = obj as WeldProperties;
            return p != null && p.Height == Height && p.Step == Step && p.UseDrawingScale == UseDrawingScale
                && p.WeldLine == WeldLine && p.Rendering == Rendering && p.Scale == Scale;
        }

        public override int GetHashCode()
        {
            // Hashes only part of what Equals compares. Objects that Equals accepts share these
            // four fields and so the same hash, which is what hashing containers need.
            return Height.GetHashCode() ^ Step.GetHashCode() ^ (int)WeldLine ^ (int)Rendering;
        }
    }
}

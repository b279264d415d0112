// Stand-in for Telerik Reporting (Telerik.Reporting.Drawing), which no registry here serves: the
// sizes, units and style settings that the report designers write. They are kept as given; the
// stand-in renderer (Telerik.Reporting.Processing) writes text only and does not lay them out.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public enum UnitType { Inch, Point }

    public struct Unit
    {
        public Unit(double value, UnitType type) { Value = value; Type = type; }

        public double Value { get; }
        public UnitType Type { get; }

        public static Unit Inch(double value) => new Unit(value, UnitType.Inch);
        public static Unit Point(double value) => new Unit(value, UnitType.Point);
    }

    public struct SizeU
    {
        public SizeU(Unit width, Unit height) { Width = width; Height = height; }

        public Unit Width { get; set; }
        public Unit Height { get; set; }
    }

    public struct PointU
    {
        public PointU(Unit x, Unit y) { X = x; Y = y; }

        public Unit X { get; set; }
        public Unit Y { get; set; }
    }

    public class MarginsU
    {
        public MarginsU(Unit left, Unit right, Unit top, Unit bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }

        public Unit Left { get; set; }
        public Unit Right { get; set; }
        public Unit Top { get; set; }
        public Unit Bottom { get; set; }
    }

    public enum BorderType { None, Solid, Dashed, Dotted, Double, Groove, Ridge, Inset, Outset }

    public enum HorizontalAlign { Left, Center, Right, Justify }

    public enum VerticalAlign { Top, Middle, Bottom }

    /// <summary>A setting given for each side of an item, with Default for the sides not given.</summary>
    public class Sides<T>
    {
        public T Default { get; set; }
        public T Top { get; set; }
        public T Bottom { get; set; }
        public T Left { get; set; }
        public T Right { get; set; }
    }

    public class BorderStyle : Sides<BorderType> { }

    public class BorderWidth : Sides<Unit> { }

    public class Padding : Sides<Unit> { }

    public class Font
    {
        public string Name { get; set; }
        public Unit Size { get; set; }
        public bool Bold { get; set; }
        public bool Underline { get; set; }
        public bool Strikeout { get; set; }
    }

    public class Style
    {
        public System.Drawing.Color BackgroundColor { get; set; }
        public System.Drawing.Color Color { get; set; }
        public BorderStyle BorderStyle { get; } = new BorderStyle();
        public BorderWidth BorderWidth { get; } = new BorderWidth();
        public Padding Padding { get; } = new Padding();
        public Font Font { get; } = new Font();
        public HorizontalAlign TextAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
        public bool Visible { get; set; } = true;
    }

    public interface ISelector { }

    /// <summary>Selects the report items of a type (or derived from it).</summary>
    public class TypeSelector : ISelector
    {
        public TypeSelector(Type type) { Type = type; }

        public Type Type { get; }
    }

    public class StyleRule
    {
        public List<ISelector> Selectors { get; } = new List<ISelector>();
        public Style Style { get; } = new Style();
    }
}

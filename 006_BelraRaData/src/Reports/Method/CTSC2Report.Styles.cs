/*
 * Styles table cells with borders, fonts and shading, binds some cells to temperature parameters,
 * and fills the report header.
 */
using System;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace BelraRa.Data.Reports.Method
{
    public partial class CTSC2Report : Telerik.Reporting.Report
    {
        /// <summary>
        /// Cells not bound to a parameter show a fixed "--" instead.
        /// </summary>
        private void InitializeComponentPart7()
        {
            this.textBox22.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.720000147819519D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox22.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox22.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox22.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox22.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox22.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox22.Style.Font.Name = "Arial";
            this.textBox22.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox22.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox22.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox22.StyleName = "";
            this.textBox22.Value = "--";
            // 
            // textBox134
            // 
            this.textBox134.Name = "textBox134";
            this.textBox134.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.720000147819519D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox134.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox134.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox134.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox134.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox134.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox134.Style.Font.Name = "Arial";
            this.textBox134.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox134.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox134.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox134.StyleName = "";
            this.textBox134.Value = "--";
            // 
            // textBox135
            // 
            this.textBox135.Name = "textBox135";
            this.textBox135.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox135.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox135.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox135.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox135.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox135.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox135.Style.Font.Name = "Arial";
            this.textBox135.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox135.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox135.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox135.StyleName = "";
            this.textBox135.Value = "{= Parameters.C2FC2SeparationTemperature.Value} °C";
            // 
            // textBox136
            // 
            this.textBox136.Name = "textBox136";
            this.textBox136.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox136.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox136.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox136.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox136.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox136.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox136.Style.Font.Name = "Arial";
            this.textBox136.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox136.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox136.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox136.StyleName = "";
            this.textBox136.Value = "--";
            // 
            // textBox137
            // 
            this.textBox137.Name = "textBox137";
            this.textBox137.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox137.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox137.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox137.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox137.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox137.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox137.Style.Font.Name = "Arial";
            this.textBox137.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox137.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox137.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox137.StyleName = "";
            this.textBox137.Value = "--";
            // 
            // textBox138
            // 
            this.textBox138.Name = "textBox138";
            this.textBox138.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.720000147819519D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox138.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox138.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox138.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox138.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox138.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox138.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox138.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox138.Style.Font.Name = "Arial";
            this.textBox138.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox138.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox138.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox138.StyleName = "";
            this.textBox138.Value = "{= Parameters.WaterTrapTrappingTemperature.Value} °C";
            // 
            // textBox139
            // 
            this.textBox139.Name = "textBox139";
            this.textBox139.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.720000147819519D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox139.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox139.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox139.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox139.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox139.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox139.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox139.Style.Font.Name = "Arial";
            this.textBox139.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox139.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox139.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox139.StyleName = "";
            this.textBox139.Value = "--";
            // 
            // textBox141
            // 
            this.textBox141.Name = "textBox141";
            this.textBox141.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.720000147819519D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox141.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox141.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox141.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox141.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox141.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox141.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox141.Style.Font.Name = "Arial";
            this.textBox141.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox141.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox141.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox141.StyleName = "";
            this.textBox141.Value = "--";
            // 
            // textBox143
            // 
            this.textBox143.Name = "textBox143";
            this.textBox143.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox143.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox143.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox143.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox143.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox143.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox143.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox143.Style.Font.Name = "Arial";
            this.textBox143.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox143.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox143.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox143.StyleName = "";
            this.textBox143.Value = "--";
            // 
            // textBox144
            // 
            this.textBox144.Name = "textBox144";
            this.textBox144.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox144.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox144.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox144.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox144.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox144.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox144.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox144.Style.Font.Name = "Arial";
            this.textBox144.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox144.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox144.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox144.StyleName = "";
            this.textBox144.Value = "{= Parameters.WaterTrapWaterVentTemperature.Value} °C";
            // 
            // textBox146
            // 
            this.textBox146.Name = "textBox146";
            this.textBox146.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox146.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox146.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox146.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox146.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox146.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox146.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox146.Style.Font.Name = "Arial";
            this.textBox146.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox146.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox146.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox146.StyleName = "";
            this.textBox146.Value = "{= Parameters.WaterTrapDesorbTemperature.Value} °C";
            // 
            // textBox152
            // 
            this.textBox152.Name = "textBox152";
            this.textBox152.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.720000147819519D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox152.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox152.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox152.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox152.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox152.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox152.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox152.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox152.Style.Font.Name = "Arial";
            this.textBox152.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox152.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox152.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox152.StyleName = "";
            this.textBox152.Value = "{= Parameters.C2FBlockTemperature.Value} °C";
            // 
            // textBox154
            // 
            this.textBox154.Name = "textBox154";
            this.textBox154.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.720000147819519D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox154.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox154.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox154.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox154.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox154.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox154.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox154.Style.Font.Name = "Arial";
            this.textBox154.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox154.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox154.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox154.StyleName = "";
            this.textBox154.Value = "--";
            // 
            // textBox197
            // 
            this.textBox197.Name = "textBox197";
            this.textBox197.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.720000147819519D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox197.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox197.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox197.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox197.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox197.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox197.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox197.Style.Font.Name = "Arial";
            this.textBox197.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox197.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox197.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox197.StyleName = "";
            this.textBox197.Value = "--";
            // 
            // textBox201
            // 
            this.textBox201.Name = "textBox201";
            this.textBox201.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox201.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox201.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox201.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox201.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox201.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox201.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox201.Style.Font.Name = "Arial";
            this.textBox201.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox201.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox201.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox201.StyleName = "";
            this.textBox201.Value = "--";
            // 
            // textBox202
            // 
            this.textBox202.Name = "textBox202";
            this.textBox202.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox202.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox202.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox202.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox202.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox202.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox202.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox202.Style.Font.Name = "Arial";
            this.textBox202.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox202.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox202.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox202.StyleName = "";
            this.textBox202.Value = "--";
            // 
            // textBox203
            // 
            this.textBox203.Name = "textBox203";
            this.textBox203.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox203.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox203.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox203.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox203.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox203.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox203.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox203.Style.Font.Name = "Arial";
            this.textBox203.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox203.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox203.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox203.StyleName = "";
            this.textBox203.Value = "--";
            // 
            // textBox204
            // 
            this.textBox204.Name = "textBox204";
            this.textBox204.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.720000147819519D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox204.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox204.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox204.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox204.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox204.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox204.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox204.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox204.Style.Font.Name = "Arial";
            this.textBox204.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox204.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox204.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox204.StyleName = "";
            this.textBox204.Value = "{= Parameters.C2TrappingTemperature.Value} °C";
            // 
            // textBox205
            // 
            this.textBox205.Name = "textBox205";
            this.textBox205.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.720000147819519D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox205.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox205.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox205.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox205.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox205.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox205.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox205.Style.Font.Name = "Arial";
            this.textBox205.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox205.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox205.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox205.StyleName = "";
            this.textBox205.Value = "{= Parameters.C2PreheatTemperature.Value} °C";
            // 
            // textBox208
            // 
            this.textBox208.Name = "textBox208";
            this.textBox208.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.720000147819519D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox208.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox208.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox208.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox208.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox208.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox208.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox208.Style.Font.Name = "Arial";
            this.textBox208.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox208.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox208.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox208.StyleName = "";
            this.textBox208.Value = "{= Parameters.C2DesorbTemperature.Value} °C";
            // 
            // textBox209
            // 
            this.textBox209.Name = "textBox209";
            this.textBox209.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox209.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox209.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox209.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox209.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox209.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox209.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox209.Style.Font.Name = "Arial";
            this.textBox209.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox209.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox209.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox209.StyleName = "";
            this.textBox209.Value = "--";
            // 
            // textBox210
            // 
            this.textBox210.Name = "textBox210";
            this.textBox210.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox210.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox210.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox210.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox210.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox210.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox210.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox210.Style.Font.Name = "Arial";
            this.textBox210.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox210.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox210.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox210.StyleName = "";
            this.textBox210.Value = "--";
            // 
            // textBox211
            // 
            this.textBox211.Name = "textBox211";
            this.textBox211.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8800002336502075D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox211.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox211.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox211.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox211.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox211.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox211.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox211.Style.Font.Name = "Arial";
            this.textBox211.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox211.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox211.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox211.StyleName = "";
            this.textBox211.Value = "--";
            // 
            // textBox212
            // 
            this.textBox212.Angle = 0D;
            this.textBox212.Name = "textBox212";
            this.textBox212.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8300004005432129D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox212.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox212.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox212.Style.Font.Bold = false;
            this.textBox212.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox212.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox212.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox212.StyleName = "";
            this.textBox212.TextWrap = false;
            this.textBox212.Value = "C2F : ";
            // 
            // textBox213
            // 
            this.textBox213.Angle = 0D;
            this.textBox213.Name = "textBox213";
            this.textBox213.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8300004005432129D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox213.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox213.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox213.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox213.Style.Font.Bold = false;
            this.textBox213.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox213.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox213.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox213.StyleName = "";
            this.textBox213.TextWrap = false;
            this.textBox213.Value = "Water Trap : ";
            // 
            // textBox214
            // 
            this.textBox214.Angle = 0D;
            this.textBox214.Name = "textBox214";
            this.textBox214.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8300004005432129D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox214.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox214.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox214.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox214.Style.Font.Bold = false;
            this.textBox214.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox214.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox214.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox214.StyleName = "";
            this.textBox214.TextWrap = false;
            this.textBox214.Value = "C2F Block : ";
            // 
            // textBox215
            // 
            this.textBox215.Angle = 0D;
            this.textBox215.Name = "textBox215";
            this.textBox215.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8300004005432129D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox215.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox215.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox215.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox215.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox215.Style.Font.Bold = false;
            this.textBox215.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox215.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox215.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox215.StyleName = "";
            this.textBox215.TextWrap = false;
            this.textBox215.Value = "C2 Trap : ";
            // 
            // textBox240
            // 
            this.textBox240.Name = "textBox240";
            this.textBox240.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6399998664855957D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox240.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox240.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox240.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox240.StyleName = "";
            this.textBox240.Value = "--";
            // 
            // textBox241
            // 
            this.textBox241.Name = "textBox241";
            this.textBox241.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6399998664855957D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox241.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox241.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox241.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox241.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox241.StyleName = "";
            this.textBox241.Value = "--";
            // 
            // textBox242
            // 
            this.textBox242.Name = "textBox242";
            this.textBox242.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6399998664855957D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox242.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox242.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox242.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox242.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox242.StyleName = "";
            this.textBox242.Value = "--";
            // 
            // textBox243
            // 
            this.textBox243.Name = "textBox243";
            this.textBox243.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6399998664855957D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox243.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox243.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox243.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox243.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox243.StyleName = "";
            this.textBox243.Value = "--";
            // 
            // textBox247
            // 
            this.textBox247.Name = "textBox247";
            this.textBox247.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6399998664855957D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox247.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox247.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox247.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox247.StyleName = "";
            this.textBox247.Value = "{= Parameters.C2FPreheatTemperature.Value} °C";
            // 
            // textBox248
            // 
            this.textBox248.Name = "textBox248";
            this.textBox248.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6399998664855957D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox248.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox248.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox248.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox248.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox248.StyleName = "";
            this.textBox248.Value = "--";
            // 
            // textBox249
            // 
            this.textBox249.Name = "textBox249";
            this.textBox249.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6399998664855957D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox249.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox249.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox249.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox249.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox249.StyleName = "";
            this.textBox249.Value = "--";
            // 
            // textBox250
            // 
            this.textBox250.Name = "textBox250";
            this.textBox250.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6399998664855957D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox250.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox250.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox250.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox250.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox250.StyleName = "";
            this.textBox250.Value = "--";
            // 
            // textBox254
            // 
            this.textBox254.Name = "textBox254";
            this.textBox254.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox254.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox254.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox254.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox254.StyleName = "";
            this.textBox254.Value = "{= Parameters.C2FInjectionTemperature.Value} °C";
            // 
            // textBox255
            // 
            this.textBox255.Name = "textBox255";
            this.textBox255.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox255.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox255.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox255.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox255.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox255.StyleName = "";
            this.textBox255.Value = "--";
            // 
            // textBox256
            // 
            this.textBox256.Name = "textBox256";
            this.textBox256.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox256.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox256.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox256.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox256.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox256.StyleName = "";
            this.textBox256.Value = "--";
            // 
            // textBox257
            // 
            this.textBox257.Name = "textBox257";
            this.textBox257.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox257.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox257.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox257.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox257.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox257.StyleName = "";
            this.textBox257.Value = "--";
            // 
            // textBox261
            // 
            this.textBox261.Name = "textBox261";
            this.textBox261.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox261.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox261.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox261.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox261.StyleName = "";
            this.textBox261.Value = "{= Parameters.C2FBakeOutTemperature.Value} °C";
            // 
            // textBox262
            // 
            this.textBox262.Name = "textBox262";
            this.textBox262.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox262.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox262.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox262.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox262.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox262.StyleName = "";
            this.textBox262.Value = "{= Parameters.WaterTrapBakeOutTemperature.Value} °C";
            // 
            // textBox263
            // 
            this.textBox263.Name = "textBox263";
            this.textBox263.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox263.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox263.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox263.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox263.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox263.StyleName = "";
            this.textBox263.Value = "{= Parameters.C2FBlockBakeOutTemperature.Value} °C";
            // 
            // textBox264
            // 
            this.textBox264.Name = "textBox264";
            this.textBox264.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox264.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox264.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox264.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox264.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox264.StyleName = "";
            this.textBox264.Value = "{= Parameters.C2BakeOutTemperature.Value} °C";
            // 
            // textBox99
            // 
            this.textBox99.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.8D), Telerik.Reporting.Drawing.Unit.Inch(0.05D));
            this.textBox99.Name = "textBox99";
            this.textBox99.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.9000000953674316D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.textBox99.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(97)))), ((int)(((byte)(74)))));
            this.textBox99.Style.Font.Name = "Georgia";
            this.textBox99.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(20D);
            this.textBox99.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox99.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox99.Value = "Belrador 7200 CTS C2 Method";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.25D);
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(1.6500000953674316D);
            this.reportHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox99,
            this.textBox181,
            this.textBox180,
            this.textBox179,
            this.textBox178,
            this.textBox173,
            this.textBox171,
            this.textBox169,
            this.textBox162,
            this.textBox161,
            this.textBox182});
        }
    }
}

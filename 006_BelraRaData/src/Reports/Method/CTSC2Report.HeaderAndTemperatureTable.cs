/*
 * Sets styles, sizes and bound parameter values on the report's text boxes, fills the page header
 * and detail sections, and builds the first temperature table's cell grid and column and row
 * groups.
 */
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace BelraRa.Data.Reports.Method
{
    public partial class CTSC2Report : Telerik.Reporting.Report
    {
        /// <summary>
        /// The TableGroup locals exist only to link header text boxes into table1's ColumnGroups
        /// and RowGroups further down.
        /// </summary>
        private void InitializeComponentPart2()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group24 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group30 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group32 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group42 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group44 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group45 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group46 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group47 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group48 = new Telerik.Reporting.TableGroup();
            this.textBox196.Style.Font.Bold = true;
            this.textBox196.Style.Font.Name = "Arial";
            this.textBox196.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox196.Style.Font.Underline = false;
            this.textBox196.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox196.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox196.StyleName = "";
            this.textBox196.Value = "M1";
            // 
            // textBox194
            // 
            this.textBox194.Name = "textBox194";
            this.textBox194.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.552D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.textBox194.Style.Font.Bold = true;
            this.textBox194.Style.Font.Name = "Arial";
            this.textBox194.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox194.Style.Font.Underline = false;
            this.textBox194.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox194.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox194.StyleName = "";
            this.textBox194.Value = "C2 Trap";
            // 
            // textBox223
            // 
            this.textBox223.Angle = 0D;
            this.textBox223.Multiline = true;
            this.textBox223.Name = "textBox223";
            this.textBox223.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.83D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox223.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox223.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox223.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox223.Style.Font.Bold = false;
            this.textBox223.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox223.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox223.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox223.StyleName = "";
            this.textBox223.TextWrap = false;
            this.textBox223.Value = "Duration : ";
            // 
            // textBox224
            // 
            this.textBox224.Angle = 0D;
            this.textBox224.Name = "textBox224";
            this.textBox224.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.83D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox224.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox224.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox224.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox224.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox224.Style.Font.Bold = false;
            this.textBox224.Style.Font.Name = "Arial";
            this.textBox224.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox224.Style.Font.Strikeout = false;
            this.textBox224.Style.Font.Underline = false;
            this.textBox224.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox224.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox224.StyleName = "";
            this.textBox224.TextWrap = false;
            this.textBox224.Value = "Zones";
            // 
            // textBox225
            // 
            this.textBox225.Angle = 0D;
            this.textBox225.CanGrow = true;
            this.textBox225.Multiline = true;
            this.textBox225.Name = "textBox225";
            this.textBox225.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.72D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox225.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox225.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox225.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox225.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox225.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox225.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox225.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox225.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox225.Style.Font.Name = "Arial";
            this.textBox225.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox225.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox225.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox225.StyleName = "";
            this.textBox225.TextWrap = true;
            this.textBox225.Value = "--";
            // 
            // textBox226
            // 
            this.textBox226.Name = "textBox226";
            this.textBox226.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.72D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox226.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox226.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox226.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox226.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox226.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox226.Style.Font.Bold = false;
            this.textBox226.Style.Font.Name = "Arial";
            this.textBox226.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox226.Style.Font.Underline = false;
            this.textBox226.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox226.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox226.StyleName = "";
            this.textBox226.Value = "Trapping";
            // 
            // textBox227
            // 
            this.textBox227.Multiline = true;
            this.textBox227.Name = "textBox227";
            this.textBox227.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.72D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox227.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox227.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox227.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox227.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox227.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox227.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox227.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox227.Style.Font.Name = "Arial";
            this.textBox227.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox227.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox227.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox227.StyleName = "";
            this.textBox227.Value = "--";
            // 
            // textBox228
            // 
            this.textBox228.Name = "textBox228";
            this.textBox228.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.72D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox228.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox228.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox228.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox228.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox228.Style.Font.Bold = false;
            this.textBox228.Style.Font.Name = "Arial";
            this.textBox228.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox228.Style.Font.Underline = false;
            this.textBox228.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox228.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox228.StyleName = "";
            this.textBox228.Value = "Preheat C2 Trap";
            // 
            // textBox229
            // 
            this.textBox229.Multiline = true;
            this.textBox229.Name = "textBox229";
            this.textBox229.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.72D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox229.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox229.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox229.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox229.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox229.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox229.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox229.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox229.Style.Font.Name = "Arial";
            this.textBox229.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox229.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox229.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox229.StyleName = "";
            this.textBox229.Value = "{= Parameters.C2TrapToUltraLightsModuleTransferDuration.Value} min";
            // 
            // textBox230
            // 
            this.textBox230.Name = "textBox230";
            this.textBox230.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.72D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox230.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox230.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox230.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox230.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox230.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox230.Style.Font.Bold = false;
            this.textBox230.Style.Font.Name = "Arial";
            this.textBox230.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox230.Style.Font.Underline = false;
            this.textBox230.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox230.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox230.StyleName = "";
            this.textBox230.Value = "C2 Trap to ULM";
            // 
            // textBox231
            // 
            this.textBox231.Multiline = true;
            this.textBox231.Name = "textBox231";
            this.textBox231.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.88D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox231.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox231.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox231.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox231.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox231.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox231.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox231.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox231.Style.Font.Name = "Arial";
            this.textBox231.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox231.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox231.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox231.StyleName = "";
            this.textBox231.Value = "{= Parameters.C2SeparationDuration.Value} min";
            // 
            // textBox232
            // 
            this.textBox232.Name = "textBox232";
            this.textBox232.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.88D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox232.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox232.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox232.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox232.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox232.Style.Font.Bold = false;
            this.textBox232.Style.Font.Name = "Arial";
            this.textBox232.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox232.Style.Font.Underline = false;
            this.textBox232.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox232.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox232.StyleName = "";
            this.textBox232.Value = "C2 Separation";
            // 
            // textBox233
            // 
            this.textBox233.Multiline = true;
            this.textBox233.Name = "textBox233";
            this.textBox233.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.88D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox233.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox233.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox233.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox233.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox233.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox233.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox233.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox233.Style.Font.Name = "Arial";
            this.textBox233.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox233.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox233.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox233.StyleName = "";
            this.textBox233.Value = "{= Parameters.WaterVentDuration.Value} min";
            // 
            // textBox234
            // 
            this.textBox234.Name = "textBox234";
            this.textBox234.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.88D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox234.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox234.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox234.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox234.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox234.Style.Font.Bold = false;
            this.textBox234.Style.Font.Name = "Arial";
            this.textBox234.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox234.Style.Font.Underline = false;
            this.textBox234.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox234.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox234.StyleName = "";
            this.textBox234.Value = "H2O Elimination";
            // 
            // textBox235
            // 
            this.textBox235.Multiline = true;
            this.textBox235.Name = "textBox235";
            this.textBox235.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.88D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox235.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox235.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox235.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox235.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox235.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox235.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox235.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox235.Style.Font.Name = "Arial";
            this.textBox235.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox235.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox235.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox235.StyleName = "";
            this.textBox235.Value = "--";
            // 
            // textBox236
            // 
            this.textBox236.Name = "textBox236";
            this.textBox236.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.88D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox236.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox236.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox236.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox236.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox236.Style.Font.Bold = false;
            this.textBox236.Style.Font.Name = "Arial";
            this.textBox236.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox236.Style.Font.Underline = false;
            this.textBox236.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox236.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox236.StyleName = "";
            this.textBox236.Value = "Water Trap Desoption";
            // 
            // textBox239
            // 
            this.textBox239.Name = "textBox239";
            this.textBox239.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.64D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox239.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox239.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox239.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox239.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox239.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox239.StyleName = "";
            this.textBox239.Value = "{= Parameters.WaterTrapToC2FTransferDuration.Value} min";
            // 
            // textBox238
            // 
            this.textBox238.Name = "textBox238";
            this.textBox238.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.64D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox238.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox238.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox238.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox238.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox238.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox238.StyleName = "";
            this.textBox238.Value = "WT => C2F";
            // 
            // textBox246
            // 
            this.textBox246.Name = "textBox246";
            this.textBox246.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.64D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox246.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox246.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox246.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox246.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox246.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox246.StyleName = "";
            this.textBox246.Value = "--";
            // 
            // textBox245
            // 
            this.textBox245.Name = "textBox245";
            this.textBox245.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.64D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox245.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox245.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox245.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox245.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox245.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox245.StyleName = "";
            this.textBox245.Value = "C2F Preheat";
            // 
            // textBox253
            // 
            this.textBox253.Name = "textBox253";
            this.textBox253.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox253.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox253.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox253.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox253.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox253.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox253.StyleName = "";
            this.textBox253.Value = "{= Parameters.UltraLightsInjectionDuration.Value} min";
            // 
            // textBox252
            // 
            this.textBox252.Name = "textBox252";
            this.textBox252.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox252.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox252.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox252.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox252.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox252.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox252.StyleName = "";
            this.textBox252.Value = "Inject";
            // 
            // textBox260
            // 
            this.textBox260.Name = "textBox260";
            this.textBox260.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox260.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox260.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox260.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox260.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox260.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox260.StyleName = "";
            this.textBox260.Value = "--";
            // 
            // textBox259
            // 
            this.textBox259.Name = "textBox259";
            this.textBox259.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox259.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox259.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox259.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.textBox259.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox259.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox259.StyleName = "";
            this.textBox259.Value = "Bake Out";
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.25D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox1,
            this.textBox206,
            this.textBox207});
            this.pageHeaderSection1.Name = "pageHeaderSection1";

            this.textBox1.Format = "{0:g}";
            this.textBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.419D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox1.Style.Font.Name = "Arial";
            this.textBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.StyleName = "PageInfo";
            this.textBox1.Value = "= NOW()";
            // 
            // textBox206
            // 
            this.textBox206.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.9D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox206.Name = "textBox206";
            this.textBox206.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.7D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox206.Style.Font.Name = "Arial";
            this.textBox206.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox206.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox206.Value = "= Parameters.HeaderId.Value";
            // 
            // textBox207
            // 
            this.textBox207.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.8D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox207.Name = "textBox207";
            this.textBox207.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.694D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox207.Style.Font.Name = "Arial";
            this.textBox207.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox207.Value = "= Parameters.UniqueGuid.Value";
            // Detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(16.9D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox2,
            this.table1,
            this.table3,
            this.table4,
            this.table2,
            this.textBox108,
            this.table5,
            this.textBox163,
            this.table8,
            this.textBox125,
            this.table7,
            this.table12,
            this.table10,
            this.table9,
            this.table6,
            this.table13,
            this.table14,
            this.textBox237,
            this.table11});
            this.detail.Name = "detail";

            this.textBox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.75D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox2.Style.Font.Bold = true;
            this.textBox2.Style.Font.Name = "Arial";
            this.textBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(18D);
            this.textBox2.Style.Font.Underline = false;
            this.textBox2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.Value = "Temperatures";

            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.476D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.833D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.843D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.998D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.862D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.764D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.013D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table1.Body.SetCellContent(0, 1, this.textBox19);
            this.table1.Body.SetCellContent(0, 2, this.textBox25);
            this.table1.Body.SetCellContent(0, 3, this.textBox31);
            this.table1.Body.SetCellContent(0, 4, this.textBox43);
            this.table1.Body.SetCellContent(0, 5, this.textBox51);
            this.table1.Body.SetCellContent(0, 6, this.textBox61);
            this.table1.Body.SetCellContent(1, 1, this.textBox20);
            this.table1.Body.SetCellContent(1, 2, this.textBox26);
            this.table1.Body.SetCellContent(1, 3, this.textBox32);
            this.table1.Body.SetCellContent(1, 4, this.textBox44);
            this.table1.Body.SetCellContent(1, 5, this.textBox52);
            this.table1.Body.SetCellContent(1, 6, this.textBox62);
            this.table1.Body.SetCellContent(2, 1, this.textBox21);
            this.table1.Body.SetCellContent(2, 2, this.textBox27);
            this.table1.Body.SetCellContent(2, 3, this.textBox33);
            this.table1.Body.SetCellContent(2, 4, this.textBox45);
            this.table1.Body.SetCellContent(2, 5, this.textBox53);
            this.table1.Body.SetCellContent(2, 6, this.textBox63);
            this.table1.Body.SetCellContent(3, 1, this.textBox23);
            this.table1.Body.SetCellContent(3, 2, this.textBox29);
            this.table1.Body.SetCellContent(3, 3, this.textBox35);
            this.table1.Body.SetCellContent(3, 4, this.textBox47);
            this.table1.Body.SetCellContent(3, 5, this.textBox55);
            this.table1.Body.SetCellContent(3, 6, this.textBox65);
            this.table1.Body.SetCellContent(0, 0, this.textBox13);
            this.table1.Body.SetCellContent(1, 0, this.textBox14);
            this.table1.Body.SetCellContent(2, 0, this.textBox15);
            this.table1.Body.SetCellContent(3, 0, this.textBox17);
            this.table1.Body.SetCellContent(4, 0, this.textBox38);
            this.table1.Body.SetCellContent(4, 1, this.textBox39);
            this.table1.Body.SetCellContent(4, 2, this.textBox54);
            this.table1.Body.SetCellContent(4, 3, this.textBox59);
            this.table1.Body.SetCellContent(4, 4, this.textBox60);
            this.table1.Body.SetCellContent(4, 5, this.textBox64);
            this.table1.Body.SetCellContent(4, 6, this.textBox76);
            group5.Name = "group11";
            group5.ReportItem = this.textBox12;
            tableGroup.ChildGroups.Add(group5);
            tableGroup.Name = "group10";
            tableGroup.ReportItem = this.textBox3;
            group9.Name = "group12";
            group9.ReportItem = this.textBox18;
            tableGroup1.ChildGroups.Add(group9);
            tableGroup1.Name = "tableGroup";
            tableGroup1.ReportItem = this.textBox4;
            group16.Name = "group13";
            group16.ReportItem = this.textBox24;
            tableGroup2.ChildGroups.Add(group16);
            tableGroup2.Name = "tableGroup1";
            tableGroup2.ReportItem = this.textBox5;
            group20.Name = "group14";
            group20.ReportItem = this.textBox30;
            group7.ChildGroups.Add(group20);
            group7.Name = "tableGroup2";
            group7.ReportItem = this.textBox6;
            group24.Name = "group16";
            group24.ReportItem = this.textBox42;
            group22.ChildGroups.Add(group24);
            group22.Name = "group1";
            group22.ReportItem = this.textBox8;
            group28.Name = "group17";
            group28.ReportItem = this.textBox48;
            group26.ChildGroups.Add(group28);
            group26.Name = "group2";
            group26.ReportItem = this.textBox9;
            group32.Name = "group19";
            group32.ReportItem = this.textBox50;
            group30.ChildGroups.Add(group32);
            group30.Name = "group4";
            group30.ReportItem = this.textBox11;
            this.table1.ColumnGroups.Add(tableGroup);
            this.table1.ColumnGroups.Add(tableGroup1);
            this.table1.ColumnGroups.Add(tableGroup2);
            this.table1.ColumnGroups.Add(group7);
            this.table1.ColumnGroups.Add(group22);
            this.table1.ColumnGroups.Add(group26);
            this.table1.ColumnGroups.Add(group30);
            this.table1.ColumnHeadersPrintOnEveryPage = false;
            this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox13,
            this.textBox19,
            this.textBox25,
            this.textBox31,
            this.textBox43,
            this.textBox51,
            this.textBox61,
            this.textBox14,
            this.textBox20,
            this.textBox26,
            this.textBox32,
            this.textBox44,
            this.textBox52,
            this.textBox62,
            this.textBox15,
            this.textBox21,
            this.textBox27,
            this.textBox33,
            this.textBox45,
            this.textBox53,
            this.textBox63,
            this.textBox17,
            this.textBox23,
            this.textBox29,
            this.textBox35,
            this.textBox47,
            this.textBox55,
            this.textBox65,
            this.textBox38,
            this.textBox39,
            this.textBox54,
            this.textBox59,
            this.textBox60,
            this.textBox64,
            this.textBox76,
            this.textBox3,
            this.textBox12,
            this.textBox4,
            this.textBox18,
            this.textBox5,
            this.textBox24,
            this.textBox6,
            this.textBox30,
            this.textBox8,
            this.textBox42,
            this.textBox9,
            this.textBox48,
            this.textBox11,
            this.textBox50});
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.7D));
            this.table1.Name = "table1";
            group45.Name = "group5";
            group46.Name = "group6";
            group47.Name = "group7";
            group48.Name = "group9";
            detailTableGroup.ChildGroups.Add(group45);
            detailTableGroup.ChildGroups.Add(group46);
            detailTableGroup.ChildGroups.Add(group47);
            detailTableGroup.ChildGroups.Add(group48);
            detailTableGroup.Name = "detailTableGroup";
            group44.Name = "group41";
            group42.ChildGroups.Add(group44);
            group42.Name = "group18";
            this.table1.RowGroups.Add(detailTableGroup);
            this.table1.RowGroups.Add(group42);
            this.table1.RowHeadersPrintOnEveryPage = false;
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.789D), Telerik.Reporting.Drawing.Unit.Inch(1.9D));
            this.table1.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.table1.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;

            // 
            // textBox19
            // 
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.833D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox19.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox19.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox19.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox19.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox19.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox19.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox19.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox19.Style.Font.Name = "Arial";
            this.textBox19.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox19.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox19.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox19.StyleName = "";
            this.textBox19.Value = "{= Parameters.BulkHead1TrappingTemperature.Value} °C";
            // 
            // textBox25
            // 
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.843D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox25.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox25.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox25.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox25.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox25.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox25.Style.Font.Name = "Arial";
            this.textBox25.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox25.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox25.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox25.StyleName = "";
            this.textBox25.Value = "{= Parameters.BulkHead1PreheatTemperature.Value} °C";
            // 
            // textBox31
            // 
            this.textBox31.Name = "textBox31";
            this.textBox31.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.998D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox31.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox31.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox31.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox31.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox31.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox31.Style.Font.Name = "Arial";
            this.textBox31.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox31.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox31.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox31.StyleName = "";
            this.textBox31.Value = "{= Parameters.BulkHead1DesorbTemperature.Value} °C";
            // 
            // textBox43
            // 
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.862D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox43.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox43.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox43.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox43.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox43.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox43.Style.Font.Name = "Arial";
            this.textBox43.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox43.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox43.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox43.StyleName = "";
            this.textBox43.Value = "{= Parameters.BulkHead1M2PreheatTemperature.Value} °C";
        }
    }
}

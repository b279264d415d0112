/*
 * Places and styles report tables whose value cells show report parameters with their units.
 */
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace BelraRa.Data.Reports.Method {
    /// <summary>
    /// Summary description for CTSC2Report.
    /// </summary>
    public partial class CTSC2Report : Telerik.Reporting.Report
    {
        private void InitializeComponentPart6()
        {
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group71 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group35 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group36 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group37 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group38 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group39 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group72 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group43 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group44 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group73 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group45 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group46 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group55 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group63 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group47 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group77 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group40 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group53 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group64 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group65 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group70 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group75 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group76 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group9 = new Telerik.Reporting.TableGroup();
            this.textBox46.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox46.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox46.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox46.StyleName = "";
            this.textBox46.Value = "= IIf(Parameters.IsSampleHeated.Value, \"Yes\", \"No\")";
            // 
            // textBox41
            // 
            this.textBox41.Format = "{0:mm:ss}";
            this.textBox41.Name = "textBox41";
            this.textBox41.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.90600001621246338D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox41.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox41.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox41.Style.Font.Name = "Arial";
            this.textBox41.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox41.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox41.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox41.StyleName = "";
            textBox41.Value = "{= Parameters.OvenPreheatDuration.Value} min";

            // TABLE SETTINGS
            this.table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.3749999999999998D)));
            this.table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.81299999712397821D)));
            this.table6.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table6.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table6.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table6.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table6.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table6.Body.SetCellContent(0, 0, this.textBox114);
            this.table6.Body.SetCellContent(0, 1, this.textBox122);
            this.table6.Body.SetCellContent(1, 0, this.textBox116);
            this.table6.Body.SetCellContent(1, 1, this.textBox120);
            this.table6.Body.SetCellContent(2, 0, this.textBox117);
            this.table6.Body.SetCellContent(2, 1, this.textBox123);
            this.table6.Body.SetCellContent(3, 0, this.textBox118);
            this.table6.Body.SetCellContent(3, 1, this.textBox121);
            this.table6.Body.SetCellContent(4, 0, this.textBox119);
            this.table6.Body.SetCellContent(4, 1, this.textBox124);
            group71.Name = "group71";
            tableGroup14.Name = "tableGroup14";
            tableGroup13.ChildGroups.Add(group71);
            tableGroup13.ChildGroups.Add(tableGroup14);
            tableGroup13.Name = "tableGroup13";
            tableGroup13.ReportItem = textBox115;
            this.table6.ColumnGroups.Add(tableGroup13);

            // 
            // table6
            // 
            this.table6.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox114,
            this.textBox122,
            this.textBox116,
            this.textBox120,
            this.textBox117,
            this.textBox123,
            this.textBox118,
            this.textBox121,
            this.textBox119,
            this.textBox124,
            this.textBox115});

            this.table6.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.9230000972747803D), Telerik.Reporting.Drawing.Unit.Inch(8.5D));
            this.table6.Name = "table6";
            // 
            // detailTableGroup5
            // 
            group35.Name = "group35";
            group36.Name = "group36";
            group37.Name = "group37";
            group38.Name = "group38";
            group39.Name = "group39";
            detailTableGroup5.ChildGroups.Add(group35);
            detailTableGroup5.ChildGroups.Add(group36);
            detailTableGroup5.ChildGroups.Add(group37);
            detailTableGroup5.ChildGroups.Add(group38);
            detailTableGroup5.ChildGroups.Add(group39);
            detailTableGroup5.Name = "detailTableGroup5";
            this.table6.RowGroups.Add(detailTableGroup5);
            this.table6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.187999963760376D), Telerik.Reporting.Drawing.Unit.Inch(1.6000001430511475D));
            // 
            // textBox114
            // 
            this.textBox114.Angle = 0D;
            this.textBox114.Name = "textBox114";
            this.textBox114.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3749999999999998D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox114.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox114.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox114.Style.Font.Bold = false;
            this.textBox114.Style.Font.Name = "Arial";
            this.textBox114.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox114.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox114.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox114.StyleName = "";
            textBox114.Value = "Int. Std. Trapping";
            // 
            // textBox122

            this.textBox122.Name = "textBox122";
            this.textBox122.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.812999963760376D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox122.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox122.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox122.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox122.Style.Font.Name = "Arial";
            this.textBox122.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox122.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox122.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox122.StyleName = "";
            textBox122.Value = "{= Parameters.IntStdTrappingFlowRate.Value} cc/min";

            // 
            // textBox116
            // 
            this.textBox116.Angle = 0D;
            this.textBox116.Name = "textBox116";
            this.textBox116.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3749999999999998D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox116.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox116.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox116.Style.Font.Bold = false;
            this.textBox116.Style.Font.Name = "Arial";
            this.textBox116.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox116.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox116.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox116.StyleName = "";
            textBox116.Value = "Cal. Std. Trapping";
            // 
            // textBox120

            this.textBox120.Name = "textBox120";
            this.textBox120.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.812999963760376D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox120.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox120.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox120.Style.Font.Name = "Arial";
            this.textBox120.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox120.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox120.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox120.StyleName = "";
            textBox120.Value = "{= Parameters.CalStdTrappingFlowRate.Value} cc/min";

            // 
            // textBox117
            // 
            this.textBox117.Angle = 0D;
            this.textBox117.Name = "textBox117";
            this.textBox117.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3749999999999998D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox117.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox117.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox117.Style.Font.Bold = false;
            this.textBox117.Style.Font.Name = "Arial";
            this.textBox117.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox117.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox117.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox117.StyleName = "";
            textBox117.Value = "Sample Trapping";
            // 
            // textBox123

            this.textBox123.Name = "textBox123";
            this.textBox123.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.812999963760376D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox123.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox123.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox123.Style.Font.Name = "Arial";
            this.textBox123.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox123.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox123.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox123.StyleName = "";
            textBox123.Value = "{= Parameters.SampleTrappingFlowRate.Value} cc/min";
            // 
            // textBox118
            // 
            this.textBox118.Angle = 0D;
            this.textBox118.Name = "textBox118";
            this.textBox118.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3749999999999998D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox118.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox118.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox118.Style.Font.Bold = false;
            this.textBox118.Style.Font.Name = "Arial";
            this.textBox118.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox118.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox118.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox118.StyleName = "";
            textBox118.Value = "Flush";
            // 
            // textBox121

            this.textBox121.Name = "textBox121";
            this.textBox121.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.812999963760376D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox121.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox121.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox121.Style.Font.Name = "Arial";
            this.textBox121.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox121.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox121.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox121.StyleName = "";
            textBox121.Value = "{= Parameters.FlushTrappingFlowRate.Value} cc/min";
            // 
            // textBox119
            // 
            this.textBox119.Angle = 0D;
            this.textBox119.Name = "textBox119";
            this.textBox119.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3749999999999998D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox119.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox119.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox119.Style.Font.Bold = false;
            this.textBox119.Style.Font.Name = "Arial";
            this.textBox119.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox119.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox119.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox119.StyleName = "";
            textBox119.Value = "M1 To M2 Transfer";
            // 
            // textBox124

            this.textBox124.Name = "textBox124";
            this.textBox124.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.812999963760376D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox124.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox124.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox124.Style.Font.Name = "Arial";
            this.textBox124.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox124.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox124.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox124.StyleName = "";
            textBox124.Value = "{= Parameters.M1M2TrappingFlowRate.Value} cc/min";
            // 
            //  TABLE SETTINGS
            // 
            this.table13.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.7079999923706055D)));
            this.table13.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.90600001811981201D)));
            this.table13.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table13.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table13.Body.SetCellContent(0, 0, this.textBox155);
            this.table13.Body.SetCellContent(0, 1, this.textBox160);
            this.table13.Body.SetCellContent(1, 0, this.textBox190);
            this.table13.Body.SetCellContent(1, 1, this.textBox191);
            group72.Name = "group72";
            tableGroup16.Name = "tableGroup16";
            tableGroup15.ChildGroups.Add(group72);
            tableGroup15.ChildGroups.Add(tableGroup16);
            tableGroup15.Name = "tableGroup15";
            tableGroup15.ReportItem = textBox196;
            this.table13.ColumnGroups.Add(tableGroup15);

            // 
            this.table13.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox155,
            this.textBox160,
            this.textBox190,
            this.textBox191,
            this.textBox196});
            this.table13.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.5999999046325684D), Telerik.Reporting.Drawing.Unit.Inch(12.552000045776367D));
            this.table13.Name = "table13";
            // 
            // detailTableGroup6
            // 
            group43.Name = "group43";
            group44.Name = "group44";
            detailTableGroup6.ChildGroups.Add(group43);
            detailTableGroup6.ChildGroups.Add(group44);
            detailTableGroup6.Name = "detailTableGroup6";
            this.table13.RowGroups.Add(detailTableGroup6);
            this.table13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.6139998435974121D), Telerik.Reporting.Drawing.Unit.Inch(0.80000013113021851D));
            // 
            // textBox155
            // 
            this.textBox155.Angle = 0D;
            this.textBox155.Name = "textBox155";
            this.textBox155.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.7079999923706055D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox155.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox155.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox155.Style.Font.Bold = false;
            this.textBox155.Style.Font.Name = "Arial";
            this.textBox155.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox155.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox155.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox155.StyleName = "";
            textBox155.Value = "M1 Prehead Hold Duration";
            // 
            // textBox160
            // 
            this.textBox160.Format = "{0:mm:ss}";
            this.textBox160.Name = "textBox160";
            this.textBox160.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.90600001811981201D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox160.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox160.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox160.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox160.Style.Font.Name = "Arial";
            this.textBox160.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox160.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox160.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox160.StyleName = "";
            textBox160.Value = "{= Parameters.M1PreheatHoldDuration.Value} min";
            // 
            // textBox190
            // 
            this.textBox190.Name = "textBox190";
            this.textBox190.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.7079999923706055D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox190.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox190.Style.Font.Name = "Arial";
            this.textBox190.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox190.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox190.StyleName = "";
            textBox190.Value = "M1 Mid-ramp Temperature";
            // 
            // textBox191

            this.textBox191.Name = "textBox191";
            this.textBox191.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.90600001811981201D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox191.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.textBox191.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox191.Style.Font.Name = "Arial";
            this.textBox191.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox191.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox191.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox191.StyleName = "";
            textBox191.Value = "{= Parameters.M1MidRampTemperature.Value} °C";
            // 
            // table14
            // 
            this.table14.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6459999783833822D)));
            this.table14.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.90600001891882033D)));
            this.table14.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table14.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table14.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25199999982118607D)));
            this.table14.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001688798203D)));
            this.table14.Body.SetCellContent(0, 0, this.textBox186);
            this.table14.Body.SetCellContent(0, 1, this.textBox189);
            this.table14.Body.SetCellContent(1, 0, this.textBox192);
            this.table14.Body.SetCellContent(1, 1, this.textBox193);
            this.table14.Body.SetCellContent(2, 0, this.textBox198);
            this.table14.Body.SetCellContent(2, 1, this.textBox187);
            this.table14.Body.SetCellContent(3, 0, this.textBox128);
            this.table14.Body.SetCellContent(3, 1, this.textBox170);
            group73.Name = "group72";
            tableGroup18.Name = "tableGroup16";
            tableGroup17.ChildGroups.Add(group73);
            tableGroup17.ChildGroups.Add(tableGroup18);
            tableGroup17.Name = "tableGroup15";
            tableGroup17.ReportItem = textBox194;
            this.table14.ColumnGroups.Add(tableGroup17);

            // 
            this.table14.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox186,
            this.textBox189,
            this.textBox192,
            this.textBox193,
            this.textBox198,
            this.textBox187,
            this.textBox194,
            this.textBox128,
            this.textBox170});
            this.table14.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.4130001068115234D), Telerik.Reporting.Drawing.Unit.Inch(11.302000045776367D));
            this.table14.Name = "table14";
            // 
            // detailTableGroup6
            // 
            group45.Name = "group43";
            group46.Name = "group44";
            detailTableGroup7.ChildGroups.Add(group45);
            detailTableGroup7.ChildGroups.Add(group46);
            detailTableGroup7.Name = "detailTableGroup6";
            group63.Name = "group63";
            group55.ChildGroups.Add(group63);
            group55.Name = "group55";
            group77.Name = "group77";
            group47.ChildGroups.Add(group77);
            group47.Name = "group47";
            this.table14.RowGroups.Add(detailTableGroup7);
            this.table14.RowGroups.Add(group55);
            this.table14.RowGroups.Add(group47);
            this.table14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.5519998073577881D), Telerik.Reporting.Drawing.Unit.Inch(1.2519999742507935D));
            // 
            // textBox186
            // 
            this.textBox186.Angle = 0D;
            this.textBox186.Name = "textBox186";
            this.textBox186.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6459999545415243D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox186.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox186.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox186.Style.Font.Bold = false;
            this.textBox186.Style.Font.Name = "Arial";
            this.textBox186.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox186.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox186.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox186.StyleName = "";
            textBox186.Value = "C2 Purge Temperature";
            // 
            // textBox189
            // 
            this.textBox189.Format = "{0:mm:ss}";
            this.textBox189.Name = "textBox189";
            this.textBox189.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.906000018119812D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox189.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox189.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox189.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox189.Style.Font.Name = "Arial";
            this.textBox189.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox189.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox189.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox189.StyleName = "";
            textBox189.Value = "{= Parameters.C2PurgingTemperature.Value} °C";
            // 
            // textBox192
            // 
            this.textBox192.Name = "textBox192";
            this.textBox192.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6459999545415243D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox192.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox192.Style.Font.Name = "Arial";
            this.textBox192.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox192.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox192.StyleName = "";
            textBox192.Value = "C2 Purge Volume";
            // 
            // textBox193
            // 
            this.textBox193.Name = "textBox193";
            this.textBox193.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.906000018119812D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox193.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.textBox193.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox193.Style.Font.Name = "Arial";
            this.textBox193.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox193.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox193.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox193.StyleName = "";
            textBox193.Value = "{= Parameters.C2PurgeVolume.Value} cc";
            // 
            // textBox198
            // 
            this.textBox198.Name = "textBox198";
            this.textBox198.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6459999545415243D), Telerik.Reporting.Drawing.Unit.Inch(0.25199999982118607D));
            this.textBox198.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox198.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox198.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox198.StyleName = "";
            textBox198.Value = "Disable Split Valve";
            // 
            // textBox187

            this.textBox187.Name = "textBox187";
            this.textBox187.StyleName = "";
            this.textBox187.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.906000018119812D), Telerik.Reporting.Drawing.Unit.Inch(0.25199999982118607D));
            this.textBox187.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox187.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox187.Style.Font.Name = "Arial";
            this.textBox187.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox187.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox187.Style.Visible = true;
            this.textBox187.Value = "= IIf(Parameters.IsWaterSplitValveDisabledForC2Desorb.Value = \"False\", \"No\", \"Ye" +
    "s\")";

                ///TEXTBOX 237
                this.textBox237.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.443), Telerik.Reporting.Drawing.Unit.Inch(5.5));
            this.textBox237.Name = "textBox237";
                this.textBox237.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.0769999980926514), Telerik.Reporting.Drawing.Unit.Inch(0.40000000596046448));
                this.textBox237.Style.Font.Bold = true;
            this.textBox237.Style.Font.Name = "Arial";
            this.textBox237.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(18);
            this.textBox237.Style.Font.Underline = false;
            this.textBox237.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox237.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox237.Value = "Ultra Lights Management";

            // TABLE 11
            this.table11.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.83000004291534424D)));
            this.table11.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.71999996900558472D)));
            this.table11.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.71999996900558472D)));
            this.table11.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.71999996900558472D)));
            this.table11.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.87999993562698364D)));
            this.table11.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.87999993562698364D)));
            this.table11.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.87999993562698364D)));
            this.table11.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.63999998569488525D)));
            this.table11.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.63999998569488525D)));
            this.table11.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.5D)));
            this.table11.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.5D)));
            this.table11.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table11.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table11.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table11.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table11.Body.SetCellContent(0, 1, this.textBox16);
            this.table11.Body.SetCellContent(0, 2, this.textBox22);
            this.table11.Body.SetCellContent(0, 3, this.textBox134);
            this.table11.Body.SetCellContent(0, 4, this.textBox135);
            this.table11.Body.SetCellContent(0, 5, this.textBox136);
            this.table11.Body.SetCellContent(0, 6, this.textBox137);
            this.table11.Body.SetCellContent(1, 1, this.textBox138);
            this.table11.Body.SetCellContent(1, 2, this.textBox139);
            this.table11.Body.SetCellContent(1, 3, this.textBox141);
            this.table11.Body.SetCellContent(1, 4, this.textBox143);
            this.table11.Body.SetCellContent(1, 5, this.textBox144);
            this.table11.Body.SetCellContent(1, 6, this.textBox146);
            this.table11.Body.SetCellContent(2, 1, this.textBox152);
            this.table11.Body.SetCellContent(2, 2, this.textBox154);
            this.table11.Body.SetCellContent(2, 3, this.textBox197);
            this.table11.Body.SetCellContent(2, 4, this.textBox201);
            this.table11.Body.SetCellContent(2, 5, this.textBox202);
            this.table11.Body.SetCellContent(2, 6, this.textBox203);
            this.table11.Body.SetCellContent(3, 1, this.textBox204);
            this.table11.Body.SetCellContent(3, 2, this.textBox205);
            this.table11.Body.SetCellContent(3, 3, this.textBox208);
            this.table11.Body.SetCellContent(3, 4, this.textBox209);
            this.table11.Body.SetCellContent(3, 5, this.textBox210);
            this.table11.Body.SetCellContent(3, 6, this.textBox211);
            this.table11.Body.SetCellContent(0, 0, this.textBox212);
            this.table11.Body.SetCellContent(1, 0, this.textBox213);
            this.table11.Body.SetCellContent(2, 0, this.textBox214);
            this.table11.Body.SetCellContent(3, 0, this.textBox215);
            this.table11.Body.SetCellContent(0, 7, this.textBox240);
            this.table11.Body.SetCellContent(1, 7, this.textBox241);
            this.table11.Body.SetCellContent(2, 7, this.textBox242);
            this.table11.Body.SetCellContent(3, 7, this.textBox243);
            this.table11.Body.SetCellContent(0, 8, this.textBox247);
            this.table11.Body.SetCellContent(1, 8, this.textBox248);
            this.table11.Body.SetCellContent(2, 8, this.textBox249);
            this.table11.Body.SetCellContent(3, 8, this.textBox250);
            this.table11.Body.SetCellContent(0, 9, this.textBox254);
            this.table11.Body.SetCellContent(1, 9, this.textBox255);
            this.table11.Body.SetCellContent(2, 9, this.textBox256);
            this.table11.Body.SetCellContent(3, 9, this.textBox257);
            this.table11.Body.SetCellContent(0, 10, this.textBox261);
            this.table11.Body.SetCellContent(1, 10, this.textBox262);
            this.table11.Body.SetCellContent(2, 10, this.textBox263);
            this.table11.Body.SetCellContent(3, 10, this.textBox264);
            group11.Name = "group11";
            group11.ReportItem = this.textBox223;
            group10.ChildGroups.Add(group11);
            group10.Name = "group10";
            group10.ReportItem = this.textBox224;
            group12.Name = "group12";
            group12.ReportItem = this.textBox225;
            tableGroup.ChildGroups.Add(group12);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.textBox226;
            group13.Name = "group13";
            group13.ReportItem = this.textBox227;
            tableGroup1.ChildGroups.Add(group13);
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBox228;
            group14.Name = "group14";
            group14.ReportItem = this.textBox229;
            tableGroup2.ChildGroups.Add(group14);
            tableGroup2.Name = "tableGroup2";
            tableGroup2.ReportItem = this.textBox230;
            group16.Name = "group16";
            group16.ReportItem = this.textBox231;
            group1.ChildGroups.Add(group16);
            group1.Name = "group1";
            group1.ReportItem = this.textBox232;
            group17.Name = "group17";
            group17.ReportItem = this.textBox233;
            group2.ChildGroups.Add(group17);
            group2.Name = "group2";
            group2.ReportItem = this.textBox234;
            group19.Name = "group19";
            group19.ReportItem = this.textBox235;
            group4.ChildGroups.Add(group19);
            group4.Name = "group4";
            group4.ReportItem = this.textBox236;
            group40.Name = "group40";
            group40.ReportItem = this.textBox239;
            group8.ChildGroups.Add(group40);
            group8.Name = "group8";
            group8.ReportItem = this.textBox238;
            group64.Name = "group64";
            group64.ReportItem = this.textBox246;
            group53.ChildGroups.Add(group64);
            group53.Name = "group53";
            group53.ReportItem = this.textBox245;
            group70.Name = "group70";
            group70.ReportItem = this.textBox253;
            group65.ChildGroups.Add(group70);
            group65.Name = "group65";
            group65.ReportItem = this.textBox252;
            group76.Name = "group76";
            group76.ReportItem = this.textBox260;
            group75.ChildGroups.Add(group76);
            group75.Name = "group75";
            group75.ReportItem = this.textBox259;
            this.table11.ColumnGroups.Add(group10);
            this.table11.ColumnGroups.Add(tableGroup);
            this.table11.ColumnGroups.Add(tableGroup1);
            this.table11.ColumnGroups.Add(tableGroup2);
            this.table11.ColumnGroups.Add(group1);
            this.table11.ColumnGroups.Add(group2);
            this.table11.ColumnGroups.Add(group4);
            this.table11.ColumnGroups.Add(group8);
            this.table11.ColumnGroups.Add(group53);
            this.table11.ColumnGroups.Add(group65);
            this.table11.ColumnGroups.Add(group75);
            this.table11.ColumnHeadersPrintOnEveryPage = false;

            this.table11.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox212,
            this.textBox16,
            this.textBox22,
            this.textBox134,
            this.textBox135,
            this.textBox136,
            this.textBox137,
            this.textBox240,
            this.textBox247,
            this.textBox254,
            this.textBox261,
            this.textBox213,
            this.textBox138,
            this.textBox139,
            this.textBox141,
            this.textBox143,
            this.textBox144,
            this.textBox146,
            this.textBox241,
            this.textBox248,
            this.textBox255,
            this.textBox262,
            this.textBox214,
            this.textBox152,
            this.textBox154,
            this.textBox197,
            this.textBox201,
            this.textBox202,
            this.textBox203,
            this.textBox242,
            this.textBox249,
            this.textBox256,
            this.textBox263,
            this.textBox215,
            this.textBox204,
            this.textBox205,
            this.textBox208,
            this.textBox209,
            this.textBox210,
            this.textBox211,
            this.textBox243,
            this.textBox250,
            this.textBox257,
            this.textBox264,
            this.textBox224,
            this.textBox223,
            this.textBox226,
            this.textBox225,
            this.textBox228,
            this.textBox227,
            this.textBox230,
            this.textBox229,
            this.textBox232,
            this.textBox231,
            this.textBox234,
            this.textBox233,
            this.textBox236,
            this.textBox235,
            this.textBox238,
            this.textBox239,
            this.textBox245,
            this.textBox246,
            this.textBox252,
            this.textBox253,
            this.textBox259,
            this.textBox260});
                this.table11.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(5.9000000953674316));
            this.table11.Name = "table11";
            // 
            // detailTableGroup
            // 
            group5.Name = "group5";
            group6.Name = "group6";
            group7.Name = "group7";
            group9.Name = "group9";
            detailTableGroup.ChildGroups.Add(group5);
            detailTableGroup.ChildGroups.Add(group6);
            detailTableGroup.ChildGroups.Add(group7);
            detailTableGroup.ChildGroups.Add(group9);
            detailTableGroup.Name = "detailTableGroup";
            this.table11.RowGroups.Add(detailTableGroup);
            this.table11.RowHeadersPrintOnEveryPage = false;
            this.table11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.9100003242492676D), Telerik.Reporting.Drawing.Unit.Inch(1.6500000953674316D));
            this.table11.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.table11.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            // 
            // textBox16
            // 
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.72000002861022949D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox16.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox16.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox16.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox16.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox16.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox16.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.textBox16.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox16.Style.Font.Name = "Arial";
            this.textBox16.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox16.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox16.StyleName = "";
            this.textBox16.Value = "{= Parameters.C2FTrappingTemperature.Value} °C";

            // 
            // textBox22
            // 

            this.textBox22.Name = "textBox22";
        }
    }
}

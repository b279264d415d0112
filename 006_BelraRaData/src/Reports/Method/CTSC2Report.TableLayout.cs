/*
 * Lays out report text boxes and tables that show temperature, wait-flag and volume parameters.
 */
using System;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace BelraRa.Data.Reports.Method
{
	/// <summary>
	///Summary description for CTSC2Report.
	///</summary>
	public partial class CTSC2Report : Telerik.Reporting.Report
	{
		/// <summary>
		/// Only sets properties, so the referenced text boxes and tables must already exist.
		/// </summary>
		void InitializeComponentPart4()
		{
			Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group66 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group32 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group29 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group31 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group30 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group68 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group33 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group34 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group49 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group52 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup17 = new Telerik.Reporting.TableGroup();
            this.textBox85.StyleName = "";
            this.textBox85.Value = "= IIf(Parameters.IsWaitForTransferLineEnabled.Value, \"Yes\", \"No\")";
            this.textBox74.Angle = 0D;
            this.textBox74.CanGrow = true;
            this.textBox74.Name = "textBox74";
            this.textBox74.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.969D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox74.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox74.Style.Font.Bold = false;
            this.textBox74.Style.Font.Name = "Arial";
            this.textBox74.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox74.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox74.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox74.StyleName = "";
            this.textBox74.Value = "Oven";
            this.textBox80.Name = "textBox80";
            this.textBox80.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.594D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox80.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox80.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox80.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox80.Style.Font.Name = "Arial";
            this.textBox80.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox80.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox80.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox80.StyleName = "";
            this.textBox80.Value = "{= Parameters.OvenTemperature.Value} °C";
            this.textBox86.Name = "textBox86";
            this.textBox86.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.906D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox86.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox86.Style.Font.Name = "Arial";
            this.textBox86.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox86.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox86.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox86.StyleName = "";
            this.textBox86.Value = "= IIf(Parameters.IsWaitForOvenEnabled.Value, \"Yes\", \"No\")";
            this.textBox75.Angle = 0D;
            this.textBox75.CanGrow = true;
            this.textBox75.Name = "textBox75";
            this.textBox75.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.969D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox75.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox75.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox75.Style.Font.Bold = false;
            this.textBox75.Style.Font.Name = "Arial";
            this.textBox75.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox75.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox75.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox75.StyleName = "";
            this.textBox75.Value = "Loop";
            this.textBox81.Name = "textBox81";
            this.textBox81.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.594D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox81.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.textBox81.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox81.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox81.Style.Font.Name = "Arial";
            this.textBox81.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox81.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox81.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox81.StyleName = "";
            this.textBox81.Value = "{= Parameters.LoopValveBlockTemperature.Value} °C";
            this.textBox87.Name = "textBox87";
            this.textBox87.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.906D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox87.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox87.Style.Font.Name = "Arial";
            this.textBox87.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox87.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox87.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox87.StyleName = "";
            this.textBox87.Value = "= IIf(Parameters.IsWaitForLoopValveBlockEnabled.Value, \"Yes\", \"No\")";
            this.textBox77.Angle = 0D;
            this.textBox77.CanGrow = true;
            this.textBox77.Name = "textBox77";
            this.textBox77.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.969D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox77.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox77.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox77.Style.Font.Bold = false;
            this.textBox77.Style.Font.Name = "Arial";
            this.textBox77.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox77.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox77.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox77.StyleName = "";
            this.textBox77.Value = "Transfer Line To 7200";
            this.textBox83.Name = "textBox83";
            this.textBox83.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.594D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox83.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox83.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox83.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox83.Style.Font.Name = "Arial";
            this.textBox83.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox83.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox83.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox83.StyleName = "";
            this.textBox83.Value = "{= Parameters.TransferLineTo7200Temperature.Value} °C";
            this.textBox89.Name = "textBox89";
            this.textBox89.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.906D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox89.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox89.Style.Font.Name = "Arial";
            this.textBox89.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox89.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox89.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox89.StyleName = "";
            this.textBox89.Value = "= IIf(Parameters.IsWaitForTransferLineTo7200Enabled.Value, \"Yes\", \"No\")";
            this.table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.41D)));
            this.table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.691D)));
            this.table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.926D)));
            this.table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.011D)));
            this.table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table4.Body.SetCellContent(0, 0, this.textBox188);
            this.table4.Body.SetCellContent(3, 1, this.textBox200);
            this.table4.Body.SetCellContent(0, 1, this.textBox92);
            this.table4.Body.SetCellContent(0, 2, this.textBox93);
            this.table4.Body.SetCellContent(0, 3, this.textBox94);
            this.table4.Body.SetCellContent(1, 0, this.textBox105);
            this.table4.Body.SetCellContent(2, 0, this.textBox106);
            this.table4.Body.SetCellContent(3, 0, this.textBox107);
            this.table4.Body.SetCellContent(1, 1, this.textBox96);
            this.table4.Body.SetCellContent(2, 1, this.textBox102);
            this.table4.Body.SetCellContent(1, 2, this.textBox97);
            this.table4.Body.SetCellContent(2, 2, this.textBox100);
            this.table4.Body.SetCellContent(3, 2, this.textBox103);
            this.table4.Body.SetCellContent(1, 3, this.textBox98);
            this.table4.Body.SetCellContent(2, 3, this.textBox101);
            this.table4.Body.SetCellContent(3, 3, this.textBox104);
            group66.Name = "group66";
            tableGroup9.Name = "tableGroup9";
            tableGroup10.Name = "tableGroup10";
            group32.Name = "group32";
            tableGroup8.ChildGroups.Add(group66);
            tableGroup8.ChildGroups.Add(tableGroup9);
            tableGroup8.ChildGroups.Add(tableGroup10);
            tableGroup8.ChildGroups.Add(group32);
            tableGroup8.Name = "tableGroup8";
            tableGroup8.ReportItem = this.textBox66;
            this.table4.ColumnGroups.Add(tableGroup8);
            this.table4.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox188,
            this.textBox92,
            this.textBox93,
            this.textBox94,
            this.textBox105,
            this.textBox96,
            this.textBox97,
            this.textBox98,
            this.textBox106,
            this.textBox102,
            this.textBox100,
            this.textBox101,
            this.textBox107,
            this.textBox200,
            this.textBox103,
            this.textBox104,
            this.textBox66});
            this.table4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.456D), Telerik.Reporting.Drawing.Unit.Inch(2.8D));
            this.table4.Name = "table4";
            group28.Name = "group28";
            group29.Name = "group29";
            group31.Name = "group31";
            group30.Name = "group30";
            detailTableGroup3.ChildGroups.Add(group28);
            detailTableGroup3.ChildGroups.Add(group29);
            detailTableGroup3.ChildGroups.Add(group31);
            detailTableGroup3.ChildGroups.Add(group30);
            detailTableGroup3.Name = "detailTableGroup3";
            this.table4.RowGroups.Add(detailTableGroup3);
            this.table4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.038D), Telerik.Reporting.Drawing.Unit.Inch(1.3D));
            this.textBox188.Name = "textBox188";
            this.textBox188.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.41D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox188.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox188.Style.Font.Name = "Arial";
            this.textBox188.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox200.Name = "textBox200";
            this.textBox200.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.691D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox200.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox200.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox200.Style.Font.Name = "Arial";
            this.textBox200.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox200.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox200.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox200.StyleName = "";
            this.textBox200.Value = "{= Parameters.RAS3SampleTemperature.Value} °C";
            this.textBox92.Angle = 0D;
            this.textBox92.Name = "textBox92";
            this.textBox92.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.691D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox92.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox92.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox92.Style.Font.Bold = false;
            this.textBox92.Style.Font.Name = "Arial";
            this.textBox92.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox92.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox92.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox92.StyleName = "";
            this.textBox92.Value = "Sample";
            this.textBox93.Angle = 0D;
            this.textBox93.Name = "textBox93";
            this.textBox93.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.926D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox93.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox93.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox93.Style.Font.Bold = false;
            this.textBox93.Style.Font.Name = "Arial";
            this.textBox93.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox93.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox93.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox93.StyleName = "";
            this.textBox93.Value = "Rotary Valve";
            this.textBox94.Angle = 0D;
            this.textBox94.Name = "textBox94";
            this.textBox94.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.011D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox94.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox94.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox94.Style.Font.Bold = false;
            this.textBox94.Style.Font.Name = "Arial";
            this.textBox94.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox94.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox94.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox94.StyleName = "";
            this.textBox94.Value = "Transfer Line";
            this.textBox105.Angle = 0D;
            this.textBox105.Name = "textBox105";
            this.textBox105.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.41D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox105.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox105.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox105.Style.Font.Bold = false;
            this.textBox105.Style.Font.Name = "Arial";
            this.textBox105.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox105.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox105.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox105.StyleName = "";
            this.textBox105.Value = "Auto Sampler 1";
            this.textBox106.Angle = 0D;
            this.textBox106.Name = "textBox106";
            this.textBox106.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.41D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox106.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox106.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox106.Style.Font.Bold = false;
            this.textBox106.Style.Font.Name = "Arial";
            this.textBox106.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox106.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox106.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox106.StyleName = "";
            this.textBox106.Value = "Auto Sampler 2";
            this.textBox107.Angle = 0D;
            this.textBox107.Name = "textBox107";
            this.textBox107.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.41D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox107.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox107.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox107.Style.Font.Bold = false;
            this.textBox107.Style.Font.Name = "Arial";
            this.textBox107.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox107.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox107.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox107.StyleName = "";
            this.textBox107.Value = "Auto Sampler 3";
            this.textBox96.Name = "textBox96";
            this.textBox96.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.691D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox96.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox96.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox96.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox96.Style.Font.Name = "Arial";
            this.textBox96.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox96.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox96.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox96.StyleName = "";
            this.textBox96.Value = "{= Parameters.RAS1SampleTemperature.Value} °C";
            this.textBox102.Name = "textBox102";
            this.textBox102.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.691D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox102.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox102.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox102.Style.Font.Name = "Arial";
            this.textBox102.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox102.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox102.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox102.StyleName = "";
            this.textBox102.Value = "{= Parameters.RAS2SampleTemperature.Value} °C";
            this.textBox97.Name = "textBox97";
            this.textBox97.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.926D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox97.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox97.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox97.Style.Font.Name = "Arial";
            this.textBox97.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox97.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox97.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox97.StyleName = "";
            this.textBox97.Value = "{= Parameters.RAS1ValveTemperature.Value} °C";
            this.textBox100.Name = "textBox100";
            this.textBox100.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.926D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox100.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox100.Style.Font.Name = "Arial";
            this.textBox100.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox100.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox100.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox100.StyleName = "";
            this.textBox100.Value = "{= Parameters.RAS2ValveTemperature.Value} °C";
            this.textBox103.Name = "textBox103";
            this.textBox103.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.926D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox103.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox103.Style.Font.Name = "Arial";
            this.textBox103.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox103.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox103.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox103.StyleName = "";
            this.textBox103.Value = "{= Parameters.RAS3ValveTemperature.Value} °C";
            this.textBox98.Name = "textBox98";
            this.textBox98.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.011D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox98.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox98.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox98.Style.Font.Name = "Arial";
            this.textBox98.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox98.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox98.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox98.StyleName = "";
            this.textBox98.Value = "{= Parameters.RAS1TransferLineTemperature.Value} °C";
            this.textBox101.Name = "textBox101";
            this.textBox101.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.011D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox101.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox101.Style.Font.Name = "Arial";
            this.textBox101.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox101.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox101.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox101.StyleName = "";
            this.textBox101.Value = "{= Parameters.RAS2TransferLineTemperature.Value} °C";
            this.textBox104.Name = "textBox104";
            this.textBox104.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.011D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox104.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox104.Style.Font.Name = "Arial";
            this.textBox104.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox104.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox104.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox104.StyleName = "";
            this.textBox104.Value = "{= Parameters.RAS3TransferLineTemperature.Value} °C";
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.406D)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.708D)));
            this.table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table2.Body.SetCellContent(0, 0, this.textBox68);
            this.table2.Body.SetCellContent(0, 1, this.textBox70);
            group20.Name = "group20";
            group20.ReportItem = this.textBox67;
            group21.Name = "group21";
            group21.ReportItem = this.textBox69;
            tableGroup4.ChildGroups.Add(group20);
            tableGroup4.ChildGroups.Add(group21);
            tableGroup4.Name = "tableGroup4";
            tableGroup4.ReportItem = this.textBox91;
            this.table2.ColumnGroups.Add(tableGroup4);
            this.table2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox68,
            this.textBox70,
            this.textBox91,
            this.textBox67,
            this.textBox69});
            this.table2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.46D), Telerik.Reporting.Drawing.Unit.Inch(4.2D));
            this.table2.Name = "table2";
            detailTableGroup1.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup1.Name = "detailTableGroup1";
            this.table2.RowGroups.Add(detailTableGroup1);
            this.table2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.114D), Telerik.Reporting.Drawing.Unit.Inch(0.8D));
            this.textBox68.Angle = 0D;
            this.textBox68.Name = "textBox68";
            this.textBox68.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.406D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox68.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox68.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox68.Style.Font.Bold = false;
            this.textBox68.Style.Font.Name = "Arial";
            this.textBox68.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox68.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox68.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox68.StyleName = "";
            this.textBox68.Value = "GC Transfer Line";
            this.textBox70.Name = "textBox70";
            this.textBox70.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.708D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox70.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox70.Style.Font.Name = "Arial";
            this.textBox70.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox70.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox70.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox70.StyleName = "";
            this.textBox70.Value = "{= Parameters.GCTransferLineTemperature.Value} °C";
            this.textBox108.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.635D), Telerik.Reporting.Drawing.Unit.Inch(8.1D));
            this.textBox108.Name = "textBox108";
            this.textBox108.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.231D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox108.Style.Font.Bold = true;
            this.textBox108.Style.Font.Name = "Arial";
            this.textBox108.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(18D);
            this.textBox108.Style.Font.Underline = false;
            this.textBox108.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox108.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox108.Style.Visible = true;
            this.textBox108.Value = "Flows / Volumes";
            this.table5.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.437D)));
            this.table5.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.667D)));
            this.table5.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table5.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table5.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table5.Body.SetCellContent(0, 0, this.textBox110);
            this.table5.Body.SetCellContent(2, 0, this.textBox112);
            this.table5.Body.SetCellContent(0, 1, this.textBox111);
            this.table5.Body.SetCellContent(2, 1, this.textBox113);
            this.table5.Body.SetCellContent(1, 0, this.textBox7);
            this.table5.Body.SetCellContent(1, 1, this.textBox10);
            group68.Name = "group68";
            tableGroup12.Name = "tableGroup12";
            tableGroup11.ChildGroups.Add(group68);
            tableGroup11.ChildGroups.Add(tableGroup12);
            tableGroup11.Name = "tableGroup11";
            tableGroup11.ReportItem = this.textBox109;
            this.table5.ColumnGroups.Add(tableGroup11);
            this.table5.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox110,
            this.textBox111,
            this.textBox7,
            this.textBox10,
            this.textBox112,
            this.textBox113,
            this.textBox109});
            this.table5.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.498D), Telerik.Reporting.Drawing.Unit.Inch(8.5D));
            this.table5.Name = "table5";
            group33.Name = "group33";
            group.Name = "group";
            group34.Name = "group34";
            detailTableGroup4.ChildGroups.Add(group33);
            detailTableGroup4.ChildGroups.Add(group);
            detailTableGroup4.ChildGroups.Add(group34);
            detailTableGroup4.Name = "detailTableGroup4";
            this.table5.RowGroups.Add(detailTableGroup4);
            this.table5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.104D), Telerik.Reporting.Drawing.Unit.Inch(1.1D));
            this.textBox110.Angle = 0D;
            this.textBox110.Name = "textBox110";
            this.textBox110.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.437D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox110.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox110.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox110.Style.Font.Bold = false;
            this.textBox110.Style.Font.Name = "Arial";
            this.textBox110.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox110.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox110.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox110.StyleName = "";
            this.textBox110.Value = "Flush Volume";
            this.textBox112.Angle = 0D;
            this.textBox112.Name = "textBox112";
            this.textBox112.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.437D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox112.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox112.Style.Font.Bold = false;
            this.textBox112.Style.Font.Name = "Arial";
            this.textBox112.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox112.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox112.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox112.StyleName = "";
            this.textBox112.Value = "M1 To M2";
            this.textBox111.Name = "textBox111";
            this.textBox111.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.667D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox111.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox111.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox111.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox111.Style.Font.Name = "Arial";
            this.textBox111.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox111.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox111.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox111.StyleName = "";
            this.textBox111.Value = "{= Parameters.FlushVolume.Value} cc";
            this.textBox113.Name = "textBox113";
            this.textBox113.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.667D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox113.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.textBox113.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox113.Style.Font.Name = "Arial";
            this.textBox113.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox113.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox113.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox113.StyleName = "";
            this.textBox113.Value = "{= Parameters.M1M2Volume.Value} cc";
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.437D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox7.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox7.Style.Font.Name = "Arial";
            this.textBox7.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox7.StyleName = "";
            this.textBox7.Value = "M1 Cool Purge";
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.667D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox10.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.textBox10.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox10.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox10.Style.Font.Name = "Arial";
            this.textBox10.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox10.StyleName = "";
            this.textBox10.Value = "{= Parameters.M1CoolPurgeVolume.Value} cc";
            this.textBox163.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.99D), Telerik.Reporting.Drawing.Unit.Inch(10.8D));
            this.textBox163.Name = "textBox163";
            this.textBox163.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox163.Style.Font.Bold = true;
            this.textBox163.Style.Font.Name = "Arial";
            this.textBox163.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(18D);
            this.textBox163.Style.Font.Underline = false;
            this.textBox163.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox163.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox163.Value = "Options";
            this.table8.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.479D)));
            this.table8.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.802D)));
            this.table8.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table8.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table8.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table8.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table8.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table8.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            this.table8.Body.SetCellContent(1, 0, this.textBox165);
            this.table8.Body.SetCellContent(1, 1, this.textBox167);
            this.table8.Body.SetCellContent(2, 0, this.textBox168);
            this.table8.Body.SetCellContent(3, 0, this.textBox36);
            this.table8.Body.SetCellContent(3, 1, this.textBox37);
            this.table8.Body.SetCellContent(4, 0, this.textBox82);
            this.table8.Body.SetCellContent(4, 1, this.textBox88);
            this.table8.Body.SetCellContent(0, 0, this.textBox183);
            this.table8.Body.SetCellContent(0, 1, this.textBox184);
            this.table8.Body.SetCellContent(5, 0, this.textBox185);
            this.table8.Body.SetCellContent(5, 1, this.textBox216);
            this.table8.Body.SetCellContent(2, 1, this.textBox199);
            group49.Name = "group49";
            group49.ReportItem = this.textBox164;
            group52.Name = "group52";
            group52.ReportItem = this.textBox166;
            tableGroup17.ChildGroups.Add(group49);
            tableGroup17.ChildGroups.Add(group52);
            tableGroup17.Name = "tableGroup17";
            tableGroup17.ReportItem = this.textBox145;
            this.table8.ColumnGroups.Add(tableGroup17);
            this.table8.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox165,
            this.textBox167,
            this.textBox168,
            this.textBox36,
            this.textBox37,
            this.textBox82,
            this.textBox88,
            this.textBox183,
            this.textBox184,
            this.textBox185,
            this.textBox216,
            this.textBox145,
            this.textBox164,
            this.textBox166,
            this.textBox199});
            this.table8.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(11.302D));
            this.table8.Name = "table8";
		}
	}
}

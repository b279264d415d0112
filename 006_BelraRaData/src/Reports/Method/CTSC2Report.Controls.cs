/*
 * Creates the report's controls, styles the first text boxes, then runs parts two to eight in
 * order.
 */
using BelraRa.Data.Models;
using System;

namespace BelraRa.Data.Reports.Method
{
    public partial class CTSC2Report : Telerik.Reporting.Report
    {
        private void InitializeComponent()
        {
            textBox12 = new Telerik.Reporting.TextBox();
            textBox3 = new Telerik.Reporting.TextBox();
            textBox18 = new Telerik.Reporting.TextBox();
            textBox4 = new Telerik.Reporting.TextBox();
            textBox24 = new Telerik.Reporting.TextBox();
            textBox5 = new Telerik.Reporting.TextBox();
            textBox30 = new Telerik.Reporting.TextBox();
            textBox6 = new Telerik.Reporting.TextBox();
            textBox42 = new Telerik.Reporting.TextBox();
            textBox8 = new Telerik.Reporting.TextBox();
            textBox48 = new Telerik.Reporting.TextBox();
            textBox9 = new Telerik.Reporting.TextBox();
            textBox50 = new Telerik.Reporting.TextBox();
            textBox11 = new Telerik.Reporting.TextBox();
            textBox71 = new Telerik.Reporting.TextBox();
            textBox90 = new Telerik.Reporting.TextBox();
            textBox66 = new Telerik.Reporting.TextBox();
            textBox67 = new Telerik.Reporting.TextBox();
            textBox69 = new Telerik.Reporting.TextBox();
            textBox91 = new Telerik.Reporting.TextBox();
            textBox109 = new Telerik.Reporting.TextBox();
            textBox164 = new Telerik.Reporting.TextBox();
            textBox166 = new Telerik.Reporting.TextBox();
            textBox145 = new Telerik.Reporting.TextBox();
            textBox147 = new Telerik.Reporting.TextBox();
            textBox172 = new Telerik.Reporting.TextBox();
            textBox57 = new Telerik.Reporting.TextBox();
            textBox115 = new Telerik.Reporting.TextBox();
            textBox49 = new Telerik.Reporting.TextBox();
            textBox56 = new Telerik.Reporting.TextBox();
            textBox126 = new Telerik.Reporting.TextBox();
            textBox196 = new Telerik.Reporting.TextBox();
            textBox194 = new Telerik.Reporting.TextBox();
            textBox223 = new Telerik.Reporting.TextBox();
            textBox224 = new Telerik.Reporting.TextBox();
            textBox225 = new Telerik.Reporting.TextBox();
            textBox226 = new Telerik.Reporting.TextBox();
            textBox227 = new Telerik.Reporting.TextBox();
            textBox228 = new Telerik.Reporting.TextBox();
            textBox229 = new Telerik.Reporting.TextBox();
            textBox230 = new Telerik.Reporting.TextBox();
            textBox231 = new Telerik.Reporting.TextBox();
            textBox232 = new Telerik.Reporting.TextBox();
            textBox233 = new Telerik.Reporting.TextBox();
            textBox234 = new Telerik.Reporting.TextBox();
            textBox235 = new Telerik.Reporting.TextBox();
            textBox236 = new Telerik.Reporting.TextBox();
            textBox239 = new Telerik.Reporting.TextBox();
            textBox238 = new Telerik.Reporting.TextBox();
            textBox246 = new Telerik.Reporting.TextBox();
            textBox245 = new Telerik.Reporting.TextBox();
            textBox253 = new Telerik.Reporting.TextBox();
            textBox252 = new Telerik.Reporting.TextBox();
            textBox260 = new Telerik.Reporting.TextBox();
            textBox259 = new Telerik.Reporting.TextBox();
            pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            textBox1 = new Telerik.Reporting.TextBox();
            textBox206 = new Telerik.Reporting.TextBox();
            textBox207 = new Telerik.Reporting.TextBox();
            detail = new Telerik.Reporting.DetailSection();
            textBox2 = new Telerik.Reporting.TextBox();
            table1 = new Telerik.Reporting.Table();
            textBox19 = new Telerik.Reporting.TextBox();
            textBox25 = new Telerik.Reporting.TextBox();
            textBox31 = new Telerik.Reporting.TextBox();
            textBox43 = new Telerik.Reporting.TextBox();
            textBox51 = new Telerik.Reporting.TextBox();
            textBox61 = new Telerik.Reporting.TextBox();
            textBox20 = new Telerik.Reporting.TextBox();
            textBox26 = new Telerik.Reporting.TextBox();
            textBox32 = new Telerik.Reporting.TextBox();
            textBox44 = new Telerik.Reporting.TextBox();
            textBox52 = new Telerik.Reporting.TextBox();
            textBox62 = new Telerik.Reporting.TextBox();
            textBox21 = new Telerik.Reporting.TextBox();
            textBox27 = new Telerik.Reporting.TextBox();
            textBox33 = new Telerik.Reporting.TextBox();
            textBox45 = new Telerik.Reporting.TextBox();
            textBox53 = new Telerik.Reporting.TextBox();
            textBox63 = new Telerik.Reporting.TextBox();
            textBox23 = new Telerik.Reporting.TextBox();
            textBox29 = new Telerik.Reporting.TextBox();
            textBox35 = new Telerik.Reporting.TextBox();
            textBox47 = new Telerik.Reporting.TextBox();
            textBox55 = new Telerik.Reporting.TextBox();
            textBox65 = new Telerik.Reporting.TextBox();
            textBox13 = new Telerik.Reporting.TextBox();
            textBox14 = new Telerik.Reporting.TextBox();
            textBox15 = new Telerik.Reporting.TextBox();
            textBox17 = new Telerik.Reporting.TextBox();
            textBox38 = new Telerik.Reporting.TextBox();
            textBox39 = new Telerik.Reporting.TextBox();
            textBox54 = new Telerik.Reporting.TextBox();
            textBox59 = new Telerik.Reporting.TextBox();
            textBox60 = new Telerik.Reporting.TextBox();
            textBox64 = new Telerik.Reporting.TextBox();
            textBox76 = new Telerik.Reporting.TextBox();
            table3 = new Telerik.Reporting.Table();
            textBox72 = new Telerik.Reporting.TextBox();
            textBox78 = new Telerik.Reporting.TextBox();
            textBox84 = new Telerik.Reporting.TextBox();
            textBox73 = new Telerik.Reporting.TextBox();
            textBox79 = new Telerik.Reporting.TextBox();
            textBox85 = new Telerik.Reporting.TextBox();
            textBox74 = new Telerik.Reporting.TextBox();
            textBox80 = new Telerik.Reporting.TextBox();
            textBox86 = new Telerik.Reporting.TextBox();
            textBox75 = new Telerik.Reporting.TextBox();
            textBox81 = new Telerik.Reporting.TextBox();
            textBox87 = new Telerik.Reporting.TextBox();
            textBox77 = new Telerik.Reporting.TextBox();
            textBox83 = new Telerik.Reporting.TextBox();
            textBox89 = new Telerik.Reporting.TextBox();
            table4 = new Telerik.Reporting.Table();
            textBox188 = new Telerik.Reporting.TextBox();
            textBox200 = new Telerik.Reporting.TextBox();
            textBox92 = new Telerik.Reporting.TextBox();
            textBox93 = new Telerik.Reporting.TextBox();
            textBox94 = new Telerik.Reporting.TextBox();
            textBox105 = new Telerik.Reporting.TextBox();
            textBox106 = new Telerik.Reporting.TextBox();
            textBox107 = new Telerik.Reporting.TextBox();
            textBox96 = new Telerik.Reporting.TextBox();
            textBox102 = new Telerik.Reporting.TextBox();
            textBox97 = new Telerik.Reporting.TextBox();
            textBox100 = new Telerik.Reporting.TextBox();
            textBox103 = new Telerik.Reporting.TextBox();
            textBox98 = new Telerik.Reporting.TextBox();
            textBox101 = new Telerik.Reporting.TextBox();
            textBox104 = new Telerik.Reporting.TextBox();
            table2 = new Telerik.Reporting.Table();
            textBox68 = new Telerik.Reporting.TextBox();
            textBox70 = new Telerik.Reporting.TextBox();
            textBox108 = new Telerik.Reporting.TextBox();
            table5 = new Telerik.Reporting.Table();
            textBox110 = new Telerik.Reporting.TextBox();
            textBox112 = new Telerik.Reporting.TextBox();
            textBox111 = new Telerik.Reporting.TextBox();
            textBox113 = new Telerik.Reporting.TextBox();
            textBox7 = new Telerik.Reporting.TextBox();
            textBox10 = new Telerik.Reporting.TextBox();
            textBox163 = new Telerik.Reporting.TextBox();
            table8 = new Telerik.Reporting.Table();
            textBox165 = new Telerik.Reporting.TextBox();
            textBox167 = new Telerik.Reporting.TextBox();
            textBox36 = new Telerik.Reporting.TextBox();
            textBox37 = new Telerik.Reporting.TextBox();
            textBox82 = new Telerik.Reporting.TextBox();
            textBox88 = new Telerik.Reporting.TextBox();
            textBox185 = new Telerik.Reporting.TextBox();
            textBox216 = new Telerik.Reporting.TextBox();
            textBox125 = new Telerik.Reporting.TextBox();
            table7 = new Telerik.Reporting.Table();
            textBox130 = new Telerik.Reporting.TextBox();
            textBox140 = new Telerik.Reporting.TextBox();
            textBox132 = new Telerik.Reporting.TextBox();
            textBox142 = new Telerik.Reporting.TextBox();
            textBox131 = new Telerik.Reporting.TextBox();
            textBox133 = new Telerik.Reporting.TextBox();
            textBox153 = new Telerik.Reporting.TextBox();
            textBox195 = new Telerik.Reporting.TextBox();
            table12 = new Telerik.Reporting.Table();
            textBox148 = new Telerik.Reporting.TextBox();
            textBox156 = new Telerik.Reporting.TextBox();
            textBox149 = new Telerik.Reporting.TextBox();
            textBox157 = new Telerik.Reporting.TextBox();
            textBox150 = new Telerik.Reporting.TextBox();
            textBox158 = new Telerik.Reporting.TextBox();
            textBox151 = new Telerik.Reporting.TextBox();
            textBox159 = new Telerik.Reporting.TextBox();
            textBox28 = new Telerik.Reporting.TextBox();
            textBox34 = new Telerik.Reporting.TextBox();
            table10 = new Telerik.Reporting.Table();
            textBox174 = new Telerik.Reporting.TextBox();
            textBox177 = new Telerik.Reporting.TextBox();
            textBox175 = new Telerik.Reporting.TextBox();
            textBox176 = new Telerik.Reporting.TextBox();
            textBox95 = new Telerik.Reporting.TextBox();
            textBox127 = new Telerik.Reporting.TextBox();
            table9 = new Telerik.Reporting.Table();
            textBox58 = new Telerik.Reporting.TextBox();
            textBox40 = new Telerik.Reporting.TextBox();
            textBox46 = new Telerik.Reporting.TextBox();
            textBox41 = new Telerik.Reporting.TextBox();
            table6 = new Telerik.Reporting.Table();
            textBox114 = new Telerik.Reporting.TextBox();
            textBox122 = new Telerik.Reporting.TextBox();
            textBox116 = new Telerik.Reporting.TextBox();
            textBox120 = new Telerik.Reporting.TextBox();
            textBox117 = new Telerik.Reporting.TextBox();
            textBox123 = new Telerik.Reporting.TextBox();
            textBox118 = new Telerik.Reporting.TextBox();
            textBox121 = new Telerik.Reporting.TextBox();
            textBox119 = new Telerik.Reporting.TextBox();
            textBox124 = new Telerik.Reporting.TextBox();
            table13 = new Telerik.Reporting.Table();
            textBox155 = new Telerik.Reporting.TextBox();
            textBox160 = new Telerik.Reporting.TextBox();
            textBox190 = new Telerik.Reporting.TextBox();
            textBox191 = new Telerik.Reporting.TextBox();
            table14 = new Telerik.Reporting.Table();
            textBox186 = new Telerik.Reporting.TextBox();
            textBox189 = new Telerik.Reporting.TextBox();
            textBox192 = new Telerik.Reporting.TextBox();
            textBox193 = new Telerik.Reporting.TextBox();
            textBox198 = new Telerik.Reporting.TextBox();
            textBox187 = new Telerik.Reporting.TextBox();
            textBox237 = new Telerik.Reporting.TextBox();
            table11 = new Telerik.Reporting.Table();
            textBox16 = new Telerik.Reporting.TextBox();
            textBox22 = new Telerik.Reporting.TextBox();
            textBox134 = new Telerik.Reporting.TextBox();
            textBox135 = new Telerik.Reporting.TextBox();
            textBox136 = new Telerik.Reporting.TextBox();
            textBox137 = new Telerik.Reporting.TextBox();
            textBox138 = new Telerik.Reporting.TextBox();
            textBox139 = new Telerik.Reporting.TextBox();
            textBox141 = new Telerik.Reporting.TextBox();
            textBox143 = new Telerik.Reporting.TextBox();
            textBox144 = new Telerik.Reporting.TextBox();
            textBox146 = new Telerik.Reporting.TextBox();
            textBox152 = new Telerik.Reporting.TextBox();
            textBox154 = new Telerik.Reporting.TextBox();
            textBox197 = new Telerik.Reporting.TextBox();
            textBox201 = new Telerik.Reporting.TextBox();
            textBox202 = new Telerik.Reporting.TextBox();
            textBox203 = new Telerik.Reporting.TextBox();
            textBox204 = new Telerik.Reporting.TextBox();
            textBox205 = new Telerik.Reporting.TextBox();
            textBox208 = new Telerik.Reporting.TextBox();
            textBox209 = new Telerik.Reporting.TextBox();
            textBox210 = new Telerik.Reporting.TextBox();
            textBox211 = new Telerik.Reporting.TextBox();
            textBox212 = new Telerik.Reporting.TextBox();
            textBox213 = new Telerik.Reporting.TextBox();
            textBox214 = new Telerik.Reporting.TextBox();
            textBox215 = new Telerik.Reporting.TextBox();
            textBox240 = new Telerik.Reporting.TextBox();
            textBox241 = new Telerik.Reporting.TextBox();
            textBox242 = new Telerik.Reporting.TextBox();
            textBox243 = new Telerik.Reporting.TextBox();
            textBox247 = new Telerik.Reporting.TextBox();
            textBox248 = new Telerik.Reporting.TextBox();
            textBox249 = new Telerik.Reporting.TextBox();
            textBox250 = new Telerik.Reporting.TextBox();
            textBox254 = new Telerik.Reporting.TextBox();
            textBox255 = new Telerik.Reporting.TextBox();
            textBox256 = new Telerik.Reporting.TextBox();
            textBox257 = new Telerik.Reporting.TextBox();
            textBox261 = new Telerik.Reporting.TextBox();
            textBox262 = new Telerik.Reporting.TextBox();
            textBox263 = new Telerik.Reporting.TextBox();
            textBox264 = new Telerik.Reporting.TextBox();
            textBox99 = new Telerik.Reporting.TextBox();
            pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            textBox181 = new Telerik.Reporting.TextBox();
            textBox180 = new Telerik.Reporting.TextBox();
            textBox179 = new Telerik.Reporting.TextBox();
            textBox178 = new Telerik.Reporting.TextBox();
            textBox173 = new Telerik.Reporting.TextBox();
            textBox171 = new Telerik.Reporting.TextBox();
            textBox169 = new Telerik.Reporting.TextBox();
            textBox162 = new Telerik.Reporting.TextBox();
            textBox161 = new Telerik.Reporting.TextBox();
            textBox182 = new Telerik.Reporting.TextBox();
            textBox168 = new Telerik.Reporting.TextBox();
            textBox184 = new Telerik.Reporting.TextBox();
            textBox183 = new Telerik.Reporting.TextBox();
            textBox199 = new Telerik.Reporting.TextBox();
            textBox128 = new Telerik.Reporting.TextBox();
            textBox170 = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // textBox12
            // 
            textBox12.Angle = 0D;
            textBox12.Multiline = true;
            textBox12.Name = "textBox12";
            textBox12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.476D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox12.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox12.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox12.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox12.Style.Font.Bold = false;
            textBox12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox12.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox12.StyleName = "";
            textBox12.TextWrap = false;
            textBox12.Value = "Mod 1 : ";
            // 
            // textBox3
            // 
            textBox3.Angle = 0D;
            textBox3.Name = "textBox3";
            textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.476D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            textBox3.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox3.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox3.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox3.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox3.Style.Font.Bold = false;
            textBox3.Style.Font.Name = "Arial";
            textBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox3.Style.Font.Strikeout = false;
            textBox3.Style.Font.Underline = false;
            textBox3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox3.StyleName = "";
            textBox3.TextWrap = false;
            textBox3.Value = "Zones";
            // 
            // textBox18
            // 
            textBox18.Angle = 0D;
            textBox18.CanGrow = true;
            textBox18.Multiline = true;
            textBox18.Name = "textBox18";
            textBox18.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.833D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox18.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            textBox18.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox18.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox18.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox18.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox18.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox18.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            textBox18.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(1D);
            textBox18.Style.Font.Name = "Arial";
            textBox18.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox18.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox18.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox18.StyleName = "";
            textBox18.TextWrap = true;
            textBox18.Value = "{= Parameters.Trap1TrappingTemperature.Value} °C";
            // 
            // textBox4
            // 
            textBox4.Name = "textBox4";
            textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.833D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            textBox4.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox4.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox4.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox4.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox4.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            textBox4.Style.Font.Bold = false;
            textBox4.Style.Font.Name = "Arial";
            textBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox4.Style.Font.Underline = false;
            textBox4.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox4.StyleName = "";
            textBox4.Value = "Trapping";
            // 
            // textBox24
            // 
            textBox24.Multiline = true;
            textBox24.Name = "textBox24";
            textBox24.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.843D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox24.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            textBox24.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox24.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox24.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox24.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox24.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            textBox24.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            textBox24.Style.Font.Name = "Arial";
            textBox24.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox24.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox24.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox24.StyleName = "";
            textBox24.Value = "{= Parameters.Trap1PreheatTemperature.Value}  °C";
            // 
            // textBox5
            // 
            textBox5.Name = "textBox5";
            textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.843D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            textBox5.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox5.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox5.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox5.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            textBox5.Style.Font.Bold = false;
            textBox5.Style.Font.Name = "Arial";
            textBox5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox5.Style.Font.Underline = false;
            textBox5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox5.StyleName = "";
            textBox5.Value = "M1 Preheat";
            // 
            // textBox30
            // 
            textBox30.Multiline = true;
            textBox30.Name = "textBox30";
            textBox30.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.998D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox30.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            textBox30.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox30.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox30.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox30.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox30.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            textBox30.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            textBox30.Style.Font.Name = "Arial";
            textBox30.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox30.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox30.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox30.StyleName = "";
            textBox30.Value = "{= Parameters.Trap1DesorbTemperature.Value} °C";
            // 
            // textBox6
            // 
            textBox6.Name = "textBox6";
            textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.998D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            textBox6.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox6.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox6.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox6.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox6.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            textBox6.Style.Font.Bold = false;
            textBox6.Style.Font.Name = "Arial";
            textBox6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox6.Style.Font.Underline = false;
            textBox6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox6.StyleName = "";
            textBox6.Value = "M1 => M2";
            // 
            // textBox42
            // 
            textBox42.Multiline = true;
            textBox42.Name = "textBox42";
            textBox42.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.862D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox42.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            textBox42.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox42.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox42.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox42.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox42.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            textBox42.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            textBox42.Style.Font.Name = "Arial";
            textBox42.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox42.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox42.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox42.StyleName = "";
            textBox42.Value = "--";
            // 
            // textBox8
            // 
            textBox8.Name = "textBox8";
            textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.862D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            textBox8.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox8.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox8.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox8.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            textBox8.Style.Font.Bold = false;
            textBox8.Style.Font.Name = "Arial";
            textBox8.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox8.Style.Font.Underline = false;
            textBox8.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox8.StyleName = "";
            textBox8.Value = "M2 Preheat";
            // 
            // textBox48
            // 
            textBox48.Multiline = true;
            textBox48.Name = "textBox48";
            textBox48.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.764D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox48.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            textBox48.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox48.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox48.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox48.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox48.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            textBox48.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            textBox48.Style.Font.Name = "Arial";
            textBox48.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox48.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox48.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox48.StyleName = "";
            textBox48.Value = "--";
            // 
            // textBox9
            // 
            textBox9.Name = "textBox9";
            textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.764D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            textBox9.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox9.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox9.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox9.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            textBox9.Style.Font.Bold = false;
            textBox9.Style.Font.Name = "Arial";
            textBox9.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox9.Style.Font.Underline = false;
            textBox9.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox9.StyleName = "";
            textBox9.Value = "M2 Inject";
            // 
            // textBox50
            // 
            textBox50.Multiline = true;
            textBox50.Name = "textBox50";
            textBox50.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.013D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox50.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            textBox50.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox50.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox50.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox50.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox50.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(1D);
            textBox50.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            textBox50.Style.Font.Name = "Arial";
            textBox50.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox50.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox50.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox50.StyleName = "";
            textBox50.Value = "{= Parameters.Trap1BakeOutTemperature.Value} °C";
            // 
            // textBox11
            // 
            textBox11.Name = "textBox11";
            textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.013D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            textBox11.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox11.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox11.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox11.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            textBox11.Style.Font.Bold = false;
            textBox11.Style.Font.Name = "Arial";
            textBox11.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox11.Style.Font.Underline = false;
            textBox11.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox11.StyleName = "";
            textBox11.Value = "M1 &M2 Bakeout";
            // 
            // textBox71
            // 
            textBox71.Name = "textBox71";
            textBox71.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.563D), Telerik.Reporting.Drawing.Unit.Inch(0.477D));
            textBox71.Style.Font.Bold = true;
            textBox71.Style.Font.Name = "Arial";
            textBox71.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox71.Style.Font.Underline = false;
            textBox71.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox71.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox71.StyleName = "";
            textBox71.Value = "7650";
            // 
            // textBox90
            // 
            textBox90.Name = "textBox90";
            textBox90.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.906D), Telerik.Reporting.Drawing.Unit.Inch(0.477D));
            textBox90.Style.Font.Bold = false;
            textBox90.Style.Font.Name = "Arial";
            textBox90.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox90.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox90.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox90.StyleName = "";
            textBox90.Value = "Wait on Step 1";
            // 
            // textBox66
            // 
            textBox66.Name = "textBox66";
            textBox66.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.038D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            textBox66.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox66.Style.Font.Bold = true;
            textBox66.Style.Font.Name = "Arial";
            textBox66.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox66.Style.Font.Underline = false;
            textBox66.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox66.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox66.StyleName = "";
            textBox66.Value = "Towers / 7032";
            // 
            // textBox67
            // 
            textBox67.Angle = 0D;
            textBox67.Name = "textBox67";
            textBox67.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.406D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox67.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox67.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox67.Style.Font.Bold = false;
            textBox67.Style.Font.Name = "Arial";
            textBox67.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox67.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox67.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox67.StyleName = "";
            textBox67.Value = "Sample Transfer Line";
            // 
            // textBox69
            // 
            textBox69.Name = "textBox69";
            textBox69.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.708D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox69.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            textBox69.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox69.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox69.Style.Font.Name = "Arial";
            textBox69.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox69.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox69.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox69.StyleName = "";
            textBox69.Value = "{= Parameters.SampleTransferLineTemperature.Value} °C";
            // 
            // textBox91
            // 
            textBox91.Name = "textBox91";
            textBox91.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.114D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            textBox91.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox91.Style.Font.Bold = true;
            textBox91.Style.Font.Name = "Arial";
            textBox91.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox91.Style.Font.Underline = false;
            textBox91.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox91.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox91.StyleName = "";
            textBox91.Value = "7200";
            // 
            // textBox109
            // 
            textBox109.Name = "textBox109";
            textBox109.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.104D), Telerik.Reporting.Drawing.Unit.Inch(0.35D));
            textBox109.Style.Font.Bold = true;
            textBox109.Style.Font.Name = "Arial";
            textBox109.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox109.Style.Font.Underline = false;
            textBox109.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox109.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox109.StyleName = "";
            textBox109.Value = "Volumes";
            // 
            // textBox164
            // 
            textBox164.Angle = 0D;
            textBox164.Name = "textBox164";
            textBox164.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.479D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox164.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox164.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox164.Style.Font.Bold = false;
            textBox164.Style.Font.Name = "Arial";
            textBox164.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox164.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox164.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox164.StyleName = "";
            textBox164.Value = "GC Ready";
            // 
            // textBox166
            // 
            textBox166.Name = "textBox166";
            textBox166.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.802D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox166.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            textBox166.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox166.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox166.Style.Font.Bold = false;
            textBox166.Style.Font.Name = "Arial";
            textBox166.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox166.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox166.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox166.StyleName = "";
            textBox166.Value = "= Parameters.GCReadyWaitOption.Value";
            // 
            // textBox145
            // 
            textBox145.Name = "textBox145";
            textBox145.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.281D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            textBox145.Style.Font.Bold = true;
            textBox145.Style.Font.Name = "Arial";
            textBox145.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox145.Style.Font.Underline = false;
            textBox145.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox145.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox145.StyleName = "";
            textBox145.Value = "GC";
            // 
            // textBox147
            // 
            textBox147.Name = "textBox147";
            textBox147.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.094D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            textBox147.Style.Font.Bold = true;
            textBox147.Style.Font.Name = "Arial";
            textBox147.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox147.Style.Font.Underline = false;
            textBox147.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox147.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox147.StyleName = "";
            textBox147.Value = "Preflush Duration";
            // 
            // textBox172
            // 
            textBox172.Name = "textBox172";
            textBox172.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.616D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            textBox172.Style.Font.Bold = true;
            textBox172.Style.Font.Name = "Arial";
            textBox172.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox172.Style.Font.Underline = false;
            textBox172.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox172.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox172.StyleName = "";
            textBox172.Value = "Bake Out";
            // 
            // textBox57
            // 
            textBox57.Name = "textBox57";
            textBox57.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.302D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            textBox57.Style.Font.Bold = true;
            textBox57.Style.Font.Name = "Arial";
            textBox57.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox57.Style.Font.Underline = false;
            textBox57.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox57.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox57.StyleName = "";
            textBox57.Value = "7650";
            // 
            // textBox115
            // 
            textBox115.Name = "textBox115";
            textBox115.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.188D), Telerik.Reporting.Drawing.Unit.Inch(0.35D));
            textBox115.Style.Font.Bold = true;
            textBox115.Style.Font.Name = "Arial";
            textBox115.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox115.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox115.StyleName = "";
            textBox115.Value = "Flow Rates";
            // 
            // textBox49
            // 
            textBox49.Name = "textBox49";
            textBox49.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.375D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox49.Style.BackgroundColor = System.Drawing.Color.Transparent;
            textBox49.Style.Font.Name = "Arial";
            textBox49.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox49.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox49.StyleName = "";
            textBox49.Value = "Preheat Hold";
            // 
            // textBox56
            // 
            textBox56.Name = "textBox56";
            textBox56.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.906D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox56.Style.BackgroundColor = System.Drawing.Color.Gainsboro;
            textBox56.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox56.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox56.Style.Font.Name = "Arial";
            textBox56.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            textBox56.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox56.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox56.StyleName = "";
            textBox56.Value = "{= Parameters.Trap2PreheatDuration.Value} min";
            // 
            // textBox126
            // 
            textBox126.Name = "textBox126";
            textBox126.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.281D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            textBox126.Style.Font.Bold = true;
            textBox126.Style.Font.Name = "Arial";
            textBox126.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox126.Style.Font.Underline = false;
            textBox126.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox126.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox126.StyleName = "";
            textBox126.Value = "Event Durations";
            // 
            // textBox196
            // 
            textBox196.Name = "textBox196";
            textBox196.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.614D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
            InitializeComponentPart7();
            InitializeComponentPart8();
        }
    }
}

/*
 * Declares the items of a Telerik Reporting report class: a report header, page header, detail,
 * group header, group footer and page footer section, plus the tables, text boxes and single panel
 * that sit in them. No field has an initializer, so each one starts as null, and the class keeps
 * no other state. The public constructor runs nothing but InitializeComponent, and any field that
 * call leaves unassigned stays null afterwards. The internal fields are what other types in the
 * assembly can reach directly; the private ones can only be read or changed by members of this
 * class.
 */
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace BelraRa.Data.Reports.Method
{
    public partial class CTSC117Report : Telerik.Reporting.Report
    {
        /// <summary>
        /// A page header section is rendered at the top of every output page. The report header
        /// declared further down is rendered only once for the whole report.
        /// </summary>
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        /// <summary>
        /// Telerik renders the detail section once for each data item of the report's data source,
        /// so its height and contents are repeated as many times as there are rows.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        /// <summary>
        /// The page footer is rendered at the bottom of every output page, independent of how many
        /// detail rows fit on that page.
        /// </summary>
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        /// <summary>
        /// This first run of text boxes is private, so only members of this class can change their
        /// values, styles or visibility; code elsewhere in the assembly has no handle on them.
        /// </summary>
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox206;
        private Telerik.Reporting.TextBox textBox207;
        private Telerik.Reporting.TextBox textBox99;
        private Telerik.Reporting.TextBox textBox2;
        /// <summary>
        /// Internal rather than private, like the other internal fields in this class, so other
        /// types in the BelraRa.Data assembly can reach this table and those text boxes directly.
        /// Narrowing any of them to private, or renaming one, breaks every reference to it
        /// elsewhere in the assembly at compile time. The private fields can only be touched inside
        /// this class.
        /// </summary>
        internal Telerik.Reporting.Table table1;
        /// <summary>
        /// These table1 cells are separate internal fields holding references. Assigning a new
        /// TextBox to one of these fields only changes the field, not the object already placed in
        /// the table, so outside code should set properties on the existing box rather than replace
        /// it.
        /// </summary>
        internal Telerik.Reporting.TextBox textBox19;
        internal Telerik.Reporting.TextBox textBox25;
        internal Telerik.Reporting.TextBox textBox31;
        internal Telerik.Reporting.TextBox textBox43;
        internal Telerik.Reporting.TextBox textBox51;
        internal Telerik.Reporting.TextBox textBox61;
        internal Telerik.Reporting.TextBox textBox20;
        internal Telerik.Reporting.TextBox textBox26;
        internal Telerik.Reporting.TextBox textBox32;
        internal Telerik.Reporting.TextBox textBox44;
        internal Telerik.Reporting.TextBox textBox52;
        internal Telerik.Reporting.TextBox textBox62;
        internal Telerik.Reporting.TextBox textBox21;
        internal Telerik.Reporting.TextBox textBox27;
        internal Telerik.Reporting.TextBox textBox33;
        internal Telerik.Reporting.TextBox textBox45;
        internal Telerik.Reporting.TextBox textBox53;
        internal Telerik.Reporting.TextBox textBox63;
        internal Telerik.Reporting.TextBox textBox23;
        internal Telerik.Reporting.TextBox textBox29;
        internal Telerik.Reporting.TextBox textBox35;
        internal Telerik.Reporting.TextBox textBox47;
        internal Telerik.Reporting.TextBox textBox55;
        internal Telerik.Reporting.TextBox textBox65;
        /// <summary>
        /// Access is set per field, not per table or block. This run is private, while textBox24,
        /// textBox30, textBox42, textBox48 and textBox50 just below are internal, so widening or
        /// narrowing one field affects only that single box.
        /// </summary>
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox15;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox18;
        private Telerik.Reporting.TextBox textBox4;
        internal Telerik.Reporting.TextBox textBox24;
        private Telerik.Reporting.TextBox textBox5;
        internal Telerik.Reporting.TextBox textBox30;
        private Telerik.Reporting.TextBox textBox6;
        internal Telerik.Reporting.TextBox textBox42;
        private Telerik.Reporting.TextBox textBox8;
        internal Telerik.Reporting.TextBox textBox48;
        private Telerik.Reporting.TextBox textBox9;
        internal Telerik.Reporting.TextBox textBox50;
        private Telerik.Reporting.TextBox textBox11;
        /// <summary>
        /// table3 and every text box declared with it, down to textBox90, are private. A Telerik
        /// table can bind its own DataSource, so its rows can repeat independently of the report's
        /// detail rows.
        /// </summary>
        private Telerik.Reporting.Table table3;
        private Telerik.Reporting.TextBox textBox72;
        private Telerik.Reporting.TextBox textBox78;
        private Telerik.Reporting.TextBox textBox84;
        private Telerik.Reporting.TextBox textBox73;
        private Telerik.Reporting.TextBox textBox79;
        private Telerik.Reporting.TextBox textBox85;
        private Telerik.Reporting.TextBox textBox74;
        private Telerik.Reporting.TextBox textBox80;
        private Telerik.Reporting.TextBox textBox86;
        private Telerik.Reporting.TextBox textBox75;
        private Telerik.Reporting.TextBox textBox81;
        private Telerik.Reporting.TextBox textBox87;
        private Telerik.Reporting.TextBox textBox77;
        private Telerik.Reporting.TextBox textBox83;
        private Telerik.Reporting.TextBox textBox89;
        private Telerik.Reporting.TextBox textBox71;
        private Telerik.Reporting.TextBox textBox90;
        /// <summary>
        /// table4 and its boxes through textBox66 are private as well, so nothing outside this
        /// class can rebind or restyle them.
        /// </summary>
        private Telerik.Reporting.Table table4;
        private Telerik.Reporting.TextBox textBox188;
        private Telerik.Reporting.TextBox textBox200;
        private Telerik.Reporting.TextBox textBox92;
        private Telerik.Reporting.TextBox textBox93;
        private Telerik.Reporting.TextBox textBox94;
        private Telerik.Reporting.TextBox textBox105;
        private Telerik.Reporting.TextBox textBox106;
        private Telerik.Reporting.TextBox textBox107;
        private Telerik.Reporting.TextBox textBox96;
        private Telerik.Reporting.TextBox textBox102;
        private Telerik.Reporting.TextBox textBox97;
        private Telerik.Reporting.TextBox textBox100;
        private Telerik.Reporting.TextBox textBox103;
        private Telerik.Reporting.TextBox textBox98;
        private Telerik.Reporting.TextBox textBox101;
        private Telerik.Reporting.TextBox textBox104;
        private Telerik.Reporting.TextBox textBox66;
        /// <summary>
        /// table2, like the tables that follow up to table11, is declared private together with the
        /// text boxes listed after it.
        /// </summary>
        private Telerik.Reporting.Table table2;
        private Telerik.Reporting.TextBox textBox68;
        private Telerik.Reporting.TextBox textBox70;
        private Telerik.Reporting.TextBox textBox67;
        private Telerik.Reporting.TextBox textBox69;
        private Telerik.Reporting.TextBox textBox91;
        private Telerik.Reporting.TextBox textBox108;
        /// <summary>
        /// Several tables share the same Telerik.Reporting.Table type, so the field name is the
        /// only thing in the class that tells one table from another; renaming a field breaks every
        /// reference to it inside the class.
        /// </summary>
        private Telerik.Reporting.Table table5;
        private Telerik.Reporting.TextBox textBox110;
        private Telerik.Reporting.TextBox textBox112;
        private Telerik.Reporting.TextBox textBox111;
        private Telerik.Reporting.TextBox textBox113;
        private Telerik.Reporting.TextBox textBox109;
        /// <summary>
        /// table6 is followed by the widest private run of cells of any of the private tables up to
        /// this point; all of them default to null until assigned.
        /// </summary>
        private Telerik.Reporting.Table table6;
        private Telerik.Reporting.TextBox textBox114;
        private Telerik.Reporting.TextBox textBox122;
        private Telerik.Reporting.TextBox textBox116;
        private Telerik.Reporting.TextBox textBox120;
        private Telerik.Reporting.TextBox textBox117;
        private Telerik.Reporting.TextBox textBox123;
        private Telerik.Reporting.TextBox textBox118;
        private Telerik.Reporting.TextBox textBox121;
        private Telerik.Reporting.TextBox textBox119;
        private Telerik.Reporting.TextBox textBox124;
        private Telerik.Reporting.TextBox textBox115;
        private Telerik.Reporting.TextBox textBox163;
        /// <summary>
        /// table8 and its six following boxes are private, so code outside this class cannot reach
        /// any of them.
        /// </summary>
        private Telerik.Reporting.Table table8;
        private Telerik.Reporting.TextBox textBox165;
        private Telerik.Reporting.TextBox textBox167;
        private Telerik.Reporting.TextBox textBox168;
        private Telerik.Reporting.TextBox textBox170;
        private Telerik.Reporting.TextBox textBox164;
        private Telerik.Reporting.TextBox textBox166;
        private Telerik.Reporting.TextBox textBox125;
        /// <summary>
        /// table12 and the boxes through textBox37 are private; the field order here carries no
        /// meaning in C# and does not set where items appear.
        /// </summary>
        private Telerik.Reporting.Table table12;
        private Telerik.Reporting.TextBox textBox148;
        private Telerik.Reporting.TextBox textBox156;
        private Telerik.Reporting.TextBox textBox149;
        private Telerik.Reporting.TextBox textBox157;
        private Telerik.Reporting.TextBox textBox150;
        private Telerik.Reporting.TextBox textBox158;
        private Telerik.Reporting.TextBox textBox151;
        private Telerik.Reporting.TextBox textBox159;
        private Telerik.Reporting.TextBox textBox147;
        private Telerik.Reporting.TextBox textBox145;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBox28;
        private Telerik.Reporting.TextBox textBox34;
        private Telerik.Reporting.TextBox textBox36;
        private Telerik.Reporting.TextBox textBox37;
        /// <summary>
        /// table9 is private, and so is every box declared after it up to the report header
        /// section.
        /// </summary>
        private Telerik.Reporting.Table table9;
        private Telerik.Reporting.TextBox textBox58;
        private Telerik.Reporting.TextBox textBox40;
        private Telerik.Reporting.TextBox textBox46;
        private Telerik.Reporting.TextBox textBox41;
        private Telerik.Reporting.TextBox textBox57;
        private Telerik.Reporting.TextBox textBox82;
        private Telerik.Reporting.TextBox textBox88;
        /// <summary>
        /// The report header section is rendered once per report, at its start, rather than once
        /// per page like pageHeaderSection1.
        /// </summary>
        private Telerik.Reporting.ReportHeaderSection reportHeaderSection1;
        private Telerik.Reporting.TextBox textBox181;
        private Telerik.Reporting.TextBox textBox180;
        private Telerik.Reporting.TextBox textBox179;
        private Telerik.Reporting.TextBox textBox178;
        private Telerik.Reporting.TextBox textBox173;
        private Telerik.Reporting.TextBox textBox171;
        private Telerik.Reporting.TextBox textBox169;
        private Telerik.Reporting.TextBox textBox162;
        private Telerik.Reporting.TextBox textBox161;
        private Telerik.Reporting.TextBox textBox182;
        /// <summary>
        /// table7 and its cells are private.
        /// </summary>
        private Telerik.Reporting.Table table7;
        private Telerik.Reporting.TextBox textBox130;
        private Telerik.Reporting.TextBox textBox140;
        private Telerik.Reporting.TextBox textBox132;
        private Telerik.Reporting.TextBox textBox142;
        private Telerik.Reporting.TextBox textBox131;
        private Telerik.Reporting.TextBox textBox133;
        private Telerik.Reporting.TextBox textBox126;
        /// <summary>
        /// table13 is private, but the fields right after it switch to internal, so look at each
        /// modifier instead of assuming one per block.
        /// </summary>
        private Telerik.Reporting.Table table13;
        private Telerik.Reporting.TextBox textBox155;
        private Telerik.Reporting.TextBox textBox160;
        private Telerik.Reporting.TextBox textBox190;
        private Telerik.Reporting.TextBox textBox191;
        private Telerik.Reporting.TextBox textBox196;
        private Telerik.Reporting.TextBox textBox237;
        /// <summary>
        /// table11 is internal, as are the six boxes that follow it, textBox138 to textBox146. From
        /// textBox213 onward the modifiers go back to being set one field at a time.
        /// </summary>
        internal Telerik.Reporting.Table table11;
        internal Telerik.Reporting.TextBox textBox138;
        internal Telerik.Reporting.TextBox textBox139;
        internal Telerik.Reporting.TextBox textBox141;
        internal Telerik.Reporting.TextBox textBox143;
        internal Telerik.Reporting.TextBox textBox144;
        internal Telerik.Reporting.TextBox textBox146;
        /// <summary>
        /// In this stretch internal and private boxes alternate field by field; for example
        /// textBox227 and textBox235 are internal among private neighbours, so only those two can
        /// be reached from other types.
        /// </summary>
        private Telerik.Reporting.TextBox textBox213;
        private Telerik.Reporting.TextBox textBox241;
        private Telerik.Reporting.TextBox textBox248;
        private Telerik.Reporting.TextBox textBox223;
        private Telerik.Reporting.TextBox textBox224;
        private Telerik.Reporting.TextBox textBox226;
        internal Telerik.Reporting.TextBox textBox227;
        private Telerik.Reporting.TextBox textBox228;
        private Telerik.Reporting.TextBox textBox230;
        private Telerik.Reporting.TextBox textBox232;
        private Telerik.Reporting.TextBox textBox234;
        internal Telerik.Reporting.TextBox textBox235;
        private Telerik.Reporting.TextBox textBox236;
        private Telerik.Reporting.TextBox textBox239;
        private Telerik.Reporting.TextBox textBox238;
        private Telerik.Reporting.TextBox textBox246;
        private Telerik.Reporting.TextBox textBox245;
        private Telerik.Reporting.TextBox textBox225;
        internal Telerik.Reporting.TextBox textBox220;
        internal Telerik.Reporting.TextBox textBox154;
        internal Telerik.Reporting.TextBox textBox197;
        internal Telerik.Reporting.TextBox textBox201;
        internal Telerik.Reporting.TextBox textBox202;
        private Telerik.Reporting.TextBox textBox203;
        private Telerik.Reporting.TextBox textBox219;
        internal Telerik.Reporting.TextBox textBox152;
        internal Telerik.Reporting.TextBox textBox22;
        internal Telerik.Reporting.TextBox textBox134;
        internal Telerik.Reporting.TextBox textBox135;
        internal Telerik.Reporting.TextBox textBox136;
        private Telerik.Reporting.TextBox textBox137;
        private Telerik.Reporting.TextBox textBox221;
        private Telerik.Reporting.TextBox textBox242;
        internal Telerik.Reporting.TextBox textBox199;
        private Telerik.Reporting.TextBox textBox229;
        internal Telerik.Reporting.TextBox textBox218;
        internal Telerik.Reporting.TextBox textBox222;
        internal Telerik.Reporting.TextBox textBox217;
        /// <summary>
        /// table15 is internal, but the boxes declared after it switch between internal and private
        /// from one line to the next, so check each field's modifier before referencing it from
        /// another type.
        /// </summary>
        internal Telerik.Reporting.Table table15;
        internal Telerik.Reporting.TextBox textBox204;
        private Telerik.Reporting.TextBox textBox212;
        internal Telerik.Reporting.TextBox textBox249;
        private Telerik.Reporting.TextBox textBox265;
        internal Telerik.Reporting.TextBox textBox266;
        internal Telerik.Reporting.TextBox textBox267;
        private Telerik.Reporting.TextBox textBox276;
        private Telerik.Reporting.TextBox textBox215;
        private Telerik.Reporting.TextBox textBox254;
        internal Telerik.Reporting.TextBox textBox233;
        internal Telerik.Reporting.TextBox textBox231;
        internal Telerik.Reporting.TextBox textBox209;
        internal Telerik.Reporting.TextBox textBox240;
        private Telerik.Reporting.TextBox textBox277;
        private Telerik.Reporting.TextBox textBox278;
        private Telerik.Reporting.TextBox textBox214;
        private Telerik.Reporting.TextBox textBox280;
        private Telerik.Reporting.TextBox textBox244;
        private Telerik.Reporting.TextBox textBox243;
        internal Telerik.Reporting.TextBox textBox211;
        private Telerik.Reporting.TextBox textBox208;
        private Telerik.Reporting.TextBox textBox282;
        /// <summary>
        /// table16 and its boxes are private.
        /// </summary>
        private Telerik.Reporting.Table table16;
        private Telerik.Reporting.TextBox textBox38;
        private Telerik.Reporting.TextBox textBox39;
        private Telerik.Reporting.TextBox textBox54;
        private Telerik.Reporting.TextBox textBox59;
        private Telerik.Reporting.TextBox textBox60;
        private Telerik.Reporting.TextBox textBox64;
        private Telerik.Reporting.TextBox textBox76;
        /// <summary>
        /// table17 and the boxes through textBox153 are private, up to the panel below.
        /// </summary>
        private Telerik.Reporting.Table table17;
        private Telerik.Reporting.TextBox textBox210;
        private Telerik.Reporting.TextBox textBox247;
        private Telerik.Reporting.TextBox textBox251;
        private Telerik.Reporting.TextBox textBox252;
        private Telerik.Reporting.TextBox textBox253;
        private Telerik.Reporting.TextBox textBox255;
        private Telerik.Reporting.TextBox textBox260;
        private Telerik.Reporting.TextBox textBox129;
        private Telerik.Reporting.TextBox textBox153;
        /// <summary>
        /// A Panel is a container item: the items placed in it move and hide together with it, and
        /// their locations are measured from the panel's own top-left corner rather than from the
        /// section.
        /// </summary>
        private Telerik.Reporting.Panel panel1;
        /// <summary>
        /// These five boxes are internal, so other types in the assembly can read or change them
        /// directly; the two boxes after them are private.
        /// </summary>
        internal Telerik.Reporting.TextBox textBox176;
        internal Telerik.Reporting.TextBox textBox174;
        internal Telerik.Reporting.TextBox textBox172;
        internal Telerik.Reporting.TextBox textBox177;
        internal Telerik.Reporting.TextBox textBox189;
        private Telerik.Reporting.TextBox textBox56;
        private Telerik.Reporting.TextBox textBox49;
        /// <summary>
        /// table14 and its three boxes are private.
        /// </summary>
        private Telerik.Reporting.Table table14;
        private Telerik.Reporting.TextBox textBox183;
        private Telerik.Reporting.TextBox textBox185;
        private Telerik.Reporting.TextBox textBox192;
        /// <summary>
        /// table10 is private, while textBox16 and textBox128 below it are internal, so those two
        /// boxes are reachable from the assembly even though the table is not.
        /// </summary>
        private Telerik.Reporting.Table table10;
        private Telerik.Reporting.TextBox textBox95;
        private Telerik.Reporting.TextBox textBox127;
        private Telerik.Reporting.TextBox textBox175;
        internal Telerik.Reporting.TextBox textBox16;
        internal Telerik.Reporting.TextBox textBox128;
        private Telerik.Reporting.TextBox textBox184;
        private Telerik.Reporting.TextBox textBox186;
        private Telerik.Reporting.TextBox textBox187;
        private Telerik.Reporting.TextBox textBox193;
        /// <summary>
        /// The group header is rendered before each group instance and the group footer after it,
        /// with that group's detail rows in between; a new instance starts each time the grouping
        /// value changes.
        /// </summary>
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection;
        private Telerik.Reporting.GroupFooterSection groupFooterSection;
        /// <summary>
        /// The last four text boxes are private, like most of the text boxes in this class.
        /// </summary>
        private Telerik.Reporting.TextBox textBox194;
        private Telerik.Reporting.TextBox textBox195;
        private Telerik.Reporting.TextBox textBox198;
        private Telerik.Reporting.TextBox textBox205;

        /// <summary>
        /// Public and parameterless, so any code can create the report with new CTSC117Report(),
        /// even from outside the assembly. The internal fields still stay out of reach there, and
        /// the private ones stay out of reach everywhere but inside this class.
        /// </summary>
        public CTSC117Report()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }
    }
}

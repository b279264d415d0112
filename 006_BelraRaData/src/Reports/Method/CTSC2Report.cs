/*
 * Declares CTSC2Report, a Telerik Reporting report that derives from Telerik.Reporting.Report and
 * is split with the partial keyword. The fields are references to the report's layout items: a
 * report header, page header, detail and page footer section, plus many tables and text boxes. The
 * constructor's only work is to call InitializeComponent, so everything about how these items are
 * built, placed and bound goes through that call. No shown member reads or writes the fields, so
 * they carry no shared state beyond what that call assigns.
 */
namespace BelraRa.Data.Reports.Method
{
    /// <summary>
    /// Summary description for Report.
    /// </summary>
    public partial class CTSC2Report : Telerik.Reporting.Report
    {
        /// <summary>
        /// The four section fields (page header, detail, page footer, and reportHeaderSection1
        /// further down) are plain references with no initializer, so each stays null until
        /// something assigns it. Code that touches a section before InitializeComponent has run in
        /// the constructor will get a NullReferenceException.
        /// </summary>
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        /// <summary>
        /// The private text boxes here can only be reached from inside CTSC2Report, including its
        /// other partial declarations. Code outside the class cannot use them.
        /// </summary>
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox206;
        private Telerik.Reporting.TextBox textBox207;
        private Telerik.Reporting.TextBox textBox99;
        private Telerik.Reporting.TextBox textBox2;
        /// <summary>
        /// table1 and the text boxes declared with it are internal rather than private, so any type
        /// in the same assembly can read them or reassign them. Renaming one of these fields or
        /// making it private can break such code elsewhere in the assembly without any sign of it
        /// in this class.
        /// </summary>
        internal Telerik.Reporting.Table table1;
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
        /// Private and internal declarations are mixed from here to textBox11. The internal ones in
        /// this stretch are textBox24, textBox30, textBox42, textBox48 and textBox50, and the same
        /// rule about renaming applies to them.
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
        /// table3 is private, like the table fields that follow up to table11. Its layout can
        /// therefore only be changed from inside this class.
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
        /// The fields in this class are not declared in numeric order of their names. A text box's
        /// name does not show where it sits in the layout or which table it belongs to.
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
        /// table2 is declared after table3 and table4. Declaration order has no effect on the order
        /// in which items appear in the report.
        /// </summary>
        private Telerik.Reporting.Table table2;
        private Telerik.Reporting.TextBox textBox68;
        private Telerik.Reporting.TextBox textBox70;
        private Telerik.Reporting.TextBox textBox67;
        private Telerik.Reporting.TextBox textBox69;
        private Telerik.Reporting.TextBox textBox91;
        private Telerik.Reporting.TextBox textBox108;
        /// <summary>
        /// table5 and table6 are declared next to each other but are separate report items. Neither
        /// field refers to the other.
        /// </summary>
        private Telerik.Reporting.Table table5;
        private Telerik.Reporting.TextBox textBox110;
        private Telerik.Reporting.TextBox textBox112;
        private Telerik.Reporting.TextBox textBox111;
        private Telerik.Reporting.TextBox textBox113;
        private Telerik.Reporting.TextBox textBox109;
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
        /// table8 is followed by table10 and table12, and table9, table7, table13 and table14 come
        /// later. Searching by table number is more reliable than scanning the order of the fields.
        /// </summary>
        private Telerik.Reporting.Table table8;
        private Telerik.Reporting.TextBox textBox165;
        private Telerik.Reporting.TextBox textBox167;
        private Telerik.Reporting.TextBox textBox164;
        private Telerik.Reporting.TextBox textBox166;
        private Telerik.Reporting.Table table10;
        private Telerik.Reporting.TextBox textBox177;
        private Telerik.Reporting.TextBox textBox175;
        private Telerik.Reporting.TextBox textBox176;
        private Telerik.Reporting.TextBox textBox172;
        private Telerik.Reporting.TextBox textBox125;
        /// <summary>
        /// table12 and the text boxes around it are private. Any change to how they look or what
        /// they show belongs inside this class.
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
        /// table9 is declared well after table8 and table10. It is still a private field of this
        /// class with no initializer.
        /// </summary>
        private Telerik.Reporting.Table table9;
        private Telerik.Reporting.TextBox textBox58;
        private Telerik.Reporting.TextBox textBox40;
        private Telerik.Reporting.TextBox textBox46;
        private Telerik.Reporting.TextBox textBox41;
        private Telerik.Reporting.TextBox textBox57;
        private Telerik.Reporting.TextBox textBox38;
        private Telerik.Reporting.TextBox textBox39;
        private Telerik.Reporting.TextBox textBox54;
        private Telerik.Reporting.TextBox textBox59;
        private Telerik.Reporting.TextBox textBox60;
        private Telerik.Reporting.TextBox textBox64;
        private Telerik.Reporting.TextBox textBox76;
        private Telerik.Reporting.TextBox textBox82;
        private Telerik.Reporting.TextBox textBox88;
        private Telerik.Reporting.TextBox textBox95;
        private Telerik.Reporting.TextBox textBox127;
        /// <summary>
        /// reportHeaderSection1 is the only report header section field. It is declared among the
        /// text boxes rather than with the other three sections.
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
        private Telerik.Reporting.TextBox textBox185;
        /// <summary>
        /// table7 sits between the report header field and table13. It is still a private table
        /// reference that holds nothing until it is assigned.
        /// </summary>
        private Telerik.Reporting.Table table7;
        private Telerik.Reporting.TextBox textBox130;
        private Telerik.Reporting.TextBox textBox140;
        private Telerik.Reporting.TextBox textBox132;
        private Telerik.Reporting.TextBox textBox142;
        private Telerik.Reporting.TextBox textBox131;
        private Telerik.Reporting.TextBox textBox133;
        private Telerik.Reporting.TextBox textBox153;
        private Telerik.Reporting.TextBox textBox49;
        private Telerik.Reporting.TextBox textBox56;
        private Telerik.Reporting.TextBox textBox126;
        private Telerik.Reporting.TextBox textBox174;
        /// <summary>
        /// table13 and table14 are the last private tables in the class. Any table declared after
        /// them is internal.
        /// </summary>
        private Telerik.Reporting.Table table13;
        private Telerik.Reporting.TextBox textBox155;
        private Telerik.Reporting.TextBox textBox160;
        private Telerik.Reporting.TextBox textBox190;
        private Telerik.Reporting.TextBox textBox191;
        private Telerik.Reporting.TextBox textBox196;
        private Telerik.Reporting.Table table14;
        private Telerik.Reporting.TextBox textBox186;
        private Telerik.Reporting.TextBox textBox189;
        private Telerik.Reporting.TextBox textBox192;
        private Telerik.Reporting.TextBox textBox193;
        private Telerik.Reporting.TextBox textBox198;
        private Telerik.Reporting.TextBox textBox194;
        private Telerik.Reporting.TextBox textBox195;
        private Telerik.Reporting.TextBox textBox237;
        /// <summary>
        /// table11 is internal, like table1. Together with textBox16 through textBox211 it can be
        /// reached from other code in the same assembly, so these declarations should keep their
        /// names and access level unless every caller in the assembly is updated too.
        /// </summary>
        internal Telerik.Reporting.Table table11;
        internal Telerik.Reporting.TextBox textBox16;
        internal Telerik.Reporting.TextBox textBox22;
        internal Telerik.Reporting.TextBox textBox134;
        internal Telerik.Reporting.TextBox textBox135;
        internal Telerik.Reporting.TextBox textBox136;
        internal Telerik.Reporting.TextBox textBox137;
        internal Telerik.Reporting.TextBox textBox138;
        internal Telerik.Reporting.TextBox textBox139;
        internal Telerik.Reporting.TextBox textBox141;
        internal Telerik.Reporting.TextBox textBox143;
        internal Telerik.Reporting.TextBox textBox144;
        internal Telerik.Reporting.TextBox textBox146;
        internal Telerik.Reporting.TextBox textBox152;
        internal Telerik.Reporting.TextBox textBox154;
        internal Telerik.Reporting.TextBox textBox197;
        internal Telerik.Reporting.TextBox textBox201;
        internal Telerik.Reporting.TextBox textBox202;
        internal Telerik.Reporting.TextBox textBox203;
        internal Telerik.Reporting.TextBox textBox204;
        internal Telerik.Reporting.TextBox textBox205;
        internal Telerik.Reporting.TextBox textBox208;
        internal Telerik.Reporting.TextBox textBox209;
        internal Telerik.Reporting.TextBox textBox210;
        internal Telerik.Reporting.TextBox textBox211;
        /// <summary>
        /// From here the access level returns to private. Only the odd-numbered text boxes from
        /// textBox227 to textBox235 further down are internal.
        /// </summary>
        private Telerik.Reporting.TextBox textBox212;
        private Telerik.Reporting.TextBox textBox213;
        private Telerik.Reporting.TextBox textBox214;
        private Telerik.Reporting.TextBox textBox215;
        private Telerik.Reporting.TextBox textBox240;
        private Telerik.Reporting.TextBox textBox241;
        private Telerik.Reporting.TextBox textBox242;
        private Telerik.Reporting.TextBox textBox243;
        private Telerik.Reporting.TextBox textBox247;
        private Telerik.Reporting.TextBox textBox248;
        private Telerik.Reporting.TextBox textBox249;
        private Telerik.Reporting.TextBox textBox250;
        private Telerik.Reporting.TextBox textBox254;
        private Telerik.Reporting.TextBox textBox255;
        private Telerik.Reporting.TextBox textBox256;
        private Telerik.Reporting.TextBox textBox257;
        private Telerik.Reporting.TextBox textBox261;
        private Telerik.Reporting.TextBox textBox262;
        private Telerik.Reporting.TextBox textBox263;
        private Telerik.Reporting.TextBox textBox264;
        private Telerik.Reporting.TextBox textBox223;
        private Telerik.Reporting.TextBox textBox224;
        private Telerik.Reporting.TextBox textBox226;
        /// <summary>
        /// textBox227, textBox229, textBox231, textBox233 and textBox235 are internal while their
        /// even-numbered neighbours are private. Check the access modifier on each field before
        /// assuming a text box can be reached from outside the class.
        /// </summary>
        internal Telerik.Reporting.TextBox textBox227;
        private Telerik.Reporting.TextBox textBox228;
        internal Telerik.Reporting.TextBox textBox229;
        private Telerik.Reporting.TextBox textBox230;
        internal Telerik.Reporting.TextBox textBox231;
        private Telerik.Reporting.TextBox textBox232;
        internal Telerik.Reporting.TextBox textBox233;
        private Telerik.Reporting.TextBox textBox234;
        internal Telerik.Reporting.TextBox textBox235;
        private Telerik.Reporting.TextBox textBox236;
        private Telerik.Reporting.TextBox textBox239;
        private Telerik.Reporting.TextBox textBox238;
        private Telerik.Reporting.TextBox textBox246;
        private Telerik.Reporting.TextBox textBox245;
        private Telerik.Reporting.TextBox textBox253;
        private Telerik.Reporting.TextBox textBox252;
        private Telerik.Reporting.TextBox textBox260;
        private Telerik.Reporting.TextBox textBox259;
        private Telerik.Reporting.TextBox textBox225;
        private Telerik.Reporting.TextBox textBox216;
        private Telerik.Reporting.TextBox textBox187;
        private Telerik.Reporting.TextBox textBox168;
        private Telerik.Reporting.TextBox textBox183;
        private Telerik.Reporting.TextBox textBox184;
        private Telerik.Reporting.TextBox textBox199;
        private Telerik.Reporting.TextBox textBox128;
        private Telerik.Reporting.TextBox textBox170;

        /// <summary>
        /// The parameterless constructor is the only way shown to create the report. Every field in
        /// this class stays null until InitializeComponent has run, so any setup added here that
        /// uses the report items must come after that call.
        /// </summary>
        public CTSC2Report()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }
    }
}

// Stand-in for the Microsoft Access COM type library (Microsoft.Office.Interop.Access): only the types and
// members that 006_ZenvoViaParseParam calls, as plain interfaces and enums (enum values numbered plainly, not
// the library's). No Access stands behind them on this machine: the code's own COM creation fails.
using System.Collections;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Access.Dao;

namespace Microsoft.Office.Interop.Access
{
    public partial interface Application
    {
        Application Application { get; }
        MsoAutomationSecurity AutomationSecurity { get; set; }
        bool Visible { get; set; }
        DoCmd DoCmd { get; }
        Forms Forms { get; }
        Reports Reports { get; }
        Microsoft.Vbe.Interop.VBE VBE { get; }
        /// <summary>
        /// Exclusive and the password must be given here, while Access marks both optional.
        /// </summary>
        void OpenCurrentDatabase(string filepath, bool Exclusive, string bstrPassword);
        void CloseCurrentDatabase();
        Database CurrentDb();
        object GetOption(string OptionName);
        void Quit(AcQuitOption Option);
    }

    public partial interface DoCmd
    {
        void SetWarnings(object WarningsOn);
        /// <summary>
        /// Every argument must be given here, while Access marks all but the report name optional.
        /// </summary>
        void OpenReport(object ReportName, AcView View, object FilterName, object WhereCondition, AcWindowMode WindowMode, object OpenArgs);
        /// <summary>
        /// Every argument must be given here, while Access marks all but the form name optional.
        /// </summary>
        void OpenForm(object FormName, AcFormView View, object FilterName, object WhereCondition, AcFormOpenDataMode DataMode, AcWindowMode WindowMode, object OpenArgs);
        /// <summary>
        /// Every argument must be given here, while Access marks all three optional.
        /// </summary>
        void Close(AcObjectType ObjectType, object ObjectName, AcCloseSave Save);
    }

    public partial interface Forms : IEnumerable
    {
        Form this[object Item] { get; }
    }

    public partial interface Reports : IEnumerable
    {
    }

    public partial interface Controls : IEnumerable
    {
    }

    public partial interface _Form
    {
        string Filter { get; }
    }

    public partial interface Form : _Form
    {
        /// <summary>
        /// Form members are read-only in this stub, while Access lets Caption, RecordSource and
        /// most others be set.
        /// </summary>
        Controls Controls { get; }
        byte ScrollBars { get; }
        byte MinMaxButtons { get; }
        string Caption { get; }
        byte BorderStyle { get; }
        bool RecordSelectors { get; }
        bool NavigationButtons { get; }
        bool DividingLines { get; }
        bool ControlBox { get; }
        string RecordSource { get; }
        bool AllowAdditions { get; }
        bool AllowEdits { get; }
        bool AllowDeletions { get; }
        bool AllowFilters { get; }
        bool CloseButton { get; }
        string Picture { get; }
        bool PictureTiling { get; }
    }

    public partial interface Report
    {
        string Name { get; }
        Controls Controls { get; }
        string RecordSource { get; }
        string Caption { get; }
        GroupLevel get_GroupLevel(int Index);
    }

    public partial interface GroupLevel
    {
        string ControlSource { get; }
        short GroupInterval { get; }
        bool SortOrder { get; }
    }

    public partial interface Control
    {
        string Name { get; }
    }

    public partial interface Attachment
    {
        int BackColor { get; }
        int BorderColor { get; }
        bool Enabled { get; }
        short Height { get; }
        short Left { get; }
        bool Locked { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface BoundObjectFrame
    {
        int BackColor { get; }
        int BorderColor { get; }
        bool Enabled { get; }
        short Height { get; }
        short Left { get; }
        bool Locked { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface CheckBox
    {
        string DefaultValue { get; }
        bool Enabled { get; }
        short Height { get; }
        short Left { get; }
        bool Locked { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface ComboBox
    {
        int BackColor { get; }
        int BorderColor { get; }
        string ControlSource { get; }
        string DefaultValue { get; }
        bool Enabled { get; }
        short FontBold { get; }
        string FontName { get; }
        short FontSize { get; }
        bool FontUnderline { get; }
        short FontWeight { get; }
        int ForeColor { get; }
        short Height { get; }
        string InputMask { get; }
        short Left { get; }
        bool Locked { get; }
        string OnClick { get; }
        string RowSource { get; }
        string RowSourceType { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface CommandButton
    {
        int BackColor { get; }
        int BorderColor { get; }
        string Caption { get; }
        bool Enabled { get; }
        short FontBold { get; }
        bool FontItalic { get; }
        string FontName { get; }
        short FontSize { get; }
        bool FontUnderline { get; }
        short FontWeight { get; }
        int ForeColor { get; }
        short Height { get; }
        short Left { get; }
        string OnClick { get; }
        short Section { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface CustomControl
    {
        int BorderColor { get; }
        bool Enabled { get; }
        short Height { get; }
        short Left { get; }
        bool Locked { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface Image
    {
        int BackColor { get; }
        int BorderColor { get; }
        short Height { get; }
        short Left { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface Label
    {
        int BackColor { get; }
        int BorderColor { get; }
        string Caption { get; }
        short FontBold { get; }
        bool FontItalic { get; }
        string FontName { get; }
        short FontSize { get; }
        bool FontUnderline { get; }
        short FontWeight { get; }
        int ForeColor { get; }
        short Height { get; }
        short Left { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface Line
    {
        int BorderColor { get; }
        short Height { get; }
        short Left { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface ListBox
    {
        int BackColor { get; }
        int BorderColor { get; }
        string DefaultValue { get; }
        bool Enabled { get; }
        short FontBold { get; }
        string FontName { get; }
        short FontSize { get; }
        bool FontUnderline { get; }
        short FontWeight { get; }
        int ForeColor { get; }
        short Height { get; }
        short Left { get; }
        bool Locked { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface NavigationButton
    {
        int BackColor { get; }
        int BorderColor { get; }
        bool Enabled { get; }
        short FontBold { get; }
        string FontName { get; }
        short FontSize { get; }
        bool FontUnderline { get; }
        short FontWeight { get; }
        int ForeColor { get; }
        short Height { get; }
        short Left { get; }
        string OnClick { get; }
        short Section { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface NavigationControl
    {
        int BackColor { get; }
        int BorderColor { get; }
        bool Enabled { get; }
        short Height { get; }
        short Left { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface ObjectFrame
    {
        int BackColor { get; }
        int BorderColor { get; }
        bool Enabled { get; }
        short Height { get; }
        short Left { get; }
        bool Locked { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface OptionButton
    {
        int BorderColor { get; }
        string DefaultValue { get; }
        bool Enabled { get; }
        short Height { get; }
        short Left { get; }
        bool Locked { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface OptionGroup
    {
        int BackColor { get; }
        int BorderColor { get; }
        string DefaultValue { get; }
        bool Enabled { get; }
        short Height { get; }
        short Left { get; }
        bool Locked { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface PageBreak
    {
        short Left { get; }
        short Section { get; }
        short Top { get; }
    }

    public partial interface Rectangle
    {
        int BackColor { get; }
        int BorderColor { get; }
        short Height { get; }
        short Left { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface SubForm
    {
        int BorderColor { get; }
        bool Enabled { get; }
        short Height { get; }
        short Left { get; }
        bool Locked { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface TabControl
    {
        int BackColor { get; }
        int BorderColor { get; }
        bool Enabled { get; }
        short FontBold { get; }
        string FontName { get; }
        short FontSize { get; }
        bool FontUnderline { get; }
        short FontWeight { get; }
        int ForeColor { get; }
        short Height { get; }
        short Left { get; }
        string OnClick { get; }
        short Section { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface TextBox
    {
        int BackColor { get; }
        int BorderColor { get; }
        string ControlSource { get; }
        string DefaultValue { get; }
        bool Enabled { get; }
        short FontBold { get; }
        bool FontItalic { get; }
        string FontName { get; }
        short FontSize { get; }
        bool FontUnderline { get; }
        short FontWeight { get; }
        int ForeColor { get; }
        string Format { get; }
        short Height { get; }
        string InputMask { get; }
        short Left { get; }
        bool Locked { get; }
        string OnClick { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface ToggleButton
    {
        int BackColor { get; }
        int BorderColor { get; }
        string DefaultValue { get; }
        bool Enabled { get; }
        short FontBold { get; }
        string FontName { get; }
        short FontSize { get; }
        bool FontUnderline { get; }
        short FontWeight { get; }
        int ForeColor { get; }
        short Height { get; }
        short Left { get; }
        bool Locked { get; }
        string OnClick { get; }
        short Section { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public partial interface WebBrowserControl
    {
        int BorderColor { get; }
        bool Enabled { get; }
        short Height { get; }
        short Left { get; }
        short Section { get; }
        byte SpecialEffect { get; }
        short TabIndex { get; }
        short Top { get; }
        short Width { get; }
    }

    public enum AcCloseSave
    {
        /// <summary>
        /// acSaveNo is 0 in this stub; Access numbers it 2.
        /// </summary>
        acSaveNo
    }

    public enum AcFormOpenDataMode
    {
        /// <summary>
        /// acFormPropertySettings is 0 in this stub; Access numbers it -1.
        /// </summary>
        acFormPropertySettings
    }

    public enum AcFormView
    {
        /// <summary>
        /// acDesign is 0 in this stub; Access numbers it 1.
        /// </summary>
        acDesign
    }

    public enum AcObjectType
    {
        /// <summary>
        /// acReport is 0 in this stub; Access numbers it 3.
        /// </summary>
        acReport
    }

    public enum AcQuitOption
    {
        /// <summary>
        /// acQuitSaveNone is 0 in this stub; Access numbers it 2.
        /// </summary>
        acQuitSaveNone
    }

    public enum AcView
    {
        /// <summary>
        /// acViewDesign is 0 in this stub; Access numbers it 1.
        /// </summary>
        acViewDesign
    }

    public enum AcWindowMode
    {
        acWindowNormal
    }
}

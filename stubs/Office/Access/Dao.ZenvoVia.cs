// Stand-in for the DAO COM type library (Microsoft.Office.Interop.Access.Dao): only the types and members that
// 006_ZenvoViaParseParam calls, as plain interfaces and enums (enum values numbered plainly, not the
// library's). The code reaches DAO only through an Access Application, which this machine lacks.
using System.Collections;

namespace Microsoft.Office.Interop.Access.Dao
{
    public partial interface Database
    {
        TableDefs TableDefs { get; }
        QueryDefs QueryDefs { get; }
        Relations Relations { get; }
        Properties Properties { get; }
        Recordset OpenRecordset(string Name);
        void Close();
    }

    public partial interface Recordset
    {
        bool EOF { get; }
        Fields Fields { get; }
        void MoveNext();
        void Close();
    }

    public partial interface TableDefs : IEnumerable
    {
    }

    public partial interface TableDef
    {
        string Name { get; }
        Fields Fields { get; }
        Indexes Indexes { get; }
        Properties Properties { get; }
    }

    public partial interface QueryDefs : IEnumerable
    {
    }

    public partial interface QueryDef
    {
        string Name { get; }
        string SQL { get; }
        Fields Fields { get; }
        Recordset OpenRecordset();
        void Execute(object Options);
    }

    public partial interface Fields : IEnumerable
    {
        short Count { get; }
        Field this[object Item] { get; }
    }

    public partial interface Field
    {
        string Name { get; }
        object Value { get; }
        int Attributes { get; }
        string ValidationRule { get; }
        string ValidationText { get; }
        string SourceTable { get; }
        string SourceField { get; }
        Properties Properties { get; }
    }

    public partial interface Properties : IEnumerable
    {
        Property this[object Item] { get; }
    }

    public partial interface Property
    {
        string Name { get; }
        object Value { get; }
    }

    public partial interface Indexes
    {
        short Count { get; }
        Index this[object Item] { get; }
    }

    public partial interface Index
    {
        string Name { get; }
        bool Unique { get; }
    }

    public partial interface Relations : IEnumerable
    {
    }

    public partial interface Relation
    {
        string Table { get; }
        string ForeignTable { get; }
        int Attributes { get; }
    }

    /// <summary>
    /// The only member here, so it is also this enum's default value; DAO defines many more
    /// options.
    /// </summary>
    public enum RecordsetOptionEnum
    {
        dbFailOnError
    }
}

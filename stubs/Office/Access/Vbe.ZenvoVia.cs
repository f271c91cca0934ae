// Stand-in for the VBA extensibility COM type library (Microsoft.Vbe.Interop): only the types and members that
// 006_ZenvoViaParseParam calls. The code reaches it only through an Access Application, which this machine lacks.
using System.Collections;

namespace Microsoft.Vbe.Interop
{
    public partial interface VBE
    {
        VBProject ActiveVBProject { get; }
    }

    public partial interface VBProject
    {
        VBComponents VBComponents { get; }
    }

    public partial interface VBComponents : IEnumerable
    {
        int Count { get; }
    }

    public partial interface VBComponent
    {
        CodeModule CodeModule { get; }
    }

    public partial interface CodeModule
    {
        int CountOfLines { get; }
        string get_Lines(int StartLine, int Count);
    }
}

// Stand-in for the shared COM library of WPS Office (the bare `Office` namespace of its interop
// assembly), as 004_SysaTix calls it. Only the members the code uses are declared.
namespace Office
{
    public enum MsoTriState
    {
        msoTrue
    }
}

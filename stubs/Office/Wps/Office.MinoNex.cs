// Stand-in for the shared COM library of WPS Office (the bare `Office` namespace of its interop
// assembly), as 005_MinoNex calls it. Only the members the code uses are declared; enum values are
// numbered plainly.
namespace Office
{
    public partial interface ReflectionFormat
    {
        MsoReflectionType Type { get; }
    }

    public enum MsoShapeType
    {
        msoPicture
    }

    public enum MsoReflectionType
    {
        msoReflectionTypeMixed,
        msoReflectionTypeNone,
        msoReflectionType1,
        msoReflectionType2,
        msoReflectionType3,
        msoReflectionType4,
        msoReflectionType5,
        msoReflectionType6,
        msoReflectionType7,
        msoReflectionType8,
        msoReflectionType9
    }
}

// Stand-in for the COM library Microsoft Word (Microsoft.Office.Interop.Word): only the types the
// code names, beside the embedded interfaces above. The Guids are made up for this stand-in, not
// Word's, so `new Application()` finds no Word and fails; BOParamOfHttp.readDocContent catches it.
namespace Microsoft.Office.Interop.Word
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("3C7B5DCE-C83E-4011-BE1F-B3C9A1B4D396"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    [ComImport, Guid("F97D09BF-703D-4520-8BC1-3ADEA6DD95E6")]
    public class ApplicationClass
    {
    }

    [ComImport, Guid("1F7983EB-B48A-41C4-94CB-2829FC11537E")]
    public interface Document : _Document
    {
    }
}

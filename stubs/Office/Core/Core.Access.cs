// Stand-in for the Office core COM type library (Microsoft.Office.Core): only the types and members that
// 006_ZenvoViaParseParam (Access) calls. Values are numbered plainly, not the library's.
namespace Microsoft.Office.Core
{
    public enum MsoAutomationSecurity
    {
        msoAutomationSecurityForceDisable
    }
}

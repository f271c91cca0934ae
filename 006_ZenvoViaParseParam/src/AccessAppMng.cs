using System;
using Microsoft.Office.Interop.Access;
using Microsoft.Office.Core;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// Holds one hidden Access instance that every caller shares until CloseAccessApp runs.
    /// </summary>
    class AccessAppMng
    {
        private static Application app = null;
        private AccessAppMng()
        {

        }

        public static Application GetAccessAppIns()
        {
            if (app == null)
            {
                // Marshal.GetTypeFromCLSID gives the same type on Windows; without COM (Mono) it throws,
                // where creating Type.GetTypeFromCLSID's type would abort the runtime.
                app = (Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("73A4C9C1-D68D-11D0-98BF-00A0C90DC8D9")));
                // Force-disabled automation security keeps macros and VBA in opened files from
                // running or raising prompts in the hidden instance.
                app.AutomationSecurity = MsoAutomationSecurity.msoAutomationSecurityForceDisable;
                app.Visible = false;
            }
            return app;
        }

        public static void CloseAccessApp()
        {
            try
            {
                if (app != null)
                {
                    app.Application.Quit(AcQuitOption.acQuitSaveNone);
                }
            }
            catch
            {

            }
            // Cleared even when Quit throws, so the next GetAccessAppIns call creates a fresh
            // instance.
            app = null;
        }
    }
}

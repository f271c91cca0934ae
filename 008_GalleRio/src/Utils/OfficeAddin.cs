/*
 * Lists, disables and re-enables the Office COM add-ins of Word, Excel or PowerPoint by walking
 * the registry. Each public method builds the Addins key path for the chosen application and picks
 * the 64- or 32-bit registry view from OfficeIsWin64. It then lists the add-in subkeys under
 * HKEY_LOCAL_MACHINE. Each add-in name is followed to a CLSID under HKEY_CLASSES_ROOT, and from
 * there to the InprocServer32 DLL path. GetOfficeAddin reports the DLLs it resolves,
 * UnloadOfficeAddin renames existing DLLs to a "_bak" name, and LoadOfficeAddin renames such
 * backups back. The three methods share no state and can be called in any order.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;

namespace GalleRio.Utils
{
    /// <summary>
    /// All members are static and no instance state is kept; each call opens and closes its own
    /// registry keys.
    /// </summary>
    public class OfficeAddin
    {
        /// <summary>
        /// 获取Office的插件
        /// </summary>
        /// <param name="officeType"></param>
        /// <returns></returns>
        public static Dictionary<string, object> GetOfficeAddin(OfficeType officeType)
        {
            // Keyed by the add-in subkey name; subkey names under one key are unique, so Add does
            // not meet duplicates.
            Dictionary<string, object> result = new Dictionary<string, object>();
            // Declared outside the try so the finally block can close whichever base keys were
            // opened.
            RegistryKey officeKey = null;
            RegistryKey classesKey = null;

            // The empty catch swallows every exception, so a failure partway through the loop ends
            // the scan and returns only the entries added before it.
            try
            {
                string addinsPath = @"SOFTWARE\Microsoft\Office\{0}\Addins";
                // Word, Excel and PowerPoint fill the placeholder, e.g.
                // SOFTWARE\Microsoft\Office\Excel\Addins; any other value leaves the literal {0}
                // in the path.
                switch (officeType)
                {
                    case OfficeType.Word:
                        addinsPath = string.Format(addinsPath, "Word");
                        break;
                    case OfficeType.Excel:
                        addinsPath = string.Format(addinsPath, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        addinsPath = string.Format(addinsPath, "PowerPoint");
                        break;
                }

                // Both base keys use the same view, so the Addins list and the InprocServer32
                // lookup read the bitness OfficeIsWin64 reports.
                if (OfficeIsWin64())
                {
                    officeKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    classesKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    officeKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    classesKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }

                // If the application has no Addins key, the loop is skipped and an empty
                // dictionary is returned.
                RegistryKey addinsKey = officeKey.OpenSubKey(addinsPath);
                if (addinsKey != null)
                {
                    string[] names = addinsKey.GetSubKeyNames();
                    // Only the names are needed here; each add-in key is reopened by its full path
                    // from officeKey.
                    addinsKey.Close();

                    for (int i = 0; i < names.Length; i++)
                    {
                        string name = names[i];
                        RegistryKey tempKey = officeKey.OpenSubKey($@"{addinsPath}\{name}");
                        // A missing FriendlyName value is listed as an empty friendly name.
                        string friendlyName = tempKey.GetValue("FriendlyName", "").ToString();
                        tempKey.Close();

                        // The add-in subkey name is used as a ProgID: HKCR\<name>\CLSID holds the
                        // class id in its default value.
                        string clsidPath = $@"{name}\CLSID";

                        // This lookup goes through Registry.ClassesRoot in the process's default
                        // view, not through classesKey.
                        tempKey = Registry.ClassesRoot.OpenSubKey(clsidPath);
                        if (tempKey == null)
                        {
                            continue;
                        }

                        // Convert.ToString turns a missing default value into an empty string,
                        // which the next check skips.
                        string clsidValue = Convert.ToString(tempKey.GetValue(""));
                        tempKey.Close();
                        if (string.IsNullOrEmpty(clsidValue))
                        {
                            continue;
                        }

                        // For a class id {X} this reads CLSID\{X}\InprocServer32, whose default
                        // value is the DLL path.
                        clsidPath = $@"CLSID\{clsidValue}\InprocServer32";
                        tempKey = classesKey.OpenSubKey(clsidPath);
                        if (tempKey == null)
                        {
                            continue;
                        }

                        // If the default value is missing, ToString throws here, and the catch
                        // returns the entries collected so far.
                        string inprocServer32Value = tempKey.GetValue("").ToString();
                        tempKey.Close();

                        // One leading and one trailing quote are stripped, e.g. "C:\a\x.dll" with
                        // quotes becomes C:\a\x.dll, so File.Exists gets a plain path.
                        if (inprocServer32Value.StartsWith("\""))
                        {
                            inprocServer32Value = inprocServer32Value.Substring(1);
                        }

                        if (inprocServer32Value.EndsWith("\""))
                        {
                            inprocServer32Value = inprocServer32Value.Substring(0, inprocServer32Value.Length - 1);
                        }

                        // Each entry holds four strings in fixed order: friendly name, DLL path, a
                        // COM add-in type label, and a status label chosen by whether the DLL
                        // exists at that path.
                        List<string> list = new List<string>();
                        list.Add(friendlyName);
                        list.Add(inprocServer32Value);
                        list.Add("COM 加载项");
                        list.Add(File.Exists(inprocServer32Value) ? "已加载" : "已卸载");
                        result.Add(name, list);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Base keys from OpenBaseKey are closed here on every path, including after an
                // exception.
                if (officeKey != null)
                    officeKey.Close();
                if (classesKey != null)
                    classesKey.Close();
            }

            return result;
        }

        /// <summary>
        /// 卸载Office的插件（将Addins下Office开头的子键下的dll重命名，添加上_bak的后缀）
        /// </summary>
        /// <param name="officeType"></param>
        /// <returns></returns>
        public static bool UnloadOfficeAddin(OfficeType officeType)
        {
            RegistryKey officeKey = null;
            RegistryKey classesKey = null;

            // Returns true once the loop finishes, even if no file was renamed. Any exception
            // returns false, and renames done before it are kept.
            try
            {
                // Path building, view choice and the CLSID-to-DLL lookup match GetOfficeAddin; the
                // friendly name is not read here.
                string addinsPath = @"SOFTWARE\Microsoft\Office\{0}\Addins";
                switch (officeType)
                {
                    case OfficeType.Word:
                        addinsPath = string.Format(addinsPath, "Word");
                        break;
                    case OfficeType.Excel:
                        addinsPath = string.Format(addinsPath, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        addinsPath = string.Format(addinsPath, "PowerPoint");
                        break;
                }

                if (OfficeIsWin64())
                {
                    officeKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    classesKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    officeKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    classesKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }

                RegistryKey addinsKey = officeKey.OpenSubKey(addinsPath);
                if (addinsKey != null)
                {
                    string[] names = addinsKey.GetSubKeyNames();
                    addinsKey.Close();

                    for (int i = 0; i < names.Length; i++)
                    {
                        string name = names[i];
                        string clsidPath = $@"{name}\CLSID";

                        RegistryKey tempKey = Registry.ClassesRoot.OpenSubKey(clsidPath);
                        if (tempKey == null)
                        {
                            continue;
                        }

                        string clsidValue = Convert.ToString(tempKey.GetValue(""));
                        tempKey.Close();
                        if (string.IsNullOrEmpty(clsidValue))
                        {
                            continue;
                        }

                        clsidPath = $@"CLSID\{clsidValue}\InprocServer32";
                        tempKey = classesKey.OpenSubKey(clsidPath);
                        if (tempKey == null)
                        {
                            continue;
                        }

                        string inprocServer32Value = tempKey.GetValue("").ToString();
                        tempKey.Close();

                        if (inprocServer32Value.StartsWith("\""))
                        {
                            inprocServer32Value = inprocServer32Value.Substring(1);
                        }

                        if (inprocServer32Value.EndsWith("\""))
                        {
                            inprocServer32Value = inprocServer32Value.Substring(0, inprocServer32Value.Length - 1);
                        }

                        // A DLL that no longer exists at the registered path, such as one already
                        // renamed, is skipped.
                        FileInfo fileInfo = new FileInfo(inprocServer32Value);
                        if (fileInfo.Exists)
                        {
                            // E.g. C:\A\x.dll has Name x.dll and Extension .dll, so newName is
                            // x_bak.dll in the same folder. A file with no extension passes an
                            // empty string to Replace, which throws and makes the method return
                            // false.
                            string newName = fileInfo.Name.Replace(fileInfo.Extension, "_bak" + fileInfo.Extension);
                            string newPath = Path.Combine(fileInfo.Directory.FullName, newName);
                            // MoveTo throws if the _bak file already exists, which ends the loop
                            // and returns false.
                            fileInfo.MoveTo(newPath);
                        }
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (officeKey != null)
                    officeKey.Close();
                if (classesKey != null)
                    classesKey.Close();
            }
        }

        /// <summary>
        /// 启用Office的插件（将Addins下Office开头的子键下的dll重命名，去除_bak的后缀）
        /// </summary>
        /// <param name="officeType"></param>
        /// <returns></returns>
        public static bool LoadOfficeAddin(OfficeType officeType)
        {
            RegistryKey officeKey = null;
            RegistryKey classesKey = null;

            // Returns true after the loop even when nothing was restored, and false only when an
            // exception is thrown.
            try
            {
                string addinsPath = @"SOFTWARE\Microsoft\Office\{0}\Addins";
                switch (officeType)
                {
                    case OfficeType.Word:
                        addinsPath = string.Format(addinsPath, "Word");
                        break;
                    case OfficeType.Excel:
                        addinsPath = string.Format(addinsPath, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        addinsPath = string.Format(addinsPath, "PowerPoint");
                        break;
                }

                if (OfficeIsWin64())
                {
                    officeKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    classesKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    officeKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    classesKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }

                RegistryKey addinsKey = officeKey.OpenSubKey(addinsPath);
                if (addinsKey != null)
                {
                    string[] names = addinsKey.GetSubKeyNames();
                    addinsKey.Close();

                    for (int i = 0; i < names.Length; i++)
                    {
                        string name = names[i];
                        string clsidPath = $@"{name}\CLSID";

                        RegistryKey tempKey = Registry.ClassesRoot.OpenSubKey(clsidPath);
                        if (tempKey == null)
                        {
                            continue;
                        }

                        string clsidValue = Convert.ToString(tempKey.GetValue(""));
                        tempKey.Close();
                        if (string.IsNullOrEmpty(clsidValue))
                        {
                            continue;
                        }

                        clsidPath = $@"CLSID\{clsidValue}\InprocServer32";
                        tempKey = classesKey.OpenSubKey(clsidPath);
                        if (tempKey == null)
                        {
                            continue;
                        }

                        string inprocServer32Value = tempKey.GetValue("").ToString();
                        tempKey.Close();

                        if (inprocServer32Value.StartsWith("\""))
                        {
                            inprocServer32Value = inprocServer32Value.Substring(1);
                        }

                        if (inprocServer32Value.EndsWith("\""))
                        {
                            inprocServer32Value = inprocServer32Value.Substring(0, inprocServer32Value.Length - 1);
                        }

                        FileInfo fileInfo = new FileInfo(inprocServer32Value);
                        // The "_bak" name is rebuilt from the registered path, so it matches only
                        // files renamed by UnloadOfficeAddin. If no backup exists, the add-in is
                        // skipped.
                        if (!fileInfo.Exists)
                        {
                            string newName = fileInfo.Name.Replace(fileInfo.Extension, "_bak" + fileInfo.Extension);
                            string newPath = Path.Combine(fileInfo.Directory.FullName, newName);
                            fileInfo = new FileInfo(newPath);
                            if (fileInfo.Exists)
                            {
                                // The backup goes back to the exact registered path. A DLL still
                                // present at that path leaves any backup untouched.
                                fileInfo.MoveTo(inprocServer32Value);
                            }
                        }
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (officeKey != null)
                    officeKey.Close();
                if (classesKey != null)
                    classesKey.Close();
            }
        }

        /// <summary>
        /// 判断Office是否是x64版本
        /// </summary>
        /// <returns></returns>
        private static bool OfficeIsWin64()
        {
            // A 32-bit OS can only run 32-bit Office, so the 32-bit view is used.
            if (!Environment.Is64BitOperatingSystem)
            {
                return false;
            }

            // using accepts a null key, so a missing Office root reaches the null check below
            // without a Dispose error.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (RegistryKey officeRoot = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\Office"))
            {
                if (officeRoot == null)
                {
                    return false;
                }

                // Every version subkey is tried, and any Word InstallRoot seen in the 64-bit view
                // counts as 64-bit Office, also for Excel and PowerPoint callers. A 32-bit Office
                // on 64-bit Windows registers in the redirected 32-bit view, which this lookup
                // does not read, so it gives false.
                foreach (string version in officeRoot.GetSubKeyNames())
                {
                    using (RegistryKey wordKey = officeRoot.OpenSubKey($@"{version}\Word\InstallRoot"))
                    {
                        if (wordKey != null)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}

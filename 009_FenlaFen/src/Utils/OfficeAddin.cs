/*
 * Lists, disables and re-enables the COM add-ins that Word, Excel or PowerPoint registers under
 * its Office Addins key in HKEY_LOCAL_MACHINE. Each public method follows the same chain: the
 * add-in subkey name, then that name's CLSID under HKEY_CLASSES_ROOT, then the default value of
 * that CLSID's InprocServer32 key, which gives the library path. Disabling renames the library to
 * a _bak copy, and enabling renames it back. Listing reports an add-in as loaded only while its
 * library exists at the registered path, so the three methods share state only through files on
 * disk. OfficeIsWin64 picks the registry view each method uses for LocalMachine and for the
 * InprocServer32 lookup.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;

namespace FenlaFen.Utils
{
    /// <summary>
    /// Office加载项帮助类。
    /// </summary>
    class OfficeAddin
    {
        /// <summary>
        /// 获取加载项。
        /// </summary>
        /// <param name="officeType">OFFICE的类型。</param>
        /// <returns>Addin的ID和信息集合。</returns>
        public static Dictionary<string, object> GetOfficeAddin(OfficeType officeType)
        {
            // Maps each add-in subkey name to a List<string> of four entries: friendly name,
            // library path, a fixed type label and a status label, typed as object for callers.
            // Subkey names are unique within one registry key, so Add never meets a duplicate.
            var dict = new Dictionary<string, object>();
            RegistryKey lmKey = null;
            RegistryKey crKey = null;
            try
            {
                // If officeType matches none of the three cases, the {0} placeholder stays in the
                // key name unformatted.
                var addinKeyName = "SOFTWARE\\Microsoft\\Office\\{0}\\Addins";
                switch (officeType)
                {
                    case OfficeType.Word:
                        addinKeyName = string.Format(addinKeyName, "Word");
                        break;
                    case OfficeType.Excel:
                        addinKeyName = string.Format(addinKeyName, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        addinKeyName = string.Format(addinKeyName, "PowerPoint");
                        break;
                }

                // LocalMachine and ClassesRoot are opened in the view that matches Office's
                // bitness, so 32-bit Office on 64-bit Windows is read through the 32-bit registry
                // view.
                if (OfficeIsWin64())
                {
                    lmKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    crKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    lmKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    crKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }

                // A missing Addins key leaves the dictionary empty rather than raising an error.
                var addinKey = lmKey.OpenSubKey(addinKeyName);
                if (addinKey != null)
                {
                    // The names are copied before the key is closed; each add-in is then reopened
                    // by its full path from lmKey.
                    var addinSubKeys = addinKey.GetSubKeyNames();
                    addinKey.Close();

                    foreach (var subKeyName in addinSubKeys)
                    {
                        // A subkey with no FriendlyName value is listed with an empty friendly name.
                        var valueKey = lmKey.OpenSubKey(string.Format("{0}\\{1}", addinKeyName, subKeyName));
                        var friendlyName = valueKey.GetValue("FriendlyName", "").ToString();
                        valueKey.Close();

                        var clsidKeyName = string.Format("{0}\\CLSID", subKeyName);
                        // The CLSID is read through the default ClassesRoot view, not crKey. An
                        // add-in with no CLSID key, or with an empty default value there, is
                        // skipped and left out of the result.
                        valueKey = Registry.ClassesRoot.OpenSubKey(clsidKeyName);
                        if (valueKey == null)
                        {
                            continue;
                        }
                        var addinID = Convert.ToString(valueKey.GetValue(""));
                        valueKey.Close();
                        if (string.IsNullOrEmpty(addinID))
                        {
                            continue;
                        }

                        // The default value of this key is the path of the library that COM loads
                        // for the add-in.
                        clsidKeyName = string.Format("CLSID\\{0}\\InprocServer32", addinID);
                        valueKey = crKey.OpenSubKey(clsidKeyName);
                        if (valueKey == null)
                        {
                            continue;
                        }
                        var addinPath = valueKey.GetValue("").ToString();
                        valueKey.Close();

                        // Strips one quote from each end, so a value of "C:\Addins\addin.dll" with
                        // its quotes becomes C:\Addins\addin.dll, while quotes inside the path are
                        // kept.
                        if (addinPath.StartsWith("\""))
                        {
                            addinPath = addinPath.Substring(1);
                        }

                        if (addinPath.EndsWith("\""))
                        {
                            addinPath = addinPath.Substring(0, addinPath.Length - 1);
                        }

                        var l = new List<string>();
                        l.Add(friendlyName);
                        l.Add(addinPath);
                        l.Add("COM 加载项");
                        // The status depends only on whether the file exists at the registered
                        // path, so an add-in renamed by UnloadOfficeAddin shows as 已卸载 until
                        // LoadOfficeAddin restores it.
                        l.Add(File.Exists(addinPath) ? "已加载" : "已卸载");
                        dict.Add(subKeyName, l);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The base keys are closed here however the try block ends; subkeys opened inside
                // it are closed as soon as their values are read.
                if (lmKey != null)
                {
                    lmKey.Close();
                }

                if (crKey != null)
                {
                    crKey.Close();
                }
            }
            // Reached after the finally block whether or not the scan threw, so an exception
            // partway through yields the entries added before it.
            return dict;
        }

        /// <summary>
        /// 卸载加载项。
        /// </summary>
        /// <param name="officeType">OFFICE的类型。</param>
        /// <returns>成功卸载返回true，否则返回false。</returns>
        public static bool UnloadOfficeAddin(OfficeType officeType)
        {
            RegistryKey lmKey = null;
            RegistryKey crKey = null;
            try
            {
                var addinKeyName = "SOFTWARE\\Microsoft\\Office\\{0}\\Addins";
                switch (officeType)
                {
                    case OfficeType.Word:
                        addinKeyName = string.Format(addinKeyName, "Word");
                        break;
                    case OfficeType.Excel:
                        addinKeyName = string.Format(addinKeyName, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        addinKeyName = string.Format(addinKeyName, "PowerPoint");
                        break;
                }

                if (OfficeIsWin64())
                {
                    lmKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    crKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    lmKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    crKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }
                var addinKey = lmKey.OpenSubKey(addinKeyName);
                if (addinKey != null)
                {
                    var addinSubKeys = addinKey.GetSubKeyNames();
                    addinKey.Close();

                    // Uses the same name-to-CLSID-to-path chain as GetOfficeAddin but reads no
                    // friendly name.
                    foreach (var subKeyName in addinSubKeys)
                    {
                        var clsidKeyName = string.Format("{0}\\CLSID", subKeyName);
                        var valueKey = Registry.ClassesRoot.OpenSubKey(clsidKeyName);
                        if (valueKey == null)
                        {
                            continue;
                        }
                        var addinID = Convert.ToString(valueKey.GetValue(""));
                        valueKey.Close();
                        if (string.IsNullOrEmpty(addinID))
                        {
                            continue;
                        }

                        clsidKeyName = string.Format("CLSID\\{0}\\InprocServer32", addinID);
                        valueKey = crKey.OpenSubKey(clsidKeyName);
                        if (valueKey == null)
                        {
                            continue;
                        }
                        var addinPath = valueKey.GetValue("").ToString();
                        valueKey.Close();

                        if (addinPath.StartsWith("\""))
                        {
                            addinPath = addinPath.Substring(1);
                        }

                        if(addinPath.EndsWith("\""))
                        {
                            addinPath = addinPath.Substring(0, addinPath.Length - 1);
                        }

                        // Only libraries that still exist are renamed, so a second call leaves the
                        // backups in place and still returns true.
                        var fileInfo = new FileInfo(addinPath);
                        if (fileInfo.Exists)
                        {
                            // Example: C:\Addins\addin.dll becomes C:\Addins\addin_bak.dll. A file
                            // name with no extension passes Replace an empty search string, which
                            // throws and makes the method return false.
                            var newName = fileInfo.Name.Replace(fileInfo.Extension, "_bak" + fileInfo.Extension);
                            var destPath = Path.Combine(fileInfo.Directory.FullName, newName);
                            // MoveTo throws if the _bak file already exists. The catch then
                            // returns false, and libraries renamed earlier in the loop stay
                            // renamed.
                            fileInfo.MoveTo(destPath);
                        }
                    }
                }
                // True means the scan finished, including when no add-in was found or none needed
                // renaming.
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (lmKey != null)
                {
                    lmKey.Close();
                }

                if (crKey != null)
                {
                    crKey.Close();
                }
            }
        }

        /// <summary>
        /// 加载加载项。
        /// </summary>
        /// <param name="officeType">OFFICE的类型。</param>
        /// <returns>成功加载返回true，否则返回false。</returns>
        public static bool LoadOfficeAddin(OfficeType officeType)
        {
            RegistryKey lmKey = null;
            RegistryKey crKey = null;
            try
            {
                var addinKeyName = "SOFTWARE\\Microsoft\\Office\\{0}\\Addins";
                switch (officeType)
                {
                    case OfficeType.Word:
                        addinKeyName = string.Format(addinKeyName, "Word");
                        break;
                    case OfficeType.Excel:
                        addinKeyName = string.Format(addinKeyName, "Excel");
                        break;
                    case OfficeType.PowerPoint:
                        addinKeyName = string.Format(addinKeyName, "PowerPoint");
                        break;
                }

                if (OfficeIsWin64())
                {
                    lmKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    crKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    lmKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    crKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }

                var addinKey = lmKey.OpenSubKey(addinKeyName);
                if (addinKey != null)
                {
                    var addinSubKeys = addinKey.GetSubKeyNames();
                    addinKey.Close();

                    foreach (var subKeyName in addinSubKeys)
                    {
                        var clsidKeyName = string.Format("{0}\\CLSID", subKeyName);
                        var valueKey = Registry.ClassesRoot.OpenSubKey(clsidKeyName);
                        if (valueKey == null)
                        {
                            continue;
                        }
                        var addinID = Convert.ToString(valueKey.GetValue(""));
                        valueKey.Close();
                        if (string.IsNullOrEmpty(addinID))
                        {
                            continue;
                        }

                        clsidKeyName = string.Format("CLSID\\{0}\\InprocServer32", addinID);
                        valueKey = crKey.OpenSubKey(clsidKeyName);
                        if (valueKey == null)
                        {
                            continue;
                        }
                        var addinPath = valueKey.GetValue("").ToString();
                        valueKey.Close();

                        if (addinPath.StartsWith("\""))
                        {
                            addinPath = addinPath.Substring(1);
                        }

                        if (addinPath.EndsWith("\""))
                        {
                            addinPath = addinPath.Substring(0, addinPath.Length - 1);
                        }

                        var fileInfo = new FileInfo(addinPath);
                        // A library already at its registered path is left as it is; only a
                        // missing one is looked for under the _bak name that UnloadOfficeAddin
                        // gives it.
                        if (!fileInfo.Exists)
                        {
                            // Example: a missing C:\Addins\addin.dll makes this look for
                            // C:\Addins\addin_bak.dll. FileInfo works from the path alone, so
                            // Name, Extension and Directory are available even though the file is
                            // absent.
                            var newName = fileInfo.Name.Replace(fileInfo.Extension, "_bak" + fileInfo.Extension);
                            var srcPath = Path.Combine(fileInfo.Directory.FullName, newName);
                            fileInfo = new FileInfo(srcPath);
                            // A library with neither the original nor the backup, for example one
                            // that was never installed, is skipped.
                            if (fileInfo.Exists)
                            {
                                // The target path is already known to be free, so the move
                                // restores exactly the name the registry points to.
                                fileInfo.MoveTo(addinPath);
                            }
                        }
                    }
                }
                // Returns true even when nothing was restored. A failure partway through returns
                // false and keeps the libraries already moved back.
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (lmKey != null)
                {
                    lmKey.Close();
                }

                if (crKey != null)
                {
                    crKey.Close();
                }
            }
        }

        /// <summary>
        /// 检查当前OFFICE是否是64位的。
        /// </summary>
        /// <returns>是64位OFFICE返回true，否则返回false。</returns>
        private static bool OfficeIsWin64()
        {
            // Treats Office as 64-bit if any version's Word InstallRoot key is visible in the
            // 64-bit registry view. Office without Word is treated as 32-bit.
            var officeKeyName = "SOFTWARE\\Microsoft\\Office";
            // The 64-bit view is opened explicitly, so on 64-bit Windows the answer does not
            // depend on whether this process runs as 32-bit or 64-bit.
            var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            var officeKey = baseKey.OpenSubKey(officeKeyName);
            var found = false;
            if (officeKey != null)
            {
                // Stops at the first version with a Word InstallRoot key, checking versions in the
                // order GetSubKeyNames returns them.
                foreach (var versionName in officeKey.GetSubKeyNames())
                {
                    var installRootKey = officeKey.OpenSubKey(versionName + "\\Word\\InstallRoot");
                    if (installRootKey != null)
                    {
                        installRootKey.Close();
                        found = true;
                        break;
                    }
                }
                officeKey.Close();
            }
            // Each public method calls this before opening its base keys, so bitness is checked
            // again on every call rather than cached.
            baseKey.Close();

            return found;
        }
    }
}

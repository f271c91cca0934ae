/*
 * Computes a student's answer string for one browser or file check inside an answer folder, chosen
 * by PropKey. GetKsAnswer validates the folder and parses PropKey into BOHttpEnum. It then first
 * serves the plain-file checks (text or Word content, existence, containment, size), which need
 * only FileName. Every other key requires IEFile.data in the folder. Those keys are answered by
 * querying elements such as BrowseItem, FavItem or InternetOptionsGeneral through an IeUtils built
 * on the same folder, usually reading one attribute of the first match. Answers go to KsAnswerTxt,
 * usually as "true"/"false" or attribute text, and problems go to ErrInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using BrabeRix.Utils;
using System.Xml.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Word;

namespace BrabeRix.Com
{
    /// <summary>
    /// The caller sets PropKey, PropKeyParam, FileName and Define1 before calling GetKsAnswer;
    /// those properties are the only inputs besides the folder path.
    /// </summary>
    class BOParamOfHttp : ParseParam.AbstractBOParamOfHttp
    {
        /// <summary>
        /// A new KsAnswerOfString is built on every call, and scoringResourcePath is used as a
        /// folder under which every file name is combined.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(string scoringResourcePath)
        {
            KsAnswerOfString RetKsResult = new KsAnswerOfString();
            // A null, empty or whitespace-only path stops here before any disk access.
            if (string.IsNullOrWhiteSpace(scoringResourcePath))
            {
                RetKsResult.ErrInfo = "[BOParamOfHttp]目标文件为空，程序返回。";
                return RetKsResult;
            }

            string _sourceFilePath = scoringResourcePath;

            if (!Directory.Exists(_sourceFilePath))
            {
                RetKsResult.ErrInfo = "考生文件夹不存在!";
                return RetKsResult;
            }
            ParseParam.BOHttpEnum _BoHttp = ParseParam.BOHttpEnum.NotSupport;
            try
            {
                // ignoreCase is true, so "filesize" and "FileSize" both select FileSize; a null or
                // unrecognised PropKey makes Enum.Parse throw, and the catch maps that to
                // NotSupport so it is rejected below.
                _BoHttp = (ParseParam.BOHttpEnum)Enum.Parse(typeof(ParseParam.BOHttpEnum), this.PropKey, true);
            }
            catch (Exception ex)
            {
                _BoHttp = ParseParam.BOHttpEnum.NotSupport;
            }

            if (_BoHttp == ParseParam.BOHttpEnum.NotSupport)
            {
                RetKsResult.ErrInfo = "不支持的属性类型！";
                return RetKsResult;
            }

            //直接文件读取处理
            if (_BoHttp == ParseParam.BOHttpEnum.ReadTxtFileContentString)
            {
                // The plain-file checks resolve FileName under the folder and return immediately,
                // so they never depend on IEFile.data.
                string readFileName = System.IO.Path.Combine(_sourceFilePath, this.FileName);
                if (File.Exists(readFileName))
                {
                    string contextTmp = RetKsResult.KsAnswerTxt = ReadFileUtils.ReadFileContent(readFileName);

                }
                else
                {
                    RetKsResult.ErrInfo = "目标文件不存在";
                }
                return RetKsResult;
            }
            if (_BoHttp == ParseParam.BOHttpEnum.FileIsExist)
            {
                string readFileName = System.IO.Path.Combine(_sourceFilePath, this.FileName);
                // This is an existence answer only: a missing file gives "false" rather than an
                // error message.
                RetKsResult.KsAnswerTxt = File.Exists(readFileName) ? "true" : "false";
                return RetKsResult;
            }
            if (_BoHttp == ParseParam.BOHttpEnum.ReadDocFileContentString)
            {
                string readFileName = System.IO.Path.Combine(_sourceFilePath, this.FileName);
                if (File.Exists(readFileName))
                {
                    // If Word cannot open the file, readDocContent returns an empty string, so the
                    // answer is empty and ErrInfo stays unset.
                    RetKsResult.KsAnswerTxt = readDocContent(readFileName);
                }
                else
                {
                    RetKsResult.ErrInfo = "目标文件不存在";
                }

                return RetKsResult;
            }
            // Both containment keys share the existence check and differ only in how the text is
            // read.
            if (_BoHttp == ParseParam.BOHttpEnum.IsContainsInDocFile ||
                _BoHttp == ParseParam.BOHttpEnum.IsContainsInTxtFile)
            {
                string readFileName = System.IO.Path.Combine(_sourceFilePath, this.FileName);
                if (File.Exists(readFileName))
                {
                    string fileContent = string.Empty;
                    switch (_BoHttp)
                    {
                        case ParseParam.BOHttpEnum.IsContainsInDocFile:
                            fileContent = readDocContent(readFileName);
                            break;
                        case ParseParam.BOHttpEnum.IsContainsInTxtFile:
                            fileContent = ReadFileUtils.ReadFileContent(readFileName);
                            break;
                    }
                    // Matching is case-insensitive because both sides are lowered: content "Hello
                    // World" with PropKeyParam "WORLD" gives "true". Empty content, including a
                    // failed Word read, gives "false" without touching PropKeyParam.
                    if (!string.IsNullOrEmpty(fileContent) &&
                        fileContent.ToLower().Contains(this.PropKeyParam.ToLower()))
                    {
                        RetKsResult.KsAnswerTxt = "true";
                    }
                    else
                    {
                        RetKsResult.KsAnswerTxt = "false";
                    }
                }
                else
                {
                    RetKsResult.ErrInfo = "目标文件不存在";
                }
                return RetKsResult;
            }
            if (_BoHttp == ParseParam.BOHttpEnum.FileSize)
            {
                string readFileName = System.IO.Path.Combine(_sourceFilePath, this.FileName);
                if (File.Exists(readFileName))
                {
                    FileInfo fi = new FileInfo(readFileName);
                    // FileInfo.Length is the size in bytes, so a 2048-byte file answers "2048".
                    RetKsResult.KsAnswerTxt = fi.Length.ToString();
                }
                else
                {
                    RetKsResult.ErrInfo = "目标文件不存在";
                }
                return RetKsResult;
            }

            // Every remaining key depends on IEFile.data in the folder; without it, the error text
            // includes the full path that was checked.
            string IEFileDataName = "IEFile.data";
            string IEFileDataNamePath = System.IO.Path.Combine(_sourceFilePath, IEFileDataName);
            if (!File.Exists(IEFileDataNamePath))
            {
                RetKsResult.ErrInfo = "未找到作答文件。" + IEFileDataNamePath;
                return RetKsResult;

            }


            // One IeUtils on the folder serves all queries below. From here, branches do not
            // return on success but fall through to the final return, and since PropKey yields one
            // enum value only one branch matches.
            IeUtils mIeUtils = new IeUtils(_sourceFilePath);


            //历史记录项(History  HistoryXml)
            if (_BoHttp == ParseParam.BOHttpEnum.IsContainsInHistoryXml ||
                _BoHttp == ParseParam.BOHttpEnum.IsContainsInHistory)
            {
                // One query answers both history keys: any BrowseItem matching Url=<PropKeyParam>
                // gives "true", and none gives "false".
                List<XElement> findNodes = mIeUtils.FindNodes("BrowseItem",
                                                              String.Format("Url={0}", this.PropKeyParam));
                RetKsResult.KsAnswerTxt = findNodes.Count == 0 ? "false" : "true";
                RetKsResult.KsAnswerDescription = String.Format("网页‘{0}’是否被浏览过", this.PropKeyParam);
            }


            //收藏夹项(Favorites)
            if (_BoHttp == ParseParam.BOHttpEnum.FavoritesUrlName)
            {
                // An empty PropKeyParam yields an empty filter string; otherwise the filter has
                // the form UrlName=$C$<PropKeyParam> and is handed to FindNodes unchanged.
                string xpathExpression = string.IsNullOrEmpty(this.PropKeyParam) ? "" : String.Format("UrlName=$C${0}", this.PropKeyParam);
                List<XElement> findNodes = mIeUtils.FindNodes("FavItem", xpathExpression);
                List<string> retStr = new List<string>();
                foreach (XElement findNode in findNodes)
                {
                    retStr.Add(mIeUtils.GetAttributeVal(findNode, "UrlName"));
                }
                // Values are joined with the ideographic comma: matches named A and B give "A、B",
                // and no match gives an empty string.
                RetKsResult.KsAnswerTxt = String.Join("、", retStr);
                RetKsResult.KsAnswerDescription = "收藏夹名称";
            }
            if (_BoHttp == ParseParam.BOHttpEnum.FavoritesUrlAddress)
            {
                // This mirrors the names branch but filters on and reports UrlAddress.
                string xpathExpression = string.IsNullOrEmpty(this.PropKeyParam) ? "" : String.Format("UrlAddress=$C${0}", this.PropKeyParam);
                List<XElement> findNodes = mIeUtils.FindNodes("FavItem", xpathExpression);
                List<string> retStr = new List<string>();
                foreach (XElement findNode in findNodes)
                {
                    retStr.Add(mIeUtils.GetAttributeVal(findNode, "UrlAddress"));
                }
                RetKsResult.KsAnswerTxt = String.Join("、", retStr);
                RetKsResult.KsAnswerDescription = "收藏夹地址";
            }


            //Internet选项项(InternetOptions)
            if (_BoHttp == ParseParam.BOHttpEnum.HomePageUrl ||
                _BoHttp == ParseParam.BOHttpEnum.IsDelViewHistoryWhenQuit)
            {
                // Both keys read an attribute of the first InternetOptionsGeneral element, and the
                // same error text is used for either key when that element is absent.
                List<XElement> findNodes = mIeUtils.FindNodes("InternetOptionsGeneral", "");
                if (findNodes.Count == 0)
                {
                    RetKsResult.ErrInfo = "未设置Internet选项-主页";
                    return RetKsResult;
                }
                switch (_BoHttp)
                {
                    case ParseParam.BOHttpEnum.HomePageUrl:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "HomePageUrl");
                        RetKsResult.KsAnswerDescription = "Internet选项-主页";
                        break;
                    case ParseParam.BOHttpEnum.IsDelViewHistoryWhenQuit:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "IsDelViewHistoryWhenQuit");
                        RetKsResult.KsAnswerDescription = "Internet选项-退出时删除浏览历史记录";
                        break;
                }
            }
            if (_BoHttp == ParseParam.BOHttpEnum.CheckPageNewVerIndex ||
                _BoHttp == ParseParam.BOHttpEnum.UseDiskSpace ||
                _BoHttp == ParseParam.BOHttpEnum.SaveWebDays ||
                _BoHttp == ParseParam.BOHttpEnum.chbAllUseCacheAndDb)
            {
                // Four temporary-file and history settings share one lookup on the first
                // BrowseHistoryRecSetting element. Each key returns the attribute of the same name
                // as stored text, so UseDiskSpace is not parsed into a number.
                List<XElement> findNodes = mIeUtils.FindNodes("BrowseHistoryRecSetting", "");
                if (findNodes.Count == 0)
                {
                    RetKsResult.ErrInfo = "未设置Internet选项-网站数据（Internet临时文件、历史记录、网站缓存和数据库）";
                    return RetKsResult;
                }
                switch (_BoHttp)
                {
                    case ParseParam.BOHttpEnum.CheckPageNewVerIndex:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "CheckPageNewVerIndex");
                        RetKsResult.KsAnswerDescription = "Internet临时文件-检查存储记录的较新版本";
                        break;
                    case ParseParam.BOHttpEnum.UseDiskSpace:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "UseDiskSpace");
                        RetKsResult.KsAnswerDescription = "Internet临时文件-使用磁盘空间*MB";
                        break;
                    case ParseParam.BOHttpEnum.SaveWebDays:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "SaveWebDays");
                        RetKsResult.KsAnswerDescription = "历史记录保存网页的天数";
                        break;
                    case ParseParam.BOHttpEnum.chbAllUseCacheAndDb:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "chbAllUseCacheAndDb");
                        RetKsResult.KsAnswerDescription = "是否允许使用网站缓存和数据库";
                        break;
                }
            }
            if (_BoHttp == ParseParam.BOHttpEnum.CookieAndWebSiteData ||
                _BoHttp == ParseParam.BOHttpEnum.HistoryRecord ||
                _BoHttp == ParseParam.BOHttpEnum.FormData ||
                _BoHttp == ParseParam.BOHttpEnum.DownloadHistory)
            {
                // The deletion flags come from the first DelBrowseHistoryOper element; when it is
                // absent, an error is returned rather than "false".
                List<XElement> findNodes = mIeUtils.FindNodes("DelBrowseHistoryOper", "");
                if (findNodes.Count == 0)
                {
                    RetKsResult.ErrInfo = "未执行删除浏览历史记录操作（Cookie 和网站数据、历史记录、表单数据）";
                    return RetKsResult;
                }
                switch (_BoHttp)
                {
                    case ParseParam.BOHttpEnum.CookieAndWebSiteData:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "CookieAndWebSiteData");
                        RetKsResult.KsAnswerDescription = "删除 Cookie 和网站数据";
                        break;
                    case ParseParam.BOHttpEnum.HistoryRecord:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "HistoryRecord");
                        RetKsResult.KsAnswerDescription = "删除历史记录";
                        break;
                    case ParseParam.BOHttpEnum.FormData:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "FormData");
                        RetKsResult.KsAnswerDescription = "删除表单数据";
                        break;
                    case ParseParam.BOHttpEnum.DownloadHistory:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "DownloadHistory");
                        RetKsResult.KsAnswerDescription = "删除下载历史记录";
                        break;
                }
            }

            if (_BoHttp == ParseParam.BOHttpEnum.NewOptionPage ||
                _BoHttp == ParseParam.BOHttpEnum.PopWindow ||
                _BoHttp == ParseParam.BOHttpEnum.OpenTheLinkPos)
            {
                // The three tab-browsing settings are read from the first InternetTab element,
                // each from the attribute named like its key.
                List<XElement> findNodes = mIeUtils.FindNodes("InternetTab", "");
                if (findNodes.Count == 0)
                {
                    RetKsResult.ErrInfo = "未设置Internet选项-选项卡浏览操作（在打开新选项卡后，打开页面、遇到弹出窗口时、打开来自其他程序的链接位置）";
                    return RetKsResult;
                }
                switch (_BoHttp)
                {
                    case ParseParam.BOHttpEnum.NewOptionPage:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "NewOptionPage");
                        RetKsResult.KsAnswerDescription = "在打开新选项卡后，打开页面";
                        break;
                    case ParseParam.BOHttpEnum.PopWindow:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "PopWindow");
                        RetKsResult.KsAnswerDescription = "遇到弹出窗口时";
                        break;
                    case ParseParam.BOHttpEnum.OpenTheLinkPos:
                        RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], "OpenTheLinkPos");
                        RetKsResult.KsAnswerDescription = "打开来自其他程序的链接位置";
                        break;
                }
            }
            if (_BoHttp == ParseParam.BOHttpEnum.InternetOpt_SecurityLevel)
            {
                List<XElement> findNodes = mIeUtils.FindNodes("InternetOptionsSecurity", "");
                if (findNodes.Count == 0)
                {
                    RetKsResult.ErrInfo = "未设置Internet选项-安全 选项卡相关操作";
                    return RetKsResult;
                }
                // Define1 picks the zone: empty or "0" reads TrackBarInternetLvl, "1" the intranet
                // attribute, "2" trusted and "3" restricted. Any other value, such as "7", falls
                // back to the Internet attribute, and no description is set for this key.
                string tugId = string.IsNullOrEmpty(this.Define1) ? "0" : this.Define1;
                string attrName = "TrackBarInternetLvl";
                if ("1".Equals(tugId))
                    attrName = "TrackBarIntranetLvl";
                else if ("2".Equals(tugId))
                    attrName = "TrackBarTrustedLvl";
                else if ("3".Equals(tugId))
                    attrName = "TrackBarRestrictedLvl";
                RetKsResult.KsAnswerTxt = mIeUtils.GetAttributeVal(findNodes[0], attrName);
            }

            // This is reached by every IEFile.data branch, and also by a parsed key that matches
            // no branch, in which case the result carries neither answer nor error.
            return RetKsResult;
        }
        /// <summary>
        /// 读取doc文件内容
        /// </summary>
        /// <param name="docFile"></param>
        /// <returns></returns>
        private string readDocContent(string docFile)
        {
            // Word's interop Open takes every option by ref as an object; all slots except the
            // file name and the twelfth are Missing.Value, so Word applies its defaults.
            object filename = docFile;
            object missing = System.Reflection.Missing.Value;
            object readOnly = false;
            Microsoft.Office.Interop.Word._Application wordApp = null;
            Microsoft.Office.Interop.Word._Document wordDoc = null;
            try
            {
                // Each call starts its own Word instance, which the finally block quits whether or
                // not opening succeeded.
                wordApp = new Microsoft.Office.Interop.Word.Application();
                wordDoc = wordApp.Documents.Open(ref filename, ref missing, ref missing, ref missing,
                                                 ref missing, ref missing, ref missing, ref missing,
                                                 ref missing, ref missing, ref missing, ref readOnly,
                                                 ref missing, ref missing, ref missing, ref missing);
                wordDoc.Activate();
                // Content.Text is the whole body as plain text; this return value is fixed before
                // finally runs, so closing Word afterwards does not alter it.
                return wordDoc.Content.Text;
            }
            catch (Exception ex)
            {
                // Any Word failure, such as a damaged or non-Word file, yields an empty string,
                // which the containment check treats as no match.
                return string.Empty;
            }
            finally
            {
                try
                {
                    if (wordDoc != null)
                    {
                        // Closing with wdDoNotSaveChanges leaves the student's file unchanged;
                        // errors during close or quit are swallowed so cleanup never replaces the
                        // result.
                        object saveChange = WdSaveOptions.wdDoNotSaveChanges;
                        wordDoc.Close(ref saveChange, ref missing, ref missing);
                        wordDoc = null;
                    }
                    wordApp.Quit(ref missing, ref missing, ref missing);
                }
                catch (Exception)
                {
                }
            }
        }

        private string readHistoryContent(string historyFile)
        {
            // The history file is decoded into entries through IeUtils, and the entries are
            // rejoined with CRLF, one per line.
            string[] readHistoryUrl = IeUtils.ReadFileBase64Decode(historyFile);
            return String.Join("\r\n", readHistoryUrl);
        }
    }
}

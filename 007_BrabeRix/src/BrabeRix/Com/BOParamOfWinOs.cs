/*
 * Builds one answer value for a simulated Windows exam from what the candidate left in their
 * folder. It first checks the folder, parses PropKey into a BOWinOsEnum and confirms that
 * OsFile.data exists and parses as XML. Then it picks the branch for that value: most branches
 * look up an XML element by name through WinOsUtils, read one attribute of the first match and
 * store it in KsAnswerTxt with a readable label in KsAnswerDescription. A few branches turn stored
 * codes into Chinese labels using the private helpers. Inherited values RelativePath, Define1,
 * Define2 and Find narrow the lookup. The winOsUtils field is set on each GetKsAnswer call, and
 * GetPowerPlanNode reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrabeRix.Utils;
using System.IO;
using BrabeRix.ParseParam;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Text.RegularExpressions;

namespace BrabeRix.Com
{
    /// <summary>
    /// 解析Windows操作系统内的文件、软件等参数
    /// </summary>
    class BOParamOfWinOs : AbstractBOParamOfWinOs
    {
        #region 变量定义
        /// <summary>
        /// Helper built on the candidate folder at the start of each GetKsAnswer call and used for
        /// every node lookup after that. GetPowerPlanNode is public but reads this field, so it
        /// only works once GetKsAnswer has assigned it. Before that the field is null and any call
        /// through it throws.
        /// </summary>
        private WinOsUtils winOsUtils;
        #endregion

        /// <summary>
        /// 获取考生答案
        /// </summary>
        /// <param name="scoringResourcePath">考生文件夹，根路径</param>
        /// <returns>返回考生答案</returns>
        public override KsAnswerOfString GetKsAnswer(string scoringResourcePath)
        {
            // The model is the only result. Failures put text in ErrInfo and usually return at
            // once. Some groups (parent control, theme, printers, recycle bin, shortcuts and
            // others) set ErrInfo and then fall through to the final return instead. A parsed enum
            // value that no group handles comes back with none of its fields set.
            KsAnswerOfString retModel = new KsAnswerOfString();
            // A null, empty or whitespace-only path stops here, before any helper is built or any
            // file system call is made.
            if(string.IsNullOrWhiteSpace(scoringResourcePath))
            {
                retModel.ErrInfo = "[BOParamOfHttp]目标文件为空，程序返回。";
                return retModel;
            }
            string path = scoringResourcePath;
            // The helper is created before the folder is checked, so the field holds a helper for
            // the new path even when the next check fails. Every later FindNodes call, including
            // the ones inside GetPowerPlanNode, goes through this instance.
            winOsUtils = new WinOsUtils(path);
            // Directory.Exists returns false both for a missing folder and for one it cannot
            // reach, so both cases give the same message.
            if (!Directory.Exists(path))
            {
                retModel.ErrInfo = "考生文件夹不存在!";
                return retModel;
            }
            // NotSupport is the starting value, so any parse failure ends up in the single
            // rejection test below.
            BOWinOsEnum propEnum = BOWinOsEnum.NotSupport;
            // Enum.Parse is told to ignore case, so "hideextensions" resolves to HideExtensions. A
            // null, empty or unknown name throws, and the catch turns that into NotSupport. A
            // numeric string also parses, even to a number with no named member.
            try { propEnum = (BOWinOsEnum)Enum.Parse(typeof(BOWinOsEnum), PropKey, true); }
            catch (Exception ex) { propEnum = BOWinOsEnum.NotSupport; }
            // This test rejects both parse failures and a PropKey that names NotSupport itself.
            if (propEnum == BOWinOsEnum.NotSupport)
            {
                retModel.ErrInfo = "不支持的属性类型！";
                return retModel;
            }

            // The answer file name is fixed. Only its presence and XML form are checked here; the
            // actual lookups go through winOsUtils.
            string fileName = "OsFile.data";
            string newFilePath = Path.Combine(path, fileName);
            // When the file is missing, the error text ends with the full combined path, so the
            // message shows exactly which location was tried.
            if (!File.Exists(newFilePath))               
            {
                retModel.ErrInfo = "未找到作答文件。" + newFilePath;
                return retModel;
            }

            XElement fileXeTrue = null;
            // XElement.Load reads and parses the whole file. Malformed XML throws out of this
            // method, because nothing here catches it.
            fileXeTrue = XElement.Load(newFilePath);

            // Every value in this list is read from the first ResourceManager element, one
            // attribute each. TxtWordWrap is in the list too, so it is read from that same element
            // and not from a text file node.
            bool isFile = (propEnum == BOWinOsEnum.IsOpenFolderOptions
                || propEnum == BOWinOsEnum.OpenDFolderInDWindow
                || propEnum == BOWinOsEnum.HideExtensions
                || propEnum == BOWinOsEnum.IsShowHideFolder
                || propEnum == BOWinOsEnum.IsShowDriverNumber
                || propEnum == BOWinOsEnum.IsShowMenuBar
                || propEnum == BOWinOsEnum.IsDisplayFileIconOnThumbnail
                || propEnum == BOWinOsEnum.IsShowAllFolders
                || propEnum == BOWinOsEnum.AutoExtendToCurrentFolder
                || propEnum == BOWinOsEnum.MousePointDisplayPromptMessage
                || propEnum == BOWinOsEnum.HideProtectOperaSysFile
                || propEnum == BOWinOsEnum.IsSearchFileNameAndContent
                || propEnum == BOWinOsEnum.IsSearchIncludesSubFolders
                || propEnum == BOWinOsEnum.IsSearchPartMatch
                || propEnum == BOWinOsEnum.IsSearchUseNaturalLanguage
                || propEnum == BOWinOsEnum.IsSearchNoIndex
                || propEnum == BOWinOsEnum.IsSearchIncludeSystemDir
                || propEnum == BOWinOsEnum.IsSearchIncludeZipFile
                || propEnum == BOWinOsEnum.IsShowDetailsPane
                || propEnum == BOWinOsEnum.IsShowPreviewPane
                || propEnum == BOWinOsEnum.IsShowNavigationPane
                || propEnum == BOWinOsEnum.DispFileIconAndNeverDispThumbnail
                || propEnum == BOWinOsEnum.DisplayFileSizeInfoInFolderPrompts
                || propEnum == BOWinOsEnum.TitleBarShowsFullPath
                || propEnum == BOWinOsEnum.IsShowStatusBar
                || propEnum == BOWinOsEnum.TxtWordWrap);
            //文件夹
            if (isFile)
            {
                // An empty filter string is passed, so every ResourceManager element is a
                // candidate. With none found the candidate is treated as not having answered this
                // part.
                List<XElement> fileNodes = winOsUtils.FindNodes("ResourceManager", "");
                if (fileNodes.Count == 0)
                {
                    retModel.ErrInfo = "未作答-资源管理器";
                    return retModel;
                }
                // Only the first element is used, even when the lookup returns several.
                XElement fileXe = fileNodes.ElementAt(0);
                switch (propEnum)
                {
                    //是否打开“文件夹选项”对话框
                    case BOWinOsEnum.IsOpenFolderOptions:
                        // The fallback here is "false", so a missing attribute reads as "not
                        // opened". Most other explorer settings fall back to an empty string.
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsOpenFolderOptions", "false");
                        retModel.KsAnswerDescription = "是否打开“文件夹选项”对话框";
                        break;
                    //始终显示图标，从不显示缩略图
                    case BOWinOsEnum.DispFileIconAndNeverDispThumbnail:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "DispFileIconAndNeverDispThumbnail", "");
                        retModel.KsAnswerDescription = "资源管理器 - 始终显示图标，从不显示缩略图";
                        break;
                    //在文件夹提示中显示文件大小信息
                    case BOWinOsEnum.DisplayFileSizeInfoInFolderPrompts:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "DisplayFileSizeInfoInFolderPrompts", "");
                        retModel.KsAnswerDescription = "资源管理器 - 在文件夹提示中显示文件大小信息";
                        break;
                    //在不同窗口打开不同文件夹
                    case BOWinOsEnum.OpenDFolderInDWindow:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "OpenDFolderInDWindow", "");
                        retModel.KsAnswerDescription = "资源管理器 - 在不同窗口打开不同文件夹";
                        break;
                    //隐藏已知文件类型的扩展名
                    case BOWinOsEnum.HideExtensions:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "HideExtensions", "");
                        retModel.KsAnswerDescription = "资源管理器 - 隐藏已知文件类型的扩展名";
                        break;
                    //在标题栏显示完整路径
                    case BOWinOsEnum.TitleBarShowsFullPath:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "TitleBarShowsFullPath", "");
                        retModel.KsAnswerDescription = "资源管理器 - 在标题栏显示完整路径";
                        break;
                    //显示隐藏的文件、文件夹或驱动器
                    case BOWinOsEnum.IsShowHideFolder:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsShowHideFolder", "");
                        retModel.KsAnswerDescription = "资源管理器 - 显示隐藏的文件、文件夹或驱动器";
                        break;
                    //显示驱动器号
                    case BOWinOsEnum.IsShowDriverNumber:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsShowDriverNumber", "");
                        retModel.KsAnswerDescription = "资源管理器 - 显示驱动器号";
                        break;
                    //显示菜单栏
                    case BOWinOsEnum.IsShowMenuBar:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsShowMenuBar", "");
                        retModel.KsAnswerDescription = "资源管理器 - 显示菜单栏";
                        break;
                    //在缩略图上显示文件图标
                    case BOWinOsEnum.IsDisplayFileIconOnThumbnail:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsDisplayFileIconOnThumbnail", "");
                        retModel.KsAnswerDescription = "资源管理器 - 在缩略图上显示文件图标";
                        break;
                    case BOWinOsEnum.MousePointDisplayPromptMessage:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "MousePointDisplayPromptMessage", "");
                        retModel.KsAnswerDescription = "资源管理器 - 鼠标指向文件夹和桌面项时显示提示信息";
                        break;
                    case BOWinOsEnum.HideProtectOperaSysFile:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "HideProtectOperaSysFile", "");
                        retModel.KsAnswerDescription = "资源管理器 - 隐藏受保护的操作系统文件(推荐)";
                        break;
                    case BOWinOsEnum.IsShowAllFolders:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsShowAllFolders", "");
                        retModel.KsAnswerDescription = "资源管理器 - 显示所有文件夹";
                        break;
                    case BOWinOsEnum.AutoExtendToCurrentFolder:
                        // The attribute name comes from OsSimulatorConst rather than a literal.
                        // Changing that constant changes which attribute is read here.
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, OsSimulatorConst.AutoExtendToCurrentFolder, "");
                        retModel.KsAnswerDescription = "资源管理器 - 自动扩展到当前文件夹";
                        break;
                    case BOWinOsEnum.IsSearchFileNameAndContent:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsSearchFileNameAndContent", "");
                        retModel.KsAnswerDescription = "资源管理器 - 搜索文件名和内容";
                        break;
                    case BOWinOsEnum.IsSearchIncludesSubFolders:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsSearchIncludesSubFolders", "");
                        retModel.KsAnswerDescription = "资源管理器 - 搜索方式（在搜文件夹时在搜索结果中包括子文件夹）";
                        break;
                    case BOWinOsEnum.IsSearchPartMatch:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsSearchPartMatch", "");
                        retModel.KsAnswerDescription = "资源管理器 - 搜索方式（查找部分匹配）";
                        break;
                    case BOWinOsEnum.IsSearchUseNaturalLanguage:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsSearchUseNaturalLanguage", "");
                        retModel.KsAnswerDescription = "资源管理器 - 搜索方式（使用自然语言搜索）";
                        break;
                    case BOWinOsEnum.IsSearchNoIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsSearchNoIndex", "");
                        retModel.KsAnswerDescription = "资源管理器 - 搜索方式（在文件夹中搜索系统文件时不使用索引）";
                        break;
                    case BOWinOsEnum.IsSearchIncludeSystemDir:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsSearchIncludeSystemDir", "");
                        retModel.KsAnswerDescription = "资源管理器 - 在搜索没有索引的位置时（包括系统目录）";
                        break;
                    case BOWinOsEnum.IsSearchIncludeZipFile:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsSearchIncludeZipFile", "");
                        retModel.KsAnswerDescription = "资源管理器 - 在搜索没有索引的位置时（包括压缩文件）";
                        break;
                    case BOWinOsEnum.IsShowDetailsPane:
                        // The pane and status bar settings fall back to "true", so an element
                        // without the attribute reads as shown.
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsShowDetailsPane", "true");
                        retModel.KsAnswerDescription = "资源管理器 - 细节窗格";
                        break;
                    case BOWinOsEnum.IsShowPreviewPane:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsShowPreviewPane", "true");
                        retModel.KsAnswerDescription = "资源管理器 - 预览窗格";
                        break;
                    case BOWinOsEnum.IsShowNavigationPane:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsShowNavigationPane", "true");
                        retModel.KsAnswerDescription = "资源管理器 - 导航窗格";
                        break;
                    case BOWinOsEnum.IsShowStatusBar:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "IsShowStatusBar", "true");
                        retModel.KsAnswerDescription = "资源管理器 - 查看 - 状态栏";
                        break;
                    case BOWinOsEnum.TxtWordWrap:
                        // Word wrap is stored on the ResourceManager element, so a candidate
                        // folder with no explorer answers gets the "未作答-资源管理器" error even for this
                        // text editor setting.
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(fileXe, "TxtWordWrap", "");
                        retModel.KsAnswerDescription = "TXT - 自动换行";
                        break;
                }
            }
            else
            {
                //文件属性、文件共享
                bool isFileAttr = (propEnum == BOWinOsEnum.FileIsExist
                    || propEnum == BOWinOsEnum.FileShortCut
                    || propEnum == BOWinOsEnum.FileIsReadOnly
                    || propEnum == BOWinOsEnum.FileIsHidden
                    || propEnum == BOWinOsEnum.FileIsArchive
                    || propEnum == BOWinOsEnum.ShareIsExist
                    || propEnum == BOWinOsEnum.ShareName
                    || propEnum == BOWinOsEnum.ShareProperites
                    || propEnum == BOWinOsEnum.FileView
                    || propEnum == BOWinOsEnum.TxtIsInsertDateTime
                    || propEnum == BOWinOsEnum.TxtIsInsertDate
                    || propEnum == BOWinOsEnum.TxtIsInsertTime
                    || propEnum == BOWinOsEnum.TxtContent
                    || propEnum == BOWinOsEnum.SortOrder);
                // File attribute, share, view, text content and sort queries all find the target
                // resource first. Each of them then reads from the first node that matched.
                if (isFileAttr)
                {
                    // RelativePath itself is overwritten with the normalized form, so later
                    // descriptions show it this way. For example "考生/Docs/a.txt" becomes
                    // "考生\DOCS\A.TXT". Chinese characters are not affected by ToUpper.
                    RelativePath = RelativePath.Replace("/", "\\").ToUpper();
                    // The type code comes back from GetFileType, goes through Convert.ToInt32 and
                    // is turned back into text for the filter. A value Convert cannot read as an
                    // integer throws a FormatException here.
                    int fileType = Convert.ToInt32(winOsUtils.GetFileType(RelativePath));
                    string strFileType = fileType.ToString();
                    // fileName2 is the normalized target, run through RemoveKzm and
                    // FormatStrToUpper. It serves both as the loose substring prefilter and as the
                    // exact tail of the accepted full paths below.
                    string fileName2 = winOsUtils.FormatStrToUpper(winOsUtils.RemoveKzm(RelativePath));
                    //处理属性外的快捷方式
                    string findNodeVal = RelativePath.ToLower().Contains(".lnk") ? "" : string.Format("Type={0}", strFileType);
                    List<XElement> xeLst = winOsUtils.FindNodes("Resource", findNodeVal);
                    // Collects the nodes that pass both the path check and, for shortcuts, the
                    // link check. Only its first entry is read later, so when several nodes
                    // qualify the first one kept wins.
                    List<XElement> xeReturnLst = new List<XElement>();
                    foreach (var item in xeLst)
                    {
                        // The node's own name is normalized the same way as the target so the two
                        // compare on equal terms.
                        string attrFileName = winOsUtils.FormatStrToUpper(winOsUtils.GetAttributeVal(item, "ResourceName", ""));
                        // This is a cheap prefilter: the node's own name must appear inside the
                        // target. An empty ResourceName always passes, because every string
                        // contains the empty string, and such nodes then rely on the full path
                        // check.
                        if (!fileName2.Contains(attrFileName))
                            continue;
                        //父节点为考生文件夹
                        List<string> parentFileName = winOsUtils.GetParentAttributeVal(item, "ResourceName");
                        // The joined ancestor path replaces the node name, and it is normalized
                        // the same way as fileName2 before the exact comparison.
                        attrFileName = winOsUtils.FormatStrToUpper(string.Join("\\", parentFileName));
                        //父节点存在多层文件夹
                        if (!attrFileName.Equals(fileName2) &&
                            !attrFileName.Equals(string.Format("本地磁盘(C:)\\考生\\{0}",fileName2))
                            && !attrFileName.Equals(string.Format("考生\\{0}",fileName2))
                            && !attrFileName.Equals(string.Format("计算机\\本地磁盘(C:)\\考生\\{0}",fileName2))
                            )
                            continue;
                        //判断快捷方式

                        if (RelativePath.ToLower().Contains(".lnk"))
                        {
                            // A shortcut only counts when its LinkTarget is non-blank. A node with
                            // the right path but no target is treated as if it did not exist.
                            string linkTarget = winOsUtils.GetAttributeVal(item, "LinkTarget", "");
                            if (!string.IsNullOrWhiteSpace(linkTarget))
                                xeReturnLst.Add(item);
                        }
                        else
                        {
                            // Non-shortcut targets are kept once the path matches; no further
                            // attribute is checked.
                            xeReturnLst.Add(item);
                        }
                    }
                    // The label depends only on whether the normalized path contains a dot.
                    // "A.TXT" is described as a file and "DOCS" as a folder, so a folder name with
                    // a dot in it is called a file in the text.
                    string fileTypeDesc = RelativePath.Contains(".") ? "文件" : "文件夹";
                    if (propEnum == BOWinOsEnum.FileIsExist)
                    {                        
                        // For the existence query a miss is a valid answer ("false"), not an
                        // error. Every other query in this group needs at least one match.
                        if (xeReturnLst.Count == 0)
                        {
                            retModel.KsAnswerTxt = "false";
                            retModel.KsAnswerDescription = string.Format("{0}‘{1}’不存在", fileTypeDesc, RelativePath);
                        }
                        else
                        {
                            retModel.KsAnswerTxt = "true";
                            retModel.KsAnswerDescription = string.Format("{0}‘{1}’存在", fileTypeDesc, RelativePath);
                        }                        
                    }
                    else
                    {
                        // The remaining properties all read from xeReturnLst[0], so with no match
                        // they report an error and return before any indexing.
                        if (xeReturnLst.Count == 0)
                        {
                            retModel.ErrInfo = string.Format("{0}‘{1}’不存在", fileTypeDesc, RelativePath);
                            return retModel;
                        }
                        // Holds the label for the three attribute flags. The other branches build
                        // their descriptions directly.
                        string propDesc = "";
                        if (propEnum == BOWinOsEnum.FileShortCut)
                        {
                            // Both values come from the first matching node. A missing Type falls
                            // back to "0", but a present non-numeric Type makes Convert.ToInt32
                            // throw. The answer is the link target followed directly by the
                            // extension text from GetFileTypeExtName, with no separator.
                            string retTarget = winOsUtils.GetAttributeVal(xeReturnLst[0], "LinkTarget", "");
                            string retTargetDesc = winOsUtils.GetFileTypeExtName(Convert.ToInt32(winOsUtils.GetAttributeVal(xeReturnLst[0], "Type", "0")));
                            retModel.KsAnswerTxt = retTarget + retTargetDesc;
                            retModel.KsAnswerDescription = string.Format("快捷方式‘{0}’的对象", RelativePath);
                        }
                        else if (propEnum == BOWinOsEnum.FileIsReadOnly || propEnum == BOWinOsEnum.FileIsHidden
                            || propEnum == BOWinOsEnum.FileIsArchive)
                        {
                            // The attribute list is upper-cased so the flag tests ignore case.
                            // Each test looks for the flag with a leading comma: "Normal,ReadOnly"
                            // becomes "NORMAL,READONLY" and contains ",READONLY", so the answer is
                            // "true". A list that is just "ReadOnly" has no comma before the flag
                            // and gives "false".
                            string props = winOsUtils.GetAttributeVal(xeReturnLst[0], "Properites", "").ToUpper();
                            switch (propEnum)
                            {
                                case BOWinOsEnum.FileIsReadOnly:
                                    if (props.Contains(",ReadOnly".ToUpper()))
                                    {
                                        retModel.KsAnswerTxt = "true";
                                        propDesc = "只读";
                                    }
                                    else
                                    {
                                        retModel.KsAnswerTxt = "false";
                                        propDesc = "未只读";
                                    }
                                    break;
                                case BOWinOsEnum.FileIsHidden:
                                    if (props.Contains(",Hide".ToUpper()))
                                    {
                                        retModel.KsAnswerTxt = "true";
                                        propDesc = "隐藏";
                                    }
                                    else
                                    {
                                        retModel.KsAnswerTxt = "false";
                                        propDesc = "未隐藏";
                                    }
                                    break;
                                case BOWinOsEnum.FileIsArchive:
                                    if (props.Contains(",Archive".ToUpper()))
                                    {
                                        retModel.KsAnswerTxt = "true";
                                        propDesc = "存档";
                                    }
                                    else
                                    {
                                        retModel.KsAnswerTxt = "false";
                                        propDesc = "未存档";
                                    }
                                    break;
                            }
                            // The description joins the normalized path and the flag label, for
                            // example "考生\A.TXT 只读".
                            retModel.KsAnswerDescription = string.Format("{0} {1}", RelativePath, propDesc);
                        }
                        else if (propEnum == BOWinOsEnum.ShareIsExist
                            || propEnum == BOWinOsEnum.ShareName
                            || propEnum == BOWinOsEnum.ShareProperites)
                        {
                            // The share data is upper-cased as a whole, so share names in the
                            // answers below come back in upper case. Any non-blank value counts as
                            // shared.
                            string strShare = winOsUtils.GetAttributeVal(xeReturnLst[0], "Share", "").ToUpper();
                            bool isShare = (!string.IsNullOrWhiteSpace(strShare));
                            // Starts from an empty string so the appends below and the final Trim
                            // never run on null.
                            retModel.KsAnswerTxt = "";
                            switch (propEnum)
                            {
                                case BOWinOsEnum.ShareIsExist:
                                    // bool.ToString gives "True" or "False" with a capital letter.
                                    // Most other yes/no answers in this method are the lower-case
                                    // literals.
                                    retModel.KsAnswerTxt = isShare.ToString();
                                    retModel.KsAnswerDescription = string.Format("{0} {1}", RelativePath, !isShare ? "未共享" : "已共享");
                                    break;
                                case BOWinOsEnum.ShareName:
                                    if (isShare)
                                    {                                        
                                        // Share records are separated by the marker text
                                        // (upper-cased to match the data), and empty pieces are
                                        // dropped. Within a record, the first '|' field is the
                                        // share name. For example
                                        // "####SHARE####DOCS|FULL####SHARE####PUB|READ" gives
                                        // records "DOCS|FULL" and "PUB|READ".
                                        string[] array2 = strShare.Split(new string[] { "####Share####".ToUpper() }, System.StringSplitOptions.RemoveEmptyEntries);
                                        foreach (string strArray2 in array2)
                                        {
                                            string[] array3 = strArray2.Split('|');
                                            string testStr = array3[0];
                                            // The match is a substring test against Define1
                                            // upper-cased, so Define1 "doc" also picks a share
                                            // named "DOCS". Define1 must be non-null here because
                                            // ToUpper is called on it. Only the name field of each
                                            // matching record is appended.
                                            if (testStr.Contains(this.Define1.ToUpper()))
                                            {
                                                retModel.KsAnswerTxt += testStr + "|";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No return follows this error. KsAnswerTxt stays empty,
                                        // goes through the Trim below and reaches the final
                                        // return.
                                        retModel.ErrInfo = string.Format("{0} 未共享", RelativePath);
                                    }
                                    break;
                                case BOWinOsEnum.ShareProperites:
                                    if (isShare)
                                    {
                                        string[] shareArray = strShare.Split(new string[] { "####Share####".ToUpper() }, System.StringSplitOptions.RemoveEmptyEntries);
                                        foreach (string strArray2 in shareArray)
                                        {
                                            string[] array3 = strArray2.Split('|');
                                            string testStr = array3[0];
                                            if (testStr.Contains(this.Define1.ToUpper()))
                                            {
                                                // Here the whole record, not just its name, is
                                                // appended. Define1 "docs" on the sample data gives
                                                // "DOCS|FULL|", which the trim turns into
                                                // "DOCS|FULL".
                                                retModel.KsAnswerTxt += strArray2 + "|";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        retModel.ErrInfo = string.Format("{0} 未共享", RelativePath);
                                    }
                                    break;
                            }
                            // Trimming strips the separator added after the last match and any
                            // pipe at the start. Several matches stay joined by single pipes, for
                            // example "DOCS|PUB".
                            retModel.KsAnswerTxt = retModel.KsAnswerTxt.Trim('|');
                        }
                        else if (propEnum == BOWinOsEnum.FileView)
                        {
                            // The view mode is returned exactly as stored, with no mapping to a
                            // label.
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeReturnLst[0], "View", "");
                            retModel.KsAnswerDescription = string.Format("‘{0}’视图方式", RelativePath);
                        }
                        else if (propEnum == BOWinOsEnum.TxtIsInsertDateTime || propEnum == BOWinOsEnum.TxtIsInsertDate
                            || propEnum == BOWinOsEnum.TxtIsInsertTime)
                        {
                            // The flag must read "true" (any case) before the text content is
                            // checked at all.
                            string isInsertDate = winOsUtils.GetAttributeVal(xeReturnLst[0], "IsInsertDate", "");
                            // XElement.Value is the joined text of the element and all its
                            // descendants, so text split across child nodes is searched as one
                            // string.
                            string txtVal = (xeReturnLst[0].Value == null) ? "" : xeReturnLst[0].Value.ToString();
                            bool isOk = false;
                            // If the insert flag is not "true", isOk stays false, the answer
                            // becomes "False" and no description is set.
                            if (isInsertDate.Equals("true", StringComparison.OrdinalIgnoreCase))
                            {
                                Regex regex = null;
                                //格式：10:24 2012/03/09
                                switch (propEnum)
                                {
                                    case BOWinOsEnum.TxtIsInsertDateTime:
                                        // IsMatch looks for the pattern anywhere in the text.
                                        // "10:24 2012/03/09" matches. "9:05 2012/3/9" does not,
                                        // because both the hour and month parts need at least two
                                        // characters.
                                        regex = new Regex(@"((20|21|22|23|[0-1]+\d):[0-5]+\d) (\d{4}\/[0-1]+\d\/[0-3]+\d)");
                                        isOk = regex.IsMatch(txtVal);
                                        retModel.KsAnswerDescription = string.Format("‘{0}’文档中是否插入系统日期时间", RelativePath);
                                        break;
                                    case BOWinOsEnum.TxtIsInsertDate:
                                        // Date only: "2012/03/09" matches. "2012/3/9" fails,
                                        // because the month must start with 0 or 1 followed by a
                                        // digit.
                                        regex = new Regex(@"(\d{4}\/[0-1]+\d\/[0-3]+\d)");
                                        retModel.KsAnswerDescription = string.Format("‘{0}’文档中是否插入系统日期", RelativePath);
                                        isOk = regex.IsMatch(txtVal);
                                        break;
                                    case BOWinOsEnum.TxtIsInsertTime:
                                        // Time only: "23:59" matches. "24:00" does not, because 24
                                        // is neither 20–23 nor a 0/1 followed by a digit.
                                        regex = new Regex(@"((20|21|22|23|[0-1]+\d):[0-5]+\d)");
                                        isOk = regex.IsMatch(txtVal);
                                        retModel.KsAnswerDescription = string.Format("‘{0}’文档中是否插入系统时间", RelativePath);
                                        break;
                                }
                            }
                            // The answer is "True" or "False" with a capital letter, from
                            // bool.ToString.
                            retModel.KsAnswerTxt = isOk.ToString();
                        }
                        else if (propEnum == BOWinOsEnum.TxtContent)
                        {
                            // Returns the joined text content of the first matching node as the
                            // answer.
                            retModel.KsAnswerTxt = (xeReturnLst[0].Value == null) ? "" : xeReturnLst[0].Value.ToString();
                            retModel.KsAnswerDescription = string.Format("‘{0}’文档内容", RelativePath);
                        }
                        else if (propEnum == BOWinOsEnum.SortOrder)
                        {
                            // Both codes are read as text and turned into labels. A missing or
                            // unknown sort code is shown as 名称 (name), and any order code other
                            // than "1" is shown as ascending.
                            string sortType = winOsUtils.GetAttributeVal(xeReturnLst[0], "SortType", "");
                            string orderType = winOsUtils.GetAttributeVal(xeReturnLst[0], "SortOrder", "");
                            switch (sortType)
                            {
                                case "1":
                                    sortType = "修改日期";
                                    break;
                                case "2":
                                    sortType = "类型";
                                    break;
                                case "3":
                                    sortType = "大小";
                                    break;
                                default:
                                    sortType = "名称";
                                    break;
                            }
                            switch (orderType)
                            {
                                case "1":
                                    orderType = "递减";
                                    break;
                                default:
                                    orderType = "递增";
                                    break;
                            }
                            // For example SortType "2" and SortOrder "" give "按类型递增".
                            retModel.KsAnswerTxt = string.Format("按{0}{1}", sortType, orderType);
                            retModel.KsAnswerDescription = string.Format("‘{0}’排序方式", RelativePath);
                        }
                    }
                }
            }
                //计算器
            if (propEnum == BOWinOsEnum.CaclViewType || propEnum == BOWinOsEnum.ViewOther)
            {
                // All calculator settings come from the first Cacl element. With none, the
                // candidate is treated as having set nothing.
                List<XElement> caclNodes = winOsUtils.FindNodes("Cacl", "");
                if (caclNodes.Count == 0)
                {
                    retModel.ErrInfo = "对计算器未做任何设置！";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.CaclViewType:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(caclNodes[0], "ViewType", "");
                        retModel.KsAnswerDescription = "计算器-查看类型";
                        break;
                    case BOWinOsEnum.ViewOther:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(caclNodes[0], "ViewOther", "");
                        retModel.KsAnswerDescription = "计算器-查看";
                        break;
                }                
            }
            else if (propEnum == BOWinOsEnum.DateResult || propEnum == BOWinOsEnum.DateProcess)
            {
                switch (propEnum)
                {
                    case BOWinOsEnum.DateResult:
                        // A blank Define1 means no filter, so every DateResult element counts.
                        // Otherwise "Result=$C$" plus Define1 is passed to FindNodes as the filter
                        // text.
                        string findResult = string.IsNullOrWhiteSpace(this.Define1) ? "" : string.Format("Result=$C${0}", this.Define1);
                        List<XElement> dateResultXEList = winOsUtils.FindNodes("DateResult", findResult);
                        if (dateResultXEList.Count == 0)
                        {
                            retModel.ErrInfo = string.Format("计算器-未执行日期计算‘{0}’操作！", this.Define1);
                            return retModel;
                        }
                        foreach (XElement xe in dateResultXEList)
                        {
                            // Each match adds its Result followed by a comma. Results "10" and
                            // "20" give "10,20," and the trim below gives "10,20".
                            retModel.KsAnswerTxt += winOsUtils.GetAttributeVal(xe, "Result", "") + ",";
                        }
                        retModel.KsAnswerTxt = retModel.KsAnswerTxt.Trim(',');
                        retModel.KsAnswerDescription = "计算器-日期计算结果";
                        break;
                    case BOWinOsEnum.DateProcess:
                        // Date process answers are stored on the same DateResult elements. Only
                        // the filter attribute and the attribute read below differ from the result
                        // case.
                        string findDateResult = string.IsNullOrWhiteSpace(this.Define1) ? "" : string.Format("DateProcess=$C${0}", this.Define1);
                        List<XElement> dateProcessXEList = winOsUtils.FindNodes("DateResult", findDateResult);
                        if (dateProcessXEList.Count == 0)
                        {
                            retModel.ErrInfo = string.Format("计算器-未执行日期计算‘{0}’操作！", this.Define1);
                            return retModel;
                        }
                        foreach (XElement xe in dateProcessXEList)
                        {
                            // Collects each element's DateProcess text in the order FindNodes
                            // returns them, then trims the final comma as above.
                            retModel.KsAnswerTxt += winOsUtils.GetAttributeVal(xe, "DateProcess", "") + ",";
                        }
                        retModel.KsAnswerTxt = retModel.KsAnswerTxt.Trim(',');
                        retModel.KsAnswerDescription = "计算器-日期过程";
                        break;
                }
            }
            //用户
            if (propEnum == BOWinOsEnum.IsExistAccountName
                || propEnum == BOWinOsEnum.AccountType
                || propEnum == BOWinOsEnum.AccountPwd
                || propEnum == BOWinOsEnum.AccountPwdTips
                || propEnum == BOWinOsEnum.AccountPicIndex)
            {
                // Account queries use UserAccountParse on the folder path rather than winOsUtils.
                // The account is looked up by the name in Define1.
                UserAccountParse UAPClass = new UserAccountParse(path);
                XeNodeModel xm = UAPClass.FindAccountByName(this.Define1);
                // Existence is answered "true" or "false" without an error. No description is set
                // for any account query.
                if (propEnum == BOWinOsEnum.IsExistAccountName)
                    retModel.KsAnswerTxt = (xm == null) ? "false" : "true";
                else
                {                    
                    if (xm == null)
                    {
                        retModel.ErrInfo = "未找到指定的帐户名！";
                        return retModel;
                    }
                    // Which node property is read depends on the enum, through OsConfigXmlUtils,
                    // so the attribute name is not written here.
                    retModel.KsAnswerTxt = xm.GetNodePropVal(OsConfigXmlUtils.GetNodeKeyNameByEnu(propEnum));
                }
            }
            //用户家长控制
            if (propEnum == BOWinOsEnum.IsParentCtrl
                || propEnum == BOWinOsEnum.PcTimeControlRange
                || propEnum == BOWinOsEnum.IsAllowPlayGame)
            {
                // Parent control is found in two steps. First the UserAccount element whose Name
                // is Define1, then the ParentCtrl element whose ParentID is that account's SID.
                // Errors in this group do not return early, because no later branch handles these
                // values.
                List<XElement> userAccountNodes = this.winOsUtils.FindNodes("UserAccount", string.Format("Name={0}", this.Define1));
                if (userAccountNodes.Count == 0)
                {
                    retModel.ErrInfo = string.Format("未找到指定的帐户‘{0}’！", this.Define1);
                }
                else
                {
                    // A missing SID gives an empty string, so the next filter becomes "ParentID="
                    // with nothing after it.
                    string testSID = this.winOsUtils.GetAttributeVal(userAccountNodes[0], "SID", "");
                    string findParentCtrlVal = string.Format("ParentID={0}", testSID);
                    List<XElement> parentCtrlXe = this.winOsUtils.FindNodes("ParentCtrl", findParentCtrlVal);
                    if (parentCtrlXe.Count == 0)
                    {
                        retModel.ErrInfo = string.Format("帐户‘{0}’未设置家长控制！", this.Define1);
                    }
                    else
                    {
                        switch (propEnum)
                        {
                            case BOWinOsEnum.IsParentCtrl:
                                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(parentCtrlXe[0], "IsEnable", "");
                                retModel.KsAnswerDescription = string.Format("帐户‘{0}’是否启用家长控制", Define1);
                                break;
                            case BOWinOsEnum.PcTimeControlRange:
                                string testStr = winOsUtils.GetAttributeVal(parentCtrlXe[0], "PcTimeControlRange", "");
                                // Define2 must be non-null, because Split is called on it. Split
                                // always returns at least one element, so the count test holds
                                // whenever it runs. Whether slicing happens then depends only on
                                // testStr being non-blank.
                                string[] strArray = this.Define2.Split(',');
                                if (strArray.Count() > 0 && !string.IsNullOrWhiteSpace(testStr))
                                {
                                    foreach (string str in strArray)
                                    {                                        
                                        // Every "7" in the day text becomes "0", so day "7" reads
                                        // the same slice as day "0", and "17" would become "10".
                                        // Convert.ToInt32 accepts surrounding spaces, so "1, 2"
                                        // works. An empty entry, as from a Define2 of "", throws a
                                        // FormatException.
                                        int retIndex = Convert.ToInt32(str.Replace("7", "0"));
                                        // Each day is a 24-character slice starting at index*24.
                                        // For example, day "2" reads characters 48 to 71. testStr
                                        // must be at least index*24+24 characters long, or
                                        // Substring throws.
                                        retModel.KsAnswerTxt += testStr.Substring(retIndex * 24, 24) + ",";
                                    }
                                    // The slices are joined with commas, and the trim removes the
                                    // comma after the last one.
                                    retModel.KsAnswerTxt = retModel.KsAnswerTxt.Trim(',');
                                }
                                else
                                {
                                    // With no stored time range, the (possibly empty) raw value is
                                    // returned unsliced.
                                    retModel.KsAnswerTxt = testStr;
                                }
                                retModel.KsAnswerDescription = string.Format("帐户‘{0}’家长控制-时间控制", Define1);
                                break;
                            case BOWinOsEnum.IsAllowPlayGame:
                                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(parentCtrlXe[0], "AllowPlayGame", "");
                                retModel.KsAnswerDescription = string.Format("帐户‘{0}’允许玩游戏", Define1);
                                break;
                        }
                    }
                }
            }
            //用户家长控制-游戏
            if (propEnum == BOWinOsEnum.IsUngradedGames
                || propEnum == BOWinOsEnum.HighestGrade
                || propEnum == BOWinOsEnum.BlockedGameDesc)
            {
                // Game limits use the same account-to-SID steps as parent control, but with the
                // GameLimit element. This if begins an else-if chain that runs to the end of the
                // method, so each later group excludes this one and every other group in the
                // chain.
                List<XElement> userAccountNodes = this.winOsUtils.FindNodes("UserAccount", string.Format("Name={0}",this.Define1));
                if (userAccountNodes.Count == 0)
                {
                    retModel.ErrInfo = string.Format("未找到指定的帐户‘{0}’！", this.Define1);
                }
                else
                {
                    string testSID = this.winOsUtils.GetAttributeVal(userAccountNodes[0], "SID", "");
                    string findParentCtrlVal2 = string.Format("ParentID={0}", testSID);
                    // A GameLimit element is tied to the account through its ParentID.
                    List<XElement> parentCtrlXe2 = this.winOsUtils.FindNodes("GameLimit", findParentCtrlVal2);
                    if (parentCtrlXe2.Count == 0) 
                    {
                        retModel.ErrInfo = string.Format("帐户‘{0}’未设置游戏分级！", this.Define1);
                    }
                    else
                    {
                        switch (propEnum)
                        {
                            case BOWinOsEnum.IsUngradedGames:
                                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(parentCtrlXe2[0], "IsUngradedGames", "");
                                retModel.KsAnswerDescription = string.Format("帐户‘{0}’是否允许玩未分级的游戏", Define1);
                                break;
                            case BOWinOsEnum.HighestGrade:
                                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(parentCtrlXe2[0], "HighestGrade", "");
                                retModel.KsAnswerDescription = string.Format("帐户‘{0}’允许玩游戏的最高分级", Define1);
                                break;
                            case BOWinOsEnum.BlockedGameDesc:
                                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(parentCtrlXe2[0], "BlockedGameDesc", "");
                                retModel.KsAnswerDescription = string.Format("帐户‘{0}’阻止的游戏描述", Define1);
                                break;
                        }
                    }
                }
            }
            //个性化-主题;个性化-桌面背景
            else if (propEnum == BOWinOsEnum.ThemeType
                || propEnum == BOWinOsEnum.ThemeNameIndex                
                || propEnum == BOWinOsEnum.SysBgImgPosIndex
                || propEnum == BOWinOsEnum.SysBgImgTimeInterval
                || propEnum == BOWinOsEnum.SysBgImgDisorderedPlay
                || propEnum == BOWinOsEnum.IsAddedClock
                || propEnum == BOWinOsEnum.ClockStyle
                || propEnum == BOWinOsEnum.IsShowSecondOfClock
                || propEnum == BOWinOsEnum.DeskTopClockName
                || propEnum == BOWinOsEnum.ClockTimeZone
                || propEnum == BOWinOsEnum.ClockIsFrontDisplay)
            {
                // These personalization values are read through OsScoringXmlQry on the folder
                // path. Both the element name and the property key come from the enum through
                // OsConfigXmlUtils. No description is set for them.
                OsScoringXmlQry OSClass = new OsScoringXmlQry(path);
                XeNodeModel nodeModel = OSClass.FindNodeValueByKey(new XeNodeModel { NodeName = OsConfigXmlUtils.GetNodeNameByEnu(propEnum) });
                if (nodeModel == null)
                {
                    retModel.ErrInfo = "考生未作答！";
                    return retModel;
                }
                // The property key comes from the same enum mapping used for the user account
                // queries.
                retModel.KsAnswerTxt = nodeModel.GetNodePropVal(OsConfigXmlUtils.GetNodeKeyNameByEnu(propEnum));
            }
            else if (propEnum == BOWinOsEnum.Theme)
            {
                // The theme answer joins the stored theme type with a label derived from the type
                // and an index. When no SysTheme element exists, only ErrInfo is set.
                List<XElement> xeLst = winOsUtils.FindNodes("SysTheme", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-主题";                    
                }
                else
                {
                    //主题类型
                    string typeIndex = winOsUtils.GetAttributeVal(xeLst[0], "ThemeType", "");
                    string themeIndex = winOsUtils.GetAttributeVal(xeLst[0], "ThemeIndex", "");
                    string testStr = "";
                    // The type is compared in lower case, but the answer shows it as stored. An
                    // unknown type leaves the label empty, giving for example "Other-".
                    switch (typeIndex.ToLower())
                    {
                        case "mytheme":
                            // A custom theme is described from the desktop background. If there is
                            // no SysDesktopBgImg element, the label stays empty.
                            List<XElement> xe2Lst = winOsUtils.FindNodes("SysDesktopBgImg", "");
                            if (xe2Lst.Count > 0)
                            {
                                switch (winOsUtils.GetAttributeVal(xe2Lst[0], "ImgLocationIndex", ""))
                                {
                                    case "0":
                                        testStr = "Windows桌面背景";
                                        // A comma is appended so every index ends in one. Removing
                                        // tokens such as "7," then drops whole entries: "7,8"
                                        // becomes "7,8,".
                                        string picIndex = winOsUtils.GetAttributeVal(xe2Lst[0], "PicIndexs", "") + ",";
                                        // The groups are tested in order, and the first one that
                                        // removes everything wins. For "7,8," the first three
                                        // groups (0, 1–6) leave "7,8,", while the 7–12 group
                                        // empties it, so the label is 风景.
                                        if (this.MultipleReplace(picIndex, "0,").Equals(""))
                                        {
                                            testStr = "Windows 7";
                                        }
                                        else if (this.MultipleReplace(picIndex, "1,", "2,", "3,", "4,", "5,", "6,").Equals(""))
                                        {
                                            testStr = "场景";
                                        }
                                        else if (this.MultipleReplace(picIndex, "7,", "8,", "9,", "10,", "11,", "12,").Equals(""))
                                        {
                                            testStr = "风景";
                                        }
                                        else if (this.MultipleReplace(picIndex, "13,", "14,", "15,", "16,", "17,", "18,").Equals(""))
                                        {
                                            testStr = "建筑";
                                        }
                                        else if (this.MultipleReplace(picIndex, "19,", "20,", "21,", "22,", "23,", "24,").Equals(""))
                                        {
                                            testStr = "人物";
                                        }
                                        else if (this.MultipleReplace(picIndex, "25,", "26,", "27,", "28,", "29,", "30,").Equals(""))
                                        {
                                            testStr = "中国";
                                        }
                                        else if (this.MultipleReplace(picIndex, "31,", "32,", "33,", "34,", "35,", "36,").Equals(""))
                                        {
                                            testStr = "自然";
                                        }
                                        else
                                        {
                                            // Indexes that do not all fall in one group are listed
                                            // as they are. "1,7" gives "Windows桌面背景-1,7".
                                            string picIndexStr = "Windows桌面背景-{0}";
                                            testStr = string.Format(picIndexStr, picIndex.Trim(','));
                                        }
                                        break;
                                    case "1":
                                        testStr = "图片库";
                                        break;
                                    case "2":
                                        testStr = "顶级照片";
                                        break;
                                    case "3":
                                        // picIndex is the variable declared in the "0" case;
                                        // switch sections share one scope. Here it is read without
                                        // an added comma, so "5" gives "纯色-5".
                                        picIndex = winOsUtils.GetAttributeVal(xe2Lst[0], "PicIndexs", "");
                                        testStr = string.Format("纯色-{0}", picIndex);
                                        break;
                                    case "4":
                                        testStr = "其它";
                                        break;
                                }
                            }
                            break;
                        case "aerotheme":
                            // The Aero theme index maps to a fixed label. An index outside 0–6
                            // leaves the label empty.
                            switch (themeIndex)
                            {
                                case "0":
                                    testStr = "Windows 7";
                                    break;
                                case "1":
                                    testStr = "建筑";
                                    break;
                                case "2":
                                    testStr = "人物";
                                    break;
                                case "3":
                                    testStr = "风景";
                                    break;
                                case "4":
                                    testStr = "自然";
                                    break;
                                case "5":
                                    testStr = "场景";
                                    break;
                                case "6":
                                    testStr = "中国";
                                    break;
                            }
                            break;
                        case "hctheme":
                            // The high-contrast index maps to one of six labels. Any other index
                            // leaves the label empty.
                            switch (themeIndex)
                            {
                                case "0":
                                    testStr = "Windows7 Basic";
                                    break;
                                case "1":
                                    testStr = "Windows经典";
                                    break;
                                case "2":
                                    testStr = "高对比度 #1";
                                    break;
                                case "3":
                                    testStr = "高对比度 #2";
                                    break;
                                case "4":
                                    testStr = "高对比黑色";
                                    break;
                                case "5":
                                    testStr = "高对比白色";
                                    break;
                            }
                            break;
                    }
                    // For example ThemeType "AeroTheme" with ThemeIndex "3" gives "AeroTheme-风景".
                    retModel.KsAnswerTxt = string.Format("{0}-{1}", typeIndex, testStr);
                    retModel.KsAnswerDescription = "主题";
                }
            }
            else if (propEnum == BOWinOsEnum.SysBgPicIndex)
            {
                // The raw PicIndexs text is returned, unlike the theme branch, which groups those
                // same indexes into a label.
                List<XElement> xeLst = winOsUtils.FindNodes("SysDesktopBgImg", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-个性化桌面背景";
                }
                else
                {
                    retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "PicIndexs", "");
                    retModel.KsAnswerDescription = "个性化桌面背景图片";
                }
            }
            //个性化-桌面背景-桌面外观
            else if (propEnum == BOWinOsEnum.IsAddedCalendar
                || propEnum == BOWinOsEnum.CalendarStyle
                || propEnum == BOWinOsEnum.CalendarTransparency
                || propEnum == BOWinOsEnum.CalendarFrontDisplay)
            {
                // The "is added" query never fails: with no Calendar element it answers "0",
                // otherwise the stored IsOnDesktop value. The other calendar queries need the
                // element.
                List<XElement> xeLst = winOsUtils.FindNodes("Calendar", "");
                if (propEnum == BOWinOsEnum.IsAddedCalendar)
                {
                    retModel.KsAnswerTxt = (xeLst.Count == 0) ? "0" : winOsUtils.GetAttributeVal(xeLst[0], "IsOnDesktop", "");
                    retModel.KsAnswerDescription = "在桌面上是否显示日历";
                }
                else
                {
                    if (xeLst.Count == 0)
                    {
                        retModel.ErrInfo = "桌面未添加-日历小工具";
                        return retModel;
                    }
                    switch (propEnum)
                    {
                        case BOWinOsEnum.CalendarStyle:
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "StyleIndex", "");
                            retModel.KsAnswerDescription = "桌面日历-尺寸";
                            break;
                        case BOWinOsEnum.CalendarTransparency:
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "Transparency", "");
                            retModel.KsAnswerDescription = "桌面日历-不透明比例";
                            break;
                        case BOWinOsEnum.CalendarFrontDisplay:
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "FrontDisplay", "");
                            retModel.KsAnswerDescription = "桌面日历-前端显示";
                            break;
                    }
                }
            }
            //个性化-桌面背景-桌面外观
            else if (propEnum == BOWinOsEnum.IsAddedCpuDashboard
                || propEnum == BOWinOsEnum.CpuDashboardStyle
                || propEnum == BOWinOsEnum.CpuDashboardTransparency
                || propEnum == BOWinOsEnum.CpuDashboardFrontDisplay)
            {
                // Same pattern as the calendar: "0" when there is no CpuDashboard element,
                // otherwise its stored IsOnDesktop value. The style and display queries need the
                // element.
                List<XElement> xeLst = winOsUtils.FindNodes("CpuDashboard", "");
                if (propEnum == BOWinOsEnum.IsAddedCpuDashboard)
                {
                    retModel.KsAnswerTxt = (xeLst.Count == 0) ? "0" : winOsUtils.GetAttributeVal(xeLst[0], "IsOnDesktop", "");
                    retModel.KsAnswerDescription = "在桌面上是否显示CPU仪表盘";
                }
                else
                {
                    if (xeLst.Count == 0)
                    {
                        retModel.ErrInfo = "未添加-CPU仪表盘";
                        return retModel;
                    }
                    switch (propEnum)
                    {
                        case BOWinOsEnum.CpuDashboardStyle:
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "StyleIndex", "");
                            retModel.KsAnswerDescription = "CPU仪表盘-尺寸";
                            break;
                        case BOWinOsEnum.CpuDashboardTransparency:
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "Transparency", "");
                            retModel.KsAnswerDescription = "CPU仪表盘-不透明比例";
                            break;
                        case BOWinOsEnum.CpuDashboardFrontDisplay:
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "FrontDisplay", "");
                            retModel.KsAnswerDescription = "CPU仪表盘-前端显示";
                            break;
                    }
                }
            }
            else if (propEnum == BOWinOsEnum.IsAddedSlideShow
                || propEnum == BOWinOsEnum.SlideShowSetting)
            {
                // The slide show follows the same "is added" pattern. Its other settings are all
                // read through the attribute named in Find.
                List<XElement> xeLst = winOsUtils.FindNodes("SlideShow", "");
                if (propEnum == BOWinOsEnum.IsAddedSlideShow)
                {
                    retModel.KsAnswerTxt = (xeLst.Count == 0) ? "0" : winOsUtils.GetAttributeVal(xeLst[0], "IsOnDesktop", "");
                    retModel.KsAnswerDescription = "在桌面上是否显示幻灯片放映小工具";
                }
                else
                {
                    if (xeLst.Count == 0)
                    {
                        retModel.ErrInfo = "未添加-幻灯片放映小工具";
                        return retModel;
                    }                    
                    // Find is used directly as the attribute name. Find "DisplayTime" reads that
                    // attribute and is described as 每张图片显示的时间.
                    retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], Find, "");
                    string desc = "";
                    switch (Find)
                    {
                        case "StyleIndex":
                            desc = "尺寸";
                            break;
                        case "Transparency":
                            desc = "不透明比例";
                            break;
                        case "FrontDisplay":
                            desc = "前端显示";
                            break;
                        case "Folder":
                            desc = "文件夹位置";
                            break;
                        case "IsContainFolder":
                            desc = "包括子文件夹";
                            break;
                        case "DisplayTime":
                            desc = "每张图片显示的时间";
                            break;
                        case "PicConvert":
                            desc = "图片之间转换";
                            break;
                        case "IsRandom":
                            desc = "随机显示图片";
                            break;
                        default:
                            // A Find value with no label shows its own name in the description,
                            // for example "幻灯片放映-Speed".
                            desc = Find;
                            break;
                    }
                    retModel.KsAnswerDescription = string.Format("幻灯片放映-{0}", desc);
                }
            }
            //系统属性
            else if (propEnum == BOWinOsEnum.ComputerName
                || propEnum == BOWinOsEnum.ComputerDesc
                || propEnum == BOWinOsEnum.ComputerDomain
                || propEnum == BOWinOsEnum.WorkGroup)
            {
                // Name, description, domain and work group are all attributes of the first
                // SysPropCmptName element.
                List<XElement> xeLst = winOsUtils.FindNodes("SysPropCmptName", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未作答-计算机系统属性";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.ComputerName:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "CmptName", "");
                        retModel.KsAnswerDescription = "计算机名";
                        break;
                    case BOWinOsEnum.ComputerDesc:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "CmptDesc", "");
                        retModel.KsAnswerDescription = "计算机描述";
                        break;
                    case BOWinOsEnum.ComputerDomain:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "Domain", "");
                        retModel.KsAnswerDescription = "计算机所属域";
                        break;
                    case BOWinOsEnum.WorkGroup:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "WorkGroup", "");
                        retModel.KsAnswerDescription = "计算机工作组";
                        break;
                }
            }
            else if (propEnum == BOWinOsEnum.RemoteHelp
                || propEnum == BOWinOsEnum.RemoteDesktop)
            {
                // Both remote settings come from the first SysPropRemote element and are returned
                // as stored.
                List<XElement> xeLst = winOsUtils.FindNodes("SysPropRemote", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未作答-远程";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.RemoteHelp:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "RemoteHelp", "");
                        retModel.KsAnswerDescription = "远程访问";
                        break;
                    case BOWinOsEnum.RemoteDesktop:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "RemoteDesktop", "");
                        retModel.KsAnswerDescription = "远程桌面";
                        break;
                }
            }
            //系统-系统-显示
            else if (propEnum == BOWinOsEnum.ScreenResolution
                || propEnum == BOWinOsEnum.DisplayZoomIndex)
            {
                // The resolution answer is the stored SelectedText, not an index. The text-size
                // answer is an index.
                List<XElement> xeLst = winOsUtils.FindNodes("ScreenResln", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-屏幕分辨率";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.ScreenResolution:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "SelectedText", "");
                        retModel.KsAnswerDescription = "屏幕分辨率";
                        break;
                    case BOWinOsEnum.DisplayZoomIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "DisplayZoomIndex", "");
                        retModel.KsAnswerDescription = "屏幕分辨率-文本大小";
                        break;
                }
            }
            //系统-个性化-窗口颜色
            else if (propEnum == BOWinOsEnum.WindowColor
                || propEnum == BOWinOsEnum.TransparentEffect
                || propEnum == BOWinOsEnum.ColorConcentration)
            {
                // Window color is returned as a selection index. Transparency and color intensity
                // are returned as stored.
                List<XElement> xeLst = winOsUtils.FindNodes("WindowColor", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-窗口颜色";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.WindowColor:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "SelectedIndex", "");
                        retModel.KsAnswerDescription = "窗口颜色";
                        break;
                    case BOWinOsEnum.TransparentEffect:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "TransparentEffect", "");
                        retModel.KsAnswerDescription = "窗口颜色-透明效果";
                        break;
                    case BOWinOsEnum.ColorConcentration:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ColorConcentration", "");
                        retModel.KsAnswerDescription = "窗口颜色-颜色浓度";
                        break;
                }
            }
            //系统-电源选项
            else if (propEnum == BOWinOsEnum.PowerPlan
                || propEnum == BOWinOsEnum.CustomPowerPlan
                || propEnum == BOWinOsEnum.PowerPlanSelState
                || propEnum == BOWinOsEnum.CloseScreenTime
                || propEnum == BOWinOsEnum.SleepTime)
            {
                // The current-plan query looks only at the plan marked selected. The other queries
                // pick plans by Define1 through GetPowerPlanNode.
                List<XElement> planNodes = new List<XElement>();
                if (propEnum == BOWinOsEnum.PowerPlan)
                {
                    // With no selected plan, KsAnswerTxt is left unset and no ErrInfo is written;
                    // only the description is filled.
                    planNodes = winOsUtils.FindNodes("PowerPlanSetting", "Selected=1");
                    if (planNodes.Count > 0)
                    {
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(planNodes[0], "Name", "");
                    }
                    retModel.KsAnswerDescription = "当前选择电源计划";
                }
                else
                {
                    planNodes = this.GetPowerPlanNode();
                    if (planNodes.Count == 0)
                    {
                        retModel.ErrInfo = "未作答-电源计划";
                        return retModel;
                    }
                    switch (propEnum)
                    {
                        case BOWinOsEnum.CustomPowerPlan:
                            string testStr = "";
                            // Each plan name loses its 自定义电源计划- prefix, and the names are joined
                            // with 、. Plans named 自定义电源计划-A and 自定义电源计划-B give "A、B".
                            foreach (XElement item in planNodes)
                            {
                                testStr += winOsUtils.GetAttributeVal(item, "Name", "").Replace("自定义电源计划-", "") + "、";
                            }
                            retModel.KsAnswerTxt = testStr.Trim('、');
                            retModel.KsAnswerDescription = "自定义电源计划";
                            break;
                        case BOWinOsEnum.PowerPlanSelState:
                            // The remaining plan values come from the first plan GetPowerPlanNode
                            // returned.
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(planNodes[0], "Selected", "");
                            retModel.KsAnswerDescription = "电源计划选中状态";
                            break;
                        case BOWinOsEnum.CloseScreenTime:
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(planNodes[0], "CloseScreenTime", "");
                            retModel.KsAnswerDescription = "关闭显示器时间";
                            break;
                        case BOWinOsEnum.SleepTime:
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(planNodes[0], "SleepTime", "");
                            retModel.KsAnswerDescription = "睡眠时间";
                            break;
                    }
                }
            }
            else if (propEnum == BOWinOsEnum.PressPowerButton
                || propEnum == BOWinOsEnum.IsPassWordWakeUp)
            {
                // Advanced power settings are found by name: the chosen plan's Name plus "-高级设置".
                // Plan 自定义电源计划-A gives 自定义电源计划-A-高级设置.
                List<XElement> planNodes = this.GetPowerPlanNode();
                if (planNodes.Count == 0)
                {
                    retModel.ErrInfo = "未作答-电源计划";
                    return retModel;
                }
                string newName = winOsUtils.GetAttributeVal(planNodes[0], "Name", "") + "-高级设置";
                planNodes = winOsUtils.FindNodes("PowerAdvancedSet", string.Format("Name={0}", newName));
                if (planNodes.Count == 0)
                {
                    // No return follows this error; the method reaches its final return with only
                    // ErrInfo set.
                    retModel.ErrInfo = "未作答-电源计划-高级设置";
                }
                else
                {
                    switch (propEnum)
                    {
                        case BOWinOsEnum.PressPowerButton:
                            // The power button action and the wake password are read from the
                            // attributes ctl8 and ctl1 of the advanced settings element.
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(planNodes[0], "ctl8", "");
                            retModel.KsAnswerDescription = "按电源按钮时";
                            break;
                        case BOWinOsEnum.IsPassWordWakeUp:
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(planNodes[0], "ctl1", "");
                            retModel.KsAnswerDescription = "唤醒时需要密码";
                            break;
                    }
                }
            }
            //系统-个性化-屏幕保护程序
            else if (propEnum == BOWinOsEnum.ScreenSaver
                || propEnum == BOWinOsEnum.WaitMinute
                || propEnum == BOWinOsEnum.ShowLoginScreenWhenRestore)
            {
                // All three screensaver values come from the first ScreenSaver element and are
                // returned as stored.
                List<XElement> xeLst = winOsUtils.FindNodes("ScreenSaver", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-屏幕保护程序";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.ScreenSaver:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "SelectedIndex", "");
                        retModel.KsAnswerDescription = "屏幕保护程序";
                        break;
                    case BOWinOsEnum.WaitMinute:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "WaitMinute", "");
                        retModel.KsAnswerDescription = "屏保-等待时间";
                        break;
                    case BOWinOsEnum.ShowLoginScreenWhenRestore:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ShowLoginScreenWhenRestore", "");
                        retModel.KsAnswerDescription = "屏保-在恢复时是否显示屏幕登录";
                        break;
                }
            }
            else if (propEnum == BOWinOsEnum.TextType
                || propEnum == BOWinOsEnum.CustomText
                || propEnum == BOWinOsEnum.CustomTextFont
                || propEnum == BOWinOsEnum.CustomTextFontStyle
                || propEnum == BOWinOsEnum.RotateTypeIndex
                || propEnum == BOWinOsEnum.SurfaceStyle
                || propEnum == BOWinOsEnum.ChkMirrorHighlighted)
            {
                // The 3D text screensaver options come from their own element, so setting only the
                // screensaver type does not satisfy these queries.
                List<XElement> xeLst = winOsUtils.FindNodes("ScreenSaverThreeDimText", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-屏保-三维文字";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.TextType:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "TextType", "");
                        retModel.KsAnswerDescription = "屏保-三维文本类型";
                        break;
                    case BOWinOsEnum.CustomText:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "CustomText", "");
                        retModel.KsAnswerDescription = "屏保-三维文字";
                        break;
                    case BOWinOsEnum.CustomTextFont:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "CustomTextFont", "");
                        retModel.KsAnswerDescription = "屏保-三维文字字体";
                        break;
                    case BOWinOsEnum.CustomTextFontStyle:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "CustomTextFontStyle", "");
                        retModel.KsAnswerDescription = "屏保-三维文字字形";
                        break;
                    case BOWinOsEnum.RotateTypeIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "RotateTypeIndex", "");
                        retModel.KsAnswerDescription = "屏保-三维旋转类型";
                        break;
                    case BOWinOsEnum.SurfaceStyle:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "SurfaceStyle", "");
                        retModel.KsAnswerDescription = "屏保-三维表面样式";
                        break;
                    case BOWinOsEnum.ChkMirrorHighlighted:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkMirrorHighlighted", "");
                        retModel.KsAnswerDescription = "屏保-三维镜面是否高亮显示";
                        break;
                }
            }
            //系统-个性化-声音
            else if (propEnum == BOWinOsEnum.SoundPlanIndex
                || propEnum == BOWinOsEnum.ChkPlayStartupSound
                || propEnum == BOWinOsEnum.OtherSound)
            {
                // Sound plan, startup sound and the saved custom plan name are attributes of the
                // first WindowsSound element.
                List<XElement> xeLst = winOsUtils.FindNodes("WindowsSound", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-个性化-声音";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.SoundPlanIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "SoundPlanIndex", "");
                        retModel.KsAnswerDescription = "声音方案";
                        break;
                    case BOWinOsEnum.ChkPlayStartupSound:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkPlayStartupSound", "");
                        retModel.KsAnswerDescription = "播放Windows启动声音";
                        break;
                    case BOWinOsEnum.OtherSound:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "OtherSound", "");
                        retModel.KsAnswerDescription = "自定义（另存为）的声音方案";
                        break;
                }
            }            
            else if (propEnum == BOWinOsEnum.ProgEventSound)
            {
                // Find names the sound plan to look up. Its stored Sounds text is returned without
                // change.
                List<XElement> xeLst = winOsUtils.FindNodes("ProgEventSound", string.Format("Name={0}", Find));
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = string.Format("未设置'{0}'方案的程序事件声音",Find);
                    return retModel;
                }
                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "Sounds", "");
                retModel.KsAnswerDescription = string.Format("'{0}'方案的程序事件声音", Find);
            }
            else if (propEnum == BOWinOsEnum.ReduceVolType)
            {
                // The communication volume choice is the only attribute read from
                // WindowsSoundComm.
                List<XElement> xeLst = winOsUtils.FindNodes("WindowsSoundComm", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-个性化-声音-通信";
                    return retModel;
                }
                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ReduceVolType", "");
                retModel.KsAnswerDescription = "当 Windows 检测到声音活动时";
            }
            else if (propEnum == BOWinOsEnum.MyComputeIcon
                || propEnum == BOWinOsEnum.RecycleBinIcon
                || propEnum == BOWinOsEnum.ControlPanelIcon
                || propEnum == BOWinOsEnum.ThemeChangeIcon)
            {
                // Each desktop icon flag is one attribute of the first DesktopIcon element.
                List<XElement> xeLst = winOsUtils.FindNodes("DesktopIcon", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-桌面图标（我的电脑、回收站、控制面板）";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.MyComputeIcon:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "MyCompute", "");
                        retModel.KsAnswerDescription = "桌面上是否显示‘我的电脑’图标";
                        break;
                    case BOWinOsEnum.RecycleBinIcon:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "RecycleBin", "");
                        retModel.KsAnswerDescription = "桌面上是否显示‘回收站’图标";
                        break;
                    case BOWinOsEnum.ControlPanelIcon:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ControlPanel", "");
                        retModel.KsAnswerDescription = "桌面上是否显示‘控制面板’图标";
                        break;
                    case BOWinOsEnum.ThemeChangeIcon:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ThemeChange", "");
                        retModel.KsAnswerDescription = "允许主题更改桌面图标";
                        break;
                }
            }
            //系统-个性化-更改鼠标指针
            else if (propEnum == BOWinOsEnum.KeyCfg
                || propEnum == BOWinOsEnum.DoubleClickSpeed
                || propEnum == BOWinOsEnum.ClickLocked)
            {
                // The mouse button settings are the first MouseKey element's attributes, returned
                // as stored.
                List<XElement> xeLst = winOsUtils.FindNodes("MouseKey", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-鼠标键";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.KeyCfg:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "KeyCfg", "");
                        retModel.KsAnswerDescription = "鼠标键-是否切换主要和次要按钮（将右按钮设成如选择和拖放等主要性能使用)";
                        break;
                    case BOWinOsEnum.DoubleClickSpeed:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "DoubleClickSpeed", "");
                        retModel.KsAnswerDescription = "鼠标双击速度";
                        break;
                    case BOWinOsEnum.ClickLocked:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ClickLocked", "");
                        retModel.KsAnswerDescription = "鼠标键-是否启用单击锁定";
                        break;
                }
            }
            else if (propEnum == BOWinOsEnum.PointerThemeIndex
                || propEnum == BOWinOsEnum.PointerShadow
                || propEnum == BOWinOsEnum.AllowThemeChg)
            {
                // Pointer scheme, shadow and theme permission come from the first MousePointer
                // element.
                List<XElement> xeLst = winOsUtils.FindNodes("MousePointer", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-鼠标指针";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.PointerThemeIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "PointerThemeIndex", "");
                        retModel.KsAnswerDescription = "鼠标指针-方案";
                        break;
                    case BOWinOsEnum.PointerShadow:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "PointerShadow", "");
                        retModel.KsAnswerDescription = "鼠标指针-是否启用指针阴影";
                        break;
                    case BOWinOsEnum.AllowThemeChg:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "AllowThemeChg", "");
                        retModel.KsAnswerDescription = "鼠标指针-是否允许主题更改鼠标指针";
                        break;
                }
            }
            else if (propEnum == BOWinOsEnum.PointerSpeed
                || propEnum == BOWinOsEnum.PointerPrecision
                || propEnum == BOWinOsEnum.AutoMoveDefault
                || propEnum == BOWinOsEnum.ShowPointerTrack
                || propEnum == BOWinOsEnum.PointerTrackVal
                || propEnum == BOWinOsEnum.HideWhenTyping
                || propEnum == BOWinOsEnum.ShowPosWhenCtrlPressed)
            {
                // All pointer options come from the first MousePointerOpt element, without
                // conversion.
                List<XElement> xeLst = winOsUtils.FindNodes("MousePointerOpt", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-鼠标指针选项";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.PointerSpeed:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "PointerSpeed", "");
                        retModel.KsAnswerDescription = "鼠标指针选项-指针移动速度";
                        break;
                    case BOWinOsEnum.PointerPrecision:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "PointerPrecision", "");
                        retModel.KsAnswerDescription = "鼠标指针选项-是否提高指针精度";
                        break;
                    case BOWinOsEnum.AutoMoveDefault:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "AutoMoveDefault", "");
                        retModel.KsAnswerDescription = "鼠标指针选项-是否自动将指针移动到对话框中的默认按钮";
                        break;
                    case BOWinOsEnum.ShowPointerTrack:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ShowPointerTrack", "");
                        retModel.KsAnswerDescription = "鼠标指针选项-是否显示指针轨迹";
                        break;
                    case BOWinOsEnum.PointerTrackVal:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "PointerTrackVal", "");
                        retModel.KsAnswerDescription = "鼠标指针选项-指针轨迹移动时长";
                        break;
                    case BOWinOsEnum.HideWhenTyping:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "HideWhenTyping", "");
                        retModel.KsAnswerDescription = "鼠标指针选项-在打字时是否隐藏指针";
                        break;
                    case BOWinOsEnum.ShowPosWhenCtrlPressed:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ShowPosWhenCtrlPressed", "");
                        retModel.KsAnswerDescription = "鼠标指针选项-当按CTRL键时是否显示指针的位置";
                        break;                        
                }
            }
            else if (propEnum == BOWinOsEnum.VerticalScrollType
                || propEnum == BOWinOsEnum.ScrollRow
                || propEnum == BOWinOsEnum.HorizontalScrollChar)
            {
                // The wheel settings come from the first MousePulley element.
                List<XElement> xeLst = winOsUtils.FindNodes("MousePulley", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-鼠标滑轮";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.VerticalScrollType:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "VerticalScrollType", "");
                        retModel.KsAnswerDescription = "鼠标滑轮-垂直滚动齿格按行滚动还是按屏幕滚动";
                        break;
                    case BOWinOsEnum.ScrollRow:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ScrollRow", "");
                        retModel.KsAnswerDescription = "鼠标滑轮-垂直滚动一个齿格一次滚动行数";
                        break;
                    case BOWinOsEnum.HorizontalScrollChar:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "HorizontalScrollChar", "");
                        retModel.KsAnswerDescription = "鼠标滑轮-水平滚动鼠标滚轮可一次滚动显示以下数量的字符";
                        break;
                }
            }
            else if (propEnum == BOWinOsEnum.RepeatDelay
                || propEnum == BOWinOsEnum.RepeatSpeed
                || propEnum == BOWinOsEnum.TwinkleSpeed)
            {
                // The keyboard repeat and blink values come from the first KeyboardSpeed element.
                List<XElement> xeLst = winOsUtils.FindNodes("KeyboardSpeed", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-键盘速度";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.RepeatDelay:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "RepeatDelay", "");
                        retModel.KsAnswerDescription = "键盘-重复延迟";
                        break;
                    case BOWinOsEnum.RepeatSpeed:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "RepeatSpeed", "");
                        retModel.KsAnswerDescription = "键盘-重复速度";
                        break;
                    case BOWinOsEnum.TwinkleSpeed:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "TwinkleSpeed", "");
                        retModel.KsAnswerDescription = "键盘-光标闪烁速度";
                        break;
                }
            }
            //时间和区域
            else if (propEnum == BOWinOsEnum.UserDateTime
                || propEnum == BOWinOsEnum.DateTimeZoneIndex)
            {
                // The manual date/time and the time zone index come from the first DateAndTime
                // element. The zone index is read from its ZoneIndex attribute.
                List<XElement> xeLst = winOsUtils.FindNodes("DateAndTime", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-系统日期和时间";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.UserDateTime:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "UserDateTime", "");
                        retModel.KsAnswerDescription = "用户手动设置-系统日期和时间";
                        break;
                    case BOWinOsEnum.DateTimeZoneIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ZoneIndex", "");
                        retModel.KsAnswerDescription = "日期和时间-时区";
                        break;
                }
            }
            else if (propEnum == BOWinOsEnum.IsShowClock ||
                propEnum == BOWinOsEnum.ClockName ||
                propEnum == BOWinOsEnum.ZoneIndex)
            {
                // Two extra clocks are stored side by side on one element, with attributes ending
                // in 1 and 2.
                List<XElement> xeLst = winOsUtils.FindNodes("AdditionalClock", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-日期和时间-附加时间";
                    return retModel;
                }
                retModel.KsAnswerTxt = "";
                switch (propEnum)
                {
                    case BOWinOsEnum.IsShowClock:
                        // Any Define1 other than "2", including null, selects clock 1.
                        string showClockStr = (this.Define1 != "2") ? "IsShowClock1" : "IsShowClock2";
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], showClockStr, "");
                        retModel.KsAnswerDescription = string.Format("附加时间{0}-是否显示时钟", this.Define1);
                        break;
                    case BOWinOsEnum.ClockName:
                        // Only clocks whose IsShowClock is "1" contribute. Clock 1 alone gives
                        // "N1," and the trim makes it "N1". Both give "N1,N2". Clock 2 alone gives
                        // "N2".
                        if ("1".Equals(winOsUtils.GetAttributeVal(xeLst[0], "IsShowClock1", "")))
                        {
                            retModel.KsAnswerTxt += winOsUtils.GetAttributeVal(xeLst[0], "ClockName1", "") + ",";                            
                        }
                        if ("1".Equals(winOsUtils.GetAttributeVal(xeLst[0], "IsShowClock2", "")))
                        {
                            retModel.KsAnswerTxt += winOsUtils.GetAttributeVal(xeLst[0], "ClockName2", "");
                        }
                        retModel.KsAnswerTxt = retModel.KsAnswerTxt.Trim(',');
                        retModel.KsAnswerDescription = "附加时间-显示名称";
                        break;
                    case BOWinOsEnum.ZoneIndex:
                        // Built the same way as the clock names, but from the ZoneIndex1 and
                        // ZoneIndex2 attributes.
                        if ("1".Equals(winOsUtils.GetAttributeVal(xeLst[0], "IsShowClock1", "")))
                        {
                            retModel.KsAnswerTxt += winOsUtils.GetAttributeVal(xeLst[0], "ZoneIndex1", "") + ",";
                        }
                        if ("1".Equals(winOsUtils.GetAttributeVal(xeLst[0], "IsShowClock2", "")))
                        {
                            retModel.KsAnswerTxt += winOsUtils.GetAttributeVal(xeLst[0], "ZoneIndex2", "");
                        }
                        retModel.KsAnswerTxt = retModel.KsAnswerTxt.Trim(',');
                        retModel.KsAnswerDescription = "附加时间-时区";
                        break;
                }
            }
            else if (propEnum == BOWinOsEnum.IsSyncInternetServer
                || propEnum == BOWinOsEnum.InternetTimeServerName)
            {
                // The sync flag and server name come from the first InternetTime element.
                List<XElement> xeLst = winOsUtils.FindNodes("InternetTime", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-日期和时间-Internet时间";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.IsSyncInternetServer:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "IsSyncInternetServer", "");
                        retModel.KsAnswerDescription = "Internet时间-与Internet时间服务器同步";
                        break;
                    case BOWinOsEnum.InternetTimeServerName:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "InternetTimeServerName", "");
                        retModel.KsAnswerDescription = "Internet时间-服务器名";
                        break;
                }
            }
            else if (propEnum == BOWinOsEnum.FormatIndex
                || propEnum == BOWinOsEnum.ShortDateIndex
                || propEnum == BOWinOsEnum.LongDateIndex
                || propEnum == BOWinOsEnum.ShortTimeIndex
                || propEnum == BOWinOsEnum.LongTimeIndex
                || propEnum == BOWinOsEnum.FirstDayOfWeekIndex)
            {

                // The region format choices are stored as indexes on the first RegionLangFormat
                // element.
                List<XElement> xeLst = winOsUtils.FindNodes("RegionLangFormat", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置区域和语言-格式";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.FormatIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "FormatIndex", "");
                        retModel.KsAnswerDescription = "区域和语言-格式";
                        break;
                    case BOWinOsEnum.ShortDateIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ShortDateIndex", "");
                        retModel.KsAnswerDescription = "区域和语言-格式-短日期";
                        break;
                    case BOWinOsEnum.LongDateIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "LongDateIndex", "");
                        retModel.KsAnswerDescription = "区域和语言-格式-长日期";
                        break;
                    case BOWinOsEnum.ShortTimeIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ShortTimeIndex", "");
                        retModel.KsAnswerDescription = "区域和语言-格式-短时间";
                        break;
                    case BOWinOsEnum.LongTimeIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "LongTimeIndex", "");
                        retModel.KsAnswerDescription = "区域和语言-格式-长时间";
                        break;
                    case BOWinOsEnum.FirstDayOfWeekIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "FirstDayOfWeekIndex", "");
                        retModel.KsAnswerDescription = "一周的第一天";
                        break;
                }
            }
            //区域和语言-自定义格式
            else if (propEnum == BOWinOsEnum.AMSymbol)
            {
                // AM and PM symbols share the CustomFormatTime element but are separate branches,
                // each with its own missing-element error.
                List<XElement> xeLst = winOsUtils.FindNodes("CustomFormatTime", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置自定义格式(时间)";
                    return retModel;
                }
                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "AMSymbol", "");
                retModel.KsAnswerDescription = "AM 符号";
            }
            else if (propEnum == BOWinOsEnum.PMSymbol)
            {
                List<XElement> xeLst = winOsUtils.FindNodes("CustomFormatTime", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置自定义格式(时间)";
                    return retModel;
                }
                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "PMSymbol", "");
                retModel.KsAnswerDescription = "PM 符号";
            }
            else if (propEnum == BOWinOsEnum.CurrencySymbol
                || propEnum == BOWinOsEnum.PositiveCurrencyFormatIndex
                || propEnum == BOWinOsEnum.MinusCurrencyFormatIndex
                || propEnum == BOWinOsEnum.DecimalDigitsIndex)
            {
                // The currency settings share one element. The decimal digits answer is read from
                // the attribute DecimalDigitsOfMoneyIndex.
                List<XElement> xeLst = winOsUtils.FindNodes("CustomFormatCurrency", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置自定义格式(货币)";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.CurrencySymbol:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "CurrencySymbol", "");
                        retModel.KsAnswerDescription = "货币符号";
                        break;
                    case BOWinOsEnum.PositiveCurrencyFormatIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "PositiveCurrencyFormatIndex", "");
                        retModel.KsAnswerDescription = "货币正数格式";
                        break;
                    case BOWinOsEnum.MinusCurrencyFormatIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "MinusCurrencyFormatIndex", "");
                        retModel.KsAnswerDescription = "货币负数格式";
                        break;
                    case BOWinOsEnum.DecimalDigitsIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "DecimalDigitsOfMoneyIndex", "");
                        retModel.KsAnswerDescription = "小数位数";
                        break;
                }
            }
            else if (propEnum == BOWinOsEnum.SortMethodIndex)
            {
                // The default sort method is a single index on CustomFormatSort.
                List<XElement> xeLst = winOsUtils.FindNodes("CustomFormatSort", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置自定义格式(排序)";
                    return retModel;
                }
                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "SortMethodIndex", "");
                retModel.KsAnswerDescription = "默认排序方式";
            }
            //设备和打印机
            else if (propEnum == BOWinOsEnum.DefaultPrinter
                || propEnum == BOWinOsEnum.PrinterIsExist
                || propEnum == BOWinOsEnum.PrinterModel
                || propEnum == BOWinOsEnum.PrinterIsShare
                || propEnum == BOWinOsEnum.PrinterShareInfo)
            {
                

                List<XElement> xeLst = new List<XElement>();
                if (propEnum == BOWinOsEnum.DefaultPrinter)
                {
                    // The default printer is found in two steps: the SID stored on PrintManager,
                    // then the PrintItem with that SID.
                    xeLst = winOsUtils.FindNodes("PrintManager", "");
                    // With no PrintManager node the default SID is blank.
                    string printSID = (xeLst.Count == 0) ? "" : winOsUtils.GetAttributeVal(xeLst[0], "DefaultPrinterSID", "");

                    List<XElement> printlst = new List<XElement>();
                    // A blank SID skips the second lookup, so printlst stays empty and the answer
                    // falls to "false".
                    if (!string.IsNullOrWhiteSpace(printSID))
                    {
                        printlst = winOsUtils.FindNodes("PrintItem", string.Format("SID={0}", printSID));

                    }
                    if (printlst.Count > 0)
                    {
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(printlst[0], "Name", "");
                        retModel.KsAnswerDescription = "默认打印机名称";                        
                    }
                    else
                    {
                        // A missing default printer is answered with "false" rather than an error,
                        // so the caller always gets a value.
                        retModel.KsAnswerTxt = "false";
                        retModel.KsAnswerDescription = "未设置默认打印机";
                    }
                }
                else
                {
                    // The other printer queries look up the PrintItem whose Name is Define1.
                    xeLst = winOsUtils.FindNodes("PrintItem", string.Format("Name={0}", Define1));
                    if (propEnum == BOWinOsEnum.PrinterIsExist)
                    {
                        retModel.KsAnswerTxt = (xeLst.Count == 0) ? "false" : "true";
                        retModel.KsAnswerDescription = "打印机是否存在";
                    }
                    else
                    {
                        if (xeLst.Count == 0)
                        {
                            retModel.ErrInfo = "未添加-打印机";
                            return retModel;
                        }
                        switch (propEnum)
                        {
                            case BOWinOsEnum.PrinterModel:
                                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "Model", "");
                                retModel.KsAnswerDescription = string.Format("打印机‘{0}’型号", Define1);
                                break;
                            case BOWinOsEnum.PrinterIsShare:
                                string isStr = winOsUtils.GetAttributeVal(xeLst[0], "IsShare", "");
                                // Only "true" in any case counts as shared. Every other stored
                                // value, including "1" or an empty string, becomes "false".
                                retModel.KsAnswerTxt = isStr.Equals("true", StringComparison.OrdinalIgnoreCase) ? "true" : "false";
                                retModel.KsAnswerDescription = string.Format("打印机‘{0}’是否设置共享", Define1);
                                break;
                            case BOWinOsEnum.PrinterShareInfo:
                                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ShareInfo", "");
                                retModel.KsAnswerDescription = string.Format("打印机‘{0}’共享信息", Define1);
                                break;
                        }
                    }
                }
            }
            //任务栏属性
            else if (propEnum == BOWinOsEnum.LockTaskBar
                || propEnum == BOWinOsEnum.AutoHideTaskBar
                || propEnum == BOWinOsEnum.UseSmallIcon
                || propEnum == BOWinOsEnum.TaskBarPosInScreenIndex
                || propEnum == BOWinOsEnum.TaskBarBtnIndex
                || propEnum == BOWinOsEnum.UseAeroPeekDesktop)
            {
                // All taskbar properties come from the first TaskBarProp element and are returned
                // as stored.
                List<XElement> xeLst = winOsUtils.FindNodes("TaskBarProp", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置任务栏属性";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.LockTaskBar:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "LockTaskBar", "");
                        retModel.KsAnswerDescription = "锁定任务栏";
                        break;
                    case BOWinOsEnum.AutoHideTaskBar:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "AutoHideTaskBar", "");
                        retModel.KsAnswerDescription = "自动隐藏任务栏";
                        break;
                    case BOWinOsEnum.UseSmallIcon:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "UseSmallIcon", "");
                        retModel.KsAnswerDescription = "任务栏-使用小图标";
                        break;
                    case BOWinOsEnum.TaskBarPosInScreenIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "TaskBarPosInScreenIndex", "");
                        retModel.KsAnswerDescription = "屏幕上任务栏位置";
                        break;
                    case BOWinOsEnum.TaskBarBtnIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "TaskBarBtnIndex", "");
                        retModel.KsAnswerDescription = "任务栏按钮";
                        break;
                    case BOWinOsEnum.UseAeroPeekDesktop:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "UseAeroPeekDesktop", "");
                        retModel.KsAnswerDescription = "任务栏-使用Aero Peek预览桌面";
                        break;
                }
            }
            //任务栏属性-自定义通知区域图标
            else if (propEnum == BOWinOsEnum.WindowsResMngIndex
                || propEnum == BOWinOsEnum.NetworkIndex
                || propEnum == BOWinOsEnum.VolumnIndex
                || propEnum == BOWinOsEnum.WindowsTaskMngIndex
                || propEnum == BOWinOsEnum.OperaCenterIndex
                || propEnum == BOWinOsEnum.ChkShowAllIconNotify)
            {
                // Notification icon choices are stored as codes and turned into labels by
                // GetIconNotifyDesc. The "show all" checkbox is returned raw.
                List<XElement> xeLst = winOsUtils.FindNodes("TaskBarCustomProp", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-自定义通知区域图标属性";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.WindowsResMngIndex:
                        retModel.KsAnswerTxt = GetIconNotifyDesc(winOsUtils.GetAttributeVal(xeLst[0], "WindowsResMngIndex", ""));
                        retModel.KsAnswerDescription = "通知区域和图标-Windows 资源管理器";
                        break;
                    case BOWinOsEnum.NetworkIndex:
                        retModel.KsAnswerTxt = GetIconNotifyDesc(winOsUtils.GetAttributeVal(xeLst[0], "NetworkIndex", ""));
                        retModel.KsAnswerDescription = "通知区域和图标-网络";
                        break;
                    case BOWinOsEnum.VolumnIndex:
                        retModel.KsAnswerTxt = GetIconNotifyDesc(winOsUtils.GetAttributeVal(xeLst[0], "VolumnIndex", ""));
                        retModel.KsAnswerDescription = "通知区域和图标-音量";
                        break;
                    case BOWinOsEnum.OperaCenterIndex:
                        retModel.KsAnswerTxt = GetIconNotifyDesc(winOsUtils.GetAttributeVal(xeLst[0], "OperaCenterIndex", ""));
                        retModel.KsAnswerDescription = "通知区域和图标-操作中心";
                        break;
                    case BOWinOsEnum.WindowsTaskMngIndex:
                        retModel.KsAnswerTxt = GetIconNotifyDesc(winOsUtils.GetAttributeVal(xeLst[0], "WindowsTaskMngIndex", ""));
                        retModel.KsAnswerDescription = "通知区域和图标-Windows 任务管理器";
                        break;
                    case BOWinOsEnum.ChkShowAllIconNotify:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkShowAllIconNotify", "");
                        retModel.KsAnswerDescription = "通知区域和图标-始终在任务栏上显示所有通知和图标";
                        break;
                }
            }
            //任务栏属性-系统图标
            else if (propEnum == BOWinOsEnum.ClockIndex
                || propEnum == BOWinOsEnum.SysVolumnIndex
                || propEnum == BOWinOsEnum.SysNetworkIndex
                || propEnum == BOWinOsEnum.SysPowerIndex
                || propEnum == BOWinOsEnum.SysOperCenterIndex)
            {
                // System icon codes are turned into on/off labels by GetSysIconNotifyDesc.
                List<XElement> xeLst = winOsUtils.FindNodes("TaskBarSysIcon", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-通知区域图标-系统图标属性";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.ClockIndex:
                        retModel.KsAnswerTxt = GetSysIconNotifyDesc(winOsUtils.GetAttributeVal(xeLst[0], "ClockIndex", ""));
                        retModel.KsAnswerDescription = "通知区域和图标-时钟（系统图标）";
                        break;
                    case BOWinOsEnum.SysVolumnIndex:
                        retModel.KsAnswerTxt = GetSysIconNotifyDesc(winOsUtils.GetAttributeVal(xeLst[0], "VolumnIndex", ""));
                        retModel.KsAnswerDescription = "通知区域和图标-音量（系统图标）";
                        break;
                    case BOWinOsEnum.SysNetworkIndex:
                        retModel.KsAnswerTxt = GetSysIconNotifyDesc(winOsUtils.GetAttributeVal(xeLst[0], "NetworkIndex", ""));
                        retModel.KsAnswerDescription = "通知区域和图标-网络（系统图标）";
                        break;
                    case BOWinOsEnum.SysPowerIndex:
                        retModel.KsAnswerTxt = GetSysIconNotifyDesc(winOsUtils.GetAttributeVal(xeLst[0], "PowerIndex", ""));
                        retModel.KsAnswerDescription = "通知区域和图标-电源（系统图标）";
                        break;
                    case BOWinOsEnum.SysOperCenterIndex:
                        retModel.KsAnswerTxt = GetSysIconNotifyDesc(winOsUtils.GetAttributeVal(xeLst[0], "OperCenterIndex", ""));
                        retModel.KsAnswerDescription = "通知区域和图标-操作中心（系统图标）";
                        break;
                }
            }
            //开始菜单-开始菜单属性
            else if (propEnum == BOWinOsEnum.PowerBtnOperationIndex
                || propEnum == BOWinOsEnum.PrivacyStoreProg
                || propEnum == BOWinOsEnum.PrivacyStorePjt)
            {
                // The power button action and the two privacy checkboxes come from the first
                // StartMenuProp element.
                List<XElement> xeLst = winOsUtils.FindNodes("StartMenuProp", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置开始菜单属性";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.PowerBtnOperationIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "PowerBtnOperationIndex", "");
                        retModel.KsAnswerDescription = "开始菜单-电源按钮操作";
                        break;
                    case BOWinOsEnum.PrivacyStoreProg:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "PrivacyStoreProg", "");
                        retModel.KsAnswerDescription = "开始菜单-存储并显示最近在[开始]菜单中打开的程序";
                        break;
                    case BOWinOsEnum.PrivacyStorePjt:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "PrivacyStorePjt", "");
                        retModel.KsAnswerDescription = "开始菜单-存储并显示最近在[开始]菜单和任务栏中打开的项目";
                        break;
                }
            }
            //开始菜单-自定义[开始]菜单
            else if (propEnum == BOWinOsEnum.StartMenuShortCut)
            {
                // Existence check only: any DsmscItem whose ItemText is Define1 gives "true".
                List<XElement> xeLst = winOsUtils.FindNodes("DsmscItem", string.Format("ItemText={0}", Define1));
                retModel.KsAnswerTxt = (xeLst.Count > 0) ? "true" : "false";
                retModel.KsAnswerDescription = string.Format("是否创建名为‘{0}’的开始菜单快捷方式", Define1);
            }
            else if (propEnum == BOWinOsEnum.StartMenuShortCutItem)
            {
                // Lists every Start menu shortcut name in the order FindNodes returns them. Items
                // "A" and "B" give "A,B", and no items give an empty string.
                List<XElement> xeLst = winOsUtils.FindNodes("DsmscItem", "");
                retModel.KsAnswerTxt = "";
                foreach (XElement item in xeLst)
                {
                    retModel.KsAnswerTxt += winOsUtils.GetAttributeVal(item, "ItemText", "") + ",";
                }
                retModel.KsAnswerTxt = retModel.KsAnswerTxt.Trim(',');
                retModel.KsAnswerDescription = "自定义创建开始菜单快捷方式名称";
            }
            //开始菜单-自定义 "开始"菜单
            else if (propEnum == BOWinOsEnum.ProgramNum
                || propEnum == BOWinOsEnum.ItemNum
                || propEnum == BOWinOsEnum.ChkSortMenuByName
                || propEnum == BOWinOsEnum.StartMenuChkHelp
                || propEnum == BOWinOsEnum.StartMenuChkFamilyGroup
                || propEnum == BOWinOsEnum.ChkConnectTo
                || propEnum == BOWinOsEnum.ChkDefaultProgram
                || propEnum == BOWinOsEnum.ChkEnableContextMenuAndDragDrop
                || propEnum == BOWinOsEnum.ChkDeviceAndPrinter
                || propEnum == BOWinOsEnum.ChkUseLargeIcon
                || propEnum == BOWinOsEnum.ChkMousePauseOpenSubMenu
                || propEnum == BOWinOsEnum.ChkFavoritesMenu
                || propEnum == BOWinOsEnum.ChkSearchProgramAndControlPanel
                || propEnum == BOWinOsEnum.ChkHighlightNewProgram
                || propEnum == BOWinOsEnum.ChkNetwork
                || propEnum == BOWinOsEnum.ChkRunCommand
                || propEnum == BOWinOsEnum.ChkRecentUseItem
                || propEnum == BOWinOsEnum.PersonalFolder
                || propEnum == BOWinOsEnum.StartMenuCompute
                || propEnum == BOWinOsEnum.StartMenuControlPanel
                || propEnum == BOWinOsEnum.RecTv
                || propEnum == BOWinOsEnum.Video
                || propEnum == BOWinOsEnum.SearchOtherFileAndLib
                || propEnum == BOWinOsEnum.Picture
                || propEnum == BOWinOsEnum.Doc
                || propEnum == BOWinOsEnum.SysMngTool
                || propEnum == BOWinOsEnum.Download
                || propEnum == BOWinOsEnum.Music
                || propEnum == BOWinOsEnum.Game)
            {
                // The custom Start menu options share one element. Their attribute names end in
                // the numbers used below, so each case must name the attribute exactly as stored.
                List<XElement> xeLst = winOsUtils.FindNodes("StartMenuCustomProp", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置开始菜单-自定义属性";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.ProgramNum:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ProgramNum", "");
                        retModel.KsAnswerDescription = "最近打开过的程序的数目";
                        break;
                    case BOWinOsEnum.ItemNum:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ItemNum", "");
                        retModel.KsAnswerDescription = "在跳转列表中的最近使用的项目数";
                        break;
                    case BOWinOsEnum.ChkSortMenuByName:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkSortMenuByName1", "");
                        retModel.KsAnswerDescription = "按名称排序“所有程序”菜单";
                        break;
                    case BOWinOsEnum.StartMenuChkHelp:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkHelp2", "");
                        retModel.KsAnswerDescription = "开始菜单-帮助";
                        break;
                    case BOWinOsEnum.StartMenuChkFamilyGroup:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkFamilyGroup5", "");
                        retModel.KsAnswerDescription = "开始菜单-家庭组";
                        break;
                    case BOWinOsEnum.ChkConnectTo:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkConnectTo7", "");
                        retModel.KsAnswerDescription = "开始菜单-连接到";
                        break;
                    case BOWinOsEnum.ChkDefaultProgram:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkDefaultProgram9", "");
                        retModel.KsAnswerDescription = "开始菜单-默认程序";
                        break;
                    case BOWinOsEnum.ChkEnableContextMenuAndDragDrop:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkEnableContextMenuAndDragDrop10", "");
                        retModel.KsAnswerDescription = "启用上下文菜单和拖放";
                        break;
                    case BOWinOsEnum.ChkDeviceAndPrinter:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkDeviceAndPrinter11", "");
                        retModel.KsAnswerDescription = "开始菜单-设备和打印机";
                        break;
                    case BOWinOsEnum.ChkUseLargeIcon:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkUseLargeIcon12", "");
                        retModel.KsAnswerDescription = "开始菜单-使用大图标";
                        break;
                    case BOWinOsEnum.ChkMousePauseOpenSubMenu:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkMousePauseOpenSubMenu13", "");
                        retModel.KsAnswerDescription = "使用鼠标指针在菜单上暂停时打开子菜单";
                        break;
                    case BOWinOsEnum.ChkFavoritesMenu:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkFavoritesMenu15", "");
                        retModel.KsAnswerDescription = "开始菜单-收藏夹菜单";
                        break;
                    case BOWinOsEnum.ChkSearchProgramAndControlPanel:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkSearchProgramAndControlPanel16", "");
                        retModel.KsAnswerDescription = "开始菜单-收索程序和控制面板";
                        break;
                    case BOWinOsEnum.ChkHighlightNewProgram:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkHighlightNewProgram18", "");
                        retModel.KsAnswerDescription = "突出显示新安装的程序";
                        break;
                    case BOWinOsEnum.ChkNetwork:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkNetwork20", "");
                        retModel.KsAnswerDescription = "开始菜单-网络";
                        break;
                    case BOWinOsEnum.ChkRunCommand:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkRunCommand26", "");
                        retModel.KsAnswerDescription = "开始菜单-运行命令";
                        break;
                    case BOWinOsEnum.ChkRecentUseItem:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkRecentUseItem27", "");
                        retModel.KsAnswerDescription = "最近使用的项目";
                        break;
                    case BOWinOsEnum.PersonalFolder:
                        // Three-way choices are stored as "1" or "2" and turned into labels by
                        // GetStartMenuGroupDesc. Any other value means "do not show".
                        retModel.KsAnswerTxt = GetStartMenuGroupDesc(winOsUtils.GetAttributeVal(xeLst[0], "PersonalFolder3", ""));
                        retModel.KsAnswerDescription = "开始菜单-个人文件夹";
                        break;
                    case BOWinOsEnum.StartMenuCompute:
                        retModel.KsAnswerTxt = GetStartMenuGroupDesc(winOsUtils.GetAttributeVal(xeLst[0], "Compute4", ""));
                        retModel.KsAnswerDescription = "开始菜单-计算机";
                        break;
                    case BOWinOsEnum.StartMenuControlPanel:
                        retModel.KsAnswerTxt = GetStartMenuGroupDesc(winOsUtils.GetAttributeVal(xeLst[0], "ControlPanel6", ""));
                        retModel.KsAnswerDescription = "开始菜单-控制面板";
                        break;
                    case BOWinOsEnum.RecTv:
                        // testStr is declared in this case and reused by later cases in the same
                        // switch, whose sections share one scope.
                        string testStr = winOsUtils.GetAttributeVal(xeLst[0], "RecTv8", "");
                        retModel.KsAnswerTxt = testStr == "1" ? "显示为菜单" : testStr == "2" ? "显示为链接" : "不显示此项目";
                        retModel.KsAnswerDescription = "开始菜单-录制的电视";
                        break;
                    case BOWinOsEnum.Video:
                        retModel.KsAnswerTxt = GetStartMenuGroupDesc(winOsUtils.GetAttributeVal(xeLst[0], "Video14", ""));
                        retModel.KsAnswerDescription = "开始菜单-视频";
                        break;
                    case BOWinOsEnum.SearchOtherFileAndLib:
                        testStr = winOsUtils.GetAttributeVal(xeLst[0], "SearchOtherFileAndLib17", "");
                        // "1" means do not search public folders, "2" means search them, and any
                        // other value means no search.
                        retModel.KsAnswerTxt = testStr == "1" ? "不搜索公用文件夹" : testStr == "2" ? "搜索公用文件夹" : "不搜索";
                        retModel.KsAnswerDescription = "开始菜单-搜索其他文件和库";
                        break;
                    case BOWinOsEnum.Picture:
                        retModel.KsAnswerTxt = GetStartMenuGroupDesc(winOsUtils.GetAttributeVal(xeLst[0], "Picture19", ""));
                        retModel.KsAnswerDescription = "开始菜单-图片";
                        break;
                    case BOWinOsEnum.Doc:
                        retModel.KsAnswerTxt = GetStartMenuGroupDesc(winOsUtils.GetAttributeVal(xeLst[0], "Doc21", ""));
                        retModel.KsAnswerDescription = "开始菜单-文档";
                        break;
                    case BOWinOsEnum.SysMngTool:
                        testStr = winOsUtils.GetAttributeVal(xeLst[0], "SysMngTool22", "");
                        // "1" shows the tools in both the All Programs menu and the Start menu,
                        // "2" in All Programs only, and any other value hides them.
                        retModel.KsAnswerTxt = testStr == "1" ? "在“所有”程序菜单和【开始】菜单上显示" : testStr == "2" ? "在“所有”程序菜单上显示" : "不显示此项目";
                        retModel.KsAnswerDescription = "开始菜单-系统管理工具";
                        break;
                    case BOWinOsEnum.Download:
                        retModel.KsAnswerTxt = GetStartMenuGroupDesc(winOsUtils.GetAttributeVal(xeLst[0], "Download23", ""));
                        retModel.KsAnswerDescription = "开始菜单-下载";
                        break;
                    case BOWinOsEnum.Music:
                        retModel.KsAnswerTxt = GetStartMenuGroupDesc(winOsUtils.GetAttributeVal(xeLst[0], "Music24", ""));
                        retModel.KsAnswerDescription = "开始菜单-音乐";
                        break;
                    case BOWinOsEnum.Game:
                        retModel.KsAnswerTxt = GetStartMenuGroupDesc(winOsUtils.GetAttributeVal(xeLst[0], "Game25", ""));
                        retModel.KsAnswerDescription = "开始菜单-游戏";
                        break;
                }
            }
            //回收站是否显示删除确认对话框
            else if (propEnum == BOWinOsEnum.IsShowDelDialog)
            {
                // A missing RecycleBinMng element sets only ErrInfo. No return is needed, because
                // nothing after this chain runs.
                List<XElement> xeLst = winOsUtils.FindNodes("RecycleBinMng", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置回收站属性";
                }
                else
                {
                    retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "IsShowDelDialog", "");
                    retModel.KsAnswerDescription = "是否显示删除确认对话框";
                }
            }
            else if (propEnum == BOWinOsEnum.IsMoveRecycleBin
                || propEnum == BOWinOsEnum.MaxCapacity)
            {
                // Recycle bin settings are kept per drive name, taken from Define1. Deletion
                // behavior is read from the Type attribute.
                List<XElement> xeLst = winOsUtils.FindNodes("RecycleBin", string.Format("Name={0}", Define1));
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = string.Format("未设置{0}的回收站属性", Define1);
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.IsMoveRecycleBin:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "Type", "");
                        retModel.KsAnswerDescription = string.Format("{0}删除的文件是否移动回收站", Define1);
                        break;
                    case BOWinOsEnum.MaxCapacity:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "MaxCapacity", "");
                        retModel.KsAnswerDescription = string.Format("回收站{0}回收最大值", Define1);
                        break;
                }
            }
            else if (propEnum == BOWinOsEnum.IsEmptyRecBin
                || propEnum == BOWinOsEnum.RecycleResource)
            {
                // This reads the items left in the recycle bin. No items means the bin counts as
                // emptied.
                List<XElement> xeLst = winOsUtils.FindNodes("RecResource", "");
                switch (propEnum)
                {
                    case BOWinOsEnum.IsEmptyRecBin:
                        // "true" when no RecResource element exists at all.
                        retModel.KsAnswerTxt = (xeLst.Count == 0) ? "true" : "false";
                        retModel.KsAnswerDescription = string.Format("清空回收站", Define1);
                        break;
                    case BOWinOsEnum.RecycleResource:
                        retModel.KsAnswerTxt = "";
                        // Each item adds its name with a comma, then its type with a pipe. Items
                        // a/1 and b/2 give "a,1|b,2|"; the comma trim below does not remove the
                        // final pipe.
                        foreach (XElement xe in xeLst)
                        {
                            retModel.KsAnswerTxt += winOsUtils.GetAttributeVal(xe, "Name", "") + ",";
                            retModel.KsAnswerTxt += winOsUtils.GetAttributeVal(xe, "Type", "") + "|";
                        }
                        retModel.KsAnswerTxt = retModel.KsAnswerTxt.Trim(',');
                        retModel.KsAnswerDescription = "回收站文件资源";
                        break;
                }
            }
            //桌面快捷方式
            else if (propEnum == BOWinOsEnum.DesktopShortCutIsExist
                || propEnum == BOWinOsEnum.DesktopShortCut
                || propEnum == BOWinOsEnum.DesktopShortCutPathByName
                || propEnum == BOWinOsEnum.DesktopShortCutPathIsExist)
            {
                // Each case fills testStr with a description template. Define1 is formatted into
                // it once, after the switch.
                List<XElement> xeLst = new List<XElement>();
                string testStr = "";
                switch (propEnum)
                {
                    case BOWinOsEnum.DesktopShortCutIsExist:
                        xeLst = winOsUtils.FindNodes("DtUserItem", string.Format("ItemText={0}", Define1));
                        retModel.KsAnswerTxt = (xeLst.Count == 0) ? "false" : "true";
                        testStr = "是否存在桌面快捷方式‘{0}’";
                        break;
                    case BOWinOsEnum.DesktopShortCut:
                        retModel.KsAnswerTxt = "";
                        xeLst = winOsUtils.FindNodes("DtUserItem", "");
                        foreach (XElement xe in xeLst)
                        {
                            retModel.KsAnswerTxt += winOsUtils.GetAttributeVal(xe, "ItemText", "") + ",";
                        }
                        retModel.KsAnswerTxt = retModel.KsAnswerTxt.Trim(',');
                        // This template has no placeholder, so Define1 is ignored when it is
                        // formatted.
                        testStr = "桌面快捷方式";
                        break;
                    case BOWinOsEnum.DesktopShortCutPathByName:
                        xeLst = winOsUtils.FindNodes("DtUserItem", string.Format("ItemText={0}", Define1));
                        if (xeLst.Count == 0)
                        {
                            // The error is set, but the description below is still filled in.
                            retModel.ErrInfo = "未创建-桌面快捷方式";
                        }
                        else
                        {
                            retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "Path", "");
                        }
                        testStr = "桌面快捷方式‘{0}’所在位置";
                        break;
                    case BOWinOsEnum.DesktopShortCutPathIsExist:
                        // Looks for a shortcut by location: "Path=$C$" plus Define1 is passed as
                        // the filter text.
                        xeLst = winOsUtils.FindNodes("DtUserItem", string.Format("Path=$C${0}",Define1));
                        retModel.KsAnswerTxt = (xeLst.Count == 0) ? "false" : "true";
                        testStr = "位置为‘{0}’的桌面快捷方式是否存在";
                        break;
                }
                retModel.KsAnswerDescription = string.Format(testStr,Define1);
            }
            //语言
            else if (propEnum == BOWinOsEnum.DefaultInputLang)
            {
                // The default input language is returned as its stored index.
                List<XElement> xeLst = winOsUtils.FindNodes("TextServiceInputLangGeneral", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-文本服务和输入语言-常规";
                    return retModel;
                }
                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "DefaultIndex", "");
                retModel.KsAnswerDescription = "文本服务和输入语言-常规-默认输入语言";
            }
            //语言-添加输入语言
            else if (propEnum == BOWinOsEnum.InputLangPath)
            {
                // Finds an installed input method whose InputLangPath is Define1. A miss is
                // answered "false" rather than as an error.
                List<XElement> xeLst = winOsUtils.FindNodes("InstalledInputLang", 
                    string.Format("InputLangPath={0}",Define1));
                if (xeLst.Count == 0) 
                {
                    retModel.KsAnswerTxt = "false";
                    retModel.KsAnswerDescription = string.Format("未添加输入法‘{0}’", Define1);
                }
                else
                {
                    retModel.KsAnswerTxt = "true";
                    retModel.KsAnswerDescription = string.Format("添加输入法‘{0}’", Define1);                    
                }
            }
            //语言-添加输入语言
            else if (propEnum == BOWinOsEnum.InputLangSort)
            {
                List<XElement> xeLst = winOsUtils.FindNodes("InstalledInputLang", "");
                // Define1 lists the wanted input methods separated by '|'. Empty pieces are
                // dropped, and Define1 must be non-null.
                string[] testStr = Define1.Split(new string[]{"|"}, System.StringSplitOptions.RemoveEmptyEntries);
                List<string> retList = new List<string>();
                // The order comes from the installed nodes, not from Define1. Define1 "A|B" with
                // nodes whose paths contain B and then A gives "B|A". Each name is added once, and
                // the inner break stops at the first name matched per node.
                foreach (XElement xe in xeLst)
                {
                    string testVal = winOsUtils.GetAttributeVal(xe, "InputLangPath", "");
                    foreach (string str in testStr)
                    {
                        if (testVal.Contains(str) )
                        {
                            if(!retList.Contains(str))
                                retList.Add(str);
                            break;
                        }
                    }
                }
                retModel.KsAnswerTxt = string.Join("|",retList);
                retModel.KsAnswerDescription = string.Format("输入法‘{0}’的顺序", Define1);
            }
            else if (propEnum == BOWinOsEnum.InputLangSeq)
            {
                // The display position is the Seq attribute of the installed input method found
                // with the "$C$" filter.
                List<XElement> xeLst = winOsUtils.FindNodes("InstalledInputLang",
                   string.Format("InputLangPath=$C${0}",Define1));
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = string.Format("未添加输入法‘{0}’", Define1);
                }
                else
                {
                    retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "Seq", "");
                    retModel.KsAnswerDescription = string.Format("输入法‘{0}’显示位置", Define1);
                }
            }
            else if (propEnum == BOWinOsEnum.LangBarType
                || propEnum == BOWinOsEnum.ShowTransparentTaskBar
                || propEnum == BOWinOsEnum.ShowOtherLangIcon
                || propEnum == BOWinOsEnum.ShowTextLbl)
            {
                // The language bar settings come from the first TextServiceInputLangBar element
                // and are returned as stored.
                List<XElement> xeLst = winOsUtils.FindNodes("TextServiceInputLangBar", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-文本服务和输入语言-语言栏";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.LangBarType:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "LangBarType", "");
                        retModel.KsAnswerDescription = "文本服务和输入语言-语言栏";
                        break;
                    case BOWinOsEnum.ShowTransparentTaskBar:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ShowTransparentTaskBar", "");
                        retModel.KsAnswerDescription = "非活动时，以透明状态显示语言栏";
                        break;
                    case BOWinOsEnum.ShowOtherLangIcon:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ShowOtherLangIcon", "");
                        retModel.KsAnswerDescription = "在任务栏中显示其它语言栏图标";
                        break;
                    case BOWinOsEnum.ShowTextLbl:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ShowTextLbl", "");
                        retModel.KsAnswerDescription = "在语言栏上显示文本标签";
                        break;
                }
            }
            else if (propEnum == BOWinOsEnum.CloseCapsLockType)
            {
                // The Caps Lock key setting is the single value read from
                // TextServiceInputLangAdvKey.
                List<XElement> xeLst = winOsUtils.FindNodes("TextServiceInputLangAdvKey", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-文本服务和输入语言-高级键设置";
                    return retModel;
                }
                retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "CloseCapsLockType", "");
                retModel.KsAnswerDescription = "要关闭 Caps Lock";
            }
            //Windows安装更新的方法
            else if (propEnum == BOWinOsEnum.ImportantUpdateIndex
                || propEnum == BOWinOsEnum.UpdateOfTime
                || propEnum == BOWinOsEnum.ChkRecommdUpdate
                || propEnum == BOWinOsEnum.ChkWhoUpdate)
            {
                // The Windows Update settings share the first WindowsUpdateStyle element.
                List<XElement> xeLst = winOsUtils.FindNodes("WindowsUpdateStyle", "");
                if (xeLst.Count == 0)
                {
                    retModel.ErrInfo = "未设置-Windows安装更新的方法";
                    return retModel;
                }
                switch (propEnum)
                {
                    case BOWinOsEnum.ImportantUpdateIndex:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ImportantUpdateIndex", "");
                        retModel.KsAnswerDescription = "重要更新";
                        break;
                    case BOWinOsEnum.UpdateOfTime:
                        string weekIndex = winOsUtils.GetAttributeVal(xeLst[0], "UpdateOfWeekIndex", "");
                        // "0" means every day, and "1" to "7" mean Sunday to Saturday. An unmapped
                        // code is left as the raw text.
                        switch (weekIndex)
                        {
                            case "0":
                                weekIndex = "天";
                                break;
                            case "1":
                                weekIndex = "星期日";
                                break;
                            case "2":
                                weekIndex = "星期一";
                                break;
                            case "3":
                                weekIndex = "星期二";
                                break;
                            case "4":
                                weekIndex = "星期三";
                                break;
                            case "5":
                                weekIndex = "星期四";
                                break;
                            case "6":
                                weekIndex = "星期五";
                                break;
                            case "7":
                                weekIndex = "星期六";
                                break;
                        }
                        string timeIndex = winOsUtils.GetAttributeVal(xeLst[0], "UpdateOfTimeIndex", "");
                        // The hour index is used as it stands, so week "2" and time "9" give "每星期一
                        // 9:00".
                        retModel.KsAnswerTxt = string.Format("每{0} {1}:00", weekIndex, timeIndex);
                        retModel.KsAnswerDescription = "更新时间";
                        break;
                    case BOWinOsEnum.ChkRecommdUpdate:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkRecommdUpdate", "");
                        retModel.KsAnswerDescription = "推荐更新-以接收重要更新的相同方式为我提供推荐的更新";
                        break;
                    case BOWinOsEnum.ChkWhoUpdate:
                        retModel.KsAnswerTxt = winOsUtils.GetAttributeVal(xeLst[0], "ChkWhoUpdate", "");
                        retModel.KsAnswerDescription = "谁可以安装更新-允许所有用户在此计算机上安装更新";
                        break;
                }
            }
            // The single exit for every path that did not return early, including values no group
            // handled.
            return retModel;
        }

        #region 获取信息
        /// <summary>
        /// Turns a Start menu radio choice into a label: "1" is show as menu, "2" is show as link,
        /// and anything else, including empty, is do not show.
        /// </summary>
        private string GetStartMenuGroupDesc(string rdbVal)
        {
            return rdbVal == "1" ? "显示为菜单" : rdbVal == "2" ? "显示为链接" : "不显示此项目";
        }

        /// <summary>
        /// "1" hides both icon and notifications, "2" shows notifications only, and any other value
        /// shows both.
        /// </summary>
        private string GetIconNotifyDesc(string rdbVal)
        {
            return rdbVal == "1" ? "隐藏图标和通知" : rdbVal == "2" ? "仅显示通知" : "显示图标和通知";
        }

        /// <summary>
        /// Only "1" means off; every other value, including an empty string, reads as on.
        /// </summary>
        private string GetSysIconNotifyDesc(String rdbVal)
        {
            return rdbVal == "1" ? "关闭" : "打开";
        }

        
        #endregion

        //移除字符
        private String MultipleReplace(String str, params String[] reStr)
        {
            // Removes every occurrence of each token, one token after another. Later tokens see
            // the result of earlier ones, so the token order can matter. "10," with token "0,"
            // becomes "1".
            foreach (String c in reStr)
            {
                str = str.Replace(c, "");
            }
            return str;
        }

        /// <summary>
        /// Picks the power plan nodes named by Define1. It reads the winOsUtils field, so it needs
        /// GetKsAnswer to have set that field first.
        /// </summary>
        public List<XElement> GetPowerPlanNode()
        {
            List<XElement> retList = new List<XElement>();
            // "1", "2" and "3" are matched against the plan SID.
            if (this.Define1 == "1" || this.Define1 == "2" || this.Define1 == "3")
            {
                retList = winOsUtils.FindNodes("PowerPlanSetting", string.Format("SID={0}", this.Define1));
            }
            else if (this.Define1 == "Selected")
            {
                // The word "Selected" picks the plan marked as selected, the same filter the
                // current-plan query uses.
                retList = winOsUtils.FindNodes("PowerPlanSetting", "Selected=1");
            }
            else
            {
                // Any other Define1 is used as the suffix of a custom plan name. A null Define1 is
                // formatted as an empty string, giving the same filter as the fallback below.
                retList = winOsUtils.FindNodes("PowerPlanSetting",
                string.Format("Name=$C$自定义电源计划-{0}", this.Define1));
                if (retList.Count == 0) 
                {
                    // When the named custom plan is not found, the lookup retries with only the
                    // custom plan prefix as the filter text.
                    retList = winOsUtils.FindNodes("PowerPlanSetting", "Name=$C$自定义电源计划-");
                }
            }
            // The result may be empty. Callers check Count before reading the first element.
            return retList;
        }
    }
}

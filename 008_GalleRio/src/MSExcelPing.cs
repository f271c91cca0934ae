/*
 * Grades spreadsheet files in a folder against an XML answer specification and returns a score
 * scaled to a caller-set total. Ping parses the specification with ReadXMLAnsCont into groups of
 * score points, each holding a tree of MarkRule objects built by GetMarkRuleGroup and GetMarkRule.
 * It sums the full marks, then for each group finds the file, opens it through Excel COM or the
 * Open XML SDK (GetOperObjectByType), and evaluates every point's rule tree through PingMarkRule
 * and GetScore. Results go into nested ArrayLists in PingInfo, which ReplaceMessage turns into
 * GradingMessage, while failures are appended to ShowErr. Callers set TestPath, AnsCont,
 * GetTotalScore and optionally AllGM before calling Ping.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using System;
using System.Collections;
using Microsoft.Win32;
using System.IO;
using System.Text;
using System.Xml;
using GalleRio.ParseParam;
using GalleRio.Utils;

using GalleRio.OpenXML;

namespace GalleRio
{
    /// <summary>
    /// Holds one grading run's inputs and outputs plus the open COM application or Open XML
    /// package, of which at most one is open at a time because CloseApp runs after every group.
    /// Ping appends to m_ShowErr and m_GradingMessage without clearing them, and upadateExtFile is
    /// kept between calls, so an instance that is reused keeps text and skipped files from earlier
    /// runs.
    /// </summary>
    public class MSExcelPing
    {
        /// <summary>
        /// 被评分文件所在的路径：文件已经下载至该目录下
        /// </summary>
        public string TestPath
        {
            // Write-only. Ping rejects an empty or missing folder, and otherwise appends a
            // directory separator before it combines the path with file names.
            set
            {
                this.m_TestPath = value;
            }
        }

        /// <summary>
        /// 总分
        /// </summary>
        public float GetTotalScore
        {
            // This is the total that the summed full marks are scaled to. Each score point
            // converts it to decimal and multiplies it by its share of the full marks, so the
            // default of 0 makes every earned score 0.
            set
            {
                this.m_GetTotalScore = value;
            }
        }


        /// <summary>
        /// 返回的错误信息
        /// </summary>
        public string ShowErr
        {
            // Holds one line per failing point or group, plus specification-parse and
            // outer-failure text. Ping only appends to it.
            get
            {
                return this.m_ShowErr;
            }
        }

        /// <summary>
        /// 评分约定
        /// </summary>
        public string AnsCont
        {
            // Expected to be an XML fragment with a QuestItem root and no XML declaration, because
            // ReadXMLAnsCont prepends its own declaration before parsing.
            set
            {
                this.m_AnsCont = value;
            }
        }

        /// <summary>
        /// 扣分信息
        /// </summary>
        public string GradingMessage
        {
            // Filled only at the end of a Ping that reaches ReplaceMessage. If the specification
            // fails to parse or the outer catch runs, nothing is added.
            get
            {
                return this.m_GradingMessage;
            }
        }


        /// <summary>
        /// 是否显示所有的评分信息
        /// </summary>
        public bool AllGM
        {
            // When true, ReplaceMessage lists every point, including passed ones, and prints each
            // leaf rule's standard answer, student answer, operator and comparison result. When
            // false, it lists only points that scored below their weight, and only failed rules
            // within them.
            set
            {
                this.m_AllGM = value;
            }
        }

        /// <summary>
        /// 评分信息
        /// </summary>
        public ArrayList PingInfo
        {
            // One ArrayList per group in specification order: the file name, then "Com" or "XML",
            // then either one per-point ArrayList [WepName, weight, score, description, rule
            // entries] or a group error string. It stays null until Ping gets past specification
            // parsing.
            get
            {
                return this.m_PingInfo;
            }
        }


        string m_TestPath = "";
        /// <summary>
        /// Defaults to 0; see GetTotalScore for how it scales each point.
        /// </summary>
        float m_GetTotalScore;
        string m_ShowErr = "";
        string m_GradingMessage = "";
        string m_AnsCont = "";

        /// <summary>
        /// Replaced by a new list on every Ping that reaches the grading loop.
        /// </summary>
        ArrayList m_PingInfo = null;
        bool m_AllGM = false;

        /// <summary>
        /// Set by InitExcelWorBookCom before any workbook is opened, so CloseApp can quit it even
        /// when every open attempt fails.
        /// </summary>
        Microsoft.Office.Interop.Excel._Application objAppExcel = null;
        /// <summary>
        /// Set by the Open XML branch of GetOperObjectByType. The same object is returned as the
        /// operation object, and CloseApp closes it and sets it back to null.
        /// </summary>
        DocumentFormat.OpenXml.Packaging.SpreadsheetDocument excelDocument = null;

        #region 系统固定返回信息
        /// <summary>
        /// Com解析过程中出现常见异常
        /// </summary>
        private string[] ArrComExceptionKey = { "远程过程调用失败", "HRESULT:0x800706BE", "HRESULT:0x800706BF", "RPC服务器不可用", "COM 组件创建实例失败",
                "HRESULT:0x800706B5","HRESULT:0x800706BA", "检索COM类工厂中CLSID为", "000209FF-0000-0000-C000-000000000046",
                "{00024500-0000-0000-C000-000000000046}"};
        /// <summary>
        /// 评分点解析过程中出现异常
        /// </summary>
        private string[] ArrScoringPointException = { "库没有注册", "TYPE_E_LIBNOTREGISTERED", "0x8002801D", "没有注册接口", "Interface not registered", "0x80040155" };
        /// <summary>
        /// 文件被其它进程占用
        /// </summary>
        private string[] ArrUsedByProcessException = { "另一进程使用", "being used by another process" };
        /// <summary>
        /// 共享评分文件；防止其它考生手动修改扩展名，发生异常
        /// </summary>
        private List<string> upadateExtFile = new List<string>();
        #endregion


        /// <summary>
        /// 进行评分
        /// </summary>
        /// <returns></returns>
        public float Ping()
        {
            // Scores are accumulated as decimal and converted to float only on return. The result
            // is 0 when the folder is missing. It is -1 when the specification is unusable, when
            // any group hits a non-PingException failure, or when the outer catch runs.
            decimal retTotlaScore = 0;
            try
            {
                // An empty or missing folder returns 0, not -1, so this case can be told apart
                // from a specification failure only through ShowErr.
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    this.m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(retTotlaScore);
                }
                // Kept with a trailing separator because the path is later used as a folder for
                // the file search.
                if (!m_TestPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    m_TestPath += Path.DirectorySeparatorChar;
                }
                string SubjectType = "";
                var lstAns = ReadXMLAnsCont(m_AnsCont, ref SubjectType);
                // A null list means ReadXMLAnsCont has already written the reason into m_ShowErr.
                if (lstAns == null)
                {
                    return -1;
                }
                // The specification parsed but had no element under QuestItem.
                if (lstAns.Count == 0)
                {
                    this.m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                #region 计算总的分析
                // This is the denominator for every weight: the sum of GetTotalWeight over all
                // points in all groups. For example, a point worth 2, a point worth 3 and an Or of
                // children worth 1 and 4 give 2 + 3 + 4 = 9. If the sum is 0, each point's
                // division throws, and the per-point catch records that exception.
                decimal fullTotalScore = 0;
                foreach (ScorePointGroup sPointGroup in lstAns)
                {
                    ScorePointGroup scorePointGroup = sPointGroup as ScorePointGroup;

                    foreach (ScorePointDefine item in scorePointGroup.ScorePointDefineLst)
                    {
                        ScorePointDefine scorePointDefine = item as ScorePointDefine;
                        fullTotalScore += this.GetTotalWeight(scorePointDefine.MarkRule);
                    }
                }
                //卸载OFFICE加载项
                OfficeAddin.UnloadOfficeAddin(GalleRio.Utils.OfficeType.Excel);
                #endregion

                #region 进行评分
                // A fresh list for this run. Each group adds exactly one entry in the finally
                // block, so the index of an entry plus 1 equals groupNum.
                m_PingInfo = new ArrayList();

                // Both counters are 1-based and appear in every ShowErr line, as "第 n 组第 m 个评分点".
                int groupNum = 0;
                // Set only by the generic exception branch of a group. A PingException at group
                // level leaves it false, so the other groups' scores still count.
                bool groupFailed = false;
                /* 遍历每组 */
                foreach (ScorePointGroup sPointGroup in lstAns)
                {
                    ScorePointGroup scorePointGroup = sPointGroup as ScorePointGroup;
                    string strFileName = "";
                    groupNum++;
                    // Indexes 0 and 1 of the group record are fixed. ReplaceMessage starts reading
                    // point entries at index 2.
                    ArrayList pList = new ArrayList();
                    pList.Add(scorePointGroup.FileName);
                    // ParseType 1 is COM, and every other value is treated as Open XML. This
                    // matches the branch taken in GetOperObjectByType and the parameter class
                    // chosen in GetMarkRule.
                    string strParseType = scorePointGroup.ParseType == 1 ? "Com" : "XML";
                    pList.Add(strParseType);
                    try
                    {
                        #region  打开要进行评分的文件
                        strFileName = Path.Combine(m_TestPath, scorePointGroup.FileName);
                        // Also entered when FileName is empty. The text before the first dot
                        // is used as a wildcard prefix and the rest as the extension; a name
                        // without a dot is all prefix.
                        if (string.IsNullOrEmpty(scorePointGroup.FileName) || !File.Exists(strFileName))
                        {
                            // Example: FileName "score.xlsx" gives pSp 5, strF "score", strEx
                            // ".xlsx" and the pattern "score*.xlsx". An empty FileName gives the
                            // pattern "*", which matches every file in the folder.
                            int pSp = scorePointGroup.FileName.IndexOf(".");
                            if (pSp < 0) pSp = scorePointGroup.FileName.Length;
                            string strF = scorePointGroup.FileName.Substring(0, pSp);
                            string strEx = scorePointGroup.FileName.Substring(pSp);
                            DirectoryInfo dFile = new DirectoryInfo(m_TestPath);
                            FileInfo[] fList = dFile.GetFiles(strF + "*" + strEx);
                            foreach (FileInfo item in fList)
                            {
                                // A candidate is accepted if, after all spaces are removed from
                                // its name, it equals FileName or FileName plus the extension,
                                // ignoring case. For example, "score .xlsx" matches "score.xlsx".
                                // For a name without a dot, strEx is empty, so both tests are the
                                // same.
                                if (item.Name.Replace(" ", "").Equals(scorePointGroup.FileName, StringComparison.OrdinalIgnoreCase)
                                    || item.Name.Replace(" ", "").Equals(scorePointGroup.FileName + strEx, StringComparison.OrdinalIgnoreCase))
                                {
                                    strFileName = item.FullName;
                                    break;
                                }
                            }
                            // With no exact match, the first file that fits the pattern is used,
                            // in the order GetFiles returns. With no file at all, a PingException
                            // is recorded for the group and its points are not graded.
                            if (!File.Exists(strFileName))
                            {
                                if (fList.Length > 0)
                                {
                                    strFileName = Path.Combine(m_TestPath, fList[0].Name);
                                }
                                else
                                {
                                    throw new PingException(string.Format("评分目标文件‘{0}’不存在。\r\n", scorePointGroup.FileName));
                                }
                            }
                        }
                        System.IO.FileInfo myinfo = new System.IO.FileInfo(strFileName);
                        // This is a byte count, so the test below against 0.01 rejects only empty
                        // files.
                        double length = myinfo.Length;


                        if (length <= 0.01)
                        {
                            throw new PingException(string.Format("评分目标文件‘{0}’大小为0。", scorePointGroup.FileName));
                        }
                        // The size is converted to MiB. The limit of 100 corresponds to
                        // 104,857,600 bytes.
                        length = length / 1024 / 1024;
                        if (length > 100)
                        {
                            // 文件大于100M，小文件直接报系统错误了
                            throw new PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", scorePointGroup.FileName));
                        }
                        // These files caused an open failure earlier on this instance and are
                        // skipped. Because continue runs inside the try, the finally block still
                        // records the group with only its name and type and calls CloseApp.
                        if (upadateExtFile.Contains(strFileName))
                        {
                            // 验证上已经创建文档对象
                            continue;
                        }
                        #endregion
                        #region 评分，并记录，评分信息
                        // oper is either a COM workbook or a SpreadsheetDocument. It is passed
                        // unchanged to every FindParams.GetKsAnswer call for this group's points.
                        object oper = GetOperObjectByType(strFileName, scorePointGroup.OfficeType, scorePointGroup.ParseType, scorePointGroup.PassWord);
                        int markPointNum = 0;
                        foreach (ScorePointDefine item in scorePointGroup.ScorePointDefineLst)
                        {
                            ScorePointDefine scorePointDefine = item as ScorePointDefine;
                            markPointNum++;
                            ArrayList arrR = new ArrayList();
                            // Both values are written to the point record in the finally block,
                            // even after an exception. If the exception comes after the weight is
                            // computed, the record shows the full weight with 0 scored.
                            decimal totalWeight = 0, retscore = 0;
                            try
                            {
                                string strError = "", errorInfo = "";
                                #region 进行一个评分点评分
                                MarkRule markRule = scorePointDefine.MarkRule;
                                // With exactly one child, that child's FullScore sets the weight
                                // and the child is evaluated directly by GetScore as a leaf. No
                                // And/Or header is added to arrR.
                                if (markRule.MarkRuleLst.Count == 1)
                                {
                                    // Example: a child FullScore of 2, fullTotalScore of 10 and a
                                    // GetTotalScore of 20 give 2 / 10 × 20 = 4.
                                    totalWeight = markRule.MarkRuleLst[0].FullScore / fullTotalScore * Convert.ToDecimal(this.m_GetTotalScore);
                                    bool flagPR = GetScore(oper, strFileName, markRule.MarkRuleLst[0], out strError);
                                    // AddPingMarkRule appends six entries describing the leaf to
                                    // arrR and returns the readable text that ShowErr uses when
                                    // the rule fails.
                                    strError = AddPingMarkRule(strError, flagPR, arrR);
                                    if (flagPR)
                                    {
                                        retscore = totalWeight;
                                        retTotlaScore += retscore;
                                    }
                                    else
                                    {
                                        this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", groupNum, markPointNum, strError);
                                    }
                                }
                                else
                                {
                                    // GetMarkRuleGroup maps LogicOper "And" to 0 and any other
                                    // value to 1, so these two branches cover every parsed group.
                                    if (markRule.LogicOper == 0)
                                    {
                                        // This header is always the first entry in arrR.
                                        // ReplaceMessage recognises it at index 0 to print the
                                        // rule count and to skip that entry.
                                        arrR.Add("And|" + markRule.MarkRuleLst.Count.ToString());
                                        bool retFlag = true;
                                        /* 计算满分 */
                                        totalWeight = markRule.FullScore / fullTotalScore * Convert.ToDecimal(this.m_GetTotalScore);
                                        /* 进行评分 */
                                        foreach (MarkRule item1 in markRule.MarkRuleLst)
                                        {
                                            MarkRule mr = item1 as MarkRule;
                                            retFlag = PingMarkRule(oper, strFileName, mr, ref arrR, out errorInfo);
                                            if (!retFlag)
                                            {
                                                this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", groupNum, markPointNum, errorInfo);
                                                break;
                                            }
                                        }
                                        if (retFlag)
                                        {
                                            retscore = totalWeight;
                                            retTotlaScore += retscore;
                                        }
                                    }
                                    else if (markRule.LogicOper == 1)
                                    {
                                        arrR.Add("Or|" + markRule.MarkRuleLst.Count.ToString());
                                        // Starting at -1 lets any child score of zero or more
                                        // become the maximum.
                                        totalWeight = -1;
                                        /* 计算满分 */
                                        foreach (MarkRule item1 in markRule.MarkRuleLst)
                                        {
                                            MarkRule mr = item1 as MarkRule;
                                            if (mr.FullScore > totalWeight)
                                            {
                                                totalWeight = mr.FullScore;
                                            }
                                        }
                                        // The weight of an Or point is its largest child score.
                                        // Example: children worth 1 and 4, fullTotalScore 10 and a
                                        // total of 20 give 4 / 10 × 20 = 8.
                                        totalWeight = totalWeight / fullTotalScore * Convert.ToDecimal(this.m_GetTotalScore);
                                        /* 进行评分 */
                                        bool retFlag = false;
                                        string Sderr = "";
                                        /* 进行评分 */
                                        foreach (MarkRule item1 in markRule.MarkRuleLst)
                                        {
                                            MarkRule mr = item1 as MarkRule;
                                            bool fg = false;
                                            fg = PingMarkRule(oper, strFileName, mr, ref arrR, out errorInfo);
                                            if (fg)
                                            {
                                                retscore = mr.FullScore / fullTotalScore * Convert.ToDecimal(this.m_GetTotalScore);
                                                retTotlaScore += retscore;
                                                retFlag = true;
                                                break;
                                            }
                                            else
                                            {
                                                // Error texts from every failed child are joined, so
                                                // a point where no child passed reports all the
                                                // reasons.
                                                Sderr += errorInfo;
                                            }
                                        }
                                        if (!retFlag)
                                        {
                                            this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", groupNum, markPointNum, Sderr);
                                        }
                                    }
                                }
                                #endregion
                            }
                            catch (PingException pEx)
                            {
                                // A failure in one point is recorded and the loop continues with
                                // the next point of the same group.
                                this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n", groupNum, markPointNum, pEx.Message);
                            }
                            catch (Exception ex)
                            {
                                this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常，详细信息如下：{2}。\r\n", groupNum, markPointNum, ex.Message);
                            }
                            finally
                            {
                                // Every point adds exactly one record, even after an exception.
                                // ReplaceMessage reads the weight at index 1, the score at index 2
                                // and arrR at index 4.
                                ArrayList alMarkInfo = new ArrayList();
                                alMarkInfo.Add(scorePointDefine.WepName);
                                alMarkInfo.Add(totalWeight);
                                alMarkInfo.Add(retscore);
                                alMarkInfo.Add(scorePointDefine.ScorePointDesc);
                                alMarkInfo.Add(arrR);
                                pList.Add(alMarkInfo);
                            }
                        }

                        // 关闭应用
                        if (scorePointGroup.ParseType == 1)
                        {
                            try
                            {
                                object missing = Type.Missing;
                                Microsoft.Office.Interop.Excel._Workbook workbook = oper as Microsoft.Office.Interop.Excel._Workbook;
                                if (workbook != null)
                                {
                                    workbook.Close(false, missing, missing);
                                    workbook = null;
                                }
                            }
                            catch
                            {
                                // 文件没有关闭成功，可能已经被E评分的COM对象关闭，不用处理
                            }
                        }
                        #endregion
                    }
                    catch (PingException pEx)
                    {
                        // The message is also added to the group record as a plain string.
                        // ReplaceMessage prints string entries as they are instead of as point
                        // records.
                        this.m_ShowErr += string.Format("第 {0} 组，{1}\r\n", groupNum, pEx.Message);
                        pList.Add(pEx.Message);
                    }
                    catch (Exception ex)
                    {
                        // The failure is classified by message substrings. In the "命令失败" case, the
                        // extension case, and any case that is not a file in use by another
                        // process, the file is added to upadateExtFile, so later runs on this
                        // instance skip it. The "Invalid Hyperlink" and in-use cases are not
                        // added.
                        string strerror = "";
                        if (ex.Message.Contains("Invalid Hyperlink"))
                        {
                            strerror = string.Format("，文件'{0}'打开时发生异常，详细信息如下：{1}", strFileName, ex.Message);
                        }
                        else if (ex.Message.Contains("命令失败"))
                        {
                            strerror = string.Format("，命令失败（文件占用弹出提示框取消打开、或者其它提示后用户未操作）导致文件 {0} 打开异常",
                                strFileName);
                            // 修改扩展名，避免其它考生文件扩展名问题
                            this.upadateExtFile.Add(strFileName);
                        }
                        else if (ex.Message.Contains("扩展名") || ex.Message.ToLower().Contains("file extension"))
                        {
                            strerror = string.Format("，考生手动修改扩展名导致文件 {0} 打开异常",
                                strFileName);
                            // 修改扩展名，避免其它考生文件扩展名问题
                            this.upadateExtFile.Add(strFileName);
                        }
                        else if (!IsExistsExceptionMsg(ex.Message, this.ArrUsedByProcessException))
                        {
                            // 考虑文档被占用：不认定为手动修改扩展名的情况
                            strerror = string.Format("，考生手动修改扩展名导致文件 {0} 打开异常",
                               strFileName);
                            // 修改扩展名，避免其它考生文件扩展名问题
                            this.upadateExtFile.Add(strFileName);
                        }

                        this.m_ShowErr += string.Format("第 {0} 组，评分程序发生异常{1}，详细信息如下：{2}。\r\n", groupNum, strerror, ex.Message);
                        // OfficeType 2 is also the default that ReadXMLAnsCont assigns when the
                        // attribute is missing, so groups without it get the first advice text.
                        if (scorePointGroup.OfficeType == 2)
                        {
                            pList.Add("评分程序发生异常，请卸载所有的MS OFFICE版本，重新安装MS OFFICE 2016中文专业版。");
                        }
                        else
                        {
                            pList.Add("评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。");
                        }

                        // Any unexpected failure while opening or grading a group marks the whole
                        // result as -1. Later groups still run, but the final result stays -1.
                        groupFailed = true;
                    }
                    finally
                    {
                        // The group record is added and the application closed after every group,
                        // including skipped and failed ones, so each group opens its own
                        // application or package.
                        m_PingInfo.Add(pList);
                        CloseApp(scorePointGroup.OfficeType);
                    }
                }
                #endregion

                // Any group that hit an unexpected exception overrides every score earned by the
                // other groups.
                if (groupFailed)
                {
                    retTotlaScore = -1;
                }

                // Appended rather than assigned, consistent with the other accumulated text on
                // this instance.
                m_GradingMessage += this.ReplaceMessage(this.m_PingInfo, m_AllGM);
            }
            catch (Exception ex)
            {
                // Reached by failures outside the per-group handling, such as an exception while
                // summing the full marks.
                this.m_ShowErr += "评分程序发生异常，详细信息如下：" + ex.Message;
                retTotlaScore = -1;
            }
            return Convert.ToSingle(retTotlaScore);
        }

        /// <summary>
        /// MS EXCEL输出评分，替换信息为文字
        /// </summary>
        /// <param name="Msg">评分信息</param>
        /// <param name="ShowAll">是否显示所有评分信息</param>
        /// <param name="intLevel">递归层数</param>
        /// <returns></returns>
        string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            // Works in two modes. At level 0, Msg is m_PingInfo and each entry is a group record.
            // At deeper levels, Msg is a rule list built by AddPingMarkRule and PingMarkRule: an
            // optional "And|n" or "Or|n" header, followed by runs of six strings per leaf and
            // nested lists for sub-groups.
            string retStr = "";
            if (intLevel == 0)
            {
                for (int iLoop = 0; iLoop < Msg.Count; iLoop++)
                {
                    ArrayList alp = Msg[iLoop] as ArrayList;
                    if (alp != null)
                    {
                        string ScoreInfo = "";
                        // Starting at index 2 skips the file name and parse-type entries. A point
                        // at index j is numbered j - 1, so the first point is 1.
                        for (int jLoop = 2; jLoop < alp.Count; jLoop++)
                        {
                            ArrayList ja = alp[jLoop] as ArrayList;
                            if (ja != null)
                            {
                                // A point is listed when it scored below its weight, or when every
                                // point should be shown. An Or point satisfied by a cheaper child
                                // therefore still appears as wrong.
                                if (Convert.ToSingle(ja[2]) < Convert.ToSingle(ja[1]) || ShowAll)
                                {
                                    ScoreInfo += string.Format("\t第 {0} 个评分点：(分值：{1}分)\r\n", jLoop - 1, Math.Round(Convert.ToSingle(ja[1]), 1));
                                    ArrayList jaMark = ja[4] as ArrayList;
                                    if (jaMark != null)
                                    {
                                        // Level 1 is passed in and incremented to 2 on entry, so
                                        // top-level rules get two tabs and numbers without zero
                                        // padding.
                                        ScoreInfo += string.Format("{0}", ReplaceMessage(jaMark, ShowAll, 1));
                                    }
                                    ScoreInfo += string.Format("\t{0}{1}分\r\n\r\n",
                                        Convert.ToSingle(ja[2]) < Convert.ToSingle(ja[1]) ? "错误：" : "正确：",
                                        Math.Round(Convert.ToSingle(ja[2]), 1));
                                }
                            }
                            else
                            {
                                ScoreInfo += string.Format("\t{0}\r\n\r\n", alp[2]);
                            }
                        }
                        // A group with nothing to show is omitted entirely, including its header
                        // line.
                        if (!string.IsNullOrEmpty(ScoreInfo))
                        {
                            retStr += string.Format("第 {0} 组，评分文件：{1}\r\n", iLoop + 1, alp[0]) + ScoreInfo;
                        }
                    }
                }
            }
            else
            {
                // The indent is the first intLevel characters of a 16-tab string. The prefix is
                // intLevel - 2 characters of "000000", so a rule at the third level prints as
                // "规则01". These strings support intLevel values from 2 to 8.
                intLevel++;
                // The And/Or rule-count line is printed only in show-all mode, but the header
                // entry is skipped in both modes.
                if (ShowAll && Msg.Count > 0)
                {
                    if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                    {
                        retStr += string.Format("{0}共 {1} 条规则，需满足全部规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                    if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                    {
                        retStr += string.Format("{0}共 {1} 条规则，需满足其中一条规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                }
                int intNum = 1;
                for (int iLoop = 0; iLoop < Msg.Count; iLoop++)
                {
                    if (iLoop == 0 && (Msg[iLoop].ToString().ToUpper().Contains("And|".ToUpper()) || Msg[iLoop].ToString().ToUpper().Contains("Or|".ToUpper())))
                    {
                        continue;
                    }
                    else
                    {
                        // A string entry starts a leaf run of six entries: description, standard
                        // answer, student answer or "Err" text, operator, comparison result, and
                        // the pass flag as "True" or "False".
                        ArrayList alp = Msg[iLoop] as ArrayList;
                        if (alp == null)
                        {
                            // Offset 5 is the pass flag. Without show-all, a passed leaf is
                            // skipped: the index moves by 5 and then by 1 in the loop, which jumps
                            // over all six entries. Its number is still counted.
                            if (!ShowAll && Convert.ToBoolean(Msg[iLoop + 5]))
                            {
                                iLoop += 5;
                                intNum++;
                                continue;
                            }
                            retStr += string.Format("{0}规则{1}：{2}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + intNum, Msg[iLoop]);
                            if (ShowAll)
                            {
                                // Walks the run in order. In both the normal and the Err case, the
                                // index ends on the flag after the increment below, so the loop's
                                // own increment lands on the next run.
                                iLoop++;
                                retStr += string.Format("{0}    标准答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[iLoop]);
                                iLoop++;
                                if (!Msg[iLoop].ToString().StartsWith("Err"))
                                {
                                    retStr += string.Format("{0}    考生答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[iLoop]);
                                    iLoop++;
                                    retStr += string.Format("{0}    对比操作符：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[iLoop]);
                                    iLoop++;
                                    retStr += string.Format("{0}    对比结果：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[iLoop]);
                                }
                                else
                                {
                                    // Substring(3) strips the "Err" marker that GetScore put
                                    // before the retrieval error text.
                                    retStr += string.Format("{0}    错误信息：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[iLoop].ToString().Substring(3));
                                    iLoop += 2;
                                }
                            }
                            else
                            {
                                // Without show-all, a failed leaf prints only its description line
                                // and advances past the other entries.
                                iLoop += 4;
                            }
                            iLoop++;
                        }
                        else
                        {
                            // A nested list is a sub-group from PingMarkRule. The current level,
                            // already incremented, is passed on, so the recursion indents one step
                            // deeper.
                            retStr += string.Format("{0}规则{1}：\r\n{2}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + intNum,
                                ReplaceMessage(alp, ShowAll, intLevel));
                        }
                        intNum++;
                    }
                }
            }
            return retStr;
        }


        /// <summary>
        /// 获取满分值
        /// </summary>
        /// <param name="markRule"></param>
        /// <returns></returns>
        private decimal GetTotalWeight(MarkRule markRule)
        {
            // Mirrors the weighting in Ping. A single child counts its own FullScore, an And group
            // counts the group's FullScore, and an Or group counts its largest child. Example: an
            // Or of 1 and 4 gives 4. LogicOper is 0 or 1 for every group that GetMarkRuleGroup
            // produces.
            decimal TotalWeight = 0;
            if (markRule.MarkRuleLst.Count == 1)
            {
                TotalWeight += markRule.MarkRuleLst[0].FullScore;
            }
            else
            {
                if (markRule.LogicOper == 0)
                {
                    TotalWeight += markRule.FullScore;
                }
                else if (markRule.LogicOper == 1)
                {
                    decimal maxSocre = -1;
                    foreach (MarkRule item in markRule.MarkRuleLst)
                    {
                        MarkRule mr = item as MarkRule;
                        if (mr.FullScore > maxSocre)
                        {
                            maxSocre = mr.FullScore;
                        }
                    }
                    TotalWeight += maxSocre;
                }
            }
            return TotalWeight;
        }



        /// <summary>
        /// 评分规则评分
        /// </summary>
        /// <param name="obj">打开对象;Excel表示打开的EXCEL文件,Word代表打开的Word文件</param>
        /// <param name="PingFile">被评分文件绝对路径</param>
        /// <param name="markRule">评分规则对象</param>
        /// <param name="MsgInfo">评分信息</param>
        /// <param name="ErrorInfo">错误信息</param>
        private bool PingMarkRule(object obj, string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {
            // Evaluates one node of the rule tree recursively and records its entries into
            // MsgInfo. Leaves add six entries each, and And/Or sub-groups add one nested list.
            string info = "", errMarkTempInfo = "";
            ErrorInfo = "";
            // IsSingleSr is true unless the group element had NotLeaf="1". A node treated as a
            // leaf is evaluated by GetScore using its own FindParams.
            if (!markRule.IsSingleSr)
            {
                int logicOper = markRule.LogicOper;
                List<MarkRule> markRuleList = markRule.MarkRuleLst;

                // A PingException here is caught by the per-point handler in Ping, which records
                // it and moves on.
                if (markRuleList == null || markRuleList.Count == 0)
                {
                    throw new PingException("没有定义评分规则");
                }
                if (markRuleList.Count == 1)
                {
                    // A single child is evaluated as a leaf, and its entries go straight into the
                    // parent list with no header.
                    bool retV = GetScore(obj, PingFile, markRuleList[0], out info);
                    info = AddPingMarkRule(info, retV, MsgInfo);
                    if (retV)
                    {
                        return true;
                    }
                    else
                    {
                        ErrorInfo += info;
                    }
                }
                else
                {
                    if (logicOper == 0) /* 逻辑运算and */
                    {
                        // The sub-group gets its own list with a header. The list is added to the
                        // parent only after all its children have been evaluated, and
                        // ReplaceMessage recurses into it.
                        ArrayList alTemp = new ArrayList();
                        alTemp.Add("And|" + markRule.MarkRuleLst.Count.ToString());
                        bool retV = true;

                        foreach (MarkRule item in markRuleList)
                        {
                            MarkRule mr = item as MarkRule;
                            // The local list is passed by ref, so grandchildren are written into
                            // this sub-group's list and not into the parent's.
                            retV = PingMarkRule(obj, PingFile, mr, ref alTemp, out errMarkTempInfo);
                            if (!retV)
                            {
                                ErrorInfo += errMarkTempInfo;
                                break;
                            }
                        }

                        MsgInfo.Add(alTemp);
                        return retV;
                    }
                    else if (logicOper == 1) /* 逻辑运算or */
                    {
                        ArrayList alTemp = new ArrayList();
                        alTemp.Add("Or|" + markRule.MarkRuleLst.Count.ToString());
                        // An Or group tries its children until one passes. A success clears the
                        // error text collected from the earlier failures.
                        bool retV = false;
                        foreach (MarkRule item in markRuleList)
                        {
                            MarkRule mr = item as MarkRule;
                            retV = PingMarkRule(obj, PingFile, mr, ref alTemp, out errMarkTempInfo);
                            if (!retV)
                            {
                                ErrorInfo += errMarkTempInfo;
                            }
                            else
                            {
                                break;
                            }
                        }
                        if (retV)
                        {
                            ErrorInfo = "";
                        }
                        MsgInfo.Add(alTemp);
                        return retV;
                    }
                }
                // Reached only when a group with several children has a LogicOper other than 0 or
                // 1.
                return false;
            }
            else
            {
                bool retV = GetScore(obj, PingFile, markRule, out info);
                info = AddPingMarkRule(info, retV, MsgInfo);
                if (retV)
                {
                    return true;
                }
                else
                {
                    ErrorInfo += info;
                    return false;
                }
            }
        }

        /// <summary>
        /// 评分
        /// </summary>
        /// <param name="obj">打开对象：文件对象</param>
        /// <param name="PingFile">被评分文件</param>
        /// <param name="markRule">评分规则</param>
        /// <param name="ScoreMsg">描述信息</param>
        /// <returns></returns>
        private bool GetScore(object obj, string PingFile, MarkRule markRule, out string ScoreMsg)
        {
            // Returns whether the student's value satisfies the rule. ScoreMsg is filled with
            // fields separated by "@#$": description and standard answer, then either "Err" plus
            // the retrieval error, or the student answer, operator description and comparison
            // text. AddPingMarkRule depends on there being exactly 3 or 5 fields.
            ScoreMsg = "";
            // 获取考生应答信息
            KsAnswerOfString answerOfString = markRule.FindParams.GetKsAnswer(obj, PingFile);

            string StdAnswerMsg = "";
            bool IsPing = false;
            // Comparison happens only when retrieval reported no error, so a retrieval error
            // always counts as a failure.
            if (string.IsNullOrEmpty(answerOfString.ErrInfo))
            {
                // 只需要检索到即可
                if (answerOfString.LstResult == null)
                {
                    IsPing = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, answerOfString.KsAnswerTxt, markRule.StdAnswer, ref StdAnswerMsg);
                }
                else// 计算考生列表与标准答案的关系
                {
                    IsPing = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, answerOfString.LstResult, markRule.StdAnswer, ref StdAnswerMsg);
                }
            }
            // 记录标准答案[描述]信息
            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;
            // If the description or any answer text itself contains "@#$", the field count changes
            // and AddPingMarkRule records nothing for this leaf.
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();
            if (!string.IsNullOrEmpty(answerOfString.ErrInfo))
            {
                // 检索过程发生异常；没有检索成功
                ScoreMsg += "@#$Err" + answerOfString.ErrInfo;
            }
            else
            {
                ScoreMsg += "@#$" + answerOfString.GetKsAnswerInfo();
                ScoreMsg += "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                ScoreMsg += "@#$" + StdAnswerMsg;
            }
            return IsPing;
        }

        #region 关闭工作簿 和 应用
        /// <summary>
        /// 关闭应用
        /// 通过操作了excel文件，务必关闭应用程序,以免产生excel.exe残留;否则文档会残留占用
        /// 已经有文档仍在残留占用文档时，要求文档扩展名修改前缀，避免影响其它考生获得成绩
        /// </summary>
        void CloseApp(int officeType)
        {
            // Called after every group. Quit is followed by killing processes of the matching name
            // even when Quit throws, because the kill is in a finally block. Any error in this
            // method is ignored, so the caller's finally cannot fail here.
            try
            {
                if (this.objAppExcel != null)
                {
                    try
                    {
                        this.objAppExcel.Quit();
                        this.objAppExcel = null;
                    }
                    finally
                    {
                        // officeType 5 selects the process name "ET" and every other value selects
                        // "EXCEL". GetProcessesByName returns every running process of that name,
                        // not only the one this instance started.
                        KillProcess(officeType == 5 ? "ET" : "EXCEL");
                    }
                }
                if (this.excelDocument != null)
                {
                    excelDocument.Close();
                    excelDocument = null;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary> 
        /// 杀掉进程  未关闭的进程 
        /// </summary> 
        private static void KillProcess(string processName)
        {
            // The try wraps the whole loop, so the first process that fails to be killed stops the
            // remaining ones from being killed.
            System.Diagnostics.Process[] myproc = System.Diagnostics.Process.GetProcessesByName(processName);
            //得到所有打开的进程 
            try
            {
                foreach (System.Diagnostics.Process item in myproc)
                {
                    item.Kill();
                    item.Close();
                }
            }
            catch (Exception)
            {  
            }

        }

        #endregion

        /// <summary>
        /// 获取扫描操作的对象：两中文档类型 ，dll打开接口：COM读取、CpenXml方式读取
        /// </summary>
        /// <param name="fileFullName">文件绝对路径</param>
        /// <param name="officeType">office 类型</param>
        /// <param name="parseType">解析方式</param>
        /// <param name="passWord">excel 密码</param>
        /// <returns></returns>
        private object GetOperObjectByType(string fileFullName, int officeType, int parseType, string passWord)
        {
            // Returns a COM workbook when parseType is 1, otherwise a read-only
            // SpreadsheetDocument. In both cases the application or package is stored in a field
            // so CloseApp can release it.
            object oper;

            if (parseType == 1)
            {
                try
                {
                    oper = this.InitExcelWorBookCom(fileFullName, passWord, officeType);
                }
                catch (Exception ex)
                {
                    // Only failures whose message contains a known COM error key get one retry
                    // after the processes are killed. A second failure, or any other failure, goes
                    // to the caller.
                    if (this.IsExistsComExceptionMsg(ex.Message))
                    {
                        KillProcess(officeType == 5 ? "ET" : "EXCEL");
                        // 重新创建文档对象
                        oper = this.InitExcelWorBookCom(fileFullName, passWord, officeType);
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            else
            {
                // Up to three attempts. An in-use IOException kills processes and waits 500 ms
                // before the next attempt, and rethrows on the third attempt. Other IOExceptions
                // are retried without waiting, and after three of them the PingException below is
                // thrown. Non-IO exceptions propagate at once.
                int iCount = 0;
                while (iCount++ < 3)
                {
                    try
                    {
                        excelDocument = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(fileFullName, false);
                        oper = excelDocument;
                        return oper;
                    }
                    catch (IOException ioEx)
                    {
                        if (IsExistsExceptionMsg(ioEx.Message, ArrUsedByProcessException))
                        {
                            if (iCount == 3)
                            {
                                throw ioEx;
                            }
                            else
                            {
                                KillProcess(officeType == 5 ? "ET" : "EXCEL");
                                System.Threading.Thread.Sleep(500);
                            }
                        }
                    }
                }
                throw new PingException("创建EXCELXml对象失败。");
            }

            return oper;
        }


        /// <summary>
        /// 使用Com接口打开Excel文件
        /// </summary>
        /// <param name="fileFullName">文件绝对地址</param>
        /// <param name="passWord">打开文件的密码</param>
        /// <param name="officeType">office类型</param>
        /// <returns></returns>
        private object InitExcelWorBookCom(string fileFullName, string passWord, int officeType)
        {
            Microsoft.Office.Interop.Excel._Application excelApp;

            // The application is created from a ProgID when officeType is 5, and from a fixed
            // CLSID otherwise. The same value also selects the process name in KillProcess calls.
            if (officeType != 5)
            {
                var tyepEt = System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new System.Guid("00024500-0000-0000-C000-000000000046"));
                excelApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(tyepEt);
            }
            else
            {
                var typeH = Type.GetTypeFromProgID("Ket.Application");
                excelApp = Activator.CreateInstance(typeH) as Microsoft.Office.Interop.Excel.Application;
            }

            this.objAppExcel = excelApp;
            // Each load mode is tried in turn: normal load, then repair, then extract data. Only
            // the failure of the last attempt reaches the caller.
            try
            {
                return this.OpenWorkbooks(fileFullName, passWord, XlCorruptLoad.xlNormalLoad);
            }
            catch
            {
                try
                {
                    return this.OpenWorkbooks(fileFullName, passWord, XlCorruptLoad.xlRepairFile);
                }
                catch
                {
                    return this.OpenWorkbooks(fileFullName, passWord, XlCorruptLoad.xlExtractData);
                }
            }
        }

        /// <summary>
        /// 使用不同的方式打开：xlNormalLoad、xlRepairFile、xlExtractData
        /// </summary>
        /// <param name="fileFullName">文件绝对路径</param>
        /// <param name="passWord">密码</param>
        /// <param name="loadType">加载方式</param>
        /// <returns></returns>
        private object OpenWorkbooks(string fileFullName, string passWord, XlCorruptLoad loadType)
        {
            // The positional arguments follow the Workbooks.Open order: file name, UpdateLinks 0,
            // ReadOnly, Format, Password, WriteResPassword, IgnoreReadOnlyRecommended, seven
            // optional values left missing, and CorruptLoad last. An absent PassWord attribute
            // arrives here as an empty string.
            object missing = System.Reflection.Missing.Value;
            object readOnly = true;
            object isWrite = false;
            object openType = 0;
            return objAppExcel.Workbooks.Open(fileFullName, openType, readOnly, missing,
                passWord, missing, readOnly, missing, missing, missing, missing, missing, missing, missing, loadType);
        }


        /// <summary>
        /// 从xml文件中读取评约定内容
        /// </summary>
        /// <param name="strAnsCont">XML 文件</param>
        /// <param name="SubjectType">科目类型Word：wds；Excel：xls；PowerPoint：pts；Wps：wps（默认Excel）</param>
        /// <returns></returns>
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont, ref string SubjectType)
        {
            // A declaration is always prepended, so AnsCont must not carry its own. If it does,
            // both parse attempts fail and the generic parse-failure message is recorded.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the specification are not
            // fetched.
            xmlDoc.XmlResolver = null;
            XmlNode qiNode = null;
            try
            {
                try
                {
                    xmlDoc.LoadXml(strAnsCont);
                }
                catch
                {
                    // The fallback parses the same text again from its UTF-8 bytes through a
                    // stream.
                    using (var memStream = new MemoryStream(Encoding.UTF8.GetBytes(strAnsCont)))
                    {
                        xmlDoc.Load(memStream);
                    }
                }
                // If the root is not QuestItem, qiNode is null and the cast below throws. That
                // leads to the generic "约定解析失败" message and a null result.
                qiNode = xmlDoc.SelectSingleNode("/QuestItem");
                SubjectType = ((System.Xml.XmlElement)qiNode).GetAttribute("SubjectType");
                List<ScorePointGroup> retLst = new List<ScorePointGroup>();
                XmlNodeList SPointGroupLst = qiNode.ChildNodes;

                // Every element child of the root is taken as a group, whatever its name. Comments
                // and text nodes are skipped.
                foreach (XmlNode sPointGroup in SPointGroupLst)
                {
                    XmlElement eSpointGroup = sPointGroup as XmlElement;
                    if (eSpointGroup != null)
                    {
                        #region 循环获取每个评分点
                        string FileName = eSpointGroup.GetAttribute("FileName");
                        string strParseType = eSpointGroup.GetAttribute("ParseType");
                        string strOfficeType = eSpointGroup.GetAttribute("OfficeType");
                        // Missing attributes default to Open XML parsing (0) and OfficeType 2.
                        // Non-numeric values make Convert.ToInt32 throw, which rejects the whole
                        // specification.
                        int ParseType = string.IsNullOrEmpty(strParseType) ? 0 : Convert.ToInt32(strParseType);
                        int OfficeType = string.IsNullOrEmpty(strOfficeType) ? 2 : Convert.ToInt32(strOfficeType);

                        ScorePointGroup spointGroup = new ScorePointGroup();
                        spointGroup.FileName = FileName;
                        spointGroup.ParseType = ParseType;
                        spointGroup.OfficeType = OfficeType;
                        spointGroup.PassWord = eSpointGroup.GetAttribute("PassWord");


                        XmlNodeList sPointLst = eSpointGroup.ChildNodes;
                        List<ScorePointDefine> sDefineLst = new List<ScorePointDefine>();
                        foreach (XmlNode sPoint in sPointLst)/* 遍历评分点 */
                        {
                            XmlElement eSPoint = sPoint as XmlElement;
                            if (eSPoint != null)
                            {
                                string strIsSigrle = eSPoint.GetAttribute("IsSingleMarkRule");
                                int IsSingleMarkRule = string.IsNullOrEmpty(strIsSigrle) ? 0 : Convert.ToInt32(strIsSigrle);
                                string WepName = eSPoint.GetAttribute("WepName");
                                string WepType = eSPoint.GetAttribute("WepType");
                                // Only these fourteen WepType names are accepted, compared
                                // ignoring case. Any other name rejects the whole specification,
                                // so Ping returns -1 before any file is opened.
                                if (!WepType.Equals("ParaFind", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("Border", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("FormatCondition", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("WorksheetTab", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("Chart", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("ParaFont", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("Subtotal", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("Table", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("PivotTable", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("ParaTitleFind", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("Workbook", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("Sheet", StringComparison.OrdinalIgnoreCase) &&
                                    !WepType.Equals("PageSetup", StringComparison.OrdinalIgnoreCase) &&
                                       !WepType.Equals("Custom", StringComparison.OrdinalIgnoreCase))
                                {
                                    throw new PingException("暂不支持题型'" + WepType + "'的解析");
                                }

                                ScorePointDefine scorePointDefine = new ScorePointDefine();
                                scorePointDefine.IsSingleMarkRule = IsSingleMarkRule;
                                scorePointDefine.WepName = WepName;
                                scorePointDefine.WepType = WepType;
                                MarkRule mRule = null;
                                // If a point has several MarkRuleGroup children, the last one
                                // wins. Elements with other names are ignored.
                                foreach (XmlNode item in eSPoint.ChildNodes)
                                {
                                    XmlElement e = item as XmlElement;
                                    if (e != null)
                                    {
                                        if (e.Name.ToLower() == "markrulegroup")
                                        {
                                            mRule = this.GetMarkRuleGroup(e, WepType, ParseType);
                                        }
                                        if (e.Name.ToLower() == "scorepointdesc")
                                        {
                                            scorePointDefine.ScorePointDesc = e.InnerText;
                                        }
                                    }
                                }
                                // A point without a MarkRuleGroup child rejects the whole
                                // specification.
                                if (mRule == null)
                                {
                                    throw new PingException("解析评分规则对象为空");
                                }
                                scorePointDefine.MarkRule = mRule;
                                sDefineLst.Add(scorePointDefine);
                            }
                        }
                        spointGroup.ScorePointDefineLst = sDefineLst;
                        retLst.Add(spointGroup);
                        #endregion
                    }
                }
                return retLst;
            }
            catch (PingException pEx)
            {
                // Messages from PingException are kept as they are. Any other exception, such as a
                // FormatException from a numeric attribute, is reduced to one generic message.
                this.m_ShowErr += pEx.Message;
                return null;
            }
            catch (Exception)
            {
                this.m_ShowErr += "约定解析失败。";
                return null;
            }
        }

        /// <summary>
        /// 获取评分业务组对象
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <param name="WepType"></param>
        /// <param name="ParseType"></param>
        /// <returns></returns>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType, int ParseType)
        {
            MarkRule retRule = new MarkRule();
            // Only "And", ignoring case, gives 0. A missing or different value gives 1, which Ping
            // and PingMarkRule treat as Or.
            retRule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            // FullScore is required. Convert.ToDecimal of the empty string that GetAttribute
            // returns for a missing attribute throws, which rejects the specification.
            retRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            retRule.IsSingleSr = xmlElement.GetAttribute("NotLeaf") != "1";
            List<MarkRule> listMarkRule = new List<MarkRule>();
            // Children keep document order, which sets the order of evaluation and the order of
            // the report. MarkRule elements become leaves, and nested MarkRuleGroup elements
            // recurse.
            foreach (XmlNode item in xmlElement.ChildNodes)
            {
                XmlElement e = item as XmlElement;
                if (e != null)
                {
                    if (e.Name.ToLower() == "markrule")
                    {
                        listMarkRule.Add(GetMarkRule(e, WepType, ParseType));
                    }
                    if (e.Name.ToLower() == "markrulegroup")
                    {
                        listMarkRule.Add(GetMarkRuleGroup(e, WepType, ParseType));
                    }
                }
            }
            retRule.MarkRuleLst = listMarkRule;
            return retRule;
        }

        /// <summary>
        /// 获取单独评分规则
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <param name="WepType"></param>
        /// <param name="ParseType"></param>
        /// <returns></returns>
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType, int ParseType)
        {
            MarkRule retRule = new MarkRule();
            retRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            // A leaf reads up to three child elements: FindParams, OperatorParam and StdAnswer.
            // Any that are missing leave the matching property unset.
            foreach (XmlNode item in xmlElement.ChildNodes)
            {
                XmlElement e = item as XmlElement;
                if (e != null)
                {
                    #region 解析<FindParams>
                    if (item.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                    {
                        // For types that support both parsers, the Xml parameter class is created
                        // first and replaced by the Com class when ParseType is 1. That choice
                        // must match the object GetOperObjectByType opens.
                        if ("ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractExcelParseParamOfParaFind oParseParam = new ExcelParseParamOfParaFindXml();
                            if (ParseType == 1)
                            {
                                oParseParam = new GalleRio.Com.ExcelParseParamOfParaFindCom();
                            }
                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            // A missing SheetNameAlias defaults to 1. Any value present is
                            // converted by ScoringConst.SetFindParam.
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.Row = e.GetAttribute("Row");
                            oParseParam.Range = e.GetAttribute("Range");
                            oParseParam.FindParams = e.GetAttribute("FindParams");
                            oParseParam.FindResult = e.GetAttribute("FindReault");
                            oParseParam.FindContent = e.GetAttribute("Find");
                            // A missing FindTableIndex gives 0. A non-numeric value throws and
                            // rejects the specification.
                            oParseParam.SheetIndex = e.GetAttribute("FindTableIndex") == "" ? 0 : Convert.ToInt32(e.GetAttribute("FindTableIndex"));
                            oParseParam.BorderType = (BorderEnu)ScoringConst.SetFindParam(e.GetAttribute("BorderType"));
                            oParseParam.FormatString = e.GetAttribute("FormatString");
                            oParseParam.Define1 = e.GetAttribute("Define1");
                            oParseParam.Define2 = e.GetAttribute("Define2");
                            oParseParam.Define3 = e.GetAttribute("Define3");
                            oParseParam.Define4 = e.GetAttribute("Define4");
                            oParseParam.Define5 = e.GetAttribute("Define5");
                            oParseParam.Define6 = e.GetAttribute("Define6");
                            oParseParam.Define7 = e.GetAttribute("Define7");
                            oParseParam.Define8 = e.GetAttribute("Define8");
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("Border".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // Border is read only through COM, so an Open XML group with this type
                            // rejects the specification.
                            if (ParseType != 1)
                            {
                                throw new PingException("[Border]不存在OpenXML解析方式");
                            }
                            AbstractExcelParseParamOfBorder oParseParam = new GalleRio.Com.ExcelParseParamOfBorderCom();
                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.Row = e.GetAttribute("Row");
                            oParseParam.Range = e.GetAttribute("Range");
                            oParseParam.BorderType = (BorderEnu)ScoringConst.SetFindParam(e.GetAttribute("BorderType"));
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("FormatCondition".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractExcelParseParamOfFormatCondition oParseParam = new ExcelParseParamOfFormatConditionXml();
                            if (ParseType == 1)
                            {
                                oParseParam = new GalleRio.Com.ExcelParseParamOfFormatConditionCom();
                            }
                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.Row = e.GetAttribute("Row");
                            oParseParam.Range = e.GetAttribute("Range");
                            // A missing Find_FormatConditionsIndex defaults to 0.
                            oParseParam.Find_FormatConditionsIndex = Convert.ToInt32(e.GetAttribute("Find_FormatConditionsIndex") == "" ? "0" : e.GetAttribute("Find_FormatConditionsIndex"));
                            oParseParam.BorderType = (BorderEnu)ScoringConst.SetFindParam(e.GetAttribute("BorderType"));
                            oParseParam.Define1 = e.GetAttribute("Define1");
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("WorksheetTab".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // COM only, like Border.
                            if (ParseType != 1)
                            {
                                throw new PingException("[WorksheetTab]不存在OpenXML解析方式");
                            }
                            AbstractExcelParseParamOfWorkSheetTab oParseParam = new GalleRio.Com.ExcelParseParamOfWorkSheetTabCom();
                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.SheetNum = ScoringConst.SetFindParam(e.GetAttribute("SheetNum"));
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractExcelParseParamOfCharts oParseParam = new ExcelParseParamOfChartsXml();
                            if (ParseType == 1) oParseParam = new GalleRio.Com.ExcelParseParamOfChartsCom();
                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            oParseParam.FndChartIndex = ScoringConst.SetFindParam(e.GetAttribute("FndChartIndex"));
                            // The series index and point values are raised to 1 when the converted
                            // value is zero or negative.
                            oParseParam.Find_SeriesIndex = ScoringConst.SetFindParam(e.GetAttribute("Find_SeriesIndex")) <= 0 ? 1 : ScoringConst.SetFindParam(e.GetAttribute("Find_SeriesIndex"));
                            oParseParam.Find_SeriesPoints = ScoringConst.SetFindParam(e.GetAttribute("Find_SeriesPoints")) <= 0 ? 1 : ScoringConst.SetFindParam(e.GetAttribute("Find_SeriesPoints"));
                            oParseParam.Find_SeriesPointsFormat = e.GetAttribute("PointsFormat");
                            oParseParam.SeriesName = e.GetAttribute("SeriesName");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.SortIndexNum = string.IsNullOrEmpty(e.GetAttribute("SortIndexNum")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SortIndexNum"));
                            oParseParam.Define1 = e.GetAttribute("Define1");
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);

                            retRule.FindParams = oParseParam;
                        }
                        else if ("ParaFont".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractExcelParamOfParaFont oParseParam = new ExcelParseParamOfParaFontXml();
                            if (ParseType == 1)
                            {
                                oParseParam = new GalleRio.Com.ExcelParseParamOfParaFontCom();
                            }
                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.Row = e.GetAttribute("Row");
                            oParseParam.Col = e.GetAttribute("Col");
                            // SortIndexNum is converted with StringUtils.SetFindParam here, while
                            // the other types use ScoringConst.
                            oParseParam.SortIndexNum = StringUtils.SetFindParam(e.GetAttribute("SortIndexNum"));
                            oParseParam.Define1 = e.GetAttribute("Define1");
                            oParseParam.Define2 = e.GetAttribute("Define2");
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("Subtotal".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // Subtotal is the reverse of the other restricted types: it is read
                            // only through Open XML and is rejected for COM groups.
                            if (ParseType == 1)
                            {
                                throw new PingException("[Subtotal]不存在Com解析方式");
                            }
                            AbstractExcelParamOfSubtotal oParseParam = new ExcelParseParamOfSubtotalXml();
                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("Table".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // COM only. A missing FindTableIndex gives 0.
                            if (ParseType != 1)
                            {
                                throw new PingException("[Table]不存在OpenXML解析方式");
                            }
                            AbstractExcelParamOfTable oParseParam = new GalleRio.Com.ExcelParseParamOfTableCom();
                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.FndTableIndex = e.GetAttribute("FindTableIndex") == "" ? 0 : Convert.ToInt32(e.GetAttribute("FindTableIndex"));
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("PivotTable".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // COM only. Cell is read from the Row attribute, and a missing
                            // PivotTablesNum defaults to 1.
                            if (ParseType != 1)
                            {
                                throw new PingException("[PivotTable]不存在OpenXML解析方式");
                            }
                            AbstractExcelParamOfPivotTable oParseParam = new GalleRio.Com.ExcelParseParamOfPivotTableCom();


                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.ExcelFieldName = e.GetAttribute("ExcelFieldName");
                            oParseParam.FilterIndexNum = ScoringConst.SetFindParam(e.GetAttribute("FilterIndexNum"));
                            oParseParam.PivotTablesNum = string.IsNullOrEmpty(e.GetAttribute("PivotTablesNum")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("PivotTablesNum"));
                            oParseParam.ExcelFieldType = e.GetAttribute("ExcelFieldType");
                            oParseParam.SourceName = e.GetAttribute("SourceName");
                            oParseParam.Range = e.GetAttribute("Range");
                            oParseParam.Cell = e.GetAttribute("Row");
                            oParseParam.Find = e.GetAttribute("Find");
                            oParseParam.Define1 = e.GetAttribute("Define1");
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("ParaTitleFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // COM only.
                            if (ParseType != 1)
                            {
                                throw new PingException("[ParaTitleFind]不存在OpenXML解析方式");
                            }
                            AbstractExcelParamOfParaTitleFind oParseParam = new GalleRio.Com.ExcelParseParamOfParaTitleFindCom();
                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.Row = e.GetAttribute("Row");
                            oParseParam.Range = e.GetAttribute("Range");
                            oParseParam.Find = e.GetAttribute("Find");
                            oParseParam.FindNum = ScoringConst.SetFindParam(e.GetAttribute("FindNum"));
                            oParseParam.FindResult = e.GetAttribute("FindResult");
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("Workbook".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractExcelParseParamOfWorkbook oParseParam = new ExcelParseParamOfWorkbookXml();
                            if (ParseType == 1)
                            {
                                oParseParam = new GalleRio.Com.ExcelParseParamOfWorkbookCom();
                            }
                            oParseParam.Find = e.GetAttribute("Find");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("Sheet".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // COM only.
                            if (ParseType != 1)
                            {
                                throw new PingException("[Sheet]不存在OpenXML解析方式");
                            }
                            AbstractExcelParseParamOfWorkOrChartSheetTab oParseParam =
                            new GalleRio.Com.ExcelParseParamOfWorkOrChartSheetTabCom();
                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            oParseParam.SheetNum = ScoringConst.SetFindParam(e.GetAttribute("SheetNum"));
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("PageSetup".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // COM only.
                            if (ParseType != 1)
                            {
                                throw new PingException("[PageSetup]不存在OpenXML解析方式");
                            }
                            AbstractExcelParamOfPageSetup oParseParam =
                            new GalleRio.Com.ExcelParseParamOfPageSetupCom();
                            oParseParam.SheetName = e.GetAttribute("SheetName");
                            oParseParam.SheetNameAlias = string.IsNullOrEmpty(e.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(e.GetAttribute("SheetNameAlias"));
                            // An empty Define1 becomes "0". "H" or "V", ignoring case, is kept as
                            // written. Any other value is converted by SetFindParam and stored as
                            // its string form.
                            oParseParam.Define1 = string.IsNullOrEmpty(e.GetAttribute("Define1")) ? "0" :
                                ("H".Equals(e.GetAttribute("Define1"), StringComparison.OrdinalIgnoreCase) ||
                                "V".Equals(e.GetAttribute("Define1"), StringComparison.OrdinalIgnoreCase)) ?
                                e.GetAttribute("Define1") : ScoringConst.SetFindParam(e.GetAttribute("Define1")).ToString();
                            oParseParam.Define2 = e.GetAttribute("Define2");
                            oParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(e);
                            retRule.FindParams = oParseParam;
                        }
                        else if ("Custom".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // COM only. The whole FindParams element is handed over, and the
                            // parameter class reads its own attributes from it.
                            if (ParseType != 1)
                            {
                                throw new PingException("[Custom]不存在OpenXML解析方式");
                            }
                            GalleRio.Com.ExcelParseParamOfCustom oParseParam
                            = new GalleRio.Com.ExcelParseParamOfCustom();
                            oParseParam.xeFindParams = e;
                            retRule.FindParams = oParseParam;
                        }
                    }
                    #endregion
                    #region 解析<OperatorParam>
                    else if (item.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                    {
                        retRule.OperatorParam = new OperatorParam();
                        // Each flag is true only when its attribute is exactly "1". A missing
                        // attribute or any other value gives false.
                        retRule.OperatorParam.CaseSensitive = "1".Equals(e.GetAttribute("CaseSensitive"));
                        retRule.OperatorParam.IgnoreAllBlanks = "1".Equals(e.GetAttribute("IgnoreAllBlanks"));
                        retRule.OperatorParam.IgnoreAllLineBreak = "1".Equals(e.GetAttribute("IgnoreAllLineBreak"));
                        retRule.OperatorParam.IgnorePunctuations = "1".Equals(e.GetAttribute("IgnorePunctuations"));
                        retRule.OperatorParam.IgnoreQuotesCase = "1".Equals(e.GetAttribute("IgnoreQuotesCase"));
                        // 忽略字符串
                        retRule.OperatorParam.IgnorePuncStrings = e.GetAttribute("IgnorePuncStrings");
                        retRule.OperatorParam.IgnorePuncWordStrings = e.GetAttribute("IgnorePuncWordStrings");
                        // ValueType is required, because an empty attribute makes Convert.ToInt32
                        // throw. The operator code comes from the element's inner text, not from
                        // an attribute.
                        retRule.OperatorParam.ValueType = Convert.ToInt32(e.GetAttribute("ValueType"));
                        retRule.OperatorParam.IsTrueOrFalseToInt = e.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : Convert.ToInt32(e.GetAttribute("IsTrueOrFalseToInt"));
                        retRule.OperatorParam.OperType = Convert.ToInt32(e.InnerText);
                    }
                    #endregion
                    #region 解析<StdAnswer>
                    else if (item.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                    {
                        retRule.StdAnswer = new StdAnswer();
                        List<string> sAns = new List<string>();
                        // All Value children are collected in order. If there are several
                        // ValueDesc children, the last one wins.
                        foreach (XmlNode item1 in e.ChildNodes)
                        {
                            XmlElement e1 = item1 as XmlElement;
                            if (e1 != null)
                            {
                                if (item1.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                {
                                    sAns.Add(item1.InnerText);
                                }
                                else if (item1.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                {
                                    retRule.StdAnswer.StdAnswerValueDesc = item1.InnerText;
                                }
                            }
                        }
                        if (sAns.Count == 0)
                        {
                            throw new PingException("未定义标准作答");
                        }
                        // One value is stored as text with AnsType 0. Two or more are stored as a
                        // list with AnsType 1.
                        if (sAns.Count == 1)
                        {
                            retRule.StdAnswer.AnsType = 0;
                            retRule.StdAnswer.StdAnswerText = sAns[0];
                        }
                        else
                        {
                            retRule.StdAnswer.AnsType = 1;
                            retRule.StdAnswer.StdAnswerLst = sAns;
                        }
                    }
                    #endregion
                }

            }
            return retRule;
        }


        #region 通用方法


        /// <summary>
        /// Matches ex.Message against the known COM failure keys. GetOperObjectByType uses it to
        /// decide whether a retry is worth attempting.
        /// </summary>
        private bool IsExistsComExceptionMsg(string exMsg)
        {
            return IsExistsExceptionMsg(exMsg, this.ArrComExceptionKey);
        }

        /// <summary>
        /// The test is a case-insensitive substring match. It returns true on the first key found
        /// anywhere in the message.
        /// </summary>
        private bool IsExistsExceptionMsg(string exMsg, string[] arrDefineExceptionMsg)
        {
            foreach (var item in arrDefineExceptionMsg)
            {
                if (exMsg.ToLower().Contains(item.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits GetScore's "@#$" text and always appends exactly six entries to alMR, the layout
        /// ReplaceMessage walks. It returns the readable failure text. Input with any other shape
        /// adds nothing and returns an empty string.
        /// </summary>
        private string AddPingMarkRule(string pingInfo, bool PingRtn, ArrayList alMR)
        {
            string retStr = "";
            string[] iItem = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            // Three fields together with an "@#$Err" marker form a retrieval error. The operator
            // and comparison slots are padded with empty strings to keep the six-entry layout.
            if (iItem.Length == 3 && pingInfo.IndexOf("@#$Err") > 0)
            {
                alMR.Add(iItem[0]);
                alMR.Add(iItem[1]);
                alMR.Add(iItem[2]);
                alMR.Add("");
                alMR.Add("");
                alMR.Add(PingRtn.ToString());
                // Substring(3) removes the "Err" marker before the message is shown.
                retStr = "标准答案：[" + iItem[0] + "] " + iItem[1] + "\r\n"
                                + "                      错误信息：" + iItem[2].Substring(3) + "\r\n";
            }
            else if (iItem.Length == 5)
            {
                // Five fields form a completed comparison: description, standard answer, student
                // answer, operator description and comparison result, followed by the pass flag.
                alMR.Add(iItem[0]);
                alMR.Add(iItem[1]);
                alMR.Add(iItem[2]);
                alMR.Add(iItem[3]);
                alMR.Add(iItem[4]);
                alMR.Add(PingRtn.ToString());
                retStr = "标准答案：[" + iItem[0] + "] " + iItem[1] + "\r\n"
                                 + "                      考生答案：" + iItem[2] + "\r\n"
                                 + "                      对比操作符：" + iItem[3] + "\r\n"
                                 + "                      对比结果：" + iItem[4] + "\r\n";
            }
            return retStr;
        }


        #endregion
    }
}

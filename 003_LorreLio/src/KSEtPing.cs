/*
 * Grades the Excel workbooks in a folder against an XML scoring agreement and returns the points
 * earned as a float. The caller sets TestPath, AnsCont, GetTotalScore and optionally AllGM, then
 * calls Ping. Ping parses the agreement with ReadXMLAnsCont, GetMarkRuleGroup and GetMarkRule into
 * file groups of score points, each holding a tree of mark rules. For each group, Ping locates the
 * workbook and opens it through an Excel COM instance kept in objAppExcel. It then scores each
 * point through PingMarkRule and GetScore, and shuts Excel down with CloseApp after the group.
 * Per-rule details go into the nested ArrayList PingInfo, which ReplaceMessage turns into the text
 * of GradingMessage, while failure reasons accumulate in ShowErr.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using System.Xml;

namespace LorreLio
{
    /// <summary>
    /// 读取评分约定，评分
    /// </summary>
    public class KSEtPing
    {
        /// <summary>
        /// Folder that holds the graded workbooks; Ping appends a directory separator to it, and
        /// the change stays in the field after Ping returns.
        /// </summary>
        private string m_TestPath = "";
        /// <summary>
        /// Points available for the whole question. Each score point gets its weight divided by the
        /// total weight of all points, times this value, so weights are relative and need not add
        /// up to it.
        /// </summary>
        private float m_GetTotalScore = 0.0f;
        /// <summary>
        /// Failure text is only ever appended, by Ping and ReadXMLAnsCont, and nothing in the class
        /// clears it, so reusing one instance for several Ping calls mixes their messages.
        /// </summary>
        private string m_ShowErr = "";
        /// <summary>
        /// Appended once per Ping run that reaches the end of scoring, with the text ReplaceMessage
        /// builds from m_PingInfo; like m_ShowErr it is never cleared here.
        /// </summary>
        private string m_GradingMessage = "";
        /// <summary>
        /// XML scoring agreement whose root element is QuestItem; ReadXMLAnsCont puts its own XML
        /// declaration in front of it before parsing.
        /// </summary>
        private string m_AnsCont = "";
        /// <summary>
        /// One ArrayList per file group, in group order, as built in Ping; it is replaced with a
        /// fresh list each time Ping gets to the scoring stage.
        /// </summary>
        private ArrayList m_PingInfo = null;
        /// <summary>
        /// When true, ReplaceMessage also lists passing score points and rules with every answer
        /// and comparison, instead of only the failing ones.
        /// </summary>
        private bool m_AllGM = false;
        /// <summary>
        /// 被评分的文件所在路径
        /// </summary>
        public string TestPath
        {
            set { m_TestPath = value; }
        }
        /// <summary>
        /// 此题的得分
        /// </summary>
        public float GetTotalScore
        {
            // Write-only; the value is converted to decimal each time a score point's share is
            // computed.
            set { m_GetTotalScore = value; }
        }
        /// <summary>
        /// 标准答案内容
        /// </summary>
        public string AnsCont
        {
            set { m_AnsCont = value; }
        }
        /// <summary>
        /// 显示错误评分标准
        /// </summary>
        public bool AllGM
        {
            set { m_AllGM = value; }
        }
        /// <summary>
        /// 获得失败信息
        /// </summary>
        public string ShowErr
        {
            get { return m_ShowErr; }
        }
        /// <summary>
        /// 获得字段列表
        /// </summary>
        public string GradingMessage
        {
            get { return m_GradingMessage; }
        }
        /// <summary>
        /// Null until Ping reaches the scoring stage. Each group entry holds the file name, the
        /// parse-type label, then one list per score point [WepName, share of points, points
        /// earned, ScorePointDesc, rule details], and, when the group failed, its error message
        /// string.
        /// </summary>
        public ArrayList PingInfo
        {
            get { return m_PingInfo; }
        }
        /// <summary>
        /// 评判
        /// </summary>
        /// <returns></returns>
        public float Ping()
        {
            // Sum of points earned, kept in decimal like the weights and shares and converted to
            // float only on return; it becomes -1 when grading fails as a whole.
            decimal d_GetScore = 0;
            try
            {
                #region 作答检查

                // A missing or empty folder path returns 0 with a message in ShowErr, unlike the
                // parse failures below, which return -1.
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    this.m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(d_GetScore); ;
                }
                // Keeps the stored path ending in a separator for the rest of the run.
                if (!m_TestPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    m_TestPath += Path.DirectorySeparatorChar;
                }

                #endregion

                #region 评分约定解析

                // 解析评分约定
                List<ParseParam.ScorePointGroup> spGroups = ReadXMLAnsCont(m_AnsCont);
                // ReadXMLAnsCont has already written the reason into m_ShowErr when it returns
                // null, so only -1 is returned here.
                if (spGroups == null)
                {
                    // 解析失败
                    return -1;
                }

                #endregion

                #region 评分
                // An agreement with a QuestItem root but no group elements parses to an empty list
                // and also yields -1.
                if (spGroups.Count == 0)
                {
                    this.m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                // Total weight of all score points in all groups. Example: a single-rule point
                // with FullScore 2, an And point with FullScore 3 and an Or point whose children
                // have 1 and 4 give 2 + 3 + 4 = 9; with GetTotalScore 18 their shares are 4, 6 and
                // 8 points. If this stays 0, each share's decimal division throws and is reported
                // by the per-point catch.
                decimal totalWeight = 0;
                foreach (ParseParam.ScorePointGroup spGroup in spGroups)
                {
                    //组
                    ParseParam.ScorePointGroup tmp_spGroup = spGroup;
                    foreach (ScorePointDefine scorePoint in tmp_spGroup.ScorePointDefineLst)
                    {
                        ScorePointDefine tmp_scorePoint = scorePoint;
                        MarkRule markRule = tmp_scorePoint.MarkRule;

                        // 评分项权重
                        totalWeight += GetTotalWeight(markRule);
                    }
                }

                // 开始评分
                m_PingInfo = new ArrayList();
                // One-based group number used in the messages written to m_ShowErr.
                int spGroupCount = 0;
                bool groupFailed = false;
                foreach (ParseParam.ScorePointGroup spGroup in spGroups)
                {
                    //组
                    ParseParam.ScorePointGroup tmp_spGroup = spGroup;
                    string achieveFile = "";
                    spGroupCount++;
                    // Starts with the group's FileName and parse-type label; ReplaceMessage relies
                    // on this layout and begins reading score points at index 2.
                    ArrayList groupPingRtn = new ArrayList();
                    groupPingRtn.Add(tmp_spGroup.FileName);
                    // ParseType 1 is labelled "Com" and any other value "OpenXML"; the label is
                    // only stored in the result, as the workbook is opened through Excel in every
                    // case.
                    string strParseType = tmp_spGroup.ParseType == 1 ? "Com" : "OpenXML";
                    groupPingRtn.Add(strParseType);
                    try
                    {
                        achieveFile = Path.Combine(m_TestPath, tmp_spGroup.FileName);
                        // When the exact name is missing, look for files with the same stem and
                        // extension that may have extra characters, such as spaces. The stem is
                        // cut at the first '.'; a name with no '.' is all stem.
                        if (string.IsNullOrEmpty(tmp_spGroup.FileName) || !File.Exists(achieveFile))
                        {
                            // Example: "score.xlsx" gives stem "score" and extension ".xlsx", so
                            // the search pattern is "score*.xlsx"; an empty FileName gives an
                            // empty stem and extension and the pattern "*".
                            int endIndex = tmp_spGroup.FileName.IndexOf(".");
                            if (endIndex < 0) endIndex = tmp_spGroup.FileName.Length;
                            string strFileName = tmp_spGroup.FileName.Substring(0, endIndex);
                            string strFileExt = tmp_spGroup.FileName.Substring(endIndex);
                            DirectoryInfo di = new DirectoryInfo(m_TestPath);
                            FileInfo[] fis = di.GetFiles(strFileName + "*" + strFileExt);
                            foreach (FileInfo fi in fis)
                            {
                                // A candidate matches when its name with all spaces removed equals
                                // FileName, or FileName followed by the extension again, ignoring
                                // case; "score .xlsx" matches "score.xlsx" this way.
                                if (fi.Name.Replace(" ", "").Equals(tmp_spGroup.FileName, StringComparison.OrdinalIgnoreCase)
                                    || fi.Name.Replace(" ", "").Equals(tmp_spGroup.FileName + strFileExt, StringComparison.OrdinalIgnoreCase))
                                {
                                    achieveFile = fi.FullName;
                                    break;
                                }
                            }
                            // With no match, the first file the pattern found is used, in the
                            // order GetFiles returns them; only when the pattern found nothing
                            // does the group fail with a PingException.
                            if (!File.Exists(achieveFile))
                            {
                                if (fis.Length > 0)
                                {
                                    achieveFile = Path.Combine(m_TestPath, fis[0].Name);
                                }
                                else
                                {
                                    throw new PingException(string.Format("评分目标文件‘{0}’不存在。" + "\r\n", tmp_spGroup.FileName));
                                }
                            }
                        }
                        FileInfo file = new FileInfo(achieveFile);
                        double fileSize = file.Length;
                        // FileInfo.Length is a whole byte count, so this rejects only empty files.
                        if (fileSize <= 0.01)
                        {
                            throw new PingException(string.Format("评分目标文件‘{0}’大小为0。", tmp_spGroup.FileName));
                        }

                        // Bytes to megabytes; files over 100 MB (104,857,600 bytes) are refused
                        // before Excel is started.
                        fileSize = ((double)fileSize) / 1024.00 / 1024.00;
                        if (fileSize > 100)
                        {
                            throw new PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", tmp_spGroup.FileName));
                        }

                        #region 获得考试文件信息

                        // Starts a new Excel instance, stores it in objAppExcel for CloseApp, and
                        // opens the workbook with the group's PassWord; failures here, such as
                        // Excel not being registered, reach the generic group catch and make the
                        // result -1.
                        object operObject = GetOperObjectByType(achieveFile, tmp_spGroup.PassWord);

                        #endregion

                        // One-based index of the score point within its group, for messages.
                        int spCount = 0;
                        foreach (ScorePointDefine scorePoint in tmp_spGroup.ScorePointDefineLst)
                        {
                            // 规则
                            ScorePointDefine tmp_scorePoint = scorePoint;
                            spCount++;
                            #region 评分操作
                            // Collects the rule details of this score point in the layout
                            // AddPingMarkRule and PingMarkRule write; it ends up as the fifth
                            // entry of the point's result list.
                            ArrayList stdRuleInfo = new ArrayList();
                            // totalScore is the point's share of GetTotalScore and getScore what
                            // was earned; both stay 0 if an exception is thrown before they are
                            // set, and the finally block records them as they are.
                            decimal totalScore = 0;
                            decimal getScore = 0;
                            try
                            {
                                string ScoreMsg = "";
                                string other = "";
                                MarkRule markRule = tmp_scorePoint.MarkRule;
                                // With exactly one child, that child is scored directly with
                                // GetScore and its own FullScore is the weight; the parent's
                                // LogicOper and FullScore are not used, matching GetTotalWeight.
                                if (markRule.MarkRuleLst.Count == 1)
                                {
                                    // Share = weight / total weight × GetTotalScore, e.g. 2 / 9 ×
                                    // 18 = 4.
                                    totalScore = markRule.MarkRuleLst[0].FullScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    bool isRtn = GetScore(operObject, achieveFile, markRule.MarkRuleLst[0], out ScoreMsg);
                                    ScoreMsg = AddPingMarkRule(ScoreMsg, isRtn, stdRuleInfo);
                                    if (isRtn)
                                    {
                                        getScore = totalScore;
                                        d_GetScore += getScore;
                                    }
                                    else
                                    {
                                        this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}" + "\r\n", spGroupCount, spCount, ScoreMsg);
                                    }
                                }
                                else if (markRule.LogicOper == 0)
                                {
                                    #region 全部满足
                                    // The header "And|n" marks the rule list for ReplaceMessage,
                                    // where n is the number of child rules.
                                    stdRuleInfo.Add(("And|" + markRule.MarkRuleLst.Count.ToString()));

                                    bool isStdRtn = true;
                                    // An And point is weighted by its own FullScore, not by the
                                    // sum of its children's.
                                    totalScore = markRule.FullScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    // Children are scored in order and the loop stops at the first
                                    // failure, so later children are neither checked nor recorded
                                    // in stdRuleInfo; the point earns all or nothing.
                                    foreach (MarkRule mr in markRule.MarkRuleLst)
                                    {
                                        MarkRule tmp_mr = mr;
                                        // 递归评分
                                        isStdRtn = PingMarkRule(operObject, achieveFile, tmp_mr, ref stdRuleInfo, out other);
                                        if (!isStdRtn)
                                        {
                                            this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}" + "\r\n", spGroupCount, spCount, other);
                                            break;
                                        }
                                    }
                                    if (isStdRtn)
                                    {
                                        getScore = totalScore;
                                        d_GetScore += getScore;
                                    }
                                    #endregion
                                }
                                else if (markRule.LogicOper == 1)
                                {
                                    #region 满足任一条件即可
                                    stdRuleInfo.Add(("Or|" + markRule.MarkRuleLst.Count.ToString()));

                                    // Starts below any valid FullScore so the loop finds the
                                    // largest child weight, which becomes the point's share, the
                                    // same value GetTotalWeight used.
                                    totalScore = -1;
                                    foreach (MarkRule mr in markRule.MarkRuleLst)
                                    {
                                        MarkRule tmp_mr = mr;
                                        if (tmp_mr.FullScore > totalScore)
                                        {
                                            // 获得最大权重
                                            totalScore = tmp_mr.FullScore;
                                        }
                                    }

                                    totalScore = totalScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);

                                    bool isStdRtn = false;
                                    string strMsg = "";
                                    // Children are tried in order and the first that passes earns
                                    // its own weight's share, not the maximum; later children are
                                    // not checked. Example with weights 1 and 4 out of 9 and
                                    // GetTotalScore 18: if the first child passes, the point earns
                                    // 2 of its 8 points.
                                    foreach (MarkRule mr in markRule.MarkRuleLst)
                                    {
                                        MarkRule tmp_mr = mr;
                                        isStdRtn = false;
                                        // 递归评分
                                        isStdRtn = PingMarkRule(operObject, achieveFile, tmp_mr, ref stdRuleInfo, out other);
                                        if (isStdRtn)
                                        {
                                            // 满足其中一条规则
                                            getScore = tmp_mr.FullScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);
                                            d_GetScore += getScore;
                                            break;
                                        }
                                        else
                                        {
                                            // Failure texts of the children are concatenated so
                                            // the message shows why each tried alternative failed.
                                            strMsg += other;
                                        }
                                    }
                                    if (!isStdRtn)
                                    {
                                        // Reported only when no alternative passed.
                                        this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}" + "\r\n", spGroupCount, spCount, strMsg);
                                    }
                                    #endregion
                                }
                            }
                            catch (PingException thX)
                            {
                                // A PingException inside one score point is logged and the
                                // remaining points of the group are still graded; the point keeps
                                // whatever totalScore and getScore had been set.
                                this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。" + "\r\n", spGroupCount, spCount, thX.Message);
                            }
                            catch (Exception ex)
                            {
                                // Any other exception is handled the same way, so a failing score
                                // point does not turn the result into -1.
                                this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常，详细信息如下：{2}" + "\r\n", spGroupCount, spCount, ex.Message);
                            }
                            finally
                            {
                                // Runs for each score point that is reached, passing or not, so
                                // the group list gets one entry per point in agreement order:
                                // WepName, share, earned, ScorePointDesc, rule details.
                                ArrayList alMR = new ArrayList();
                                alMR.Add(tmp_scorePoint.WepName);

                                alMR.Add(totalScore);
                                alMR.Add(getScore);

                                alMR.Add(tmp_scorePoint.ScorePointDesc);
                                alMR.Add(stdRuleInfo);
                                groupPingRtn.Add(alMR);
                            }
                            #endregion
                        }
                        try
                        {
                            object Missing = Type.Missing;
                            // Closing with SaveChanges false discards any changes, and errors
                            // while closing are ignored. This step is skipped when an exception
                            // leaves the score-point loop, and the workbook is then left to
                            // CloseApp, which quits Excel.
                            Excel._Workbook appWorkbook = operObject as Excel._Workbook;
                            if (appWorkbook != null)
                            {
                                appWorkbook.Close(false, Missing, Missing);
                                appWorkbook = null;
                            }
                        }
                        catch
                        {

                        }
                    }
                    catch (PingException thX)
                    {
                        // Group-level PingExceptions, such as a missing, empty or oversized file,
                        // are only reported; points already earned in other groups are kept, and
                        // the message becomes the group's last entry.
                        this.m_ShowErr += string.Format("第 {0} 组，{1}。" + "\r\n", spGroupCount, thX.Message);
                        groupPingRtn.Add(thX.Message);
                    }
                    catch (Exception ex)
                    {
                        this.m_ShowErr += string.Format("第 {0} 组，评分程序发生异常，详细信息如下：{1}" + "\r\n", spGroupCount, ex.Message);
                        // The message placed in the group list for unexpected failures is a fixed
                        // installation hint, while m_ShowErr gets the exception's own text.
                        groupPingRtn.Add("评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。");
                        // Unexpected failures mark the whole result as -1, but later groups are
                        // still graded. The result is set to -1 again after all groups finish.
                        d_GetScore = -1;
                        groupFailed = true;
                    }
                    finally
                    {
                        // Runs for every group, even a failed one, so PingInfo gets one entry per
                        // group and Excel is shut down before the next group starts a new
                        // instance.
                        this.m_PingInfo.Add(groupPingRtn);
                        CloseApp();
                    }
                }

                if (groupFailed)
                {
                    d_GetScore = -1;
                }

                // Builds the readable report from all groups; with m_AllGM false, only points that
                // earned less than their share appear.
                this.m_GradingMessage += ReplaceMessage(this.m_PingInfo, m_AllGM);
                #endregion
            }
            catch (Exception ex)
            {
                // Errors outside the group loop, such as a failure while summing weights, give -1
                // with the message appended.
                m_ShowErr = m_ShowErr + "评分程序发生异常，详细信息如下：" + ex.Message;
                d_GetScore = -1;
            }
            return Convert.ToSingle(d_GetScore);
        }

        /// <summary>
        /// Weight of one score point, following the same case order as Ping. A single child counts
        /// with its own FullScore, an And with the parent's FullScore, and an Or with its largest
        /// child FullScore. Any other LogicOper with several children counts 0, though
        /// GetMarkRuleGroup only produces 0 and 1.
        /// </summary>
        private decimal GetTotalWeight(MarkRule markRule)
        {
            decimal totalWeight = 0;
            if (markRule.MarkRuleLst.Count == 1)
            {
                // 一个评分项，第一个评分项即最大的组合
                totalWeight += markRule.MarkRuleLst[0].FullScore;
            }
            else if (markRule.LogicOper == 0)
            {
                // And
                totalWeight += markRule.FullScore;
            }
            else if (markRule.LogicOper == 1)
            {
                // Or
                decimal maxWeight = -1;
                foreach (MarkRule mr in markRule.MarkRuleLst)
                {
                    MarkRule tmp_mr = mr;
                    if (tmp_mr.FullScore > maxWeight)
                    {
                        // 获得最大权重
                        maxWeight = tmp_mr.FullScore;
                    }
                }
                // An Or with no children adds -1 here, since maxWeight keeps its starting value.
                totalWeight += maxWeight;
            }
            return totalWeight;
        }

        /// <summary>
        /// 评分约定
        /// </summary>
        /// <param name="obj">操作对象</param>
        /// <param name="PingFile">评分文件</param>
        /// <param name="markRule">评分规则</param>
        /// <param name="ErrorInfo">保存失败信息</param>
        /// <returns></returns>
        private bool PingMarkRule(object obj, string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {

            // Recursive check of one rule node that returns whether it is satisfied, appends its
            // details to MsgInfo, and leaves its failure text in ErrorInfo. Nodes with IsSingleSr
            // set are checked directly by GetScore, which uses their FindParams, OperatorParam and
            // StdAnswer; the others combine their children according to LogicOper.
            string ScoreMsg = "";
            string other = "";
            ErrorInfo = "";
            if (!markRule.IsSingleSr)
            {
                int logicOper = markRule.LogicOper;
                List<MarkRule> mrLst = markRule.MarkRuleLst;
                // A non-leaf node with no children throws a plain Exception, which the caller's
                // score-point catch reports.
                if (mrLst == null || mrLst.Count == 0)
                {
                    throw new Exception("没有定义评分规则");
                }
                else if (mrLst.Count == 1)
                {
                    // A single child is checked directly with GetScore, not recursively, and its
                    // detail entries go straight into MsgInfo without an And/Or header.
                    bool isRtn = GetScore(obj, PingFile, mrLst[0], out ScoreMsg);
                    ScoreMsg = AddPingMarkRule(ScoreMsg, isRtn, MsgInfo);
                    if (isRtn)
                    {
                        return true;
                    }
                    else
                    {
                        ErrorInfo += ScoreMsg;
                    }
                }
                else
                {
                    // 逻辑表达式获得满足的结果集
                    // 获得考生作答信息
                    if (logicOper == 0)
                    {
                        // Sub-rules get their own list with an "And|n" header, appended to MsgInfo
                        // as one nested entry, so ReplaceMessage can indent them one level deeper.
                        ArrayList alMR = new ArrayList();
                        alMR.Add(("And|" + markRule.MarkRuleLst.Count.ToString()));
                        bool isStdRtn = true;
                        // Stops at the first failing child; only that child's failure text is
                        // kept, and the children after it are not recorded.
                        foreach (MarkRule mr in mrLst)
                        {
                            MarkRule crtMr = mr;
                            ScoreMsg = "";
                            other = "";
                            // 递归评分
                            isStdRtn = PingMarkRule(obj, PingFile, crtMr, ref alMR, out other);
                            if (!isStdRtn)
                            {
                                ErrorInfo += other;
                                break;
                            }
                        }
                        MsgInfo.Add(alMR);
                        return isStdRtn;
                    }
                    else if (logicOper == 1)
                    {
                        ArrayList alMR = new ArrayList();
                        alMR.Add(("Or|" + markRule.MarkRuleLst.Count.ToString()));
                        bool isStdRtn = false;
                        // Unlike the top-level Or in Ping, every child is evaluated and recorded
                        // here, even after one passes.
                        foreach (MarkRule mr in mrLst)
                        {
                            MarkRule crtMr = mr;
                            // 递归评分
                            bool crtRtn = PingMarkRule(obj, PingFile, crtMr, ref alMR, out other);
                            if (!crtRtn)
                            {
                                ErrorInfo += other;
                            }
                            else
                            {
                                isStdRtn = true;
                            }
                        }
                        if (isStdRtn)
                        {
                            // When any child passed, the failure texts gathered from the others
                            // are dropped.
                            ErrorInfo = "";
                        }
                        MsgInfo.Add(alMR);
                        return isStdRtn;
                    }
                }
                // Reached when the single child fails or LogicOper is neither 0 nor 1.
                return false;
            }
            else
            {
                // Leaf node: its detail entries go into MsgInfo and, on failure, its readable
                // message becomes ErrorInfo.
                bool isRtn = GetScore(obj, PingFile, markRule, out ScoreMsg);
                ScoreMsg = AddPingMarkRule(ScoreMsg, isRtn, MsgInfo);
                if (isRtn)
                {
                    return true;
                }
                else
                {
                    ErrorInfo += ScoreMsg;
                    return false;
                }
            }
        }
        /// <summary>
        /// 获得考生作答成绩
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="PingFile">评分文件</param>
        /// <param name="markRule">评分规则</param>
        /// <param name="ScoreMsg">评分描述</param>
        /// <returns></returns>
        private bool GetScore(object obj, string PingFile, MarkRule markRule, out string ScoreMsg)
        {
            // Reads the candidate's answer through the rule's FindParams and compares it with
            // StdAnswer using OperatorParam. The result message is a "@#$"-separated string that
            // AddPingMarkRule splits: description, standard answer, then either "Err" plus the
            // read error, or the candidate answer, the operator description and the comparison
            // text.
            ScoreMsg = "";
            KsAnswerOfString ksAnswerRtn = markRule.FindParams.GetKsAnswer(obj, PingFile);
            string OperResultTxt = "";
            bool isRtn = false;
            // A read error leaves isRtn false, so the rule fails without any comparison.
            if (string.IsNullOrEmpty(ksAnswerRtn.ErrInfo))
            {
                // A null LstResult means a single text answer was read; otherwise the answer is a
                // list and is compared as one.
                if (ksAnswerRtn.LstResult == null)
                {
                    // 查找文本
                    isRtn = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, ksAnswerRtn.KsAnswerTxt, markRule.StdAnswer, ref OperResultTxt);

                }
                else
                {
                    // 查找集合
                    isRtn = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, ksAnswerRtn.LstResult, markRule.StdAnswer, ref OperResultTxt);
                }
            }
            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();
            if (!string.IsNullOrEmpty(ksAnswerRtn.ErrInfo))
            {
                ScoreMsg += "@#$Err" + ksAnswerRtn.ErrInfo;
            }
            else
            {
                ScoreMsg += "@#$" + ksAnswerRtn.GetKsAnswerInfo();
                ScoreMsg += "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                ScoreMsg += "@#$" + OperResultTxt;
            }

            return isRtn;
        }

        #region 加载XML文件
        /// <summary>
        /// Parses the agreement into file groups. Expected shape: a QuestItem root whose child
        /// elements are groups with FileName, ParseType and PassWord attributes. Their child
        /// elements are score points with IsSingleMarkRule, WepName and WepType, each holding a
        /// MarkRuleGroup and an optional ScorePointDesc. Returns null after writing to m_ShowErr on
        /// any failure.
        /// </summary>
        private List<ParseParam.ScorePointGroup> ReadXMLAnsCont(string strAnsCont)
        {
            #region 解析评分约定---新的评分约定格式

            #region  添加头文件
            // The declaration is always added in front, so the agreement text itself must not
            // start with one, or both load attempts fail.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
            #endregion

            #region 使用Dom解析
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            XmlNode rootNode = null;
            try
            {
                try
                {
                    doc.LoadXml(strAnsCont);
                }
                catch
                {
                    // If LoadXml throws, the same text is parsed again from its UTF-8 bytes; a
                    // failure there too falls to the outer catch.
                    using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strAnsCont)))
                    {
                        doc.Load(stream);
                    }
                }

            #endregion

                // 每一个《文件评分组》评分一个考试文件
                rootNode = doc.SelectSingleNode("/QuestItem");
                List<ParseParam.ScorePointGroup> lstSpGroups = new List<ParseParam.ScorePointGroup>();
                // Without a QuestItem root, rootNode is null and this line throws, ending in the
                // generic parse-failure message.
                XmlNodeList sourceNodeList = rootNode.ChildNodes;
                foreach (XmlNode node in sourceNodeList)
                {
                    // The as-XmlElement checks here and below skip text, whitespace and comment
                    // nodes.
                    XmlElement xmlElement = node as XmlElement;
                    if (xmlElement != null)
                    {
                        string strSourceID = xmlElement.GetAttribute("FileName");
                        string strITypeValue = xmlElement.GetAttribute("ParseType");
                        // A missing ParseType counts as 0; a non-numeric one throws and fails the
                        // whole parse.
                        int iTypeValue = string.IsNullOrEmpty(strITypeValue) ? 0 : Convert.ToInt32(strITypeValue);
                        ParseParam.ScorePointGroup spGroup = new ParseParam.ScorePointGroup();
                        spGroup.FileName = strSourceID;
                        spGroup.ParseType = iTypeValue;
                        //文件密码
                        spGroup.PassWord = xmlElement.GetAttribute("PassWord");

                        XmlNodeList tmpList = xmlElement.ChildNodes;
                        // 评分单元
                        List<ScorePointDefine> lstScorePoint = new List<ScorePointDefine>();
                        foreach (XmlNode itemNode in tmpList)
                        {
                            XmlElement item = itemNode as XmlElement;
                            if (item != null)
                            {
                                string strIsSingleMarkRule = item.GetAttribute("IsSingleMarkRule");
                                // A missing IsSingleMarkRule likewise counts as 0.
                                int isSingleMarkRule = string.IsNullOrEmpty(strIsSingleMarkRule) ? 0 : Convert.ToInt32(strIsSingleMarkRule);
                                string strWepName = item.GetAttribute("WepName");
                                string strWepType = item.GetAttribute("WepType");
                                //取值范围
                                if (!"ParaFind".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                    && !"Border".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                    && !"Chart".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                                    )
                                {
                                    // WepType is checked case-insensitively against ParaFind,
                                    // Border and Chart; any other type, including a missing one,
                                    // stops parsing with a PingException whose message goes to
                                    // m_ShowErr.
                                    throw new PingException("暂不支持题型'" + strWepType + "'的解析");
                                }

                                ScorePointDefine spPoint = new ScorePointDefine();
                                spPoint.IsSingleMarkRule = isSingleMarkRule;
                                spPoint.WepName = strWepName;
                                spPoint.WepType = strWepType;

                                #region 解析评分点下的节点---在每一个评分单元中，最后才是具体的评分规则
                                // If a score point has several MarkRuleGroup children, each is
                                // parsed and the last one is kept.
                                MarkRule rule = null;
                                foreach (XmlNode item1Node in item.ChildNodes)
                                {
                                    XmlElement item1 = item1Node as XmlElement;
                                    if (item1 != null)
                                    {
                                        #region 满足的标准SET

                                        #region ①：作答与评分标准
                                        // Element names are lower-cased for comparison, so
                                        // MarkRuleGroup and ScorePointDesc match in any letter
                                        // case.
                                        if (item1.Name.ToLower() == "markrulegroup")
                                        {
                                            rule = GetMarkRuleGroup(item1, strWepType, iTypeValue);
                                        }
                                        #endregion

                                        #region ②：评分规则
                                        if (item1.Name.ToLower() == "scorepointdesc")
                                        {
                                            //summary
                                            spPoint.ScorePointDesc = item1.InnerText;
                                        }
                                        #endregion

                                        #endregion
                                    }
                                }
                                // A score point without a MarkRuleGroup fails the whole parse.
                                if (rule == null)
                                {
                                    throw new PingException("解析评分规则对象为空");
                                }
                                spPoint.MarkRule = rule;
                                lstScorePoint.Add(spPoint);

                                #endregion
                            }
                        }
                        spGroup.ScorePointDefineLst = lstScorePoint;
                        lstSpGroups.Add(spGroup);
                    }
                }
                return lstSpGroups;
            }
            catch (PingException thX)
            {
                // PingException messages are appended as they are; any other error, such as a
                // malformed number, appends only a generic message.
                this.m_ShowErr += thX.Message;
                return null;
            }
            catch (Exception)
            {
                this.m_ShowErr += "约定解析失败。";
                return null;
            }

            #endregion
        }
        /// <summary>
        /// 获得评分组
        /// </summary>
        /// <param name="xmlElement">节点</param>
        /// <param name="WepType">题型</param>
        /// <param name="ParseType">解析方式</param>
        /// <returns></returns>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType, int ParseType)
        {
            #region 解析评分规则
            // Builds a rule node from a MarkRuleGroup element and recurses into nested groups, so
            // the tree can be of any depth.
            MarkRule rule = new MarkRule();
            // Only "And", in any letter case, gives 0; "Or", any other value or a missing
            // attribute gives 1.
            rule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            // FullScore must be present and numeric in the current culture's format; otherwise
            // Convert.ToDecimal throws and the whole parse fails.
            rule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            // Only NotLeaf="1" makes the node a combining one for PingMarkRule; without it the
            // node counts as a leaf.
            rule.IsSingleSr = !"1".Equals(xmlElement.GetAttribute("NotLeaf"));

            #region 评分组
            // 满足1个或者多个评分组
            List<MarkRule> lstRules = new List<MarkRule>();
            // Child order is kept, which sets the order in which Ping and PingMarkRule evaluate
            // the children; other child elements are ignored.
            foreach (XmlNode tmpNode in xmlElement.ChildNodes)
            {
                XmlElement tmp = tmpNode as XmlElement;
                if (tmp != null)
                {
                    if (tmp.Name.ToLower() == "markrule")
                    {
                        lstRules.Add(GetMarkRule(tmp, WepType, ParseType));
                    }
                    if (tmp.Name.ToLower() == "markrulegroup")
                    {
                        lstRules.Add(GetMarkRuleGroup(tmp, WepType, ParseType));
                    }
                }
            }
            #endregion
            rule.MarkRuleLst = lstRules;
            #endregion
            return rule;
        }
        /// <summary>
        /// Builds a leaf rule from a MarkRule element: its FullScore, the FindParams type chosen by
        /// WepType, the comparison options and the standard answer. If a child element is absent,
        /// the matching member is not assigned.
        /// </summary>
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType, int ParseType)
        {
            #region 解析评分规则
            MarkRule rule = new MarkRule();
            rule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));

            #region 评分规则
            // 满足1个或者多个评分组
            foreach (XmlNode tmpNode in xmlElement.ChildNodes)
            {
                XmlElement c_Element = tmpNode as XmlElement;
                if (c_Element != null)
                {
                    #region 查找条件参数集合
                    if (tmpNode.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                    {
                        if ("ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            Com.EtParseParamOfParaFindCom findPara = new Com.EtParseParamOfParaFindCom();

                            #region 查找Sheet范围
                            findPara.SheetName = c_Element.GetAttribute("SheetName");
                            // A missing SheetNameAlias defaults to 1; otherwise
                            // ScoringConst.SetFindParam converts the attribute.
                            findPara.SheetNameAlias = string.IsNullOrEmpty(c_Element.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(c_Element.GetAttribute("SheetNameAlias"));
                            #endregion

                            #region 查找范围
                            findPara.Find = c_Element.GetAttribute("Find");
                            findPara.Row = c_Element.GetAttribute("Row");
                            findPara.Range = c_Element.GetAttribute("Range");
                            #endregion

                            #region 源对象属性
                            findPara.OpvbKey = OfficePropValueBase.SetStdAnswer(c_Element);
                            #endregion

                            rule.FindParams = findPara;
                        }
                        else if ("Border".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            Com.EtParseParamOfBorderCom bord = new Com.EtParseParamOfBorderCom();

                            #region 工作表
                            
                            bord.SheetName = c_Element.GetAttribute("SheetName");
                            bord.SheetNameAlias = string.IsNullOrEmpty(c_Element.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(c_Element.GetAttribute("SheetNameAlias"));
                            #endregion

                            #region 查找范围
                            bord.BorderIndex = ScoringConst.SetFindParam(c_Element.GetAttribute("BorderIndex"));
                            bord.Row = c_Element.GetAttribute("Row");
                            bord.Range = c_Element.GetAttribute("Range");
                            #endregion

                            #region 源对象属性
                            bord.OpvbKey = OfficePropValueBase.SetStdAnswer(c_Element);
                            #endregion

                            rule.FindParams = bord;
                        }
                        else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            Com.EtParseParamOfChartCom chart = new Com.EtParseParamOfChartCom();

                            #region 当前工作表
                            chart.SheetName = c_Element.GetAttribute("SheetName");
                            chart.SheetNameAlias = string.IsNullOrEmpty(c_Element.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(c_Element.GetAttribute("SheetNameAlias"));
                            #endregion

                            #region 查找范围
                            // All three chart lookup values are converted by
                            // ScoringConst.SetFindParam.
                            chart.FndChartIndex = ScoringConst.SetFindParam(c_Element.GetAttribute("FndChartIndex"));
                            chart.Find_SeriesIndex = ScoringConst.SetFindParam(c_Element.GetAttribute("Find_SeriesIndex"));
                            chart.Find_SeriesXValueIndex = ScoringConst.SetFindParam(c_Element.GetAttribute("Find_SeriesXValueIndex"));
                            #endregion

                            #region 源对象属性
                            chart.OpvbKey = OfficePropValueBase.SetStdAnswer(c_Element);
                            #endregion

                            rule.FindParams = chart;
                        }
                    }
                    #endregion
                    #region 逻辑集合
                    else if (tmpNode.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                    {
                        rule.OperatorParam = new OperatorParam();
                        // The boolean options are true only for the exact value "1".
                        rule.OperatorParam.CaseSensitive = "1".Equals(c_Element.GetAttribute("CaseSensitive"));
                        rule.OperatorParam.IgnoreAllBlanks = "1".Equals(c_Element.GetAttribute("IgnoreAllBlanks"));
                        rule.OperatorParam.IgnorePunctuations = "1".Equals(c_Element.GetAttribute("IgnorePunctuations"));
                        rule.OperatorParam.IgnoreQuotesCase = "1".Equals(c_Element.GetAttribute("IgnoreQuotesCase"));
                        rule.OperatorParam.IgnorePuncStrings = c_Element.GetAttribute("IgnorePuncStrings");
                        rule.OperatorParam.IgnorePuncWordStrings = c_Element.GetAttribute("IgnorePuncWordStrings");
                        // ValueType must be present and an integer, or parsing fails;
                        // IsTrueOrFalseToInt may be left out and then counts as 0.
                        rule.OperatorParam.ValueType = Convert.ToInt32(c_Element.GetAttribute("ValueType"));
                        // 合并逻辑处理参数
                        rule.OperatorParam.IsTrueOrFalseToInt = c_Element.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : Convert.ToInt32(c_Element.GetAttribute("IsTrueOrFalseToInt"));
                        // The element's text is the operator type number, which GetScore passes to
                        // StringUtils.GetOperDesc for the message.
                        rule.OperatorParam.OperType = Convert.ToInt32(c_Element.InnerText);
                    }

                    #endregion
                    #region 标准作答集合
                    else if (tmpNode.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                    {
                        rule.StdAnswer = new StdAnswer();
                        List<string> lstValue = new List<string>();
                        // Value and ValueDesc children are matched case-insensitively; a missing
                        // ValueDesc leaves StdAnswerValueDesc unset.
                        foreach (XmlNode xn in c_Element.ChildNodes)
                        {
                            XmlElement xeValue = xn as XmlElement;
                            if (xeValue != null)
                            {
                                if (xn.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                {
                                    lstValue.Add(xn.InnerText);
                                }
                                else if (xn.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                {
                                    rule.StdAnswer.StdAnswerValueDesc = xn.InnerText;
                                }
                            }
                        }
                        // A StdAnswer element without any Value child fails the whole parse.
                        if (lstValue.Count == 0)
                        {
                            throw new PingException("未定义标准作答");
                        }
                        else if (lstValue.Count == 1)
                        {
                            #region 固定值
                            // One Value makes a fixed answer (AnsType 0); two or more are stored
                            // as a list with AnsType 1.
                            rule.StdAnswer.AnsType = 0;
                            rule.StdAnswer.StdAnswerText = lstValue[0];
                            #endregion
                        }
                        else
                        {
                            #region 正则表达式或其他
                            rule.StdAnswer.AnsType = 1;
                            rule.StdAnswer.StdAnswerLst = lstValue;
                            #endregion
                        }
                    }
                    #endregion
                }
            }
            #endregion
            #endregion
            return rule;
        }
        #endregion

        #region Office操作

        /// <summary>
        /// 关闭Excel进程和释放对象
        /// </summary>
        private void CloseApp()
        {
            // Quits the Excel instance opened for the current group and clears objAppExcel, then
            // kills every process named EXCEL, including ones this class did not start. Errors are
            // ignored, and nothing happens when no instance was opened.
            try
            {
                //释放Excel资源
                if (objAppExcel != null)
                {
                    try
                    {
                        // Clearing the field makes a later CloseApp call do nothing until another
                        // workbook is opened.
                        objAppExcel.Quit();
                        objAppExcel = null;
                    }
                    finally
                    {
                        // In finally so the processes are killed even when Quit throws.
                        KillProcess("EXCEL");
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 强行杀死指定名称的进程
        /// </summary>
        private static void KillProcess(string processName)
        {

            // Takes all processes with that name on the local machine; the first exception from
            // Kill or Close ends the loop, so the remaining processes are left running.
            System.Diagnostics.Process[] myproc = System.Diagnostics.Process.GetProcessesByName(processName);
            //得到所有打开的进程
            try
            {
                foreach (System.Diagnostics.Process thisproc in myproc)
                {
                    //找到程序进程

                    thisproc.Kill();
                    // Releases the Process object's handle after the kill.
                    thisproc.Close();
                }
            }
            catch (Exception)
            {


            }

        }

        #endregion

        #region 对象操作

        /// <summary>
        /// Excel instance of the group being graded; it is set by GetOperObjectByType and released
        /// by CloseApp, so only one group's instance is tracked at a time.
        /// </summary>
        private Excel._Application objAppExcel = null;
        /// <summary>
        /// 获得对象
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <returns></returns>
        private object GetOperObjectByType(string fileFullName, string passWord)
        {
            //获得Office应用程序对象
            objAppExcel = GetApplication_Excel();

            // 可读写方式打开
            object Writable = true;
            // The workbook is opened writable, so Ping must close it with SaveChanges false. The
            // group's password opens a protected workbook.
            return objAppExcel.Workbooks.Open(fileFullName,
    Type.Missing, Writable, Type.Missing, passWord, Type.Missing,
    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
    Type.Missing, Type.Missing, Type.Missing, Type.Missing);
        }

        /// <summary>
        /// 获得Excel应用程序对象
        /// </summary>
        /// <returns></returns>
        private static Excel._Application GetApplication_Excel()
        {
            // GetTypeFromProgID returns null when no Excel.Application COM class is registered,
            // and CreateInstance then throws, which Ping reports as an unexpected group failure.
            Type tp = Type.GetTypeFromProgID("Excel.Application");
            object appExcel = Activator.CreateInstance(tp);
            // The as cast gives null if the created object is not an Excel Application, and the
            // Open call then throws.
            return appExcel as Excel.Application;
        }

        #endregion

        #region 添加评分满足条件和错误原因
        /// <summary>
        /// Splits the "@#$"-separated message from GetScore and appends six entries to alMR:
        /// description, standard answer, candidate answer or "Err" text, operator, comparison
        /// result, and the pass flag as "True" or "False". It returns a readable summary of the
        /// same data. Example: "D@#$5@#$ErrNo sheet" yields D, 5, ErrNo sheet, "", "" and the flag,
        /// and the summary shows "No sheet".
        /// </summary>
        private string AddPingMarkRule(string pingInfo, bool PingRtn, ArrayList alMR)
        {
            string inMsg = "";
            string[] pingInfoArr = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            // The error form has three parts with the "@#$Err" marker after position 0; a message
            // with any other part count, for example one whose values themselves contain "@#$",
            // adds nothing and returns an empty string.
            if (pingInfoArr.Length == 3 && pingInfo.IndexOf("@#$Err") > 0 )
            {
                alMR.Add(pingInfoArr[0]);//0：标准答案说明
                alMR.Add(pingInfoArr[1]);//1：标准答案
                alMR.Add(pingInfoArr[2]);//2：考生答案
                alMR.Add("");//3：对比操作符
                alMR.Add("");//4：对比结果
                alMR.Add(PingRtn.ToString());

                inMsg = "标准答案：[" + pingInfoArr[0] + "] " + pingInfoArr[1]
                                   + "\r\n"
                                   + "                      错误信息：" + pingInfoArr[2].Substring(3)
                                   + "\r\n";
            }
            else if (pingInfoArr.Length == 5)
            {
                alMR.Add(pingInfoArr[0]);//0：标准答案说明
                alMR.Add(pingInfoArr[1]);//1：标准答案
                alMR.Add(pingInfoArr[2]);//2：考生答案
                alMR.Add(pingInfoArr[3]);//3：对比操作符
                alMR.Add(pingInfoArr[4]);//4：对比结果
                alMR.Add(PingRtn.ToString());

                inMsg = "标准答案：[" + pingInfoArr[0] + "] " + pingInfoArr[1]
                                   + "\r\n"
                                   + "                      考生答案：" + pingInfoArr[2]
                                   + "\r\n"
                                   + "                      对比操作符：" + pingInfoArr[3]
                                   + "\r\n"
                                   + "                      对比结果：" + pingInfoArr[4]
                                   + "\r\n"; ;
            }
            return inMsg;
        }
        /// <summary>
        /// Renders m_PingInfo as indented text. At level 0, each group gets a heading, and each
        /// shown score point gets its share, its rule details and its earned points. Deeper calls
        /// walk a rule list laid out by AddPingMarkRule and PingMarkRule: an optional "And|n" or
        /// "Or|n" header, then six entries per leaf or a nested ArrayList per sub-group.
        /// </summary>
        private string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            string innerMsgInfo = "";
            if (intLevel == 0)
            {
                //第一次进来，因为是一个ArrayList，其中每一个项又是一个ArrayList，所有特别处理
                for (int rootRtnCount = 0; rootRtnCount < Msg.Count; rootRtnCount++)
                {
                    ArrayList alGroup = Msg[rootRtnCount] as ArrayList;
                    if (alGroup != null)
                    {
                        string groupInfo = "";
                        // Index 0 is the file name and 1 the parse-type label, so score points
                        // start at 2 and are numbered from 1 as PingCount - 1.
                        for (int PingCount = 2; PingCount < alGroup.Count; PingCount++)
                        {
                            ArrayList PingArr = alGroup[PingCount] as ArrayList;
                            if (PingArr != null)
                            {
                                // A point is listed when it earned less than its share, or always
                                // when ShowAll is set; by default, a group where every point
                                // passed and no error was recorded prints nothing, not even its
                                // heading.
                                if (Convert.ToSingle(PingArr[2]) < Convert.ToSingle(PingArr[1]) || ShowAll)
                                {
                                    groupInfo += string.Format("\t第 {0} 个评分点：(分值：{1}分)" + "\r\n", PingCount - 1, Math.Round(Convert.ToSingle(PingArr[1]), 1));
                                    ArrayList alMarkRule = PingArr[4] as ArrayList;
                                    if (alMarkRule != null)
                                    {
                                        groupInfo += string.Format("{0}", ReplaceMessage(alMarkRule, ShowAll, 1));
                                    }
                                    groupInfo += string.Format("\t{0}{1}分" + "\r\n" + "\r\n", Convert.ToSingle(PingArr[2]) < Convert.ToSingle(PingArr[1]) ? "错误：" : "正确：", Math.Round(Convert.ToSingle(PingArr[2]), 1));
                                }
                            }
                            else
                            {
                                // A non-list entry is the group's error message; the text printed
                                // is the entry at index 2, which holds the message when the group
                                // failed before recording any score point.
                                groupInfo += string.Format("\t{0}" + "\r\n" + "\r\n", alGroup[2]);
                            }
                        }

                        if (!string.IsNullOrEmpty(groupInfo))
                        {
                            innerMsgInfo += string.Format("第 {0} 组，评分文件：{1}" + "\r\n", rootRtnCount + 1, alGroup[0]) + groupInfo;
                        }
                    }
                }
            }
            else
            {
                // The first nested call passes 1 and works at level 2; the level sets both the
                // number of tabs and how many leading zeros rule numbers get.
                intLevel++;
                // Headers are printed only with ShowAll; otherwise the header entry is passed over
                // silently by the check in the loop below.
                if (ShowAll && Msg.Count > 0)
                {
                    if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                    {
                        innerMsgInfo += string.Format("{0}共 {1} 条规则，需满足全部规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                    if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                    {
                        innerMsgInfo += string.Format("{0}共 {1} 条规则，需满足其中一条规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                }
                // Rule number within this list, counting leaves and sub-groups alike.
                int levelRtn = 1;
                for (int rootRtnCount = 0; rootRtnCount < Msg.Count; rootRtnCount++)
                {
                    if (rootRtnCount == 0 && (Msg[rootRtnCount].ToString().ToUpper().Contains("And|".ToUpper())
                                            || Msg[rootRtnCount].ToString().ToUpper().Contains("Or|".ToUpper())))
                    {

                    }
                    else
                    {
                        ArrayList alGroup = Msg[rootRtnCount] as ArrayList;
                        if (alGroup == null)
                        {

                            // Without ShowAll, a passing leaf is skipped whole: its pass flag sits
                            // five entries after the description, and jumping five plus the loop's
                            // own step lands on the next entry.
                            if (!ShowAll && Convert.ToBoolean(Msg[rootRtnCount + 5]))
                            {
                                rootRtnCount += 5;
                                levelRtn++;
                                continue;
                            }

                            // Rule labels at level 2 are plain numbers, at level 3 they get one
                            // leading "0", and at level 4 "00". Since the zero string has six
                            // characters and the tab string sixteen, nesting deeper than level 8
                            // makes Substring throw.
                            innerMsgInfo += string.Format("{0}规则{1}：{2}" + "\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + levelRtn, Msg[rootRtnCount]);

                            if (ShowAll)
                            {
                                // With ShowAll, the six entries are read in order: the standard
                                // answer, then either the candidate answer, operator and result,
                                // or an "Err" message printed without its prefix; either branch
                                // leaves the index on the pass flag.
                                rootRtnCount++;
                                innerMsgInfo += string.Format("{0}    标准答案：{1}" + "\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[rootRtnCount]);
                                rootRtnCount++;
                                if (!Msg[rootRtnCount].ToString().StartsWith("Err"))
                                {
                                    innerMsgInfo += string.Format("{0}    考生答案：{1}" + "\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[rootRtnCount]);
                                    rootRtnCount++;
                                    innerMsgInfo += string.Format("{0}    对比操作符：{1}" + "\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[rootRtnCount]);
                                    rootRtnCount++;
                                    innerMsgInfo += string.Format("{0}    对比结果：{1}" + "\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[rootRtnCount]);
                                    rootRtnCount++;
                                }
                                else
                                {
                                    innerMsgInfo += string.Format("{0}    错误信息：{1}" + "\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[rootRtnCount].ToString().Substring(3));
                                    rootRtnCount += 3;
                                }
                            }
                            else
                            {
                                // Without ShowAll, a failing leaf shows only its description, and
                                // its other five entries are skipped.
                                rootRtnCount += 5;
                            }
                        }
                        else
                        {
                            // A nested list is rendered by a recursive call with the current
                            // level, which increments it again for the sub-group.
                            innerMsgInfo += string.Format("{0}规则{1}：" + "\r\n" + "{2}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), "000000".Substring(0, intLevel - 2) + levelRtn, ReplaceMessage(alGroup, ShowAll, intLevel));
                        }
                        // Advances the rule number after a shown leaf or a sub-group; skipped
                        // passing leaves advance it before their continue.
                        levelRtn++;
                    }
                }
            }
            return innerMsgInfo;
        }

        #endregion
    }
}

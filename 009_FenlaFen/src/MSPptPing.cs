/*
 * Grades one or more PowerPoint presentations against an XML marking convention and returns a
 * score scaled to a configured total. Ping drives the flow. ReadXMLAnsCont turns the XML into
 * groups of score points, each holding a recursive tree of MarkRule objects built by
 * GetMarkRuleGroup and GetMarkRule, and GetTotalWeight sums their weights. Each group's file is
 * then located and either opened as a COM presentation or passed on as a plain path, and every
 * score point is evaluated through PingMarkRule and GetScore. Results collect in nested ArrayLists
 * in m_PingInfo, filled by AddPingMarkRule and rendered by ReplaceMessage; objAppPpt and
 * upadateExtFile hold state shared across groups and calls.
 */
using System;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using FenlaFen.Utils;
using FenlaFen.ParseParam;
using FenlaFen.Com;
using FenlaFen.OpenXML;

namespace FenlaFen
{
    /// <summary>
    /// Callers set TestPath, GetTotalScore, AnsCont and optionally AllGM, call Ping, then read
    /// ShowErr, GradingMessage and PingInfo. ShowErr and GradingMessage are only ever appended to,
    /// so reusing an instance carries earlier messages forward.
    /// </summary>
    public class MSPptPing
    {
        /// <summary>
        /// Directory holding the files to grade; Ping rejects an empty or missing directory and
        /// appends a separator before joining file names onto it.
        /// </summary>
        public string TestPath
        {
            set
            {
                this.m_TestPath = value;
            }
        }

        /// <summary>
        /// Total points the weights are scaled to: each score point earns its weight divided by the
        /// sum of all weights, multiplied by this value.
        /// </summary>
        public float GetTotalScore
        {
            set
            {
                this.m_GetTotalScore = value;
            }
        }

        /// <summary>
        /// XML text of the marking convention; ReadXMLAnsCont prepends a declaration and expects a
        /// QuestItem root element.
        /// </summary>
        public string AnsCont
        {
            set
            {
                this.m_AnsCont = value;
            }
        }

        /// <summary>
        /// When true, ReplaceMessage reports every score point and every rule with full answer
        /// detail; when false only points that lost marks are reported, and passing leaf rules
        /// inside them are skipped.
        /// </summary>
        public bool AllGM
        {
            set
            {
                this.m_AllGM = value;
            }
        }

        /// <summary>
        /// Accumulated error text, one line per failed group or score point; Ping only appends to
        /// it.
        /// </summary>
        public string ShowErr
        {
            get { return this.m_ShowErr; }
        }

        /// <summary>
        /// Report built by ReplaceMessage from PingInfo; each Ping call appends a new report to the
        /// old text.
        /// </summary>
        public string GradingMessage
        {
            get { return this.m_GradingMessage; }
        }

        /// <summary>
        /// One ArrayList per group: file name, parse mode text "Com" or "XML", then one
        /// five-element list per score point (name, scaled weight, earned score, description, rule
        /// messages), or an error string when the group failed.
        /// </summary>
        public ArrayList PingInfo
        {
            get { return this.m_PingInfo; }
        }

        /// <summary>
        /// Returns the earned score as a float: 0 when the directory is missing, and -1 when the
        /// convention cannot be parsed, has no groups, any group hits a non-PingException error, or
        /// an unexpected error escapes. A group-level PingException only records a message and
        /// leaves the running score as it is.
        /// </summary>
        public float Ping()
        {
            // Summing in decimal keeps the weight fractions in decimal arithmetic until the single
            // conversion to float at return.
            decimal dScore = 0;
            try
            {
                #region 获取评分文件目录

                //获取被评分文件所在的目录
                if (this.m_TestPath == "" || !Directory.Exists(this.m_TestPath))
                {
                    // A missing directory returns 0 with a message, unlike the -1 used for
                    // convention failures further down.
                    this.m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(dScore);
                }
                // The trailing separator is kept for code that joins the path directly.
                if (!this.m_TestPath.EndsWith(@"\"))
                {
                    this.m_TestPath += Path.DirectorySeparatorChar;
                }

                #endregion

                string strSubjectType = "";
                //读取并解析QuestItem，没有解析成功 返回-1 则评分失败
                List<ScorePointGroup> lsPointGroup = ReadXMLAnsCont(this.m_AnsCont, out strSubjectType);
                // null means ReadXMLAnsCont already wrote its reason into m_ShowErr.
                if (lsPointGroup == null)
                {
                    return -1;
                }
                // A convention that parses but defines no groups also fails, with its own message.
                if (lsPointGroup.Count == 0)
                {
                    this.m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }
                //总分数
                decimal totalWeight = 0;
                // The denominator for every score point is the sum of GetTotalWeight over all
                // points in all groups, computed before any file is opened. Example: two points
                // weighing 2 and 3 give 5, so with a total score of 20 each weight unit is worth 4
                // points. A sum of 0 makes every later division throw, which each point's generic
                // catch records.
                foreach (ScorePointGroup item in lsPointGroup)
                {
                    ScorePointGroup spg = item;
                    foreach (ScorePointDefine item1 in spg.ScorePointDefineLst)
                    {
                        ScorePointDefine spd = item1;
                        totalWeight += this.GetTotalWeight(spd.MarkRule);
                    }
                }
                #region 卸载加载项

                // Runs once, before any file in the loop below is opened.
                OfficeAddin.UnloadOfficeAddin(OfficeType.PowerPoint);
                #endregion

                // Rebuilt on every call that gets this far, so PingInfo reflects only the latest
                // run while m_GradingMessage keeps earlier reports.
                m_PingInfo = new ArrayList();
                //m_PingInfo 已获得信息   第一层  
                //多个文件的评分点汇总到 m_PingInfo
                int num1 = 0;
                // Set when any group hits an unexpected exception; it forces the final result to
                // -1 even after later groups add points.
                bool blGroupErr = false;
                foreach (ScorePointGroup item in lsPointGroup)
                {
                    ScorePointGroup spg = item;
                    //得到文件名和由于创建程序出错需要增加的错误信息
                    string fileFullName = string.Empty;
                    // 1-based group counter used only in messages; num2 does the same for score
                    // points within the group.
                    num1 += 1;
                    // Per-group record; indexes 0 and 1 are fixed, and ReplaceMessage reads score
                    // points or an error string from index 2 on.
                    ArrayList arrScorePointGroup = new ArrayList();
                    //约定文件中定义的名称，有可能没有后缀
                    arrScorePointGroup.Add(spg.FileName);
                    //文件的解析方式类型为行数
                    string ParseType = spg.ParseType == 1 ? "Com" : "XML";
                    // ParseType 1 means COM and any other value is labelled XML, the same split
                    // GetOperObjectByType uses.
                    arrScorePointGroup.Add(ParseType);
                    try
                    {
                        #region 遍历文件

                        fileFullName = Path.Combine(m_TestPath, spg.FileName);
                        // When the named file is absent or no name was given, look for a close
                        // match: the same stem with anything inserted before the extension.
                        if (string.IsNullOrEmpty(spg.FileName) || !File.Exists(fileFullName))
                        {
                            //文件不存在则查找文件名相同的文件
                            int ind = spg.FileName.IndexOf(".");
                            // Only the first dot splits the name. Example: "Answer.pptx" gives
                            // "Answer" and ".pptx"; "a.b.pptx" gives "a" and ".b.pptx"; a name
                            // without a dot gives the whole name and an empty extension; an empty
                            // name gives two empty strings, so the pattern becomes "*".
                            if (ind < 0) ind = spg.FileName.Length;
                            string fileName = spg.FileName.Substring(0, ind);
                            string extensionName = spg.FileName.Substring(ind);
                            DirectoryInfo folder = new DirectoryInfo(m_TestPath);
                            FileInfo[] files = folder.GetFiles(fileName + "*" + extensionName);
                            // Spaces are stripped from each candidate before an ordinal
                            // case-insensitive comparison, so "Answer .pptx" matches a convention
                            // name of "Answer.pptx"; the second test appends the extension split
                            // from the convention name.
                            foreach (FileInfo fi in files)  //遍历文件夹
                            {
                                //约定中未定义后缀则去除后缀比较是否存在相同文件名
                                if (fi.Name.Replace(" ", "").Equals(spg.FileName, StringComparison.OrdinalIgnoreCase) || fi.Name.Replace(" ", "").Equals(spg.FileName + extensionName, StringComparison.OrdinalIgnoreCase))
                                {
                                    fileFullName = fi.FullName;
                                    break;
                                }
                            }
                            // With no exact match, the first entry GetFiles returned for the
                            // wildcard is used, for example "Answer1.pptx" for "Answer.pptx"; with
                            // none, the group fails with a PingException.
                            if (!File.Exists(fileFullName))
                            {
                                if (files.Length > 0)
                                {//约定的文件名考生保存的文件名带插入编号 使用第一个文件 
                                    fileFullName = Path.Combine(m_TestPath, files[0].Name);
                                }
                                else
                                {
                                    throw new PingException(string.Format("评分目标文件‘{0}’不存在。\r\n", spg.FileName));
                                }
                            }
                        }

                        //获取文件大小 文件大小不能为0&&100M
                        FileInfo fobj = new FileInfo(fileFullName);
                        // Length is in bytes here, so the next test rejects only empty files.
                        double fileSize = fobj.Length;
                        if (fileSize <= 0.01)
                        {
                            throw new PingException(string.Format("评分目标文件‘{0}’大小为0。", spg.FileName));
                        }
                        //单位 b 换算成 MB  保留两位小数
                        fileSize = fileSize / 1024 / 1024;
                        // Example: 157286400 bytes / 1024 / 1024 = 150 MB, which exceeds the 100
                        // MB limit.
                        if (fileSize > 100)
                        {
                            throw new PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", spg.FileName));
                        }
                        // Files that failed earlier in this instance with a command, extension or
                        // non-locking error are skipped; continue still runs the finally block, so
                        // the group is recorded with just its name and parse mode.
                        if (upadateExtFile.Contains(fileFullName)) continue;

                        #endregion
                        
                        // For COM parsing this is an open presentation; otherwise it is the full
                        // path string, which each rule's FindParams receives through GetScore.
                        object obj = GetOperObjectByType(fileFullName, spg.OfficeType, spg.ParseType);

                        int num2 = 0;
                        foreach (ScorePointDefine item1 in spg.ScorePointDefineLst)
                        {
                            ScorePointDefine spd = item1;
                            
                            num2 += 1;
                            ArrayList MsgInfo = new ArrayList();
                            // mw is the scaled weight the point can earn and ga what it earned;
                            // both stay 0 if an exception comes before they are set, and both are
                            // recorded in finally.
                            decimal mw = 0;
                            decimal ga = 0;

                            try
                            {
                                #region 分段比较

                                string CompareMsg = "";
                                string ErrorMsg = "";
                                MarkRule markRuleAll = spd.MarkRule;
                                // A rule group with one child is scored from that child's own
                                // FullScore, whatever LogicOper says, and the child is compared
                                // directly without PingMarkRule.
                                if (markRuleAll.MarkRuleLst.Count == 1)
                                {
                                    // Example: child FullScore 2, total weight 5, total score 20
                                    // gives mw = 2 / 5 * 20 = 8.
                                    mw = markRuleAll.MarkRuleLst[0].FullScore / totalWeight * Convert.ToDecimal(this.m_GetTotalScore);
                                    bool retRtn = this.GetScore(obj, fileFullName, markRuleAll.MarkRuleLst[0],  out CompareMsg);
                                    // AddPingMarkRule appends the message fields to MsgInfo and
                                    // returns readable text, which is what lands in m_ShowErr on
                                    // failure.
                                    CompareMsg = this.AddPingMarkRule(CompareMsg, retRtn, MsgInfo);
                                    if (retRtn)
                                    {
                                        ga = mw;
                                        dScore += ga;
                                    }
                                    else
                                    {
                                        this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", num1, num2, CompareMsg);
                                    }
                                }
                                else if (markRuleAll.LogicOper == 0)
                                {                                   
                                    // And: the header entry "And|n" tells ReplaceMessage how many
                                    // rules follow; the weight comes from the group's own
                                    // FullScore, matching GetTotalWeight.
                                    MsgInfo.Add("And|" + markRuleAll.MarkRuleLst.Count.ToString());

                                    // Starting at true means an empty rule list earns the full
                                    // weight; the loop stops at the first failing rule, leaving
                                    // later rules unevaluated and absent from MsgInfo.
                                    bool PingRtnMrg = true;
                                    mw = markRuleAll.FullScore / totalWeight * Convert.ToDecimal(this.m_GetTotalScore);
                                    foreach (MarkRule item2 in markRuleAll.MarkRuleLst)
                                    {
                                        MarkRule markRuleOne = item2;
                                        //循环调用
                                        PingRtnMrg = PingMarkRule(obj, fileFullName, markRuleOne, ref MsgInfo, out ErrorMsg);
                                        if (!PingRtnMrg)
                                        {
                                            this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", num1, num2, ErrorMsg);
                                            break;
                                        }
                                    }
                                    if (PingRtnMrg)
                                    {
                                        ga = mw;
                                        dScore += ga;
                                    }

                                }
                                else if (markRuleAll.LogicOper == 1)
                                {
                                    // Or: the possible weight is the largest child FullScore,
                                    // matching GetTotalWeight, but a pass earns the FullScore of
                                    // the first child that passes. Example: children weighing 1
                                    // and 3, total weight 5, total score 20 give mw 12, and if
                                    // only the first child passes ga is 4.
                                    MsgInfo.Add("Or|" + markRuleAll.MarkRuleLst.Count.ToString());

                                    mw = -1;
                                    foreach (MarkRule item2 in markRuleAll.MarkRuleLst)
                                    {
                                        MarkRule markRuleOne = item2;
                                        if (markRuleOne.FullScore > mw) mw = markRuleOne.FullScore;
                                    }
                                    mw = mw / totalWeight * Convert.ToDecimal(this.m_GetTotalScore);

                                    bool PingRtnMrg = false;
                                    string ErrorInfoMrg = "";

                                    foreach (MarkRule item2 in markRuleAll.MarkRuleLst)
                                    {
                                        MarkRule markRuleOne = item2;

                                        //判断是一对为真 ，
                                        bool PingRtn = false;
                                        //循环调用
                                        PingRtn = PingMarkRule(obj, fileFullName, markRuleOne, ref MsgInfo, out ErrorMsg);
                                        if (PingRtn)
                                        {
                                            ga = markRuleOne.FullScore / totalWeight * Convert.ToDecimal(this.m_GetTotalScore);
                                            dScore += ga;
                                            PingRtnMrg = true;
                                            break;
                                        }
                                        else
                                        {
                                            // Failure texts of all children tried are joined and
                                            // reported only if none passes.
                                            ErrorInfoMrg += ErrorMsg;
                                        }
                                    }
                                    if (!PingRtnMrg)
                                    {
                                        this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", num1, num2, ErrorInfoMrg);
                                    }
                                }
                                #endregion
                            }
                            catch (PingException ex)
                            {
                                // PingExceptions from rule evaluation are reported against this
                                // point, which then earns nothing.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n",num1,num2,ex.Message);
                            }
                            catch (Exception)
                            {
                                // Any other exception, such as a division by a zero total weight,
                                // is reported without its text.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常。\r\n", num1,num2);
                            }
                            finally
                            {
                                // Runs for every point, passed or not, so the group record holds
                                // one entry per score point processed.
                                ArrayList arrayMsg1 = new ArrayList();
                                arrayMsg1.Add(spd.WepName);
                                arrayMsg1.Add(mw);
                                arrayMsg1.Add(ga);
                                arrayMsg1.Add(spd.ScorePointDesc);
                                arrayMsg1.Add(MsgInfo);
                                arrScorePointGroup.Add(arrayMsg1);//获取一个评分点的所有信息
                            }
                        }
                        // Only the presentation is closed here; the application is quit by
                        // CloseApp in the group's finally. Close errors are ignored so they do not
                        // discard the group's results.
                        if (spg.ParseType == 1)
                        {
                            try
                            {
                                Microsoft.Office.Interop.PowerPoint._Presentation ppt = obj as Microsoft.Office.Interop.PowerPoint._Presentation;
                                if (ppt != null)
                                {
                                    ppt.Close();
                                    ppt = null;
                                }
                            }
                            catch { }
                        }
                    }
                    catch (PingException ex)
                    {
                        // Group-level PingExceptions, such as a missing or badly sized file,
                        // record the message in both places but do not force -1.
                        this.m_ShowErr += string.Format("第 {0} 组，{1}。\r\n", num1, ex.Message);
                        arrScorePointGroup.Add(ex.Message);
                    }
                    catch (Exception ex)
                    {
                        //判断评分程序异常是否为文件异常导致的，则打开是报错
                        string strAddMsg = "";
                        // Exception text is matched to add a hint. An invalid hyperlink only names
                        // the file; a failed command, an extension message, or any message not
                        // about a file used by another process also puts the file on
                        // upadateExtFile so later groups naming it skip it.
                        if (ex.Message.Contains("Invalid Hyperlink"))
                        {
                            strAddMsg = string.Format("，文件'{0}'打开时发生异常，详细信息如下：{1}", fileFullName, ex.Message);
                        }
                        else if (ex.Message.Contains("命令失败"))
                        {
                            strAddMsg = string.Format("，命令失败（文件占用弹出提示框取消打开、或者其它提示后用户未操作）导致文件 {0} 打开异常", fileFullName);
                            upadateExtFile.Add(fileFullName);
                        }
                        else if (ex.Message.Contains("扩展名") || ex.Message.ToLower().Contains("file extension"))
                        {
                            strAddMsg = string.Format("，考生手动修改扩展名导致文件 {0} 打开异常", fileFullName);
                            upadateExtFile.Add(fileFullName);
                        }
                        else if (!IsExistsExceptionMsg(ex.Message, ArrUsedByProcessException))
                        {
                            // Reached for anything not matched above except a file lock, which
                            // gets no hint and is not blocked for later groups.
                            strAddMsg = string.Format("，考生手动修改扩展名导致文件 {0} 打开异常", fileFullName);
                            upadateExtFile.Add(fileFullName);
                        }
                        m_ShowErr += string.Format("第 {0} 组，评分程序发生异常{1}，详细信息如下：{2}。\r\n", num1, strAddMsg, ex.Message);
                        // OfficeType 3 gets one install hint and every other type the other; this
                        // text goes into PingInfo, while the exception detail goes into m_ShowErr.
                        if(spg.OfficeType == 3)
                        {
                            arrScorePointGroup.Add("评分程序发生异常，请卸载所有的MS OFFICE版本，重新安装MS OFFICE 2016中文专业版。");
                        }
                        else
                        {
                            arrScorePointGroup.Add("评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。");
                        }
                        //更新为-1
                        dScore = -1;
                        // The flag is needed because later groups keep adding to dScore after it
                        // was set to -1; the check after the loop restores -1.
                        blGroupErr = true;
                    }
                    finally
                    {
                        // Runs for every group, including skipped and failed ones, so PingInfo has
                        // one entry per group in convention order.
                        m_PingInfo.Add(arrScorePointGroup);
                        // CloseApp acts only while objAppPpt is still set, so groups handled from
                        // the path alone leave processes untouched.
                        CloseApp(spg.OfficeType);
                    }                 
                }
                if (blGroupErr)
                {
                    dScore = -1;
                }
                #region //替换评分信息 

                // The report is appended rather than replaced, so repeated calls on one instance
                // build up GradingMessage.
                m_GradingMessage += ReplaceMessage(m_PingInfo, m_AllGM);
                #endregion
            }
            catch (Exception ex)
            {
                // Errors outside the per-group handling, including any from ReplaceMessage, end
                // the run with -1 and the exception text.
                this.m_ShowErr += "评分程序发生异常，详细信息如下：" + ex.Message;
                dScore = -1;
            }
            

            return Convert.ToSingle(dScore);

        }

        #region 获取权值和 不需要获取遍历获取各元素和属性 但则获取总和
        /// <summary>
        /// 将获取总权值与获取分数的过程分开 
        /// </summary>
        /// <param name="markRule"></param>
        /// <returns></returns>
        private decimal GetTotalWeight(MarkRule markRule)
        {
            // Mirrors the weight choice Ping uses when awarding marks: a single child's FullScore,
            // an And group's own FullScore, or the largest child FullScore for Or. Example: Or
            // children of 1 and 3 add 3. Keeping the two in step is what makes full marks add up
            // to GetTotalScore.
            decimal decTotalWeight = 0;
            //取权重和
            if (markRule.MarkRuleLst.Count == 1)
            {
                decTotalWeight += markRule.MarkRuleLst[0].FullScore;
            }
            else if (markRule.LogicOper == 0)
            {
                decTotalWeight += markRule.FullScore;
            }
            else if (markRule.LogicOper == 1)
            {
                // Starting at -1 means an Or group with no children contributes -1.
                decimal decMaxWeight = -1;
                foreach (MarkRule markRule1 in markRule.MarkRuleLst)
                {
                    if (markRule1.FullScore > decMaxWeight)
                        decMaxWeight = markRule1.FullScore;
                }
                decTotalWeight += decMaxWeight;
            }
            return decTotalWeight;
        }
        #endregion
      
        #region 评分点 执行函数方法

        /// <summary>
        /// 此方法用于执行评分点，评分约定XML里一个评分点的分数可以有多个规则，通过And和Or来指定多个规则的逻辑取值运算
        /// </summary>   
        private bool PingMarkRule(object obj, string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {
            string CompareMsg = "";
            string ErrorMsg = "";
            ErrorInfo = "";
            // For nodes built by GetMarkRuleGroup, IsSingleSr is false only when NotLeaf is "1";
            // such nodes are evaluated through their children, and any other node is compared
            // itself with GetScore.
            if (!markRule.IsSingleSr)
            {
                int LogicOper = markRule.LogicOper; //逻辑操作符
                List<MarkRule> lstMarkRuleGrp = markRule.MarkRuleLst;   //规则组
                // A group with no children throws a plain Exception, which Ping's per-point catch
                // reports as a general error.
                if (lstMarkRuleGrp == null || lstMarkRuleGrp.Count == 0)
                    throw new Exception("没有定义评分规则");

                // A single child is compared directly and its message fields go straight into the
                // caller's MsgInfo, with no nested header.
                if (lstMarkRuleGrp.Count == 1)
                {
                    //比较
                    bool retRtn = this.GetScore(obj, PingFile, lstMarkRuleGrp[0],  out CompareMsg);
                    CompareMsg = this.AddPingMarkRule(CompareMsg, retRtn, MsgInfo);
                    if (retRtn)
                    {                       
                        return true;
                    }
                    else
                    {
                        ErrorInfo += CompareMsg;
                        return false;
                    }
                }
                else
                {
                    switch (LogicOper)
                    {
                        case 0:  //And
                            // And: children write into a nested list headed "And|n", added to
                            // MsgInfo as one element so ReplaceMessage can indent it; evaluation
                            // stops at the first failure.
                            ArrayList ArrayMrgAnd = new ArrayList();
                            ArrayMrgAnd.Add("And|" + markRule.MarkRuleLst.Count.ToString());

                            bool blAnd = true;
                            foreach (MarkRule markRuleOne in lstMarkRuleGrp)//多个规则按逻辑添加到
                            {
                                blAnd = PingMarkRule(obj, PingFile, markRuleOne, ref ArrayMrgAnd, out ErrorMsg);
                                if (!blAnd)
                                {
                                    ErrorInfo += ErrorMsg;
                                    break;
                                }
                            }
                            MsgInfo.Add(ArrayMrgAnd);

                            return blAnd;
                                        
                        // Or: children are tried in order until one passes; earlier failure texts
                        // are cleared on success and returned joined on failure.
                        case 1:  //Or
                            ArrayList ArrayMrgOr = new ArrayList();
                            ArrayMrgOr.Add("Or|" + markRule.MarkRuleLst.Count.ToString());

                            bool blOr = false;
                            foreach (MarkRule markRuleOne in lstMarkRuleGrp)
                            {
                                //判断是一对为真
                                blOr = PingMarkRule(obj, PingFile, markRuleOne, ref ArrayMrgOr, out ErrorMsg);
                                if (!blOr)
                                {
                                    ErrorInfo += ErrorMsg;
                                }
                                else { break; }
                            }

                            if (blOr)
                            {
                                ErrorInfo = "";
                            }

                            MsgInfo.Add(ArrayMrgOr);

                            return blOr;
                    }
                }
            }
            else
            {
                //比较
                bool retRtn = this.GetScore(obj, PingFile, markRule, out CompareMsg);
                // Leaf rule: the comparison result is returned and, on failure, the readable text
                // from AddPingMarkRule becomes the error.
                CompareMsg = this.AddPingMarkRule(CompareMsg, retRtn, MsgInfo);
                if (retRtn)
                {                   
                    return true;
                }
                else
                {
                    ErrorInfo += CompareMsg;
                    return false;
                }
            }
            return false;
        }

      


        #endregion

        #region 获取考生答案
        /// <summary>        
        /// 获取考生答案 比较评分点 
        /// </summary>       
        private bool GetScore(object obj, string PingFile, MarkRule markRule, out string ScoreMsg)
        {
            ScoreMsg = "";
            // FindParams reads the candidate value from the presentation or path; a non-empty
            // ErrInfo means it could not be obtained, and then no comparison runs and the result
            // stays false.
            KsAnswerOfString ksAnswer = markRule.FindParams.GetKsAnswer(obj, PingFile);

            string RtnCompareInfo = "";
            bool RtnScore = false;
            if (string.IsNullOrEmpty(ksAnswer.ErrInfo))
            {
                // A null LstResult means a single text answer; otherwise the list of values is
                // compared against the standard answer.
                if (ksAnswer.LstResult == null)
                {
                    RtnScore = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, ksAnswer.KsAnswerTxt, markRule.StdAnswer, ref RtnCompareInfo);
                }
                else
                {
                    RtnScore = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, ksAnswer.LstResult, markRule.StdAnswer, ref RtnCompareInfo);
                }
            }

            // ScoreMsg is a "@#$"-separated record: description and standard answer, then either
            // "Err" plus the error, or the candidate answer, operator description and comparison
            // detail, giving three or five fields for AddPingMarkRule to split.
            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();
            if (!string.IsNullOrEmpty(ksAnswer.ErrInfo))
            {
                ScoreMsg += "@#$Err" + ksAnswer.ErrInfo;
            }
            else
            {
                ScoreMsg += "@#$" + ksAnswer.GetKsAnswerInfo();
                ScoreMsg += "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                ScoreMsg += "@#$" + RtnCompareInfo;
            }
            return RtnScore;
        }

       
        #endregion

        #region 约定解析
        /// <summary>
        /// 用于解析XML数据
        /// </summary>
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont, out string strSubjectType)
        {
            strSubjectType = "";
            // A UTF-8 declaration is prepended, so AnsCont is expected to start directly with its
            // root element.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the document from resolving external entities or DTDs.
            doc.XmlResolver = null;
            XmlNode root = null;
            try
            {
                try
                {
                    // If LoadXml fails, the same text is loaded again from a UTF-8 byte stream; a
                    // second failure reaches the outer catch as a parse failure.
                    doc.LoadXml(strAnsCont);
                }
                catch
                {
                    //解决有时候加载xml问题
                    using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strAnsCont)))
                    {
                        doc.Load(memoryStream);
                    }
                }
                // A missing QuestItem root gives null here and GetAttribute below then throws,
                // which also ends in the generic failure message.
                root = doc.SelectSingleNode("/QuestItem");
                strSubjectType = ((XmlElement)root).GetAttribute("SubjectType");
                #region 获取XML数据 

                List<ScorePointGroup> lsPointGroup = new List<ScorePointGroup>();
                //第一层子元素
                XmlNodeList SubList = root.ChildNodes;
                // Every child element of the root is a group, whatever its name; non-element nodes
                // such as comments and whitespace are skipped.
                foreach (XmlNode subtitem in SubList)
                {
                    XmlElement xe = subtitem as XmlElement;
                    if (xe != null)
                    {
                        string FileName = xe.GetAttribute("FileName");
                        string strParseType = xe.GetAttribute("ParseType");
                        string strOfficeType = xe.GetAttribute("OfficeType");
                        // Missing ParseType defaults to 0 and missing OfficeType to 3; a
                        // non-numeric value makes Convert.ToInt32 throw and fails the whole
                        // convention.
                        int ParseType = string.IsNullOrEmpty(strParseType) ? 0 : Convert.ToInt32(strParseType);
                        int OfficeType = string.IsNullOrEmpty(strOfficeType) ? 3 : Convert.ToInt32(strOfficeType);
                        ScorePointGroup spg = new ScorePointGroup();
                        spg.FileName = FileName;//评分文件名。在同一OpenXMLQuestItem下的评分目标文件必须是相同的。建议为带后缀名的完整文件名。
                        spg.OfficeType = OfficeType; //文件类型。在同一OpenXMLQuestItem下的评分目标文件必须是相同的。新版约定必须提供文件类型参数。6：WPS的PPT        3：MS PPT
                        spg.ParseType = ParseType;//解析方式。在同一OpenXMLQuestItem下的评分目标文件必须是相同的。未定义，默认为0：XML解析方式  1：COM解析方式。
                        //文档级口令，解析方式为COM时生效（兼容之前的解析方式）
                        spg.PassWord = xe.GetAttribute("PassWord");
                        XmlNodeList slXeList = subtitem.ChildNodes;
                        List<ScorePointDefine> lsScorePoint = new List<ScorePointDefine>();
                        // Every child element of a group is one score point.
                        foreach (XmlNode item in slXeList)
                        {
                            XmlElement xeSc = item as XmlElement;
                            if (xeSc != null)
                            {
                                string IsSingleMarkRule = xeSc.GetAttribute("IsSingleMarkRule");
                                int ScoreIsSingleMarkRule = string.IsNullOrEmpty(IsSingleMarkRule) ? 0 : Convert.ToInt32(IsSingleMarkRule);
                                string WepName = xeSc.GetAttribute("WepName");
                                string WepType = xeSc.GetAttribute("WepType");
                                // Only these fourteen WepType values are accepted,
                                // case-insensitively; anything else is thrown as a plain
                                // Exception, whose text the catch below replaces with the generic
                                // failure message.
                                if (!("SlideFind".Equals(WepType, StringComparison.OrdinalIgnoreCase) || "Body".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    || "Transition".Equals(WepType, StringComparison.OrdinalIgnoreCase) || "Table".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    || "SmartArt".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    || "CustShow".Equals(WepType, StringComparison.OrdinalIgnoreCase) || "AnimationSetting".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    || "SlideMasterEffect".Equals(WepType, StringComparison.OrdinalIgnoreCase) || "TextEffect".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    || "ShapePicExist".Equals(WepType, StringComparison.OrdinalIgnoreCase) || "Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    || "Shape".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    || "ParseAllProps".Equals(WepType, StringComparison.OrdinalIgnoreCase) || "SlideCustom".Equals(WepType, StringComparison.OrdinalIgnoreCase)))
                                {
                                    throw new Exception("暂不支持题型'" + WepType + "'的解析");
                                }

                                ScorePointDefine spd = new ScorePointDefine();
                                spd.IsSingleMarkRule = ScoreIsSingleMarkRule; //评分约定是否简化的
                                spd.WepName = WepName;//评分点名称。 在同一OpenXMLQuestItem下的不同评分点，应该确保评分点名名称的不同
                                spd.WepType = WepType;//元素类型 很重要的属性，约定中必须要有属性。
                                MarkRule markRule1 = null;
                                // If several MarkRuleGroup elements are present the last one wins;
                                // element names are compared in lower case, so their case does not
                                // matter.
                                foreach (XmlNode item1 in xeSc.ChildNodes)
                                {
                                    XmlElement ScorePointDes = item1 as XmlElement;
                                    if (ScorePointDes != null)
                                    {
                                        //描述该评分点所依据的规则体的规则，这是一个递归体，可嵌套
                                        if (ScorePointDes.Name.ToLower() == "markrulegroup")
                                        {
                                            markRule1 = GetMarkRuleGroup(ScorePointDes, WepType, ParseType);
                                        }
                                        //评分依据描述。 考试系统转pdf文件时要显示
                                        if (ScorePointDes.Name.ToLower() == "scorepointdesc")
                                        {
                                            spd.ScorePointDesc = ScorePointDes.InnerText; 
                                        }
                                    }
                                }

                                // A score point without a MarkRuleGroup fails the whole
                                // convention.
                                if (markRule1 == null)
                                    throw new Exception("解析评分规则对象为空");

                                spd.MarkRule = markRule1;
                                lsScorePoint.Add(spd);                                
                            }
                        }
                        spg.ScorePointDefineLst = lsScorePoint;
                        lsPointGroup.Add(spg);
                    }
                }

                #endregion

                return lsPointGroup;
            }
            catch (PingException ex)
            {
                // PingExceptions, such as a missing standard answer or SlideCustom without COM,
                // keep their own text; every other exception is reported only as a general parse
                // failure. Both return null, which Ping turns into -1.
                this.m_ShowErr += ex.Message;
                return null;
            }
            catch (Exception)
            {
                this.m_ShowErr += "约定解析失败。";
                return null;
            }
        }

        /// <summary>
        /// 获取MarkRule ，规则组的方法 可递归
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <returns></returns>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType, int ParseType)
        {
            MarkRule retMarkRule = new MarkRule();
            // Only "And" in any case gives 0; "Or", any other value or a missing attribute gives
            // 1, so groups default to Or logic.
            retMarkRule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            // FullScore is parsed with the current culture; an empty or missing attribute makes
            // Convert.ToDecimal throw and fails the convention.
            retMarkRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            // PingMarkRule walks the children of nested groups only when NotLeaf is exactly "1";
            // Ping walks the top-level group's children whatever this flag says.
            retMarkRule.IsSingleSr = (!"1".Equals(xmlElement.GetAttribute("NotLeaf")));
            //当前MarkRule下的规则可以是单个规则，或又是一个规则组
            List<MarkRule> listMarkXmlRule = new List<MarkRule>();
            // Children keep document order, which is the order PingMarkRule tries them in;
            // markrule children become leaves and nested markrulegroup elements recurse.
            foreach (XmlNode item1 in xmlElement.ChildNodes)
            {
                XmlElement xe1 = item1 as XmlElement;
                if (xe1 != null)
                {
                    if (xe1.Name.ToLower() == "markrule")
                    {
                        listMarkXmlRule.Add(GetMarkRule(xe1, WepType, ParseType));
                    }
                    if (xe1.Name.ToLower() == "markrulegroup")
                    {
                        listMarkXmlRule.Add(GetMarkRuleGroup(xe1, WepType, ParseType));
                    }
                }
            }
            retMarkRule.MarkRuleLst = listMarkXmlRule;
            return retMarkRule;
        }

        /// <summary>
        /// 表示单个规则 
        /// </summary>
        /// <typeparam name="xmlElement"></typeparam>
        /// <returns></returns>
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType, int ParseType)
        {
            MarkRule retMarkRule = new MarkRule();
            // Parsed like a group's FullScore; this is the value used as the weight when the rule
            // is a single child or an Or child.
            retMarkRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));

            foreach (XmlNode item1 in xmlElement.ChildNodes)
            {
                XmlElement xe1 = item1 as XmlElement;
                if (xe1 != null)
                {
                    //查找参数
                    #region FindParams 
                    if (item1.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                    {
                        // The FindParams class is chosen by WepType, the XML variant unless
                        // ParseType is 1; each branch copies its locating attributes plus Define1
                        // to Define8, and OpvbKey is derived from the whole element.
                        if ("SlideFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfSlideFind parseParam = new PptParseParamOfSlideFindXml();
                            if (ParseType == 1) parseParam = new PptParseParamOfSlideFindCom();
                            parseParam.SlideNum = ScoringConst.SetFindParam(xe1.GetAttribute("SlideNum"));
                            parseParam.TextFrame = ScoringConst.SetFindParam(xe1.GetAttribute("TextFrame"));
                            // For SlideFind the search text comes from TextCharactor and the slide
                            // list from FindNum, not from the Find attribute the other types read.
                            parseParam.Find = xe1.GetAttribute("TextCharactor");
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.SlideNums = xe1.GetAttribute("FindNum");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("Body".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfBody parseParam = new PptParseParamOfBodyXml();
                            if (ParseType == 1) parseParam = new PptParseParamOfBodyCom();
                            parseParam.SlideNum = ScoringConst.SetFindParam(xe1.GetAttribute("SlideNum"));
                            parseParam.SectionNum = ScoringConst.SetFindParam(xe1.GetAttribute("SectionNum"));
                            parseParam.Find = xe1.GetAttribute("Find");
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("Transition".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfTransition parseParam = new PptParseParamOfTransitionXml();
                            if (ParseType == 1) parseParam = new PptParseParamOfTransitionCom();
                            parseParam.SlideNum = ScoringConst.SetFindParam(xe1.GetAttribute("SlideNum"));
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("Table".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfTable parseParam = new PptParseParamOfTableXml();
                            if (ParseType == 1) parseParam = new PptParseParamOfTableCom();
                            parseParam.SlideNum = ScoringConst.SetFindParam(xe1.GetAttribute("SlideNum"));
                            parseParam.TableNum = ScoringConst.SetFindParam(xe1.GetAttribute("TableNum"));
                            parseParam.Row = ScoringConst.SetFindParam(xe1.GetAttribute("Row"));
                            parseParam.Col = ScoringConst.SetFindParam(xe1.GetAttribute("Col"));
                            parseParam.CellsType = ScoringConst.SetFindParam(xe1.GetAttribute("CellsType"));
                            parseParam.LinkedExcelName = xe1.GetAttribute("LinkedExcelName");
                            parseParam.Count = ScoringConst.SetFindParam(xe1.GetAttribute("Count"));
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("SmartArt".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfSmartArt parseParam = new PptParseParamOfSmartArtXml();
                            if (ParseType == 1) parseParam = new PptParseParamOfSmartArtCom();
                            parseParam.SlideNum = ScoringConst.SetFindParam(xe1.GetAttribute("SlideNum"));
                            parseParam.SmartArtNum = ScoringConst.SetFindParam(xe1.GetAttribute("SmartArtNum"));
                            parseParam.SmartArtNodeNum = ScoringConst.SetFindParam(xe1.GetAttribute("SmartArtNodeNum"));
                            parseParam.SmartArtSubNodeNum = ScoringConst.SetFindParam(xe1.GetAttribute("SmartArtSubNodeNum"));
                            parseParam.Find = xe1.GetAttribute("Find");
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("CustShow".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // CustShow and Shape exist only for COM parsing; the plain Exception
                            // thrown here surfaces as the generic parse failure, unlike
                            // SlideCustom's PingException whose text is kept.
                            if (ParseType != 1) throw new Exception("[CustShow]不存在OpenXML解析方式");
                            AbstractPptParseParamOfCustShow parseParam = new PptParseParamOfCustShowCom();
                            parseParam.CustShowName = xe1.GetAttribute("CustShowName");
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("AnimationSetting".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfAnimationSetting parseParam = new PptParseParamOfAnimationSettingXml();
                            if (ParseType == 1) parseParam = new PptParseParamOfAnimationSettingCom();
                            parseParam.SlideNum = ScoringConst.SetFindParam(xe1.GetAttribute("SlideNum"));
                            parseParam.TextFrame = ScoringConst.SetFindParam(xe1.GetAttribute("TextFrame"));
                            parseParam.MainSequenceIndex = ScoringConst.SetFindParam(xe1.GetAttribute("MainSequenceIndex"));
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("SlideMasterEffect".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfSlideMasterEffect parseParam = new PptParseParamOfSlideMasterEffectXml();
                            if (ParseType == 1) parseParam = new PptParseParamOfSlideMasterEffectCom();
                            parseParam.ShapeNum = ScoringConst.SetFindParam(xe1.GetAttribute("ShapeNum"));
                            parseParam.WatermarkText = xe1.GetAttribute("WatermarkText");
                            parseParam.Count = ScoringConst.SetFindParam(xe1.GetAttribute("Count"));
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("TextEffect".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfTextEffect parseParam = new PptParseParamOfTextEffectXml();
                            if (ParseType == 1) parseParam = new PptParseParamOfTextEffectCom();
                            parseParam.SlideNum = ScoringConst.SetFindParam(xe1.GetAttribute("SlideNum"));
                            parseParam.ShapeNum = ScoringConst.SetFindParam(xe1.GetAttribute("ShapeNum"));
                            parseParam.ViewType = xe1.GetAttribute("ViewType");
                            parseParam.TextCharactor = xe1.GetAttribute("TextCharactor");
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("ShapePicExist".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfShapePicExist parseParam = new PptParseParamOfShapePicExistXml();
                            if (ParseType == 1) parseParam = new PptParseParamOfShapePicExistCom();
                            parseParam.SlideNum = ScoringConst.SetFindParam(xe1.GetAttribute("SlideNum"));
                            parseParam.PicFrame = ScoringConst.SetFindParam(xe1.GetAttribute("PicFrame"));
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfChart parseParam = new PptParseParamOfChartXml();
                            if (ParseType == 1) parseParam = new PptParseParamOfChartCom();
                            parseParam.SlideNum = ScoringConst.SetFindParam(xe1.GetAttribute("SlideNum"));
                            parseParam.ChartNum = ScoringConst.SetFindParam(xe1.GetAttribute("ChartNum"));
                            parseParam.SeriesIndex = ScoringConst.SetFindParam(xe1.GetAttribute("SeriesIndex"));
                            parseParam.Find = xe1.GetAttribute("Find");
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("Shape".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            if (ParseType != 1) throw new Exception("[Shape]不存在OpenXML解析方式");
                            AbstractPptParseParamOfShape parseParam = new PptParseParamOfShapeCom();
                            parseParam.SlideNum = ScoringConst.SetFindParam(xe1.GetAttribute("SlideNum"));
                            parseParam.ShapeNum = ScoringConst.SetFindParam(xe1.GetAttribute("ShapeNum"));
                            parseParam.Count = ScoringConst.SetFindParam(xe1.GetAttribute("Count"));
                            parseParam.Find = xe1.GetAttribute("Find");
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("ParseAllProps".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            AbstractPptParseParamOfParseProps parseParam = new PptParseParamOfParsePropsXml();
                            if (ParseType == 1) parseParam = new PptParseParamOfParsePropsCom();
                            parseParam.SlideNum = ScoringConst.SetFindParam(xe1.GetAttribute("SlideNum"));
                            parseParam.SectionNum = ScoringConst.SetFindParam(xe1.GetAttribute("SectionNum"));
                            parseParam.Find = xe1.GetAttribute("Find");
                            parseParam.ShapeNum = ScoringConst.SetFindParam(xe1.GetAttribute("ShapeNum"));
                            parseParam.Count = ScoringConst.SetFindParam(xe1.GetAttribute("Count"));
                            parseParam.Define1 = xe1.GetAttribute("Define1");
                            parseParam.Define2 = xe1.GetAttribute("Define2");
                            parseParam.Define3 = xe1.GetAttribute("Define3");
                            parseParam.Define4 = xe1.GetAttribute("Define4");
                            parseParam.Define5 = xe1.GetAttribute("Define5");
                            parseParam.Define6 = xe1.GetAttribute("Define6");
                            parseParam.Define7 = xe1.GetAttribute("Define7");
                            parseParam.Define8 = xe1.GetAttribute("Define8");
                            parseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xe1);
                            retMarkRule.FindParams = parseParam;
                        }
                        else if ("SlideCustom".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            // SlideCustom keeps the whole FindParams element for later reading,
                            // alongside the Define attributes.
                            if (ParseType != 1) throw new PingException("[SlideCustom]不存在OpenXML解析方式");
                            IFindParseParam parseParam = new PptParseParamOfSlideCustomCom();
                            //保存需要使用的数据
                            ((PptParseParamOfSlideCustomCom)parseParam).xeFindParams = xe1;
                            ((PptParseParamOfSlideCustomCom)parseParam).Define1 = xe1.GetAttribute("Define1");
                            ((PptParseParamOfSlideCustomCom)parseParam).Define2 = xe1.GetAttribute("Define2");
                            ((PptParseParamOfSlideCustomCom)parseParam).Define3 = xe1.GetAttribute("Define3");
                            ((PptParseParamOfSlideCustomCom)parseParam).Define4 = xe1.GetAttribute("Define4");
                            ((PptParseParamOfSlideCustomCom)parseParam).Define5 = xe1.GetAttribute("Define5");
                            ((PptParseParamOfSlideCustomCom)parseParam).Define6 = xe1.GetAttribute("Define6");
                            ((PptParseParamOfSlideCustomCom)parseParam).Define7 = xe1.GetAttribute("Define7");
                            ((PptParseParamOfSlideCustomCom)parseParam).Define8 = xe1.GetAttribute("Define8");
                            retMarkRule.FindParams = parseParam;
                        }
                    }
                    #endregion
                    //比较条件
                    #region OperatorParam 
                    if (item1.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                    {
                        // Flags are true only for the exact value "1". ValueType must be numeric,
                        // IsTrueOrFalseToInt is 0 when empty, and the operator code is the
                        // element's inner text.
                        retMarkRule.OperatorParam = new OperatorParam();
                        retMarkRule.OperatorParam.CaseSensitive = "1".Equals(xe1.GetAttribute("CaseSensitive"));
                        retMarkRule.OperatorParam.IgnoreAllBlanks = "1".Equals(xe1.GetAttribute("IgnoreAllBlanks"));
                        retMarkRule.OperatorParam.IgnoreAllLineBreak = "1".Equals(xe1.GetAttribute("IgnoreAllLineBreak"));
                        retMarkRule.OperatorParam.IgnorePunctuations ="1".Equals(xe1.GetAttribute("IgnorePunctuations"));
                        retMarkRule.OperatorParam.IgnoreQuotesCase = "1".Equals(xe1.GetAttribute("IgnoreQuotesCase"));
                        retMarkRule.OperatorParam.IgnorePuncStrings = xe1.GetAttribute("IgnorePuncStrings");
                        retMarkRule.OperatorParam.IgnorePuncWordStrings = xe1.GetAttribute("IgnorePuncWordStrings");
                        retMarkRule.OperatorParam.ValueType = Convert.ToInt32(xe1.GetAttribute("ValueType"));
                        retMarkRule.OperatorParam.IsTrueOrFalseToInt = xe1.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : Convert.ToInt32(xe1.GetAttribute("IsTrueOrFalseToInt"));
                        retMarkRule.OperatorParam.OperType = Convert.ToInt32(xe1.InnerText);
                    }
                    #endregion
                    //标准答案
                    #region StdAnswer 
                    if (item1.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                    {
                        // Each Value child adds one accepted answer and ValueDesc sets the
                        // description; with no values the convention fails with a PingException,
                        // one value is stored as text with AnsType 0, and two or more as a list
                        // with AnsType 1.
                        retMarkRule.StdAnswer = new StdAnswer();
                        List<string> stdAnswerLst = new List<string>();
                        foreach (XmlNode item2 in xe1.ChildNodes)
                        {
                            XmlElement xe2 = item2 as XmlElement;
                            if (xe2 != null)
                            {
                                if (item2.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                {
                                    stdAnswerLst.Add(item2.InnerText);
                                }
                                else if (item2.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                {
                                    retMarkRule.StdAnswer.StdAnswerValueDesc = item2.InnerText;
                                }
                            }
                        }                        
                        if (stdAnswerLst.Count == 0)
                        {
                            throw new PingException("未定义标准作答");
                        }
                        else
                        {
                            if (stdAnswerLst.Count == 1)
                            {
                                retMarkRule.StdAnswer.AnsType = 0;                                
                                retMarkRule.StdAnswer.StdAnswerText = stdAnswerLst[0];
                            }
                            else
                            {
                                retMarkRule.StdAnswer.AnsType = 1;
                                retMarkRule.StdAnswer.StdAnswerLst = stdAnswerLst;
                            }
                        }
                    }
                    #endregion
                }
            }            
            return retMarkRule;
        }
        #endregion


        #region 定义的变量 给外部调用的方法
        /// <summary>
        /// Set through TestPath; Ping appends a separator to it in place.
        /// </summary>
        private string m_TestPath = "";
        private float m_GetTotalScore = 0f;
        private string m_ShowErr = "";//展示信息
        private string m_GradingMessage = "";
        private string m_AnsCont = ""; //约定文件对用的Xml的文本
        /// <summary>
        /// null until a Ping call reaches the file loop; replaced on each such call.
        /// </summary>
        private ArrayList m_PingInfo = null;
        private bool m_AllGM = false;
        #endregion

        #region 释放资源

        /// <summary>
        /// At most one COM application is held at a time: InitPptPresCom creates it, CloseApp quits
        /// and clears it after each group.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint._Application objAppPpt = null;       
        /// <summary>
        /// Message fragments that mark a failure to start or reach the COM server; a match makes
        /// GetOperObjectByType kill the processes and retry once.
        /// </summary>
        private readonly string[] ArrComExceptionKey = new string[]{"远程过程调用失败","HRESULT:0x800706BE",
            "HRESULT:0x800706BF","RPC服务器不可用","COM 组件创建实例失败",
            "HRESULT:0x800706B5","HRESULT:0x800706BA","检索COM类工厂中CLSID为",
            "000209FF-0000-0000-C000-000000000046","{00024500-0000-0000-C000-000000000046}"};        
        private readonly string[] ArrScoringPointException = new string[] { "库没有注册", "TYPE_E_LIBNOTREGISTERED", "0x8002801D", "没有注册接口", "Interface not registered", "0x80040155" };        
        /// <summary>
        /// Fragments identifying a file locked by another process; Ping uses them to keep such
        /// files off upadateExtFile.
        /// </summary>
        private readonly string[] ArrUsedByProcessException = new string[] { "另一进程使用", "being used by another process" };

        #endregion


        /// <summary>
        /// Called from Ping's per-group finally, so it runs after every group whether it succeeded,
        /// failed or was skipped.
        /// </summary>
        void CloseApp(int OfficeType)
        {
            try
            {
                // Does nothing when no application is held. Otherwise Quit is attempted and, even
                // if it throws, every process named POWERPNT (OfficeType 3) or WPP (any other
                // type) is killed, including instances not started here; all errors are swallowed.
                if (objAppPpt != null)
                {
                    try
                    {
                        objAppPpt.Quit();
                        objAppPpt = null;
                    }
                    finally
                    {
                        KillProcess(OfficeType == 3 ? "POWERPNT" : "WPP");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 强制结束指定进程
        /// </summary>
        /// <param name="processName">进程名</param>
        static void KillProcess(string processName)
        {
            // Kill and then Close run for each match; the first exception ends the loop silently,
            // leaving any remaining processes running.
            Process[] myproc = Process.GetProcessesByName(processName);
            try
            {
                foreach (Process thisProc in myproc)
                {
                    thisProc.Kill();
                    thisProc.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        #region  返回操作对象
        /// <summary>
        /// Full paths of files whose opening failed in a way that makes later groups skip them;
        /// nothing shown clears it, so it persists across Ping calls on the same instance.
        /// </summary>
        private List<string> upadateExtFile = new List<string>();
        /// <summary>
        /// 获取操作对象
        /// </summary>     
        private object GetOperObjectByType(string fileFullName, int OfficeType, int parseType)
        {
            //操作方式
            if (parseType == 1)
            {
                // Only COM parsing opens the file here; for any other parse type the path itself
                // is returned and handed to each rule's FindParams.
                try
                {
                    return InitPptPresCom(fileFullName, OfficeType);
                }
                catch (Exception ex)
                {
                    // If the error text looks like a COM server failure, the processes are killed
                    // and the open is retried once; a second failure, or any other error,
                    // propagates to Ping's group handler.
                    if (IsExistsComExceptionMsg(ex.Message))
                    {
                        KillProcess(OfficeType == 3 ? "POWERPNT" : "WPP");
                        return InitPptPresCom(fileFullName, OfficeType);
                    }
                    throw ex;
                }
            }
            return fileFullName;
        }

        private object InitPptPresCom(string fileFullName, int OfficeType)
        {
            // OfficeType 6 creates the application from the Kwpp.Application ProgID; every other
            // value uses the PowerPoint interop class. The result is stored in objAppPpt so
            // CloseApp can quit it.
            if (OfficeType == 6)//WPS
            {
                Type WpsType = Type.GetTypeFromProgID("Kwpp.Application");
                objAppPpt = Activator.CreateInstance(WpsType) as Microsoft.Office.Interop.PowerPoint.Application;
            }
            else
            {
                //Office        
                objAppPpt = new Microsoft.Office.Interop.PowerPoint.Application() as Microsoft.Office.Interop.PowerPoint._Application;
            }
            try
            {
                // Opened read-only, not as untitled and without a window; if that fails, Open2007
                // is tried with the same flags plus open-and-repair.
                return objAppPpt.Presentations.Open(fileFullName, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
            }
            catch
            {
                return objAppPpt.Presentations.Open2007(fileFullName, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
            }
        } 
        #endregion

        /// <summary>
        /// 判断错误信息是否为创建失败 
        /// </summary>       
        private bool IsExistsComExceptionMsg(string exMsg)
        {
            // Checks the message against the COM failure keys only.
            return IsExistsExceptionMsg(exMsg, this.ArrComExceptionKey);
        }

        /// <summary>
        /// Case-insensitive substring search: returns true as soon as any key appears in the
        /// message, and false for an empty key list.
        /// </summary>
        private bool IsExistsExceptionMsg(string exMsg, string[] arrDefineExceptionMsg)
        {
            foreach (string strKey in arrDefineExceptionMsg)
            {
                if (exMsg.ToLower().Contains(strKey.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        #region 评分信息处理
        private string AddPingMarkRule(string pingInfo, bool PingRtn, ArrayList alMR)
        {
            string retCon = "";
            // Splits GetScore's "@#$" record. Three fields with an Err part give description,
            // standard answer, the Err text, two empty strings and the pass flag; five fields give
            // all five plus the flag. Either way six entries are appended, the layout
            // ReplaceMessage steps through.
            string[] strSplit = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            if (strSplit.Length == 3 && pingInfo.IndexOf("@#$Err") > 0)//单规则中参数表达式异常的情况
            {
                alMR.Add(strSplit[0]);
                alMR.Add(strSplit[1]);
                alMR.Add(strSplit[2]);
                alMR.Add("");
                alMR.Add("");
                alMR.Add(PingRtn.ToString());
                // Substring(3) removes the "Err" prefix for display.
                retCon = "标准答案：[" + strSplit[0] + "] " + strSplit[1] + "\r\n                      错误信息：" + strSplit[2].Substring(3) + "\r\n";
            }
            else if (strSplit.Length == 5)
            {
                alMR.Add(strSplit[0]);
                alMR.Add(strSplit[1]);
                alMR.Add(strSplit[2]);
                alMR.Add(strSplit[3]);
                alMR.Add(strSplit[4]);
                alMR.Add(PingRtn.ToString());
                retCon = "标准答案：[" + strSplit[0] + "] " + strSplit[1] + "\r\n                      考生答案：" + strSplit[2] + "\r\n                      对比操作符：" + strSplit[3] + "\r\n                      对比结果：" + strSplit[4] + "\r\n";
            }
            // Any other field count, for example when an answer itself contains "@#$", appends
            // nothing and returns an empty string.
            return retCon;
        }


        /// <summary>
        /// pingInfo 评分信息可以是复合的 可以有嵌套 循环遍历出的结果 进行转换
        /// </summary>  
        /// <param name="Msg">pingInfo信息 复合</param>
        /// <param name="ShowAll">是否展示全信息</param>
        /// <returns></returns>
        private string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            // Level 0 walks PingInfo groups; deeper levels walk a rule message list, whose entries
            // are an optional And/Or header, nested lists, and runs of six flat fields from
            // AddPingMarkRule.
            string retCon = "";
            if (intLevel == 0)
            {
                for (int i = 0; i < Msg.Count; i++)
                {
                    ArrayList ArrMsg = Msg[i] as ArrayList;
                    if (ArrMsg != null)
                    {
                        string scoreStr = "";
                        // Entries from index 2 are score points or an error string; j - 1 numbers
                        // the points from 1.
                        for (int j = 2; j < ArrMsg.Count; j++)
                        {
                            ArrayList Arr1 = ArrMsg[j] as ArrayList;
                            if (Arr1 != null)
                            {
                                //以下情况显示错误
                                //得分小于满分
                                if (Convert.ToSingle(Arr1[2]) < Convert.ToSingle(Arr1[1]) || ShowAll)
                                {
                                    // A point is listed when it earned less than its weight or
                                    // when ShowAll is set. Example: weight 8 and earned 0 ends
                                    // with the error label and 0; weight 8 and earned 8 is listed
                                    // only with ShowAll.
                                    scoreStr += string.Format("\t第 {0} 个评分点：(分值：{1}分)\r\n", j - 1, Math.Round(Convert.ToSingle(Arr1[1]), 1));
                                    ArrayList ar = Arr1[4] as ArrayList;
                                    if (ar != null)
                                    {
                                        scoreStr += string.Format("{0}", ReplaceMessage(ar, ShowAll, 1));
                                    }
                                    scoreStr += string.Format("\t{0}{1}分\r\n\r\n", Convert.ToSingle(Arr1[2]) < Convert.ToSingle(Arr1[1]) ? "错误：" : "正确：", Math.Round(Convert.ToSingle(Arr1[2]), 1));
                                }
                            }
                            else
                            {
                                // A non-list entry is the group's error text, printed from index
                                // 2.
                                scoreStr += string.Format("\t{0}\r\n\r\n", ArrMsg[2]);
                            }
                        }
                        // Groups with nothing to show, such as all points correct without ShowAll,
                        // produce no header.
                        if (!string.IsNullOrEmpty(scoreStr))
                        {
                            retCon += string.Format("第 {0} 组，评分文件：{1}\r\n", i + 1, ArrMsg[0]) + scoreStr;
                        }
                    }
                }
            }
            else
            {
                //多层嵌套 显示展示
                intLevel++;
                // intLevel is raised first, so the first nested call works at level 2 and indents
                // two tabs. The And/Or header line is printed only with ShowAll.
                if (ShowAll && Msg.Count > 0)
                {
                    if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                        retCon += string.Format("{0}共 {1} 条规则，需满足全部规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                        retCon += string.Format("{0}共 {1} 条规则，需满足其中一条规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                }

                // MsgInt numbers rules within this list and also counts skipped passing rules, so
                // numbers match positions.
                int MsgInt = 1;
                for (int i = 0; i < Msg.Count; i++)
                {
                    // A header entry can only sit at index 0 and is not rendered as a rule.
                    if (i == 0 && (Msg[i].ToString().ToUpper().Contains("And|".ToUpper()) || Msg[i].ToString().ToUpper().Contains("Or|".ToUpper())))
                    {
                        continue;
                    }
                    ArrayList ArrMsg = Msg[i] as ArrayList;
                    if (ArrMsg == null)
                    {
                        //需要显示全 正确的信息
                        if (ShowAll == false && Convert.ToBoolean(Msg[i + 5]))
                        {
                            // Without ShowAll a passing leaf is skipped whole: its pass flag sits
                            // five entries ahead, and i += 5 plus the loop step moves past all six
                            // fields.
                            i += 5;
                            MsgInt++;
                            continue;
                        }
                        // The rule number gets intLevel - 2 leading zeros: "1" at level 2, "01"
                        // inside one more nested group. The 16-tab and 6-zero strings bound the
                        // usable depth to level 8.
                        retCon += string.Format("{0}规则{1}：{2}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), ("000000".Substring(0, intLevel - 2) + MsgInt), Msg[i]);                        
                        if (ShowAll)
                        {
                            // With ShowAll the cursor walks the fields: standard answer, then
                            // either candidate answer, operator and comparison result, or an Err
                            // message followed by i += 2 over the two empty fields. Each path
                            // leaves i four past the description; the i++ below and the loop step
                            // then pass the flag, six entries in all.
                            i++;
                            retCon += string.Format("{0}    标准答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            i++;
                            if (!Msg[i].ToString().StartsWith("Err"))
                            {
                                retCon += string.Format("{0}    考生答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                retCon += string.Format("{0}    对比操作符：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                retCon += string.Format("{0}    对比结果：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            }
                            else
                            {
                                //参数表达式异常的情况
                                retCon += string.Format("{0}    错误信息：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i].ToString().Substring(3));
                                i += 2;
                            }
                        }
                        else
                        {
                            // Without ShowAll a failing leaf prints only its description line and
                            // jumps to the same position as the ShowAll paths.
                            i += 4;
                        }
                        i++;
                    }
                    else
                    {
                        // A nested list is rendered recursively from the already raised level, so
                        // it is indented one step deeper than this one.
                        retCon += string.Format("{0}规则{1}：\r\n{2}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), ("000000".Substring(0, intLevel - 2) + MsgInt), ReplaceMessage(ArrMsg, ShowAll, intLevel));
                    }
                    MsgInt++;
                }
            }
            return retCon;
        }

        #endregion

    }
}

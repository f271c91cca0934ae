using System.Collections.Generic;

namespace BrabeRix.ParseParam
{
    /// <summary>
    /// The standard answer, given either as one text value or as a list of acceptable alternatives.
    /// </summary>
    class StdAnswer
    {
        /// <summary>
        /// 0=指引解析　1=值解析
        /// </summary>
        private int intAnsType = 0;
        /// <summary>
        /// 从节点以哪个属性获取值　0=获取节点文本值赋值（属性填空时）
        ///1=数值类型属性值　2=字符类型属性值　3=系统答案　4=考生答案
        ///5=指向其它节点属性值　6=本次考试分配的任务值 一般用于管理系统不放在Os配置文件中的 
        /// </summary>
        public int AnsType { get { return this.intAnsType; } set { intAnsType = value; } }
        /// <summary>
        /// 标准答案的书面文本值，或以；隔开
        /// </summary>
        private string strStdAnswerText="";
        /// <summary>
        /// 标准答案的书面文本值，或以；隔开
        /// </summary>
        public string StdAnswerText{get{return this.strStdAnswerText;}set{strStdAnswerText = value;}}
        /// <summary>
        /// 标准答案值描述
        /// </summary>
        private string strStdAnswerValueDesc="";
        /// <summary>
        /// 标准答案值描述
        /// </summary>
        public string StdAnswerValueDesc{get{return this.strStdAnswerValueDesc;}set{strStdAnswerValueDesc = value;}}
        /// <summary>
        /// 多个答案列表
        /// </summary>
        private List<string> lstStdAnswerLst=null;
        /// <summary>
        /// 多个答案列表
        /// </summary>
        public List<string> StdAnswerLst{get{return this.lstStdAnswerLst;}set{lstStdAnswerLst=value;}}
        /// <summary>
        /// 获取标准答案
        /// </summary>
        /// <returns></returns>
        public string GetStdAnswerToString()
        {
            string strRet = "";
            // A non-null list wins even when it is empty; an empty list gives "" rather than
            // StdAnswerText.
            if(lstStdAnswerLst != null)
            {
                // Example: alternatives "A" and "B" are shown as "A 或 B".
                strRet = string.Join(" 或 ",lstStdAnswerLst.ToArray());
            }
            else
            {
                strRet = strStdAnswerText;
            }

            return strRet;
        }
    }

}

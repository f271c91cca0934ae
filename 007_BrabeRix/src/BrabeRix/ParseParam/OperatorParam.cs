using System;

namespace BrabeRix.ParseParam
{
    /// <summary>
    /// Options for comparing the found value with the standard answer. The defaults are
    /// case-sensitive comparison, all blanks ignored, punctuation kept, and quote style compared.
    /// </summary>
    class OperatorParam
    {
        /// <summary>
        /// true 　区分大小写　
        /// false　不区分大小写
        /// </summary>
        private bool blnCaseSensitive=true;
        /// <summary>
        /// true 　区分大小写　
        /// false　不区分大小写
        /// </summary>
        public bool CaseSensitive{get{return this.blnCaseSensitive;}set{blnCaseSensitive=value;}}
        /// <summary>
        /// true 　区分全角+半角中的中英文的单双引号
        /// false　不区分全角+半角中的中英文的单双引号
        /// </summary>
        private bool blnIgnoreQuotesCase = false;
        /// <summary>
        /// true 　区分全角+半角中的中英文的单双引号
        /// false　不区分全角+半角中的中英文的单双引号
        /// </summary>
        public bool IgnoreQuotesCase { get { return this.blnIgnoreQuotesCase; } set { this.blnIgnoreQuotesCase = value; } }
        /// <summary>
        /// 是否忽略所有空格　true=忽略所有空格　false=不忽略空格
        /// </summary>
        private bool blnIgnoreAllBlanks=true;
        /// <summary>
        /// 是否忽略所有空格　true=忽略所有空格　false=不忽略空格
        /// </summary>
        public bool IgnoreAllBlanks{get{return this.blnIgnoreAllBlanks;}set{blnIgnoreAllBlanks=value;}}
        /// <summary>
        /// 忽略标点符号　true=忽略标点符号　false=不忽略所有标点符号
        /// </summary>
        private bool blnIgnorePunctuations=false;
        /// <summary>
        /// 忽略标点符号　true=忽略标点符号　false=不忽略所有标点符号
        /// </summary>
        public bool IgnorePunctuations{get{return this.blnIgnorePunctuations;}set{blnIgnorePunctuations=value;}}
        /// <summary>
        /// 从节点中的哪个属性获取值　0=获取节点文本值（属性填空）
        /// 1=数值类型属性值　2=字符类型属性值　
        /// 3=系统答案　4=考生答案　8=FileList（文件清单）
        /// 9=在表格中插入图片
        /// </summary>
        private int intValueType=0;
        /// <summary>
        /// 从节点中的哪个属性获取值　0=获取节点文本值（属性填空）
        /// 1=数值类型属性值　2=字符类型属性值　
        /// 3=系统答案　4=考生答案　8=FileList（文件清单）
        /// 9=在表格中插入图片
        /// </summary>
        public int ValueType{get{return this.intValueType;}set{intValueType=value;}}
        /// <summary>
        /// 算子类型
        /// 比较符号00=等于　01=不等于　02=大于　
        /// 03=小于　04=大于等于　05=小于等于　06=区间 07=包含　08=不包含
        /// </summary>
        private int intOperType=0;
        /// <summary>
        /// 算子类型
        /// 比较符号00=等于　01=不等于　02=大于　
        /// 03=小于　04=大于等于　05=小于等于　06=区间 07=包含　08=不包含
        /// </summary>
        public int OperType{get{return this.intOperType;}set{intOperType=value;}}
        /// <summary>
        /// 是否将true/false转换成1和0进行计算
        /// 0=不转换　1=转换
        /// </summary>
        private int intIsTrueOrFalseToInt=0;
        /// <summary>
        /// 是否将true/false转换成1和0进行计算
        /// 0=不转换　1=转换
        /// </summary>
        public int IsTrueOrFalseToInt{get{return this.intIsTrueOrFalseToInt;}set{intIsTrueOrFalseToInt=value;}}
        /// <summary>
        /// 需要忽略或者删除的标点符号，以 ; 分割　如","，"!"等
        /// </summary>
        private string strIgnorePuncStrings="";
        /// <summary>
        /// 需要忽略或者删除的标点符号，以 ; 分割　如","，"!"等
        /// </summary>
        public string IgnorePuncStrings{get{return this.strIgnorePuncStrings;}set{strIgnorePuncStrings=value;}}
        /// <summary>
        /// 需要忽略或者删除的标点符号前的字符
        /// </summary>
        private string strIgnorePuncWordStrings="";
        /// <summary>
        /// 需要忽略或者删除的标点符号前的字符
        /// </summary>
        public string IgnorePuncWordStrings{get{return this.strIgnorePuncWordStrings;}set{strIgnorePuncWordStrings=value;}}
    }

}

/*
 * Holds the parameter objects that answer questions about an Access database file, plus a small
 * pair type of a control name and a tab index. Each IFindParseParam class is filled through its
 * properties, and then GetKsAnswer takes a file path, checks that the file exists, turns PropKey
 * into a member of its own enum without regard to case, and hands the work to an AccessParserUtils
 * built on that path. The outcome is reported in a KsAnswerOfString: results go to KsAnswerTxt and
 * KsAnswerDescription, and failures the methods catch go to ErrInfo as text.
 */
using System;
using Microsoft.Office.Interop.Access;
using Microsoft.Office.Core;

namespace  ZenvoVia.ParseParam
{
    /// <summary>
    /// Pairs a form control's name with its tab index; both are set by the constructor and stay
    /// writable through the properties.
    /// </summary>
    class AccessFormTabIndex
    {
        private string _formCtlName;

        public string FormCtlName
        {
            get { return _formCtlName; }
            set { _formCtlName = value; }
        }
        private int _tabIndex;

        public int TabIndex
        {
            get { return _tabIndex; }
            set { _tabIndex = value; }
        }
        public AccessFormTabIndex(string formCtlName, int tabIndex)
        {
            this.FormCtlName = formCtlName;
            this.TabIndex = tabIndex;
        }
    }


    partial class AccessParseParamOfControl : IFindParseParam
    {
        private string _propKey; //当前使用的属性

        public string PropKey
        {
            get { return _propKey; }
            set { _propKey = value; }
        }
        private string _propKeyDesc; //属性信息描述

        public string PropKeyDesc
        {
            get { return _propKeyDesc; }
            set { _propKeyDesc = value; }
        }

        private string _propKeyParam; //属性对应的参数

        public string PropKeyParam
        {
            get { return _propKeyParam; }
            set { _propKeyParam = value; }
        }

        private string _returnDataType; //属性返回值数据类型

        public string ReturnDataType
        {
            get { return _returnDataType; }
            set { _returnDataType = value; }
        }


        private string _define1; //备用字段

        public string Define1
        {
            get { return _define1; }
            set { _define1 = value; }
        }
        private string _define2; //备用字段

        public string Define2
        {
            get { return _define2; }
            set { _define2 = value; }
        }

        private string _define3; //备用字段

        public string Define3
        {
            get { return _define3; }
            set { _define3 = value; }
        }

        private string _define4; //备用字段

        public string Define4
        {
            get { return _define4; }
            set { _define4 = value; }
        }

        private string _define5; //备用字段

        public string Define5
        {
            get { return _define5; }
            set { _define5 = value; }
        }

        private string _define6; //备用字段

        public string Define6
        {
            get { return _define6; }
            set { _define6 = value; }
        }

        private string _define7; //备用字段

        public string Define7
        {
            get { return _define7; }
            set { _define7 = value; }
        }

        private string _define8; //备用字段

        public string Define8
        {
            get { return _define8; }
            set { _define8 = value; }
        }

        /// <summary>
        /// Passed unchanged as the first argument of GetVBSourceCode when PropKey selects
        /// VBSourceCode; nothing else in this class reads it.
        /// </summary>
        private string _beginFlag;

        public string BeginFlag
        {
            get { return _beginFlag; }
            set { _beginFlag = value; }
        }
        /// <summary>
        /// Passed unchanged as the second argument of GetVBSourceCode, alongside BeginFlag.
        /// </summary>
        private string _endFlag;

        public string EndFlag
        {
            get { return _endFlag; }
            set { _endFlag = value; }
        }

        /// <summary>
        /// Answers the query named by PropKey for the Access file at FilePathName; for VBSourceCode
        /// the answer text is whatever the parser's GetVBSourceCode returns for the BeginFlag and
        /// EndFlag pair.
        /// </summary>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            // A missing file ends the call before any enum parsing or Access work, with only
            // ErrInfo set.
            if (!System.IO.File.Exists(FilePathName))
            {
                ksAnswer.ErrInfo = "文件不存在!";
                return ksAnswer;
            }
            AccessControlEnum eMacroEnum = AccessControlEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "vbsourcecode" matches VBSourceCode; a null or unknown
                // PropKey throws here and is turned into NotSupport by the catch.
                eMacroEnum = (AccessControlEnum)Enum.Parse(typeof(AccessControlEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                eMacroEnum = AccessControlEnum.NotSupport;
            }

            // NotSupport covers both a failed parse and a PropKey that names NotSupport itself,
            // and both get the same error text.
            if (eMacroEnum == AccessControlEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            // The parser is built once per call on this path; here its construction sits outside
            // the try blocks, so an exception from its constructor is not turned into ErrInfo.
            AccessParserUtils parser = new AccessParserUtils(FilePathName);
            if (eMacroEnum == AccessControlEnum.VBSourceCode)
            {
                try
                {
                    ksAnswer.KsAnswerTxt = parser.GetVBSourceCode(BeginFlag, EndFlag);
                }
                catch (AccessResultException ex)
                {
                    // AccessResultException messages are passed to the caller as they are, while
                    // every other exception gets the fixed generic failure text below.
                    ksAnswer.ErrInfo = ex.Message;
                }
                catch (Exception)
                {
                    ksAnswer.ErrInfo = "获取信息或执行失败";
                }
                return ksAnswer;
            }


            return ksAnswer;
        }
    }
    partial class AccessParseParamOfMacro : IFindParseParam
    {
        private string _propKey; //当前使用的属性

        public string PropKey
        {
            get { return _propKey; }
            set { _propKey = value; }
        }
        private string _propKeyDesc; //属性信息描述

        public string PropKeyDesc
        {
            get { return _propKeyDesc; }
            set { _propKeyDesc = value; }
        }

        private string _propKeyParam; //属性对应的参数

        public string PropKeyParam
        {
            get { return _propKeyParam; }
            set { _propKeyParam = value; }
        }

        private string _returnDataType; //属性返回值数据类型

        public string ReturnDataType
        {
            get { return _returnDataType; }
            set { _returnDataType = value; }
        }


        private string _define1; //备用字段

        public string Define1
        {
            get { return _define1; }
            set { _define1 = value; }
        }
        private string _define2; //备用字段

        public string Define2
        {
            get { return _define2; }
            set { _define2 = value; }
        }

        private string _define3; //备用字段

        public string Define3
        {
            get { return _define3; }
            set { _define3 = value; }
        }

        private string _define4; //备用字段

        public string Define4
        {
            get { return _define4; }
            set { _define4 = value; }
        }

        private string _define5; //备用字段

        public string Define5
        {
            get { return _define5; }
            set { _define5 = value; }
        }

        private string _define6; //备用字段

        public string Define6
        {
            get { return _define6; }
            set { _define6 = value; }
        }

        private string _define7; //备用字段

        public string Define7
        {
            get { return _define7; }
            set { _define7 = value; }
        }

        private string _define8; //备用字段

        public string Define8
        {
            get { return _define8; }
            set { _define8 = value; }
        }

        /// <summary>
        /// Name the macro query looks up; for IsExistMacro it is the macro tested, and for ReName
        /// it is the expected new name.
        /// </summary>
        private string _macroName;

        public string MacroName
        {
            get { return _macroName; }
            set { _macroName = value; }
        }
        /// <summary>
        /// Read only by ReName, as the name the macro is expected to no longer have.
        /// </summary>
        private string _oldMacroName;

        public string OldMacroName
        {
            get { return _oldMacroName; }
            set { _oldMacroName = value; }
        }

        /// <summary>
        /// Answers IsExistMacro or ReName for the file, with the same file and PropKey checks as
        /// the control class, but with the parser built inside the try so failures from its
        /// constructor also end up in ErrInfo.
        /// </summary>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            if (!System.IO.File.Exists(FilePathName))
            {
                ksAnswer.ErrInfo = "文件不存在!";
                return ksAnswer;
            }
            AccessMacroEnum eMacroEnum = AccessMacroEnum.NotSupport;
            try
            {
                eMacroEnum = (AccessMacroEnum)Enum.Parse(typeof(AccessMacroEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                eMacroEnum = AccessMacroEnum.NotSupport;
            }

            if (eMacroEnum == AccessMacroEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            try
            {
                AccessParserUtils parser = new AccessParserUtils(FilePathName);

                switch (eMacroEnum)
                {
                    case AccessMacroEnum.ReName:
                        // Whether the new name exists is read once and reused by both branch tests
                        // that follow.
                        bool bExMacroName = parser.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, this.MacroName);
                        // The test reduces to: old name absent and new name present. Example: with
                        // macro "M2" in the file and "M1" gone, OldMacroName "M1" and MacroName
                        // "M2" give "True" and a description of the rename.
                        if (!(parser.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, this.OldMacroName) || !bExMacroName))
                        {
                            ksAnswer.KsAnswerTxt = "True";
                            ksAnswer.KsAnswerDescription = "将宏‘" + this.OldMacroName + "’重命名为‘" + this.MacroName + "’";
                        }
                        else if (!bExMacroName)
                        {
                            // Reached whenever the new name is missing, whether or not the old one
                            // is still there, so that case is reported as the new macro not
                            // existing.
                            ksAnswer.KsAnswerTxt = "False";
                            ksAnswer.KsAnswerDescription = "不存在宏‘" + this.MacroName + "’";

                        }
                        else
                        {
                            // Remaining case: both names exist, so the old macro was not replaced
                            // and the description names both.
                            ksAnswer.KsAnswerTxt = "False";
                            ksAnswer.KsAnswerDescription = "未将宏‘" + this.OldMacroName + "’重命名为‘" + this.MacroName + "’，宏‘"
                                + this.OldMacroName + "’、‘" + this.MacroName + "’同时存在";
                        }

                        break;
                    case AccessMacroEnum.IsExistMacro:
                        // bool.ToString gives "True" or "False", the same text ReName writes, so
                        // callers can compare either answer the same way.
                        ksAnswer.KsAnswerTxt = parser.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, this.MacroName).ToString();
                        break;
                }
            }
            catch (AccessResultException ex)
            {
                // AccessResultException messages pass through unchanged; any other exception,
                // including one from the parser's constructor, gets the generic failure text
                // below.
                ksAnswer.ErrInfo = ex.Message;
            }
            catch (Exception)
            {
                ksAnswer.ErrInfo = "获取信息或执行失败";
            }
            return ksAnswer;
        }
    }
}

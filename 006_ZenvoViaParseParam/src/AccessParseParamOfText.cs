using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 表示搜索候选人文本答题文件的参数对象
    /// </summary>
    internal class AccessParseParamOfText : IFindParseParam
    {
        private string _PropKey;
        /// <summary>
        /// 属性键，范例：文本文件，文件是否存在 SrFileExist
        /// </summary>
        public string PropKey
        {
            get
            {
                return _PropKey;
            }
            set
            {
                _PropKey = value;
            }
        }

        private string _PropKeyDesc;
        /// <summary>
        /// 属性键描述，范例：文本文件，文件是否存在 SrFileExist
        /// </summary>
        public string PropKeyDesc
        {
            get
            {
                return _PropKeyDesc;
            }
            set
            {
                _PropKeyDesc = value;
            }
        }

        private string _PropKeyParam;
        /// <summary>
        /// 属性键所对应的搜索参数,文件属性，属性值即为文件名
        /// </summary>
        public string PropKeyParam
        {
            get
            {
                return _PropKeyParam;
            }
            set
            {
                _PropKeyParam = value;
            }
        }

        private string _ReturnDataType;
        /// <summary>
        /// 返回结果的类型,可能的值:
        /// ShortString,表示结果返回小的字符串类型
        /// LongString,表示结果返回大的字符串
        /// Int,表示结果返回整数类型
        /// IntArray,表示结果返回多个整数类型（结果匹配方式:IsAll表示全部匹配，IsHave任意匹配）
        /// Float,表示结果返回浮点数类型
        /// DateTime,表示结果返回日期时间类型
        /// True_,表示结果返回布尔类型的"真"(返回结果会映射为 1)
        /// False_,表示结果返回布尔类型的"假"(返回结果会映射为 0)
        /// </summary>
        public string ReturnDataType
        {
            get
            {
                return _ReturnDataType;
            }
            set
            {
                _ReturnDataType = value;
            }
        }

        private string _Define1;
        /// <summary>
        /// 预留参数1
        /// </summary>
        public string Define1
        {
            get
            {
                return _Define1;
            }
            set
            {
                _Define1 = value;
            }
        }

        private string _Define2;
        /// <summary>
        /// 预留参数2
        /// </summary>
        public string Define2
        {
            get
            {
                return _Define2;
            }
            set
            {
                _Define2 = value;
            }
        }

        private string _Define3;
        /// <summary>
        /// 预留参数3
        /// </summary>
        public string Define3
        {
            get
            {
                return _Define3;
            }
            set
            {
                _Define3 = value;
            }
        }

        private string _Define4;
        /// <summary>
        /// 预留参数4
        /// </summary>
        public string Define4
        {
            get
            {
                return _Define4;
            }
            set
            {
                _Define4 = value;
            }
        }

        private string _Define5;
        /// <summary>
        /// 预留参数5
        /// </summary>
        public string Define5
        {
            get
            {
                return _Define5;
            }
            set
            {
                _Define5 = value;
            }
        }

        private string _Define6;
        /// <summary>
        /// 预留参数6
        /// </summary>
        public string Define6
        {
            get
            {
                return _Define6;
            }
            set
            {
                _Define6 = value;
            }
        }

        private string _Define7;
        /// <summary>
        /// 预留参数7
        /// </summary>
        public string Define7
        {
            get
            {
                return _Define7;
            }
            set
            {
                _Define7 = value;
            }
        }

        private string _Define8;
        /// <summary>
        /// 预留参数8
        /// </summary>
        public string Define8
        {
            get
            {
                return _Define8;
            }
            set
            {
                _Define8 = value;
            }
        }

        private string _TextFileName;
        /// <summary>
        /// 候选人制作的文本文件名
        /// </summary>
        public string TextFileName
        {
            get
            {
                return _TextFileName;
            }
            set
            {
                _TextFileName = value;
            }
        }

        /// <summary>
        /// 根据搜索参数得到候选人的实际答案值
        /// </summary>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            // Every path returns this object rather than throwing, and callers tell failure apart
            // by a non-null ErrInfo; LstResult is only set when the text file was read.
            KsAnswerOfString resultAnswer = new KsAnswerOfString();

            // FilePathName must exist even though the file actually read is TextFileName in the
            // same folder; a missing FilePathName stops here before PropKey is examined.
            if (!System.IO.File.Exists(FilePathName))
            {
                resultAnswer.ErrInfo = "文件不存在!";
                return resultAnswer;
            }

            AccessTextEnum accessType = AccessTextEnum.NotSupport;

            try
            {
                // PropKey is matched case-insensitively against the enum names; a null, empty or
                // unknown key throws inside Enum.Parse and is mapped to NotSupport.
                accessType =  (AccessTextEnum)(Enum.Parse(typeof(AccessTextEnum), this.PropKey, true));
            }
            catch (Exception) 
            {
                accessType = AccessTextEnum.NotSupport;
            }

            if (accessType == AccessTextEnum.NotSupport)
            {
                resultAnswer.ErrInfo = "不支持的属性类型！";
                return resultAnswer;
            }

            // Only LinesEqual reads anything; any other supported key returns the answer object
            // with neither ErrInfo nor LstResult set.
            if (accessType == AccessTextEnum.LinesEqual)
            {

                try
                {
                    // TextFileName is resolved against the folder of FilePathName, so the
                    // candidate's text file is expected to sit beside that file.
                    string Path = System.IO.Path.GetDirectoryName(FilePathName);
                    string fullName = System.IO.Path.Combine(Path, this.TextFileName);

                    // A missing text file is reported with the same message as a missing
                    // FilePathName, so ErrInfo alone does not tell which file was absent.
                    if (!System.IO.File.Exists(fullName))
                    {
                        resultAnswer.ErrInfo = "文件不存在!";
                    }
                    else
                    {
                        List<string> rs = ReadFileStringList(fullName);
                        resultAnswer.LstResult = rs;
                    }
                }
                catch (AccessResultException e)
                {
                    resultAnswer.ErrInfo = e.Message;
                }
                catch (Exception) 
                {
                    resultAnswer.ErrInfo = "获取信息或执行失败";
                }
            }

            return resultAnswer;
        }

        /// <summary>
        /// 读取文本文件内容并存储在泛型集合中（不含空行）
        /// </summary>
        private List<string> ReadFileStringList(string fileFullName)
        {
            List<string> lst = new List<string>();

            // The existence check is repeated here because this method can be reached with a path
            // whose file vanished after the caller's check; the plain Exception thrown is caught
            // by the caller's general handler.
            System.IO.FileInfo info = new System.IO.FileInfo(fileFullName);
            if (!info.Exists)
            {
                throw new Exception("目标文件'" + fileFullName + "'不存在");
            }

            // Encoding.Default is the system ANSI code page under .NET Framework, so the text is
            // decoded according to the machine's regional settings unless the file starts with a
            // byte order mark that StreamReader detects.
            using (System.IO.StreamReader sr = new System.IO.StreamReader(fileFullName, System.Text.Encoding.Default))
            {
                string str;

                while ((str = sr.ReadLine()) != null)
                {
                    // Lines that are empty or only whitespace are skipped, but kept lines are
                    // stored untrimmed, so leading and trailing spaces remain part of each answer.
                    if (!string.IsNullOrEmpty(str) && str.Trim().Length != 0)
                    {
                        lst.Add(str);
                    }
                }
            }


            return lst;
        }
    }

}

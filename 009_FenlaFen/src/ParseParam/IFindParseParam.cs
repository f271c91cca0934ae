/*
 * Defines the abstract base for parse parameters: the property key being searched for, eight
 * free-form string slots, and a required GetKsAnswer that turns an object and a file path into a
 * KsAnswerOfString. Every property is a plain get/set with no checks, so callers fill in what
 * their subclass needs.
 */
#region


#endregion

namespace FenlaFen.ParseParam
{
    // 解析参数基类，为了统一设计添加了这个基类
    internal abstract class IFindParseParam
    {
        private OfficePropValueBase opvbKey;
        private string define1;
        private string define2;
        private string define3;
        private string define4;
        private string define5;
        private string define6;
        private string define7;
        private string define8;

        public OfficePropValueBase OpvbKey
        {
            get { return opvbKey; }
            set { opvbKey = value; }
        }

        public string Define1
        {
            get { return define1; }
            set { define1 = value; }
        }

        public string Define2
        {
            get { return define2; }
            set { define2 = value; }
        }

        public string Define3
        {
            get { return define3; }
            set { define3 = value; }
        }

        public string Define4
        {
            get { return define4; }
            set { define4 = value; }
        }

        public string Define5
        {
            get { return define5; }
            set { define5 = value; }
        }

        public string Define6
        {
            get { return define6; }
            set { define6 = value; }
        }

        public string Define7
        {
            get { return define7; }
            set { define7 = value; }
        }

        public string Define8
        {
            get { return define8; }
            set { define8 = value; }
        }

        /// <summary>
        /// Abstract, so each concrete parameter type decides how the given object and file path
        /// produce its answer.
        /// </summary>
        public abstract KsAnswerOfString GetKsAnswer(object obj, string FilePathName);

        /// <summary>
        /// Virtual, so subclasses may replace this description with one that includes their own
        /// keys.
        /// </summary>
        public virtual string GetFindParseParamToString()
        {
            // OpvbKey must be set before this call, since a null key makes this line throw
            // NullReferenceException.
            return "要查找解析的属性为：" + OpvbKey.PropKey + "(" + OpvbKey.PropDesc + ")";
        }
    }
}

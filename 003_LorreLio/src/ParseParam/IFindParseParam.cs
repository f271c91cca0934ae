 
/*
 * Abstract base for lookup parameters. Each subclass implements GetKsAnswer to read one value out
 * of an opened document object, and returns either text or an error in a KsAnswerOfString. OpvbKey
 * carries the PropKey that subclasses parse to decide which property to read. Define1 to Define8
 * are free string slots with no meaning assigned here.
 */
namespace LorreLio.ParseParam
{
    //创建一个父类 IFindParseParam
    public abstract class IFindParseParam
    {
        /// <summary>
        /// obj is the opened document and the second argument a file path; subclasses cast obj to
        /// the type they expect.
        /// </summary>
        public abstract KsAnswerOfString GetKsAnswer(object obj, string FilePathName);

        OfficePropValueBase opvbkey;
        public OfficePropValueBase OpvbKey
        {
            get { return opvbkey; }
            set { opvbkey = value; }
        }

        string define1;
        public string Define1 { get { return define1; } set { define1 = value; } }

        string define2;
        public string Define2 { get { return define2; } set { define2 = value; } }

        string define3;
        public string Define3 { get { return define3; } set { define3 = value; } }

        string define4;
        public string Define4 { get { return define4; } set { define4 = value; } }

        string define5;
        public string Define5 { get { return define5; } set { define5 = value; } }

        string define6;
        public string Define6 { get { return define6; } set { define6 = value; } }

        string define7;
        public string Define7 { get { return define7; } set { define7 = value; } }

        string define8;
        public string Define8 { get { return define8; } set { define8 = value; } }

        /// <summary>
        /// Builds a description from OpvbKey's PropKey and PropDesc. It throws
        /// NullReferenceException if OpvbKey has not been set.
        /// </summary>
        public virtual string GetFindParseParamToString()
        {
            return "要查找解析的属性为："+OpvbKey.PropKey +"("+ OpvbKey.PropDesc+")";
        }
    }
}

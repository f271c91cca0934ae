using System.Xml;

namespace RalvaLin.ParseParam
{
    /// <summary>
    /// Office 题查找解析的属性：PropKey 为要解析的属性名，PropDesc 为它的描述，
    /// 取自评分规则 &lt;FindParams&gt; 元素的同名特性
    /// </summary>
    public class OfficePropValueBase
    {
        public string PropKey { get; set; }

        public string PropDesc { get; set; }

        /// <summary>
        /// 由 &lt;FindParams&gt; 元素读出要解析的属性
        /// </summary>
        public static OfficePropValueBase SetStdAnswer(XmlElement findParams)
        {
            OfficePropValueBase opvb = new OfficePropValueBase();
            opvb.PropKey = findParams.GetAttribute("PropKey");
            opvb.PropDesc = findParams.GetAttribute("PropDesc");
            return opvb;
        }
    }
}

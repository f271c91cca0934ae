/*
 * A mutable key/value pair for one node attribute; the XML query code creates one per attribute,
 * with the attribute's local name as key and its text as value.
 */
namespace BrabeRix.ParseParam
{
    public class NodeKeyValue
    { 
                /// <summary>
        /// 属性
        /// </summary>
         private string strPropKey;
        /// <summary>
        /// 属性
        /// </summary>
        public string PropKey { get { return this.strPropKey; } set { strPropKey = value; } }
        /// <summary>
        /// 属性值
        /// </summary>
        private string strPropVal;
        /// <summary>
        /// 属性值
        /// </summary>
        public string PropVal { get { return this.strPropVal; } set { strPropVal = value; } }

        /// <summary>
        /// Lets object initializers set both properties.
        /// </summary>
        public NodeKeyValue()
        { }
        public NodeKeyValue(string key, string val)
        {
            this.PropKey = key;
            this.PropVal = val;
        }
    }
}

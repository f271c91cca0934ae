/*
 * Base for DAOs that share one XML file at IEConst.IESimultFullPathFile. GetOsXmlConfig loads the
 * whole tree, subclasses edit the returned XElement in memory, and SaveXml writes the entire tree
 * back. Every call reloads from disk, so edits are lost unless SaveXml is called on the same tree.
 */
using System;
using System.Linq;
using IE.Utils;
using System.Xml.Linq;

namespace IE.DAO
{
    /// <summary>
    /// DAO的基类
    /// </summary>
    public abstract class IEBaseDAO
    {
        /// <summary>
        /// 加载output的XML文件
        /// </summary>
        /// <returns></returns>
        protected XElement GetOsXmlConfig()
        {
            XElement xe = null;
            // On first use the empty WinIE root is saved at once, so later loads find a valid
            // file.
            if (!System.IO.File.Exists(IEConst.IESimultFullPathFile))
            {   //不存在则创建xml文件
                xe = new XElement("WinIE");
                xe.Save(IEConst.IESimultFullPathFile);
            }
            else
            {
                //Simulation文件是每个输出文件的配置信息，将其加载
                xe = XElement.Load(IEConst.IESimultFullPathFile);
            }
            return xe;
        }
        /// <summary>
        /// 保存XML文件
        /// </summary>
        /// <param name="xeRoot"></param>
        public void SaveXml(XElement xeRoot)
        {
            xeRoot.Save(IEConst.IESimultFullPathFile);
        }

        /// <summary>
        /// 检测某个节点是否存在
        /// 节点的值是否存在？存在：true；不存在:false
        /// </summary>
        /// <param name="xe"></param>
        /// <returns></returns>
        protected bool IsExistNodeByName(XElement xe, string nodeName)
        {
            // Descendants searches every depth, not only direct children, so a matching name
            // anywhere in the tree counts.
            if (xe.Descendants(nodeName).Count() == 0)
            {
                return false;
            }
            return true;
        }
        protected XElement FindXEleByNode(XElement xe, string nodeName)
        {
            // Returns the first match in document order, or null when there is none.
            return xe.Descendants(nodeName).FirstOrDefault();
        }
    }
}

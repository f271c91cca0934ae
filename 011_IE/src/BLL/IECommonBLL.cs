/*
 * Business-layer wrappers over the XML settings store: each method creates a fresh IECommonDAO and
 * passes the CommonModel to it, so calls share no state beyond the settings file itself. The two
 * update methods are upserts: they try an update first and add a node when the update returns 0.
 * AddOsSettingXml adds a node only when none of the given key/value pairs already matches an
 * existing node.
 */
using System.Collections.Generic;
using IE.DAO;
using IE.Model;

namespace IE.BLL
{
    /// <summary>
    /// 通用类的处理逻辑
    /// </summary>
    public class IECommonBLL
    {
        /// <summary>
        /// 更新xml的Node。(第3层的Node)
        /// 说明：如果modelNode不存在就增加；如果存在则更新
        /// </summary>
        /// <param name="cm"></param>
        /// <returns></returns>
        public int UpdateSettingXml(CommonModel cm)
        {
            IECommonDAO dao = new IE.DAO.IECommonDAO();
            int ret = dao.UpdateModelNode(cm);
            // UpdateModelNode returns 0 only when no element named Level3NodeName exists, so the
            // add that follows runs in the default unique mode.
            if (ret == 0) return dao.AddModelNode(cm);
            return ret;
        }
        /// <summary>
        /// 增加xml的Node。(第3层的Node)
        /// </summary>
        /// <param name="cm"></param>
        /// <returns></returns>
        public int AddSettingXml(CommonModel cm)
        {
            IECommonDAO dao = new IE.DAO.IECommonDAO();
            return dao.AddModelNode(cm,false);
        }

        /// <summary>
        /// 加载某个Node
        /// </summary>
        /// <param name="cm"></param>
        /// <returns></returns>
        public CommonModel LoadXmlNode(CommonModel cm)
        {
            IECommonDAO dao = new IE.DAO.IECommonDAO();
            return dao.LoadXmlNode(cm);
        }
        /// <summary>
        /// 加载所有
        /// </summary>
        /// <returns></returns>
        public List<CommonModel> LoadAllXmlNodes(CommonModel cm)
        {
            IECommonDAO dao = new IE.DAO.IECommonDAO();
            return dao.LoadAllXmlNodes(cm);
        }
        /// <summary>
        /// 删除某个节点
        /// </summary>
        /// <param name="cm"></param>
        /// <returns></returns>
        public int DeleteModelNodeBySID(CommonModel cm)
        {
            IECommonDAO dao = new IE.DAO.IECommonDAO();
            return dao.DeleteModelNodeBySID(cm);
        }

        /// <summary>
        /// 更新xml的Node。(第3层的Node)
        /// 说明：如果SID不存在就增加；如果存在则更新
        /// </summary>
        /// <param name="cm"></param>
        /// <returns></returns>
        public int UpdateSettingXmlBySID(CommonModel cm)
        {
            IECommonDAO dao = new IE.DAO.IECommonDAO();
            int ret = dao.UpdateModelNodeBySID(cm);
            // Adding with isUniqueLevel3Node false lets a new SID become a sibling even though
            // nodes of the same name already exist.
            if (ret == 0) return dao.AddModelNode(cm,false);
            return ret;
        }

        /// <summary>
        /// 涉及到os型系统配置文件的增加
        /// </summary>
        /// <param name="cm"></param>
        /// <returns></returns>
        public int AddOsSettingXml(CommonModel cm, List<NodeKeyValue> nks = null)
        {
            IECommonDAO dao = new IE.DAO.IECommonDAO();
            int ret = 0;
            // A null nks skips the content check, so the node is always added. Otherwise it is
            // added only when no existing node matches any pair. The result is 0 when the add is
            // skipped and 1 when it is added.
            if (nks == null || dao.ExistModelNodeByContent(cm, nks) == 0)
            {
                ret = dao.AddModelNode(cm,false);
            }
            return ret;
        }
    }
}

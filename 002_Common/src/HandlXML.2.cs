using System.Collections.Generic;
using System.Xml;

    /// <summary>
    /// 处理XML文档的操作类
    /// </summary>
namespace Common
{
    public class HandlXML
    {
        /// <summary>
        /// 读取指定XML文档中带属性的节点，获得其id、imageName和title属性
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public List<ImageXML> GetNode(string path)
        {
            List<ImageXML> imges = new List<ImageXML>();
            //用提供的文件构造XmlTextReader类
            XmlTextReader data = new XmlTextReader(path);
            data.XmlResolver = null;
            //逐个读取带属性的元素节点
            while (data.Read())
            {
                if (data.MoveToContent() == XmlNodeType.Element)
                {
                    if (data.HasAttributes)
                    {
                        ImageXML imge = new ImageXML();
                        imge.Id = data.GetAttribute("id").ToString();
                        imge.ImageName = data.GetAttribute("imageName").ToString();
                        if (data.GetAttribute("title") != null)
                        {
                            imge.Title = data.GetAttribute("title").ToString();
                        }
                        imges.Add(imge);
                        imge = null;
                    }
                }

            }
            data.Close();
            return imges;
        }
        /// <summary>
        /// 更新image属性
        /// </summary>
        /// <param name="path"></param>
        /// <param name="text"></param>
        /// <param name="id"></param>
        public void UpdateNode(string path, string text, string id)
        {
            XmlDocument xmlDoc = new XmlDocument();//将xml文件加载到DOM结构中
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            XmlElement pName = xmlDoc.SelectSingleNode("imagestore/image[@id='" + id + "']") as XmlElement;
            pName.SetAttribute("imageName", text);
            xmlDoc.Save(path);
        }
        public void UpdateNode(string path, string text,string id,string title)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            XmlElement pName = xmlDoc.SelectSingleNode("imagestore/image[@id='" + id + "']") as XmlElement;
            pName.SetAttribute("title", title);
            pName.SetAttribute("imageName", text);
            xmlDoc.Save(path);
        }
        public string GetTitle(string path, string id)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            XmlElement pName = xmlDoc.SelectSingleNode("imagestore/image[@id='" + id + "']") as XmlElement;
            return pName.GetAttribute("title").ToString();
        }
    }
}

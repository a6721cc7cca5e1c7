/*
 * Reads and edits an image catalog stored as XML, whose records are image elements under an
 * imagestore root with id, imageName and optional title attributes. GetNode streams the file
 * forward-only into ImageXML objects. The update and title methods instead load the whole file
 * into a DOM and locate one image by id with an XPath query. The update methods then write the
 * file back in place.
 */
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
            List<ImageXML> images = new List<ImageXML>();
            //用提供的文件构造XmlTextReader类
            XmlTextReader reader = new XmlTextReader(path);
            reader.XmlResolver = null;
            //逐个读取带属性的元素节点
            while (reader.Read())
            {
                // MoveToContent skips whitespace, comments and processing instructions; every
                // element with at least one attribute becomes a record, whatever its name.
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    if (reader.HasAttributes)
                    {
                        ImageXML image = new ImageXML();
                        image.Id = reader.GetAttribute("id").ToString();
                        image.ImageName = reader.GetAttribute("imageName").ToString();
                        // title is optional, so Title stays null for elements that lack it.
                        if (reader.GetAttribute("title") != null)
                        {
                            image.Title = reader.GetAttribute("title").ToString();
                        }
                        images.Add(image);
                        image = null;
                    }
                }

            }
            reader.Close();
            return images;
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
            // For id "7" the query is imagestore/image[@id='7'], which selects the first image
            // child of the root with that id.
            XmlElement element = xmlDoc.SelectSingleNode("imagestore/image[@id='" + id + "']") as XmlElement;
            element.SetAttribute("imageName", text);
            // Saving rewrites the whole file at path with the changed document.
            xmlDoc.Save(path);
        }
        public void UpdateNode(string path, string text,string id,string title)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            XmlElement element = xmlDoc.SelectSingleNode("imagestore/image[@id='" + id + "']") as XmlElement;
            element.SetAttribute("title", title);
            element.SetAttribute("imageName", text);
            xmlDoc.Save(path);
        }
        public string GetTitle(string path, string id)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            XmlElement element = xmlDoc.SelectSingleNode("imagestore/image[@id='" + id + "']") as XmlElement;
            // XmlElement.GetAttribute yields an empty string, not null, when title is absent.
            return element.GetAttribute("title").ToString();
        }
    }
}

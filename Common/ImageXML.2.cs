    /// <summary>
    /// 图库数据结构类
    /// </summary>
namespace Common
{
    /// <summary>
    /// Holds one image element's attributes as filled in by HandlXML.GetNode; Title stays null when
    /// the element has no title attribute.
    /// </summary>
    public class ImageXML
    {
        /// <summary>
        /// Ids are kept as text, so they compare as strings, not numbers.
        /// </summary>
        private string _id;
        private string _imageName;
        private string _title;


        /// <summary>
        /// image节点的id属性
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// image节点的imageName属性
        /// </summary>
        public string ImageName
        {
            get { return _imageName; }
            set { _imageName = value; }
        }
        /// <summary>
        /// image节点的title属性
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

    }
}

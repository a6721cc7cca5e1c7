/*
 * Holds one image entry from the XML catalogue: its id, image file name and title, as plain
 * properties with no checks. HandlXML.GetNode fills one per element and leaves Title null when the
 * element has no title attribute.
 */
namespace Common
{
  public  class ImageXML
    {

        private string _id;
        /// <summary>
        /// 图片的id标示
        /// </summary>		
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _imageName;
        /// <summary>
        /// 图片的路径名
        /// </summary>		
        public string ImageName
        {
            get { return _imageName; }
            set { _imageName = value; }
        }

        private string _title;
        /// <summary>
        /// 图片的详细信息
        /// </summary>		
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        
    }
}

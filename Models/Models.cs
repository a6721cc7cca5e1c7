/*
 * Plain data holders, one class per kind of record, with no behavior beyond storing and returning
 * values. Each class pairs private fields with public get/set properties that pass values through
 * unchanged, and has no constructors, validation or methods. A new instance therefore starts with
 * 0 ids, null strings and null object links, and false flags. Records connect only by object
 * reference: an order holds a member and a product, a product holds its type, a news item holds
 * its news type, and a reply holds the message it answers. Dates, and several counts and yes/no
 * values, are kept as strings, so their format is whatever the assigning code supplies. No order
 * of calls is required; any property may be set or read at any time.
 */
using System;

namespace Models
{
    /// <summary>
    /// 招聘信息
    /// </summary>
    public class JobInfo
    {
        /// <summary>
        /// Every property below passes straight through to its backing field, so reading one
        /// returns exactly the last value assigned. If nothing was assigned it returns the type
        /// default, 0 or null.
        /// </summary>
        private int _jobId;
        /// <summary>
        /// 职位编号
        /// </summary>
        public int JobId
        {
            get { return _jobId; }
            set { _jobId = value; }
        }

        private string _jobName;
        /// <summary>
        /// 职位名称
        /// </summary>
        public string JobName
        {
            get { return _jobName; }
            set { _jobName = value; }
        }

        /// <summary>
        /// Free text. The setter accepts any string, so the full-time or part-time choice is not
        /// limited to two values here.
        /// </summary>
        private string _jobType;
        /// <summary>
        /// 职位类型（全职、兼职）
        /// </summary>
        public string JobType
        {
            get { return _jobType; }
            set { _jobType = value; }
        }

        /// <summary>
        /// An int head count. Zero and negative numbers are stored as given, since the setter does
        /// no range check.
        /// </summary>
        private int _jobNum;
        /// <summary>
        /// 招聘人数
        /// </summary>
        public int JobNum
        {
            get { return _jobNum; }
            set { _jobNum = value; }
        }

        private string _jobAddress;
        /// <summary>
        /// 工作地点
        /// </summary>
        public string JobAddress
        {
            get { return _jobAddress; }
            set { _jobAddress = value; }
        }

        private string _jobInfomation;
        /// <summary>
        /// 职位要求
        /// </summary>
        public string JobInfomation
        {
            get { return _jobInfomation; }
            set { _jobInfomation = value; }
        }

        /// <summary>
        /// The posting date is a string, not a DateTime, so nothing is parsed on assignment.
        /// Comparing two of these values compares characters, so "2/1" orders after "10/1".
        /// </summary>
        private string _jobDate;
        /// <summary>
        /// 发布日期
        /// </summary>
        public string JobDate
        {
            get { return _jobDate; }
            set { _jobDate = value; }
        }        
    }
    /// <summary>
    /// Same shape as the other records, with pass-through properties only, so an unset HonorTitle
    /// or HonorContent reads null, not an empty string.
    /// </summary>
    public class HonorInfo
    {
        private int _honorId;
        /// <summary>
        /// 荣誉编号
        /// </summary>
        public int HonorId
        {
            get { return _honorId; }
            set { _honorId = value; }
        }

        private string _honorTitle;
        /// <summary>
        /// 荣誉名称
        /// </summary>
        public string HonorTitle
        {
            get { return _honorTitle; }
            set { _honorTitle = value; }
        }

        private string _honorContent;
        /// <summary>
        /// 荣誉内容
        /// </summary>
        public string HonorContent
        {
            get { return _honorContent; }
            set { _honorContent = value; }
        }

        /// <summary>
        /// Kept as text like the other date fields in this namespace; any format the assigning code
        /// chooses is stored unchanged.
        /// </summary>
        private string _honorDate;
        /// <summary>
        /// 荣誉日期
        /// </summary>
        public string HonorDate
        {
            get { return _honorDate; }
            set { _honorDate = value; }
        }
    }
    /// <summary>
    /// 加盟申请
    /// </summary>
    public class ApplicationInfo
    {
        /// <summary>
        /// Contact details plus an approval flag. ApplicationId reads 0 on a new instance until an
        /// id is assigned.
        /// </summary>
        private int _applicationId;
        /// <summary>
        /// 申请编号
        /// </summary>
        public int ApplicationId
        {
            get { return _applicationId; }
            set { _applicationId = value; }
        }

        private string _companyName;
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        private string _linkMan;
        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkMan
        {
            get { return _linkMan; }
            set { _linkMan = value; }
        }

        private string _phone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        private string _address;
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Named FAX in capitals here, while SuggestInfo and DistributorInfo use Fax. C# member
        /// names are case-sensitive, so code that looks up properties by name must use the exact
        /// casing for each class.
        /// </summary>
        private string _fax;
        /// <summary>
        /// 传真
        /// </summary>
        public string FAX
        {
            get { return _fax; }
            set { _fax = value; }
        }

        private string _suggest;
        /// <summary>
        /// 建议
        /// </summary>
        public string Suggest
        {
            get { return _suggest; }
            set { _suggest = value; }
        }

        /// <summary>
        /// A bool, so a new application starts as not passed (false). There is no separate value
        /// for an application not yet reviewed.
        /// </summary>
        private bool _isPass;
        /// <summary>
        /// 是否通过
        /// </summary>
        public bool IsPass
        {
            get { return _isPass; }
            set { _isPass = value; }
        }
    }
    /// <summary>
    /// 订单信息
    /// </summary>
    public class OrderInfo
    {
        /// <summary>
        /// Links to other model objects instead of holding their ids: the UserInfo and ProductInfo
        /// properties carry whole instances.
        /// </summary>
        private int _orderId;
        /// <summary>
        /// 订单编号
        /// </summary>
        public int OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        /// <summary>
        /// Holds a reference, not a copy. If one UserInfo is assigned to several orders, changing
        /// its Phone through one order is seen through all of them. Unassigned, it is null, so
        /// order.UserInfo.UserId throws NullReferenceException.
        /// </summary>
        private UserInfo _userInfo;
        /// <summary>
        /// 用户编号
        /// </summary>
        public UserInfo UserInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }

        /// <summary>
        /// Same reference rule as UserInfo. Reaching the type name takes
        /// order.ProductInfo.ProductType.ProductType, and any step along that chain may be null.
        /// </summary>
        private ProductInfo _productInfo;
        /// <summary>
        /// 产品编号
        /// </summary>
        public ProductInfo ProductInfo
        {
            get { return _productInfo; }
            set { _productInfo = value; }
        }

        /// <summary>
        /// The quantity is a string, unlike JobInfo.JobNum, so arithmetic needs a parse first. For
        /// example, int.Parse("12") gives 12, while a value such as "abc" makes int.Parse throw
        /// FormatException.
        /// </summary>
        private string _num;
        /// <summary>
        /// 订单数量
        /// </summary>
        public string Num
        {
            get { return _num; }
            set { _num = value; }
        }

        private string _linkMan;
        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkMan
        {
            get { return _linkMan; }
            set { _linkMan = value; }
        }

        private string _phone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        private string _conditions;
        /// <summary>
        /// 要求、条件
        /// </summary>
        public string Conditions
        {
            get { return _conditions; }
            set { _conditions = value; }
        }

        /// <summary>
        /// IsConsignment, IsGoods and IsLook are strings here, while similar flags on MessageInfo,
        /// ProductInfo and ResumeInfo are bool. Which text means yes or no is decided by the
        /// assigning code, not by this class.
        /// </summary>
        private string _isConsignment;
        /// <summary>
        /// 是否委托
        /// </summary>
        public string IsConsignment
        {
            get { return _isConsignment; }
            set { _isConsignment = value; }
        }

        private string _isGoods;
        /// <summary>
        /// 是否出货
        /// </summary>
        public string IsGoods
        {
            get { return _isGoods; }
            set { _isGoods = value; }
        }

        /// <summary>
        /// Order date as text, with no conversion when set.
        /// </summary>
        private string _orderDate;
        /// <summary>
        /// 订单日期
        /// </summary>
        public string OrderDate
        {
            get { return _orderDate; }
            set { _orderDate = value; }
        }

        private string _isLook;
        /// <summary>
        /// 是否查看
        /// </summary>
        public string IsLook
        {
            get { return _isLook; }
            set { _isLook = value; }
        }
    }
    /// <summary>
    /// 留言
    /// </summary>
    public class MessageInfo
    {
        /// <summary>
        /// Holds two independent bool flags, and both start false on a new instance.
        /// </summary>
        private int _messageId;
        /// <summary>
        /// 留言编号
        /// </summary>
        public int MessageId
        {
            get { return _messageId; }
            set { _messageId = value; }
        }

        private string _messageInfomation;
        /// <summary>
        /// 留言信息
        /// </summary>
        public string MessageInfomation
        {
            get { return _messageInfomation; }
            set { _messageInfomation = value; }
        }

        private string _messageDate;
        /// <summary>
        /// 留言日期
        /// </summary>
        public string MessageDate
        {
            get { return _messageDate; }
            set { _messageDate = value; }
        }

        /// <summary>
        /// Not updated by ReplyInfo. Assigning a message to ReplyInfo.MessageInfo leaves this flag
        /// as it was, so it has to be set separately to stay in step with stored replies.
        /// </summary>
        private bool _isReplay;
        /// <summary>
        /// 是否回复
        /// </summary>
        public bool IsReplay
        {
            get { return _isReplay; }
            set { _isReplay = value; }
        }

        /// <summary>
        /// Independent of IsReplay, so any of the four true/false combinations can be stored.
        /// </summary>
        private bool _isPass;
        /// <summary>
        /// 是否通过
        /// </summary>
        public bool IsPass
        {
            get { return _isPass; }
            set { _isPass = value; }
        }

    }
    /// <summary>
    /// 新闻类型
    /// </summary>
    public class NewTypeInfo
    {
        /// <summary>
        /// News category with an int id and a string name. A NewInfo refers to one of these through
        /// its NewType property.
        /// </summary>
        private int _newTypeId;
        /// <summary>
        /// 新闻类型编号
        /// </summary>
        public int NewTypeId
        {
            get { return _newTypeId; }
            set { _newTypeId = value; }
        }

        /// <summary>
        /// This property and NewInfo.NewType share a name but differ in type. Here it is the
        /// category text, so a news item's category name is news.NewType.NewType.
        /// </summary>
        private string _newType;
        /// <summary>
        /// 新闻类型
        /// </summary>
        public string NewType
        {
            get { return _newType; }
            set { _newType = value; }
        }
    }
    /// <summary>
    /// 产品类型
    /// </summary>
    public class ProducTypeInfo
    {
        /// <summary>
        /// Product category with an id and a name, used as the value of ProductInfo.ProductType.
        /// </summary>
        private int _productTypeId;
        /// <summary>
        /// 产品类型编号
        /// </summary>
        public int ProductTypeId
        {
            get { return _productTypeId; }
            set { _productTypeId = value; }
        }

        /// <summary>
        /// A string name. The ProductInfo property with the same name holds this whole object
        /// instead, so product.ProductType.ProductType yields the text.
        /// </summary>
        private string _productType;
        /// <summary>
        /// 产品类型
        /// </summary>
        public string ProductType
        {
            get { return _productType; }
            set { _productType = value; }
        }
    }
    /// <summary>
    /// 意见
    /// </summary>
    public class SuggestInfo
    {
        /// <summary>
        /// Holds one int id and ten strings covering hiring, support and company contact details.
        /// None of them are checked or linked to other classes.
        /// </summary>
        private int _suggestId;
        /// <summary>
        /// 意见编号
        /// </summary>
        public int SuggestId
        {
            get { return _suggestId; }
            set { _suggestId = value; }
        }

        private string _recruitingProcess;
        /// <summary>
        /// 招聘流程
        /// </summary>
        public string RecruitingProcess
        {
            get { return _recruitingProcess; }
            set { _recruitingProcess = value; }
        }

        private string _personTactics;
        /// <summary>
        /// 人才策略
        /// </summary>
        public string PersonTactics
        {
            get { return _personTactics; }
            set { _personTactics = value; }
        }

        private string _distributorSupport;
        /// <summary>
        /// 经营支持
        /// </summary>
        public string DistributorSupport
        {
            get { return _distributorSupport; }
            set { _distributorSupport = value; }
        }

        private string _companyInfo;
        /// <summary>
        /// 企业信息
        /// </summary>
        public string CompanyInfo
        {
            get { return _companyInfo; }
            set { _companyInfo = value; }
        }

        private string _companyAddress;
        /// <summary>
        /// 企业地址
        /// </summary>
        public string CompanyAddress
        {
            get { return _companyAddress; }
            set { _companyAddress = value; }
        }

        private string _linkPhone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string LinkPhone
        {
            get { return _linkPhone; }
            set { _linkPhone = value; }
        }

        private string _fax;
        /// <summary>
        /// 传真
        /// </summary>
        public string Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }

        /// <summary>
        /// Stored as text; no URL format is checked.
        /// </summary>
        private string _website;
        /// <summary>
        /// 企业网站
        /// </summary>
        public string Website
        {
            get { return _website; }
            set { _website = value; }
        }

        private string _email;
        /// <summary>
        /// E-mail
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// A string, so leading zeros are kept: "012345" stays six characters, where an int would
        /// hold 12345.
        /// </summary>
        private string _zipCode;
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string ZipCode
        {
            get { return _zipCode; }
            set { _zipCode = value; }
        }
    }
    /// <summary>
    /// 产品
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// Holds a link to its ProducTypeInfo, and is itself linked from OrderInfo.ProductInfo.
        /// </summary>
        private int _productId;
        /// <summary>
        /// 产品编号
        /// </summary>
        public int ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        private string _productName;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        private string _productInfomation;
        /// <summary>
        /// 产品简介
        /// </summary>
        public string ProductInfomation
        {
            get { return _productInfomation; }
            set { _productInfomation = value; }
        }

        /// <summary>
        /// A string only. The class stores whatever path or name text it is given and does no file
        /// access.
        /// </summary>
        private string _productImage;
        /// <summary>
        /// 产品图片
        /// </summary>
        public string ProductImage
        {
            get { return _productImage; }
            set { _productImage = value; }
        }

        private string _uploadDate;
        /// <summary>
        /// 上传日期
        /// </summary>
        public string UploadDate
        {
            get { return _uploadDate; }
            set { _uploadDate = value; }
        }

        /// <summary>
        /// Reference to the category object, null until set. Replacing it does not change the id or
        /// name inside the previously held ProducTypeInfo.
        /// </summary>
        private ProducTypeInfo _productType;
        /// <summary>
        /// 产品类型编号
        /// </summary>
        public ProducTypeInfo ProductType
        {
            get { return _productType; }
            set { _productType = value; }
        }

        /// <summary>
        /// Recommendation flag, false on a new product.
        /// </summary>
        private bool _isCommend;
        /// <summary>
        /// 是否推荐
        /// </summary>
        public bool IsCommend
        {
            get { return _isCommend; }
            set { _isCommend = value; }
        }
    }
    /// <summary>
    /// 经销商
    /// </summary>
    public class DistributorInfo
    {
        /// <summary>
        /// An int id and eight strings. The two image properties hold text only, not image data.
        /// </summary>
        private int _distributorId;
        /// <summary>
        /// 经销商编号
        /// </summary>
        public int DistributorId
        {
            get { return _distributorId; }
            set { _distributorId = value; }
        }

        private string _distributorName;
        /// <summary>
        /// 经销商名称
        /// </summary>
        public string DistributorName
        {
            get { return _distributorName; }
            set { _distributorName = value; }
        }

        private string _distributorPhone;
        /// <summary>
        /// 经销商电话
        /// </summary>
        public string DistributorPhone
        {
            get { return _distributorPhone; }
            set { _distributorPhone = value; }
        }

        private string _distributorAddress;
        /// <summary>
        /// 经销商地址
        /// </summary>
        public string DistributorAddress
        {
            get { return _distributorAddress; }
            set { _distributorAddress = value; }
        }

        private string _linkMan;
        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkMan
        {
            get { return _linkMan; }
            set { _linkMan = value; }
        }

        /// <summary>
        /// Free text; nothing here ties it to a fixed list of regions.
        /// </summary>
        private string _area;
        /// <summary>
        /// 区域
        /// </summary>
        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }

        private string _fax;
        /// <summary>
        /// 传真
        /// </summary>
        public string Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }

        private string _distributorImage;
        /// <summary>
        /// 经销商图片
        /// </summary>
        public string DistributorImage
        {
            get { return _distributorImage; }
            set { _distributorImage = value; }
        }

        private string _delegationImage;
        /// <summary>
        /// 授权图片
        /// </summary>
        public string DelegationImage
        {
            get { return _delegationImage; }
            set { _delegationImage = value; }
        }
    }
    /// <summary>
    /// 新闻
    /// </summary>
    public class NewInfo
    {
        /// <summary>
        /// Like ProductInfo, holds its category as an object rather than an int id.
        /// </summary>
        private int _newId;
        /// <summary>
        /// 新闻编号
        /// </summary>
        public int NewId
        {
            get { return _newId; }
            set { _newId = value; }
        }

        private string _newTitle;
        /// <summary>
        /// 新闻名称
        /// </summary>
        public string NewTitle
        {
            get { return _newTitle; }
            set { _newTitle = value; }
        }

        private string _newContent;
        /// <summary>
        /// 新闻内容
        /// </summary>
        public string NewContent
        {
            get { return _newContent; }
            set { _newContent = value; }
        }

        /// <summary>
        /// Date kept as a string, so no time zone or format is applied when set.
        /// </summary>
        private string _newDate;
        /// <summary>
        /// 新闻日期
        /// </summary>
        public string NewDate
        {
            get { return _newDate; }
            set { _newDate = value; }
        }

        /// <summary>
        /// Null on a new instance. Reading news.NewType.NewTypeId before a NewTypeInfo is assigned
        /// throws NullReferenceException.
        /// </summary>
        private NewTypeInfo _newType;
        /// <summary>
        /// 新闻类型编号
        /// </summary>
        public NewTypeInfo NewType
        {
            get { return _newType; }
            set { _newType = value; }
        }
    }
    /// <summary>
    /// 回复
    /// </summary>
    public class ReplyInfo
    {
        /// <summary>
        /// Points back to the message it answers through MessageInfo. The link runs one way only,
        /// since MessageInfo has no list of its replies.
        /// </summary>
        private int _replyId;
        /// <summary>
        /// 回复编号
        /// </summary>
        public int ReplyId
        {
            get { return _replyId; }
            set { _replyId = value; }
        }

        private string _replayInfo;
        /// <summary>
        /// 回复信息
        /// </summary>
        public string ReplayInfo
        {
            get { return _replayInfo; }
            set { _replayInfo = value; }
        }

        private string _replayDate;
        /// <summary>
        /// 回复日期
        /// </summary>
        public string ReplayDate
        {
            get { return _replayDate; }
            set { _replayDate = value; }
        }

        /// <summary>
        /// The whole MessageInfo object, shared by reference. Several replies may point to the same
        /// message, and nothing here prevents that.
        /// </summary>
        private MessageInfo _messageInfo;
        /// <summary>
        /// 留言编号
        /// </summary>
        public MessageInfo MessageInfo
        {
            get { return _messageInfo; }
            set { _messageInfo = value; }
        }
    }
    /// <summary>
    /// 常见问题
    /// </summary>
    public class QuestionInfo
    {
        /// <summary>
        /// Question entry: an int id, with the question text, answer text and date held as strings.
        /// </summary>
        private int _questionId;
        /// <summary>
        /// 常见问题编号
        /// </summary>
        public int QuestionId
        {
            get { return _questionId; }
            set { _questionId = value; }
        }

        private string _questionName;
        /// <summary>
        /// 常见问题名称
        /// </summary>
        public string QuestionName
        {
            get { return _questionName; }
            set { _questionName = value; }
        }

        private string _questionInfomation;
        /// <summary>
        /// 常见问题解答
        /// </summary>
        public string QuestionInfomation
        {
            get { return _questionInfomation; }
            set { _questionInfomation = value; }
        }

        private string _questionDate;
        /// <summary>
        /// 常见问题日期
        /// </summary>
        public string QuestionDate
        {
            get { return _questionDate; }
            set { _questionDate = value; }
        }
    }

    /// <summary>
    /// 管理员信息
    /// </summary>
    public class AdminInfo
    {
        /// <summary>
        /// Keeps the name, password and permission values exactly as assigned, with no comparison
        /// or transformation of its own.
        /// </summary>
        private int _adminId;
        /// <summary>
        /// 管理员编号
        /// </summary>
        public int AdminId
        {
            get { return _adminId; }
            set { _adminId = value; }
        }

        private string _adminName;
        /// <summary>
        /// 管理员名称
        /// </summary>
        public string AdminName
        {
            get { return _adminName; }
            set { _adminName = value; }
        }

        private string _adminPwd;
        /// <summary>
        /// 管理员密码
        /// </summary>
        public string AdminPwd
        {
            get { return _adminPwd; }
            set { _adminPwd = value; }
        }

        /// <summary>
        /// A single string; how permissions are encoded within it is not defined by this class.
        /// </summary>
        private string _purview;
        /// <summary>
        /// 管理员权限
        /// </summary>
        public string Purview
        {
            get { return _purview; }
            set { _purview = value; }
        }
    }

    /// <summary>
    /// 友情链接信息
    /// </summary>
    public class FriendInfo
    {
        /// <summary>
        /// Link record holding an id, a display title and target text.
        /// </summary>
        private int _friendId;
        /// <summary>
        /// 友情链接编号
        /// </summary>
        public int FriendId
        {
            get { return _friendId; }
            set { _friendId = value; }
        }

        private string _title;
        /// <summary>
        /// 友情链接标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _url;
        /// <summary>
        /// 友情链接地址
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }

    /// <summary>
    /// 工程案例信息
    /// </summary>
    public class ProjectInfo
    {
        /// <summary>
        /// ProjectInfomation and UploadDate are both strings, with no check of content or date
        /// format.
        /// </summary>
        private int _projectId;
        /// <summary>
        /// 工程案例编号
        /// </summary>
        public int ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }

        private string _projectName;
        /// <summary>
        /// 工程案例名称
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        private string _projectInfomation;
        /// <summary>
        /// 工程案例图片
        /// </summary>
        public string ProjectInfomation
        {
            get { return _projectInfomation; }
            set { _projectInfomation = value; }
        }

        private string _uploadDate;
        /// <summary>
        /// 上传日期
        /// </summary>
        public string UploadDate
        {
            get { return _uploadDate; }
            set { _uploadDate = value; }
        }
    }

    /// <summary>
    /// 质检报告信息
    /// </summary>
    public class ReporInfo
    {
        /// <summary>
        /// An int id, a name string and an image string.
        /// </summary>
        private int _reportId;
        /// <summary>
        /// 质检报告编号
        /// </summary>
        public int ReportId
        {
            get { return _reportId; }
            set { _reportId = value; }
        }

        private string _reportName;
        /// <summary>
        /// 质检报告名称
        /// </summary>
        public string ReportName
        {
            get { return _reportName; }
            set { _reportName = value; }
        }

        private string _reportImage;
        /// <summary>
        /// 质检报告图片
        /// </summary>
        public string ReportImage
        {
            get { return _reportImage; }
            set { _reportImage = value; }
        }
    }

    /// <summary>
    /// 简历信息
    /// </summary>
    public class ResumeInfo
    {
        /// <summary>
        /// JobName is text only, with no reference to a JobInfo, so tying a resume to a posting
        /// means matching strings.
        /// </summary>
        private int _resumeId;
        /// <summary>
        /// 简历编号
        /// </summary>
        public int ResumeId
        {
            get { return _resumeId; }
            set { _resumeId = value; }
        }

        private string _trueName;
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string TrueName
        {
            get { return _trueName; }
            set { _trueName = value; }
        }

        private string _sex;
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        /// <summary>
        /// Birth date as text, so computing an age needs a parse first.
        /// </summary>
        private string _birthdate;
        /// <summary>
        /// 出生日期
        /// </summary>
        public string Birthdate
        {
            get { return _birthdate; }
            set { _birthdate = value; }
        }

        private string _phone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        private string _degree;
        /// <summary>
        /// 学历
        /// </summary>
        public string Degree
        {
            get { return _degree; }
            set { _degree = value; }
        }

        private string _speciality;
        /// <summary>
        /// 专业
        /// </summary>
        public string Speciality
        {
            get { return _speciality; }
            set { _speciality = value; }
        }

        private string _jobName;
        /// <summary>
        /// 应聘职位
        /// </summary>
        public string JobName
        {
            get { return _jobName; }
            set { _jobName = value; }
        }

        private string _workExperience;
        /// <summary>
        /// 工作经历
        /// </summary>
        public string WorkExperience
        {
            get { return _workExperience; }
            set { _workExperience = value; }
        }

        private string _qq;
        /// <summary>
        /// QQ
        /// </summary>
        public string QQ
        {
            get { return _qq; }
            set { _qq = value; }
        }

        private string _email;
        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// A bool, unlike OrderInfo.IsLook, which is a string. A new resume starts as not looked at
        /// (false).
        /// </summary>
        private bool _isLook;
        /// <summary>
        /// 是否已查看
        /// </summary>
        public bool IsLook
        {
            get { return _isLook; }
            set { _isLook = value; }
        }
    }

    /// <summary>
    /// 会员信息
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// Referenced by OrderInfo.UserInfo, so edits made through either reference affect the same
        /// object.
        /// </summary>
        private int _userId;
        /// <summary>
        /// 会员编号
        /// </summary>
        public int UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        private string _userName;
        /// <summary>
        /// 会员名称
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// Stored as assigned, with no transformation on set or get.
        /// </summary>
        private string _userPwd;
        /// <summary>
        /// 会员密码
        /// </summary>
        public string UserPwd
        {
            get { return _userPwd; }
            set { _userPwd = value; }
        }

        private string _phone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        private string _email;
        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        private string _companyName;
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }
    }
}

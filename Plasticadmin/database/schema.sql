-- Database schema for the admin site (SQL Server, T-SQL): one table per DAL class in DAL/,
-- columns named as the DAL's SQL and data readers use them, then the rows the site needs to start.
-- Ids are IDENTITY columns; dates and yes/no flags are kept as text, as the readers take them.

CREATE TABLE AdminInfo (
    id int IDENTITY(1,1) PRIMARY KEY,
    AdminName nvarchar(50) NOT NULL,
    AdminPwd nvarchar(50) NOT NULL,
    Purview nvarchar(50) NULL
);
GO

CREATE TABLE ApplicationInfo (
    ApplicationId int IDENTITY(1,1) PRIMARY KEY,
    CompanyName nvarchar(200) NULL,
    LinkMan nvarchar(50) NULL,
    Phone nvarchar(50) NULL,
    Address nvarchar(200) NULL,
    FAX nvarchar(50) NULL,
    Suggest nvarchar(max) NULL,
    IsPass nvarchar(50) NULL
);
GO

CREATE TABLE DistributorInfo (
    DistributorId int IDENTITY(1,1) PRIMARY KEY,
    DistributorName nvarchar(200) NULL,
    DistributorPhone nvarchar(50) NULL,
    DistributorAddress nvarchar(200) NULL,
    LinkMan nvarchar(50) NULL,
    Fax nvarchar(50) NULL,
    Area nvarchar(50) NULL,
    DistributorImage nvarchar(200) NULL,
    DelegationImage nvarchar(200) NULL
);
GO

CREATE TABLE FriendInfo (
    FriendId int IDENTITY(1,1) PRIMARY KEY,
    Title nvarchar(200) NULL,
    Url nvarchar(200) NULL
);
GO

CREATE TABLE HonorInfo (
    HonorId int IDENTITY(1,1) PRIMARY KEY,
    HonorTitle nvarchar(200) NULL,
    HonorContent nvarchar(max) NULL,
    HonorDate nvarchar(50) NULL
);
GO

CREATE TABLE JobInfo (
    JobId int IDENTITY(1,1) PRIMARY KEY,
    JobName nvarchar(200) NULL,
    JobType nvarchar(50) NULL,
    JobNum int NULL,
    JobAddress nvarchar(200) NULL,
    JobInfo nvarchar(max) NULL,
    JobDate nvarchar(50) NULL
);
GO

CREATE TABLE MessageInfo (
    MessageId int IDENTITY(1,1) PRIMARY KEY,
    MessageInfo nvarchar(max) NULL,
    MessageDate nvarchar(50) NULL,
    IsReplay nvarchar(50) NULL,
    IsPass nvarchar(50) NULL
);
GO

CREATE TABLE NewTypeInfo (
    NewTypeId int IDENTITY(1,1) PRIMARY KEY,
    NewType nvarchar(50) NULL
);
GO

CREATE TABLE NewInfo (
    NewId int IDENTITY(1,1) PRIMARY KEY,
    NewTitle nvarchar(200) NULL,
    NewContent nvarchar(max) NULL,
    NewDate nvarchar(50) NULL,
    NewTypeId int NULL
);
GO

CREATE TABLE UserInfo (
    UserId int IDENTITY(1,1) PRIMARY KEY,
    UserName nvarchar(50) NULL,
    UserPwd nvarchar(50) NULL,
    Phone nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    CompanyName nvarchar(200) NULL
);
GO

CREATE TABLE ProducTypeInfo (
    ProductTypeId int IDENTITY(1,1) PRIMARY KEY,
    ProductType nvarchar(50) NULL
);
GO

CREATE TABLE ProductInfo (
    ProductId int IDENTITY(1,1) PRIMARY KEY,
    ProductName nvarchar(200) NULL,
    ProductInfo nvarchar(max) NULL,
    ProductImage nvarchar(200) NULL,
    UploadDate nvarchar(50) NULL,
    ProductTypeId int NULL,
    IsCommend nvarchar(50) NULL
);
GO

-- OrderInfoDAL's insert leaves out IsLook, IsConsignment and IsGoods; OrderManager filters on
-- IsConsignment/IsGoods = '0' and ShowOrder sets IsLook to '1', so new orders start at '0'.
CREATE TABLE OrderInfo (
    OrderId int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    ProductId int NULL,
    Num nvarchar(50) NULL,
    LinkMan nvarchar(50) NULL,
    Phone nvarchar(50) NULL,
    Conditions nvarchar(max) NULL,
    OrderDate nvarchar(50) NULL,
    IsLook nvarchar(50) NULL DEFAULT N'0',
    IsConsignment nvarchar(50) NULL DEFAULT N'0',
    IsGoods nvarchar(50) NULL DEFAULT N'0'
);
GO

CREATE TABLE ProjectInfo (
    ProjectId int IDENTITY(1,1) PRIMARY KEY,
    ProjectName nvarchar(200) NULL,
    ProjectInfo nvarchar(max) NULL,
    UploadDate nvarchar(50) NULL
);
GO

CREATE TABLE QuestionInfo (
    QuestionId int IDENTITY(1,1) PRIMARY KEY,
    QuestionName nvarchar(200) NULL,
    QuestionInfo nvarchar(max) NULL,
    QuestionDate nvarchar(50) NULL
);
GO

CREATE TABLE ReplyInfo (
    ReplyId int IDENTITY(1,1) PRIMARY KEY,
    ReplayInfo nvarchar(max) NULL,
    ReplayDate nvarchar(50) NULL,
    MessageId int NULL
);
GO

CREATE TABLE ReporInfo (
    ReportId int IDENTITY(1,1) PRIMARY KEY,
    ReportName nvarchar(200) NULL,
    ReportImage nvarchar(200) NULL
);
GO

-- ResumeInfoDAL's insert leaves out IsLook; the master page counts IsLook = 0 as new resumes.
CREATE TABLE ResumeInfo (
    ResumeId int IDENTITY(1,1) PRIMARY KEY,
    TrueName nvarchar(50) NULL,
    Sex nvarchar(50) NULL,
    Birthdate nvarchar(50) NULL,
    Phone nvarchar(50) NULL,
    Degree nvarchar(50) NULL,
    Speciality nvarchar(200) NULL,
    JobName nvarchar(200) NULL,
    WorkExperience nvarchar(max) NULL,
    QQ nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    IsLook nvarchar(50) NULL DEFAULT N'0'
);
GO

-- One row, SuggestId 1: the company texts (CompanyInfo, PersonTactics, RecruitingProcess,
-- DistributorSupport pages) and the contact details (LinkInfo page).
CREATE TABLE SuggestInfo (
    SuggestId int IDENTITY(1,1) PRIMARY KEY,
    CompanyInfo nvarchar(max) NULL,
    PersonTactics nvarchar(max) NULL,
    RecruitingProcess nvarchar(max) NULL,
    DistributorSupport nvarchar(max) NULL,
    CompanyAddress nvarchar(200) NULL,
    LinkPhone nvarchar(50) NULL,
    FAX nvarchar(50) NULL,
    Website nvarchar(200) NULL,
    Email nvarchar(200) NULL,
    ZipCode nvarchar(50) NULL
);
GO

-- Rows the site needs to start. Each goes into an empty table, so its IDENTITY id is 1 (then 2).

-- AdminLogin compares the stored password as plain text. Change it on UpdatePwd.aspx.
INSERT INTO AdminInfo (AdminName, AdminPwd, Purview) VALUES (N'admin', N'admin', N'VIP管理员');
GO

-- SuggestId 1.
INSERT INTO SuggestInfo (CompanyInfo, PersonTactics, RecruitingProcess, DistributorSupport,
    CompanyAddress, LinkPhone, FAX, Website, Email, ZipCode)
VALUES (N'公司简介', N'人才策略', N'招聘流程', N'经销商支持',
    N'公司地址', N'000-00000000', N'000-00000000', N'http://localhost/', N'info@example.com', N'000000');
GO

-- NewManger.aspx lists news by typeId 1 or 2 and AddNew.aspx looks the type up by that id.
INSERT INTO NewTypeInfo (NewType) VALUES (N'公司新闻');
GO
INSERT INTO NewTypeInfo (NewType) VALUES (N'行业新闻');
GO

CREATE TABLE t100SecutityUserType (
  UserTypeID INTEGER PRIMARY KEY,
  UserTypeName nvarchar
);
CREATE TABLE t100SecurityUsers (
  UserID INTEGER PRIMARY KEY,
  FirstName nvarchar,
  LastName nvarchar
);
CREATE TABLE VDocument (
  Id INTEGER PRIMARY KEY,
  DocShortName nvarchar,
  DisciplineId int NOT NULL,
  doc_catg_id int
);
CREATE TABLE TAutoIDC (
  ID INTEGER PRIMARY KEY,
  DocumentDisciplineID int,
  DocumentTypeID int,
  Civil tinyint,
  Electrical tinyint,
  Instrument tinyint,
  HVAC tinyint,
  MechanicalRotary tinyint,
  MechanicalFix tinyint,
  Piping tinyint,
  Process tinyint,
  Safety tinyint
);
CREATE TABLE TIDC (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  EntityID int NOT NULL,
  EntityType tinyint NOT NULL,
  ProjectID uniqueidentifier NOT NULL,
  DesciplineID int NOT NULL,
  Status tinyint NOT NULL,
  FileDirection nvarchar,
  Description nvarchar,
  CreationUserID int NOT NULL,
  CreationDate datetime NOT NULL
);
CREATE TABLE TIDCDistribution (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  IDCID int NOT NULL,
  DesciplineID int NOT NULL,
  ResponseStatus tinyint NOT NULL,
  DueDate datetime,
  Comment nvarchar,
  ReplyComment nvarchar,
  FilePath nvarchar,
  FileName nvarchar,
  IsCompleted bit NOT NULL,
  CreationUserID int NOT NULL,
  CreationDate datetime NOT NULL,
  LastModifiedDate datetime,
  LastModifiedUserID int
);

-- The guestbook's table; start.sh loads it into a new MVCSample.MDB (SQLite).
CREATE TABLE LeaveWord (
  LWID nvarchar(36) PRIMARY KEY,
  Title nvarchar(100),
  NickName nvarchar(50),
  EMail nvarchar(100),
  Content ntext,
  CreateDate datetime
);

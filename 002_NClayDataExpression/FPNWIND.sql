-- The 产品 table of FPNWIND.MDB with a few rows; loaded into a fresh SQLite FPNWIND.MDB before
-- each start (see README).
CREATE TABLE [产品] (
  [产品ID] integer PRIMARY KEY AUTOINCREMENT,
  [产品名称] nvarchar(40) NOT NULL,
  [供应商ID] int,
  [类别ID] int,
  [单位数量] nvarchar(20),
  [单价] money,
  [库存量] smallint,
  [订购量] smallint,
  [再订购量] smallint,
  [中止] bit NOT NULL
);
INSERT INTO [产品] VALUES (1, '苹果汁', 1, 1, '每箱24瓶', 18, 39, 0, 10, 0);
INSERT INTO [产品] VALUES (2, '牛奶', 1, 1, '每箱24瓶', 19, 17, 40, 25, 0);
INSERT INTO [产品] VALUES (3, '蕃茄酱', 1, 2, '每箱12瓶', 10, 13, 70, 25, 0);
INSERT INTO [产品] VALUES (4, '猪肉', 2, 6, '每袋500克', 39, 0, 0, 0, 1);
INSERT INTO [产品] VALUES (5, '矿泉水', 3, 1, '每箱24瓶', 4.5, 20, 0, 0, 1);
INSERT INTO [产品] VALUES (6, '绿茶', 3, 1, '每箱24瓶', 263.5, 17, 0, 15, 0);
INSERT INTO [产品] VALUES (7, '桂花糕', 4, 3, '每箱30盒', 81, 40, 0, 0, 1);

-- The table database etc.unity3d (the start program builds it from this script with sqlite).
-- Columns are read by position in the order given here. ID, Part, CH/KR/JP/TW and mission/cloth/eva are read by name.

CREATE TABLE language (ID INTEGER, CH TEXT, KR TEXT, JP TEXT, TW TEXT);
INSERT INTO language (ID, CH) VALUES
(1,'Map 1'),
(11,'Mission 1'),(12,'Mission 2'),(13,'Mission 3'),
(21,'Welcome to the shop!'),(22,'Let us dress up.'),(23,'Well done!'),
(100,'A garment'),
(101,'Hair 1'),(102,'Hair 2'),(103,'Top 1'),(104,'Top 2'),(105,'Skirt 1'),(106,'Shoes 1'),(107,'Dress 1'),(108,'Hairpin 1'),
(200,'A material'),(201,'Silk'),(202,'Lace'),(276,'Star'),(278,'Treasure chip'),
(301,'Order 1'),(302,'A buyer wants a dress'),(303,'Order failed'),(304,'Order done'),
(401,'Street 1'),(402,'Street 2'),
(501,'Nice outfit, meow.'),
(601,'Challenger'),(602,'Win 5 challenges'),(603,'Hair seller'),(604,'Sell 3 hair pieces'),
(701,'Try a dress'),(702,'Wear the white dress'),(703,'Wear the white dress and shoes'),
(801,'Wood floor'),(802,'Marble floor'),(803,'Red carpet'),(804,'Blue carpet'),
(901,'Spring suit');
UPDATE language SET KR = CH, JP = CH, TW = CH;

CREATE TABLE attire (ID INTEGER, Name INTEGER, Lv INTEGER, Part INTEGER, Price INTEGER, DBuyMoneyType INTEGER, DBuyPrice INTEGER, CanSale INTEGER, Description INTEGER, Popular INTEGER, RecipeID INTEGER, Achieve INTEGER, AchieveRwType INTEGER, AchieveRwNum INTEGER, Bundle TEXT, Origin INTEGER, MissionActive INTEGER, CMark INTEGER);
INSERT INTO attire VALUES
(1001,101,5,1,50,1,100,1,100,1,0,0,0,0,'hair-1001',1,1,1),
(1002,102,4,1,80,2,5,1,100,2,0,0,0,0,'hair-1002',1,1,1),
(2001,103,5,2,50,1,100,1,100,1,0,3,2,100,'cloth-2001',1,1,1),
(2002,104,3,2,120,2,8,1,100,2,1,0,0,0,'cloth-2002',0,1,2),
(3001,105,5,3,50,1,100,1,100,1,0,0,0,0,'pants-3001',1,1,1),
(6001,106,5,6,40,1,80,1,100,1,0,0,0,0,'shoes-6001',1,1,1),
(7001,107,4,7,90,1,200,1,100,2,0,0,0,0,'dress-7001',1,1,2),
(8001,108,5,8,30,1,60,1,100,1,0,0,0,0,'head-8001',1,1,1);

CREATE TABLE material (ID INTEGER, Name INTEGER, Lev INTEGER, Price INTEGER, Origin INTEGER, CanSell INTEGER, Description INTEGER);
INSERT INTO material VALUES
(1,201,1,10,1,1,200),
(2,202,6,30,1,1,200),
(76,276,1,0,0,0,200),
(78,278,1,0,0,0,200);

CREATE TABLE map (ID INTEGER, Name INTEGER, PassA INTEGER, NextMapID INTEGER, FirstPoint INTEGER, LastPoint INTEGER);
INSERT INTO map VALUES (1,1,2,0,1,4);

CREATE TABLE point (ID INTEGER, Map INTEGER, NextPoint INTEGER, MissionID INTEGER, ToWhere INTEGER);
INSERT INTO point VALUES (1,1,2,1,0),(2,1,3,2,0),(3,1,4,3,0),(4,1,0,0,1);

CREATE TABLE mission (ID INTEGER, Name INTEGER, Map INTEGER, BackImageID INTEGER, Disable TEXT, Prefix TEXT, TimeLimit INTEGER, StartTalk TEXT, AfterTalk TEXT, AfterTalkImg INTEGER, PrizeID1 INTEGER, PrizeID2 INTEGER, PrizeID3 INTEGER, PrizeType1 INTEGER, PrizeType2 INTEGER, PrizeType3 INTEGER);
INSERT INTO mission VALUES
(1,11,1,1,'','',60,'1,2,2','3',1,100,1,7001,1,4,8),
(2,12,1,1,'','',60,'1,2,2','3',1,100,2,2001,1,4,8),
(3,13,1,1,'','',60,'1,2,2','3',1,200,1,1002,1,4,8);

CREATE TABLE missioneva (mission INTEGER, cloth INTEGER, eva INTEGER);
INSERT INTO missioneva VALUES
(1,1001,3000),(1,2001,4000),(1,3001,3000),(1,6001,2000),(1,7001,8000),
(2,1002,4000),(2,2002,5000),(2,7001,6000),(2,8001,2000),
(3,1001,2000),(3,2002,6000),(3,6001,3000),(3,7001,9000);

CREATE TABLE mission_order (ID INTEGER, Name INTEGER, Description INTEGER, Failed INTEGER, Ok INTEGER);
INSERT INTO mission_order VALUES (1,301,302,303,304);

CREATE TABLE recipe (ID INTEGER, Lucky INTEGER, ModifyLuckyMoney INTEGER, NeedMoney INTEGER, RewardItem INTEGER, Stuff1 INTEGER, Num1 INTEGER, Stuff2 INTEGER, Num2 INTEGER, Stuff3 INTEGER, Num3 INTEGER, Stuff4 INTEGER, Num4 INTEGER, Stuff5 INTEGER, Num5 INTEGER, Stuff6 INTEGER, Num6 INTEGER);
INSERT INTO recipe VALUES (1,50,100,200,2002,1,2,2,1,0,0,0,0,0,0,0,0);

CREATE TABLE talk (ID INTEGER, Speaker INTEGER, SpeakerFeeling INTEGER, Content INTEGER, Listener INTEGER, ListenerFeeling INTEGER);
INSERT INTO talk VALUES (1,1,1,21,2,1),(2,2,1,22,1,1),(3,1,2,23,2,1);

CREATE TABLE street (ID INTEGER, Power INTEGER, Description INTEGER, Goods0 INTEGER, Goods1 INTEGER, Goods2 INTEGER, Goods3 INTEGER, Goods4 INTEGER, Goods5 INTEGER, Goods6 INTEGER, Goods7 INTEGER, Goods8 INTEGER);
INSERT INTO street VALUES (1,5,401,1,2,0,0,0,0,0,0,0),(2,8,402,2,1,0,0,0,0,0,0,0);

CREATE TABLE catquote (ID INTEGER, CatLv INTEGER, Description INTEGER);
INSERT INTO catquote VALUES (1,0,501),(2,1,501),(3,2,501),(4,3,501),(5,4,501),(6,5,501);

-- From column 8 on: one (cloth ids, values) pair per avatar part, HAIRFRONT (1) to BAG (15).
CREATE TABLE competition (ID INTEGER, ThemeName TEXT, TalkID TEXT, Session1 INTEGER, Session2 INTEGER, Session3 INTEGER, BackImg INTEGER, BackImgBundle TEXT,
 Cloth1 TEXT, Val1 TEXT, Cloth2 TEXT, Val2 TEXT, Cloth3 TEXT, Val3 TEXT, Cloth4 TEXT, Val4 TEXT, Cloth5 TEXT, Val5 TEXT,
 Cloth6 TEXT, Val6 TEXT, Cloth7 TEXT, Val7 TEXT, Cloth8 TEXT, Val8 TEXT, Cloth9 TEXT, Val9 TEXT, Cloth10 TEXT, Val10 TEXT,
 Cloth11 TEXT, Val11 TEXT, Cloth12 TEXT, Val12 TEXT, Cloth13 TEXT, Val13 TEXT, Cloth14 TEXT, Val14 TEXT, Cloth15 TEXT, Val15 TEXT);
INSERT INTO competition VALUES (1,'Spring party','1,2,2',1,2,3,1,'bg-1',
 '1001,1002','20,10','2001,2002','30,20','3001','20','','','','',
 '6001','10','7001','40','8001','10','','','','',
 '','','','','','','','','','');

CREATE TABLE magicroometc (MiDailyFreeTimes INTEGER, MiTicketGold INTEGER, MengTicketGold INTEGER, HuanDailyFreeTimes INTEGER, HuanSecondAgio INTEGER, HuanThirdAgio INTEGER, HuanTicketGems INTEGER);
INSERT INTO magicroometc VALUES (1,100,500,1,8,9,10);

CREATE TABLE achieve (ID INTEGER, Name INTEGER, Description INTEGER, ExpType INTEGER, ExpParam INTEGER, PrizeType INTEGER, PrizeParam1 INTEGER, PrizeParam2 INTEGER);
INSERT INTO achieve VALUES (1,601,602,11,5,2,10,0),(2,603,604,28,3,1,100,0);

-- Prizes: type 4 (material) and 8 (attire) take type,id,count, and 1 (money), 2 (gem) and 16 (power) take type,count.
CREATE TABLE enliven_prizes (ID INTEGER, Point INTEGER, Prizes TEXT);
INSERT INTO enliven_prizes VALUES (1,30,'1,100'),(2,60,'4,1,2'),(3,90,'2,5,16,10'),(4,120,'8,1002,1');

CREATE TABLE enliven_options (Indx INTEGER, Num INTEGER, Enli INTEGER);
INSERT INTO enliven_options VALUES (0,3,10),(1,1,10),(2,1,10),(3,2,10),(4,3,10),(5,1,10),(6,1,10),(7,1,10),(8,1,10),(9,1,10),(10,1,10),(11,1,10);

CREATE TABLE advise (MissionID INTEGER, Free INTEGER, Gold INTEGER, Gem INTEGER);
INSERT INTO advise VALUES (1,701,702,703),(2,701,702,703),(3,701,702,703);

CREATE TABLE outpust (ID INTEGER, Mission INTEGER, Prizes TEXT);
INSERT INTO outpust VALUES (1,1,'1,100,4,1,2'),(2,3,'2,5');

CREATE TABLE floor (ID INTEGER, Name INTEGER, Money INTEGER);
INSERT INTO floor VALUES (1,801,0),(2,802,500);

CREATE TABLE carpet (ID INTEGER, Name INTEGER, Money INTEGER);
INSERT INTO carpet VALUES (1,803,0),(2,804,300);

CREATE TABLE suit (ID INTEGER, Label INTEGER, Type INTEGER, P1 INTEGER, P2 INTEGER, Name INTEGER, Ctx TEXT);
INSERT INTO suit VALUES (1,1,1,500,0,901,'1001,2001,3001,6001');

-- The packaged database StreamingAssets/db/xiake.db, kept as SQL text: every table the scripts
-- read or write, in its plainest working form, with small seed rows that agree with each other.
-- The build makes the .db with `sqlite3 xiake.db < xiake.sql` (or the same text through
-- Mono.Data.Sqlite). DownLoadDB.ReleaseDB copies it to persistentDataPath on the first run.
--
-- Column names are spelled as initBeanBySDR / putBeanDb spell them. Types are the ones the
-- manager's myCreateTable gives, where it gives them; otherwise text for s*/names, integer for i*.
-- The LoginIMP managers run "SELECT * FROM <table>" at login (tbl_stone adds
-- "WHERE sSmallSessionID='0'"). The user tables are not read at login: they stay empty here.
--
-- Ids are numbers written as text: the code int.Parse-s card, stage and league ids.
--   cards: below 10000 = drop pool of normal stages; 10001 = boss card (special drops only)
--   leagues 1 (stages 101-106) and 2 (201-206), normal; 3 = activity (301, 302);
--   1001 = endless (100101). Gates in the code: stage 103 (bomb UI), 105 (endless), 206 (activity).

BEGIN TRANSACTION;

-- ---------------------------------------------------------------- cards
-- tbl_card_sys (CardSysManager): one row per card and star. iOriginalCardID = the lowest-star card
-- of the family, an existing sCardID (CompoundBasic/getCardIDBy find the card of star N in the
-- family; iMaxStar = the highest star that exists in the family). cardPrice "<n>万" or "<n>亿" (CompoundBasic), inside the
-- star band of basicconf.CardUpPrice (100,300,700,... 万). sBossPic "boss..." marks a boss card.
-- sCardAttType is fire/water/wind/land/light/dark; a score (EXP) card is "<att>score<points>".
CREATE TABLE tbl_card_sys (sCardID text, iStar integer, sCardAttType text, sCardName text,
  sIntro text, sSkillId text, sAtlasNameForNGUI text, sAtlasNameForTK2D text,
  sCardResourceID text, iMaxStar integer, iOriginalCardID integer, sBossPic text, cardPrice text);
INSERT INTO tbl_card_sys VALUES
 ('1001',1,'fire','红星前锋','速度快的前锋','1','card_atlas','card_tk2d','head_1001',3,1001,'','50万'),
 ('1002',2,'fire','红星前锋','速度快的前锋','1','card_atlas','card_tk2d','head_1002',3,1001,'','150万'),
 ('1003',3,'fire','红星前锋','速度快的前锋','1','card_atlas','card_tk2d','head_1003',3,1001,'','400万'),
 ('1011',1,'light','铁手门将','反应灵敏的门将','3','card_atlas','card_tk2d','head_1011',2,1011,'','50万'),
 ('1012',2,'light','铁手门将','反应灵敏的门将','3','card_atlas','card_tk2d','head_1012',2,1011,'','150万'),
 ('1021',1,'land','磐石后卫','身体强壮的后卫','4','card_atlas','card_tk2d','head_1021',1,1021,'','50万'),
 ('1031',1,'wind','妙传中场','视野开阔的中场','2','card_atlas','card_tk2d','head_1031',1,1031,'','50万'),
 ('1041',1,'water','铁腰后腰','拦截积极的后腰','5','card_atlas','card_tk2d','head_1041',1,1041,'','50万'),
 ('1051',1,'dark','飞翼边锋','突破犀利的边锋','1','card_atlas','card_tk2d','head_1051',1,1051,'','50万'),
 ('2001',1,'firescore100','经验球星','作升级材料提供100经验','2','card_atlas','card_tk2d','head_2001',1,2001,'','10万'),
 ('10001',3,'dark','传奇队长','关底首领掉落的传奇球星','1','card_atlas','card_tk2d','head_10001',3,10001,'boss01','500万');

-- tbl_card_att (CardAttributeManager): every card has a row. Stat = base + up * level (CardBasic).
CREATE TABLE tbl_card_att (sCardID text, iAttack integer, iDefence integer, iHP integer,
  iUpAttack integer, iUpDefence integer, iUpHP integer, iNum integer);
INSERT INTO tbl_card_att VALUES
 ('1001',80,30,300,4,2,15,3), ('1002',120,45,450,6,3,20,3), ('1003',170,65,650,8,4,28,4),
 ('1011',40,60,400,2,4,18,2), ('1012',60,90,600,3,6,25,2),
 ('1021',50,70,350,2,5,16,2), ('1031',70,40,320,4,2,14,3), ('1041',60,50,340,3,3,15,3),
 ('1051',85,25,300,5,1,13,3), ('2001',10,10,100,1,1,5,1), ('10001',200,100,900,10,5,40,5);

-- tbl_card_stareff (CardStarEffManager): keyed by the star as text; getCardMaxLevel needs a row
-- for every star a card can have.
CREATE TABLE tbl_card_stareff (sStar text, iTopLevel integer, iStartScore integer);
INSERT INTO tbl_card_stareff VALUES
 ('1',20,0), ('2',30,0), ('3',40,0), ('4',50,0), ('5',60,0), ('6',70,0);

-- tbl_card_score (CardScoreManager): score needed per level (1..10) and star (1..6).
CREATE TABLE tbl_card_score (iLevel integer, iStar integer, iNeedScore integer);
INSERT INTO tbl_card_score (iLevel, iStar, iNeedScore)
 SELECT l.n, s.n, 100 * l.n * l.n + 50 * (s.n - 1) * l.n
 FROM (SELECT 1 AS n UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5
       UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9 UNION ALL SELECT 10) l,
      (SELECT 1 AS n UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5
       UNION ALL SELECT 6) s;

-- ---------------------------------------------------------------- skills
-- tbl_skill_sys (SkillSysManager). sSkillType picks the handler (*SkillDo.isMyskilltype):
-- cards quanp/tisgj/tisfy/huif/jiangdgj/jiangdfy, monsters m_attack/m_call. sPara1 is a float
-- factor (float.Parse); sSkillAttribute is an attribute name. In sSkillIntro "a" = cards of the
-- same attribute, "b" = attack, "c" = a * HP * sPara1 (FightCard/ConvergeManage replace them).
-- Scene skills (tbl_small_session.sSceneSkillID; every stage needs one, FightFunction reads it
-- unchecked): fired as m_call when more than iSkillRound turns passed and the round (1-based) is in
-- sPara1..sPara2 (int.Parse). 9001 never fires; 9002 calls the monsters of tbl_callskill_detail 's106'.
CREATE TABLE tbl_skill_sys (sSkillId text, sSkillName text, sPara1 text, sPara2 text,
  sSkillAttribute text, iSkillRound integer, iSkilllast integer, sSkillType text,
  sSkillIntro text, sSkillNameSound text);
INSERT INTO tbl_skill_sys VALUES
 ('1','大力射门','1.5','0','fire',4,1,'quanp','全场射门,造成b点攻击1.5倍的伤害','dlsm'),
 ('2','鼓舞士气','1.2','0','wind',5,2,'tisgj','同位置球员攻击提升两成','gwsq'),
 ('3','神勇扑救','0.2','0','light',5,1,'huif','回复c点生命','syfj'),
 ('4','破防','0.8','0','land',4,2,'jiangdfy','对手防御降低两成','pf'),
 ('5','稳固防守','1.2','0','water',5,2,'tisfy','全队防御提升两成','wgfs'),
 ('8001','冲撞','1.0','0','',2,1,'m_attack','对手球员的冲撞','cz'),
 ('8002','呼叫队友','1.0','0','',3,1,'m_call','叫来队友助阵','hjdy'),
 ('9001','无','0','0','',99,0,'m_call','本场没有场外事件','none'),
 ('9002','场外援兵','2','3','',3,0,'m_call','第2到3回合对方会叫来援兵','cwyb');

-- tbl_skill_eff_sys (SkillEffTypeManager): effect type per skill type.
CREATE TABLE tbl_skill_eff_sys (sSkillType text, sSkillEffType text);
INSERT INTO tbl_skill_eff_sys VALUES
 ('quanp','attack'), ('tisgj','addattack'), ('tisfy','adddefence'), ('huif','recover'),
 ('jiangdgj','reduceattack'), ('jiangdfy','reducedefence'), ('m_attack','attack'), ('m_call','call');

-- ---------------------------------------------------------------- leagues and stages
-- tbl_big_session (BigSessionManager): sSessionType normal / active / endless.
-- sTime (BigSessionBasic/SmallSessionBasic): "day", "week", or "week" + weekday digits 1-7
-- ascending, e.g. "week135" (open on those days only).
CREATE TABLE tbl_big_session (sBigSessionID text, sName text, sSessionType text,
  sIntro text, sTime text);
INSERT INTO tbl_big_session VALUES
 ('1','西甲','normal','西甲联赛,共6场比赛','day'),
 ('2','意甲','normal','意甲联赛,共6场比赛','day'),
 ('3','周末杯','active','活动赛事,每场每天限打3次','day'),
 ('1001','天梯赛','endless','勇闯天梯赛,通关奖钻石','day');

-- tbl_small_session (SmallSessionManager). sCoefficient: float score factor (fightscore).
-- iAllRound = number of monster waves; iRecAtt/iRecDef = recommended team HP/DEF; iSprite = energy
-- cost; sAtlas = league logo sprite. 100101 (endless) draws its waves from the other stages,
-- taken in pairs by id (MonsterFunction: 14 stages give 7 pairs), and reads loop pair iRound+1 when
-- the player falls, so its iAllRound must stay below the number of pairs.
CREATE TABLE tbl_small_session (sSmallSessionID text, iBackPicID integer, sAtlas text,
  sBigSessionID text, sName text, iAllRound integer, iSprite integer, iScore integer,
  iMoney integer, sCoefficient text, iRecAtt integer, iRecDef integer, sDes text,
  sSceneSkillID text, sSceneCallSkillID text, iLimitFightPerDay integer, sTime text,
  sDefeatDes text);
INSERT INTO tbl_small_session VALUES
 ('101',1,'badge_spain01','1','西甲第1场',3,1,10,100,'1.0',600,100,'西甲首战','9001','',99,'day','多升级球星再来挑战'),
 ('102',1,'badge_spain01','1','西甲第2场',3,1,10,120,'1.0',700,120,'西甲第二战','9001','',99,'day',''),
 ('103',1,'badge_spain01','1','西甲第3场',3,1,15,140,'1.1',800,140,'场上有障碍','9001','',99,'day',''),
 ('104',1,'badge_spain01','1','西甲第4场',3,1,15,160,'1.1',900,160,'对手会叫队友','9001','',99,'day',''),
 ('105',1,'badge_spain01','1','西甲第5场',3,1,20,180,'1.2',1000,180,'首领掉落传奇球星','9001','',99,'day',''),
 ('106',1,'badge_spain01','1','西甲决赛',3,1,30,200,'1.5',1200,200,'场外会有援兵','9002','s106',99,'day',''),
 ('201',1,'badge_italy01','2','意甲第1场',3,1,20,200,'1.2',1400,220,'意甲首战','9001','',99,'day',''),
 ('202',1,'badge_italy01','2','意甲第2场',3,1,20,220,'1.2',1500,240,'意甲第二战','9001','',99,'day',''),
 ('203',1,'badge_italy01','2','意甲第3场',3,1,25,240,'1.3',1600,260,'意甲第三战','9001','',99,'day',''),
 ('204',1,'badge_italy01','2','意甲第4场',3,1,25,260,'1.3',1700,280,'意甲第四战','9001','',99,'day',''),
 ('205',1,'badge_italy01','2','意甲第5场',3,1,30,280,'1.4',1800,300,'首领掉落传奇球星','9001','',99,'day',''),
 ('206',1,'badge_italy01','2','意甲决赛',3,1,40,300,'1.6',2000,320,'意甲最后一战','9001','',99,'day',''),
 ('301',1,'badge_active01','3','周末杯初赛',3,2,30,300,'1.5',1500,250,'活动初赛','9001','',3,'day',''),
 ('302',1,'badge_active01','3','周末杯决赛',3,2,40,400,'1.8',1800,300,'活动决赛','9001','',3,'day',''),
 ('100101',1,'badge_endless01','1001','天梯赛',6,1,20,0,'1.0',1000,150,'闯得越高奖励越多','9001','',99,'day','');

-- tbl_user_session (UserSessionManager, W): the player's frontier stage. Written by putBeanDb for
-- server-pushed beans; not read at login.
CREATE TABLE tbl_user_session (sUID text, sBigSessionID text, sSmallSessionID text);
-- tbl_user_session_endless (UserEndlessSessionManager): server data.
CREATE TABLE tbl_user_session_endless (sUID text, iRound integer, iMaxRound integer);

-- ---------------------------------------------------------------- drops
-- tbl_card_level (CardDropLevelManager): special drops, keyed by iSpecialDrop. '|' lists:
-- card ids, probabilities (float, 0..1) and counts (int). With more ids than probabilities the
-- ids are a pool drawn iDropNum[0] times at probability [0]. iMorB 1 = bosses only.
CREATE TABLE tbl_card_level (iSpecialDrop text, iDropPropsID text, sDropProbability text,
  iDropNum text, iMorB integer);
INSERT INTO tbl_card_level VALUES
 ('1','10001','0.3','1',1),
 ('2','1002|1012','0.2|0.2','1|1',0),
 ('3','1021|1031|1041','0.5','1',0);

-- tbl_session_drop (SessionDropManager): one row per stage (MonsterFunction/enterdropcard cast it
-- unchecked). Money = coins per coin monster; Moneymin..Moneymax and CardMin..CardMax = counts
-- (Random.Range, max excluded); CardLevel = star of the normal drop pool (cards < 10000);
-- iSpecialDrop '0' or a tbl_card_level key; sDropAttribute 'all' or an attribute. Special + card +
-- coin drops must fit the 5 droppable monsters of a stage. Column case as read (myCreateTable
-- writes MoneyMax/MoneyMin).
CREATE TABLE tbl_session_drop (SmallSessionID text, Money integer, Moneymax integer,
  Moneymin integer, CardLevel integer, CardMax integer, CardMin integer, iSpecialDrop text,
  sDropAttribute text);
INSERT INTO tbl_session_drop
 SELECT sSmallSessionID, 100, 3, 1, 1, 2, 0,
  CASE WHEN sSmallSessionID IN ('105','205') THEN '1'
       WHEN sSmallSessionID IN ('106','206') THEN '2'
       WHEN sBigSessionID = '3' THEN '3' ELSE '0' END,
  'all'
 FROM tbl_small_session;

-- tbl_loopsession_drop (LoopSessionDropManager): endless rewards per loop stage. sSpecialID '0' =
-- iDropCardNum cards of star iCardStar (ids < 10000), else a tbl_card_level key.
CREATE TABLE tbl_loopsession_drop (sSmallSessionID text, iCardStar integer,
  iDropCardNum integer, sSpecialID text, iDropMoney integer);
INSERT INTO tbl_loopsession_drop
 SELECT sSmallSessionID, 1, 1, CASE WHEN sSmallSessionID IN ('106','206') THEN '1' ELSE '0' END, 200
 FROM tbl_small_session WHERE sBigSessionID <> '1001';

-- ---------------------------------------------------------------- monsters
-- tbl_monster_type (MonsterTypeManager): stats; mstar = star sprite; range is not read by code.
CREATE TABLE tbl_monster_type (sMonsterTypeID text, iHP integer, iDefence integer,
  iAttack integer, range text, mstar integer);
INSERT INTO tbl_monster_type VALUES
 ('m1',300,20,60,'1',1), ('b1',1500,60,150,'1',2),
 ('m2',500,40,90,'1',2), ('b2',2500,100,220,'1',3),
 ('o1',0,0,0,'1',1);

-- tbl_monster (MonsterBeanManager). iRow/iCow are board x/z coordinates (MonsterFunction.draw):
-- x in -264,-176,-88,0,88,176,264 and z in 378,288,198,108,18,-72,-162 (z -252 is kept free);
-- a boss covers the 3x3 squares around it. iSessionRound = wave (1..iAllRound; endless takes the
-- wave-3 rows), iRound = turns before it attacks. sMonsterType monster/boss/obstacle/props; every
-- row needs a tbl_monster_type row and a tbl_skill_sys skill. Per stage: 2+2 monsters and 1 boss.
CREATE TABLE tbl_monster (sMonsterID text, sAttributeType text, iRound integer,
  sResourceName text, iRow integer, iCow integer, sMonsterTypeID text, sSmallSessionID text,
  iSessionRound integer, sMonsterType text, sAtlasNameForTK2D text, sSkillId text);
INSERT INTO tbl_monster
 SELECT s.sSmallSessionID || w.n, w.att, w.cd, w.res, w.x, w.z,
  CASE WHEN s.sBigSessionID = '1' THEN w.t1 ELSE w.t2 END,
  s.sSmallSessionID, w.wave, w.kind, w.atlas, '8001'
 FROM tbl_small_session s,
  (SELECT '01' AS n, 'fire' AS att, 2 AS cd, 'm_fire' AS res, -176 AS x, 108 AS z, 'm1' AS t1,
          'm2' AS t2, 1 AS wave, 'monster' AS kind, 'monster_a' AS atlas
   UNION ALL SELECT '02','water',2,'m_water',176,108,'m1','m2',1,'monster','monster_a'
   UNION ALL SELECT '03','wind',2,'m_wind',-264,288,'m1','m2',2,'monster','monster_a'
   UNION ALL SELECT '04','land',2,'m_land',264,288,'m1','m2',2,'monster','monster_a'
   UNION ALL SELECT '05','dark',3,'boss01',0,288,'b1','b2',3,'boss','boss_a') w
 WHERE s.sBigSessionID <> '1001';
-- stage 103: a stone on the board; stage 104: monster 10403 calls team-mates (tbl_callskill_detail);
-- c01: the monster that calls bring in (stage '0' = not placed by any wave).
INSERT INTO tbl_monster VALUES
 ('10306','land',1000,'stont',0,18,'o1','103',1,'obstacle','monster_block','8001'),
 ('c01','fire',2,'m_fire',0,0,'m1','0',0,'monster','monster_a','8001');
UPDATE tbl_monster SET sSkillId = '8002' WHERE sMonsterID = '10403';

-- tbl_callskill_detail (MonsterCallSkillDetailManager): keyed by the calling monster's id (or by a
-- stage's sSceneCallSkillID). sType quanp = free squares anywhere, fquanp = squares of sPosition
-- "row,col|row,col" (indexes into the 8x7 board, MCallSkillDo.Arr). sCallMonsterNum: count as text;
-- iCallTimes: how often a monster calls before it attacks normally.
CREATE TABLE tbl_callskill_detail (sMonsterID text, sCallMonsterID text, sCallMonsterNum text,
  sPosition text, sType text, iCallTimes integer);
INSERT INTO tbl_callskill_detail VALUES
 ('10403','c01','2','3,0|3,6','fquanp',2),
 ('s106','c01','1','','quanp',1);

-- tbl_stone (StoneBeanManager): only rows with sSmallSessionID '0' are loaded.
CREATE TABLE tbl_stone (sStoneID text, iRow integer, iCow integer, sSmallSessionID text,
  iSessionRound integer, sPrefabName text);
INSERT INTO tbl_stone VALUES ('1',0,18,'0',1,'stont');

-- ---------------------------------------------------------------- props
-- tbl_propboom (propboomManager): the bomb per stage (ontouch.Attributebomb): attack, and
-- property 'all' or one attribute. Endless uses the row of the current loop stage.
CREATE TABLE tbl_propboom (sSmallSessionID text, attack integer, property text);
INSERT INTO tbl_propboom
 SELECT sSmallSessionID, 500, 'all' FROM tbl_small_session WHERE sBigSessionID <> '1001';

-- tbl_prop_sys (PropSysBeanManager): PropKey '1'..'6' = BuyProp slots a..f ('6' = the bomb).
-- sType 'luck' = luck prop; its sAlterPara is sent as randomluky. iGoldPrice in gems,
-- iMoneyPrice in coins (the client's own prices, BuyProp).
CREATE TABLE tbl_prop_sys (PropKey text, sType text, detail text, iGoldPrice integer,
  iMoneyPrice integer, sAlterPara text, sPara1 text, sPara2 text);
INSERT INTO tbl_prop_sys VALUES
 ('1','luck','幸运:本场得分提升',0,10000,'scoreup','1.2',''),
 ('2','week','周卡:每天领取奖励',150,0,'','7',''),
 ('3','prop','金币加成',0,20000,'moneyup','1.2',''),
 ('4','prop','连击加分',0,10000,'comboscoreup','1.2',''),
 ('5','prop','回合加分',0,20000,'roundscoreup','1.2',''),
 ('6','boom','夺命魔手:炸全场对手',10,0,'fightbuttonboom','1','');

-- tbl_prop (PropManage), tbl_prop_user (PropUserBeanManager): the player's props; server data,
-- no code reads a column. Columns = the bean fields.
CREATE TABLE tbl_prop (sUID text, sType text, detail text, urgencytreat text, roundtreat text,
  scoreup text, moneyup text, comboscoreup text, roundscoreup text, cardpropertyup text,
  cardrounddown text, monsterroundup text, cardfightnumup text, gunsight text,
  captainfight text, fightbuttonboom text);
CREATE TABLE tbl_prop_user (sId text, sUID text, PropKey text, sTime text, sEndTime text,
  iNums integer);

-- ---------------------------------------------------------------- store
-- tbl_goods (GoodsManager): a tree by sIndex (comma path; one level here). The pages take the
-- path from their inspector field `index` / para sIndex / sGoodsIndex: 'card' for StoreCardShow
-- (foreignKey = tbl_card_sys id), 'sprite' for SpriteListShow, 'bag' for BagListShow/BuyBags.
-- Prices in gems (iGoldPrice).
CREATE TABLE tbl_goods (sGoodsID text, sIndex text, sName text, sIntro text,
  iGoldPrice integer, iSilverPrice integer, foreignKey text);
INSERT INTO tbl_goods VALUES
 ('1','card','红星前锋','直接签下三星红星前锋',300,0,'1003'),
 ('2','card','铁手门将','直接签下二星铁手门将',200,0,'1012'),
 ('11','sprite','精力','精力恢复为5',20,0,'5'),
 ('21','bag','俱乐部容量','俱乐部多容纳5名球星',50,0,'5');

-- tbl_lucky_draw (LuckyDrawManager, W): keyed by the "times" para; gems per draw.
CREATE TABLE tbl_lucky_draw (sKey text, iTimes integer, iGolds integer);
INSERT INTO tbl_lucky_draw VALUES ('1',1,260), ('10',10,2600);

-- tbl_login_prize (LoginPrizeManager, W): sNum must be a plain integer (Convert.ToInt32).
-- sNum's type is spelled as myCreateTable spells it ("texts": text affinity).
CREATE TABLE tbl_login_prize (sKey text, foreignKey text, sName text, sNum texts);
INSERT INTO tbl_login_prize VALUES
 ('1','money','金币','1000'), ('2','gold','钻石','20'), ('3','1001','红星前锋','1');

-- ---------------------------------------------------------------- benefits
-- tbl_sys_benefit (BenefitSysBeanManager): keyed by benefitName; listed by iBigStyleNum,
-- iSmallStyleNum, one row per benStyle at a time. sLogicName = the request it sends
-- ("Logic|method"); benStyle 'reloadsprite' is checked locally (energy below 5); benInfo with
-- "奖励钻石" plays the diamond animation.
CREATE TABLE tbl_sys_benefit (benefitName text, benStyle text, benInfo text, benPic text,
  iBigStyleNum integer, iSmallStyleNum integer, iRequireNums integer, sLogicName text);
INSERT INTO tbl_sys_benefit VALUES
 ('精力补满','reloadsprite','精力恢复为5','benefit_sprite',1,1,1,'AchieveLogic|getAchieve'),
 ('等级达到5级','level','奖励钻石50','benefit_level',2,1,5,'AchieveLogic|getAchieve'),
 ('等级达到10级','level','奖励钻石100','benefit_level',2,2,10,'AchieveLogic|getAchieve'),
 ('西甲夺冠','session','奖励球星铁手门将','benefit_session',3,1,6,'AchieveLogic|getAchieve');

-- tbl_user_benefit (BenefitBeanManager): the player's progress; server data, not read at login.
CREATE TABLE tbl_user_benefit (sUID text, benKey text, benState integer, benSchedule integer, sType text);

-- ---------------------------------------------------------------- the player's other tables
-- All server data, empty here. CardManager (tbl_card_user), CardFightManager (tbl_card_fight) and
-- CardIdentifyManager (tbl_card_identify) write them through putBeanDb/removeBean; none of them
-- is read at login.
CREATE TABLE tbl_card_user (sId text, iLevel integer, sCardID text, sOwnUID text, iScore integer);
CREATE TABLE tbl_card_fight (sUID text, sSeq text, sCardId text, iTeamID integer);
CREATE TABLE tbl_card_identify (sCardID text, sOwnUID text);
CREATE TABLE tbl_box_user (id text, sUID text, sName text, iRate integer, iNums integer,
  sBonuceType text, sPara1 text, sPara2 text, isBonuce integer);
CREATE TABLE tbl_shake (sUID text, sShakeTime text, iShakeTime integer, iCanShakeTime integer,
  sAddShakeTime text, sShakeBounce text, sName text, iNums integer, sBonuceType text,
  sPara1 text, sPara2 text, iBonuceID integer);
CREATE TABLE tbl_session_fight_user (sUID text, sSubno text, sName text, sBigSessionID text,
  sSmallSessionID text, sImgUrl text, sCardInfo text, dChangeDataTime text, iRound integer,
  iLv integer);

COMMIT;

-- ---------------------------------------------------------------- shake wheel, benefits, tutorial
-- A card family of its own for the shake wheel's card merge: the player owns a
-- one-star 金靴射手 (3001) and wins another; 50万 + 50万 = 100万 is in the two-star band
-- (basicconf CardUpPrice 100,300,...), so they merge into 3002.
INSERT INTO tbl_card_sys VALUES
 ('3001',1,'wind','金靴射手','门前嗅觉灵敏的射手','2','card_atlas','card_tk2d','head_3001',2,3001,'','50万'),
 ('3002',2,'wind','金靴射手','门前嗅觉灵敏的射手','2','card_atlas','card_tk2d','head_3002',2,3001,'','150万');
INSERT INTO tbl_card_att VALUES ('3001',75,35,310,4,2,14,3), ('3002',110,50,460,6,3,20,3);

-- ---------------------------------------------------------------- home page and cards
-- A card family of its own for the star-up after a draw: the player owns one
-- one-star 钢铁中卫 (4001, card 5012, 50万) and draws another; 50万 + 50万 = 100万 is in the
-- two-star band (basicconf CardUpPrice 100,300,...), so the card goes up to 4002.
INSERT INTO tbl_card_sys VALUES
 ('4001',1,'land','钢铁中卫','防守稳健的中卫','4','card_atlas','card_tk2d','head_4001',2,4001,'','50万'),
 ('4002',2,'land','钢铁中卫','防守稳健的中卫','4','card_atlas','card_tk2d','head_4002',2,4001,'','150万');
INSERT INTO tbl_card_att VALUES ('4001',55,75,360,3,5,16,2), ('4002',80,110,540,4,7,22,2);

/*
 * Builds and runs the monster side of a turn-based fight on the fight object. Start reads the
 * chosen session id and starts Init, which waits a frame, loads session and drop tables, rolls
 * special drops and ties card, money and special drops to distinct monsters by key. drawbefore
 * shows the round banner and, after a second, drawgo spawns that round's monsters, props and
 * obstacles under "boss" through draw and drawother. While FightFunction reports this component's
 * turn, Update walks listMonsterObj with the shared index i through MonsterFightUser and
 * monsterfightCallback. When roundisover holds, it ticks down monster and card rounds and hands
 * the turn on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using FightSystem;

namespace AssemblyCSharp
{
	/// <summary>
	/// Holds the drop tables built in Init, the list of acting monsters and the per-turn cursor;
	/// draw reads the drop tables, so Init must finish before any monster is drawn.
	/// </summary>
	public class MonsterFunction : FunctionBasic ,FightTurnIMP
	{
		/// <summary>
		/// Session loaded in Init from the "sSmallSessionID" parameter; its OpmonsterBeantable
		/// feeds both drop assignment and drawRoundMonster, and it stays null until Init has run.
		/// </summary>
		public Bean smallSessionBean;
		/// <summary>
		/// Drop settings for the same session id: card level and attribute, card and money count
		/// ranges, and the money per drop.
		/// </summary>
		public Bean SessionDropBean;
		/// <summary>
		/// CardDropLevelBean named by OpiSpecialDrop, or null when that field is "0"; it is never
		/// loaded for session "100101".
		/// </summary>
		public Bean SpecialDrop;
		/// <summary>
		/// Acting monsters and bosses added by draw; obstacles and props are not added, so they
		/// never take a turn. MonsterFightUser indexes it with i.
		/// </summary>
		public List<GameObject> listMonsterObj;
		
			
		/// <summary>
		/// Cursor into listMonsterObj: advanced by MonsterFightUser and monsterfightCallback, and
		/// set to Count by roundisover when the round is cut short.
		/// </summary>
		public int i;//控制出现的怪物的循环.
		/// <summary>
		/// When true, Update starts or resumes the monster walk; MonsterFightUser sets it to its
		/// argument, so it stays false while a monster's attack is running.
		/// </summary>
		public bool isback;
		/// <summary>
		/// Cached by getFightFunction; twom reads the field directly, so getFightFunction must have
		/// run first.
		/// </summary>
		private FightFunction fightFunction;
		private float size=15.5f;
		/// <summary>
		/// At round end its contents are appended to listMonsterObj and it is cleared.
		/// </summary>
		public List<GameObject> listMonsterObjFighting=new List<GameObject>();
		
		
		private bool life;
		/// <summary>
		/// Count of dead monsters, raised by setdiemonster; isOver compares it with
		/// listMonsterObj.Count.
		/// </summary>
		public int diemonster;
		/// <summary>
		/// Set true each frame while it is the monsters' turn and false once the round ends.
		/// </summary>
		public bool fightcard_isback = true;
		/// <summary>
		/// Ids passed to setTreasureNum_card and setTreasureNum_Speciacard; its Count is what the
		/// "num_kp" label shows.
		/// </summary>
		public List<string> card = new List<string>();
		public int money = 0;
		/// <summary>
		/// Each entry ties one monster key to a card id; draw matches keys to mark card drops.
		/// </summary>
		private List<MonsterDropInfo> dropmonsterBeantable_card = new List<MonsterDropInfo>();
		/// <summary>
		/// Each entry ties one monster key to the session's OpMoney amount.
		/// </summary>
		private List<MonsterDropInfo> dropmonsterBeantable_money = new List<MonsterDropInfo>();
		/// <summary>
		/// Each entry ties one monster key to a special drop; draw takes the card id for it from
		/// SpeciaDrop by position.
		/// </summary>
		private List<MonsterDropInfo> dropmonsterBeantable_SpeciaDrop = new List<MonsterDropInfo>();
		/// <summary>
		/// Records every monster picked for any drop in Init.
		/// </summary>
		private List<MonsterBean> droprepeat = new List<MonsterBean>();
		/// <summary>
		/// Candidate cards for ordinary card drops: matching star, matching attribute (or "all"),
		/// numeric id below 10000.
		/// </summary>
		private List<Bean> startcardnow=new List<Bean>();
		/// <summary>
		/// Cards that passed the special-drop roll; the same card can appear more than once.
		/// </summary>
		private List<CardSysBean> SpeciaDrop = new List<CardSysBean>();
		private List<string> SpecialDropList = new List<string>();
		private Hashtable dropList = new Hashtable();
		private CardSysManager cardSysManager;
		/// <summary>
		/// Number of ordinary card drops rolled in Init.
		/// </summary>
		public int RandomCardnum;
		/// <summary>
		/// Number of money drops rolled in Init.
		/// </summary>
		public int RandomMoneynum;	
		/// <summary>
		/// One session per key pair, in pair order; drawRoundMonster indexes it by round for
		/// session "100101".
		/// </summary>
		public List<Bean> loopSmBean=new List<Bean>();
		private List<string> smallSessionlist=new List<string>();
		public string loopsmallSessionID=string.Empty;
		/// <summary>
		/// When true, the next isOver success runs the skill guide once and clears it.
		/// </summary>
		public bool yd_skillcd;
		/// <summary>
		/// Lets the round-zero CD adjustment in Update run a single time.
		/// </summary>
		private bool cdgo_isback = true;
		
		/// <summary>
		/// Resets fight state, then starts Init; Init waits a frame, so the session beans are not
		/// ready when Start returns.
		/// </summary>
		void Start()
		{
			loopsmallSessionID="101";
			yd_skillcd=false;
			listMonsterObjFighting=new List<GameObject>();
			listMonsterObj=new List<GameObject>(20);
			isback=true;
			// Concatenating with string.Empty yields "" instead of null when the parameter is
			// missing.
			string sSmallSessionID=buttonPara.getPara ("sSmallSessionID")+string.Empty;
			
			StartCoroutine(Init(sSmallSessionID));
			
			// Hides the banner's "top" renderer; drawbefore turns it back on for each round.
			GameObject log = GameObject.Find("log");
			log.transform.FindChild("top").renderer.enabled = false;
		}
		
		/// <summary>
		/// Each setter stores the loaded Object and its GameObject cast; a non-GameObject argument
		/// makes the cast throw. drawother declares locals with some of these names, which hide the
		/// fields inside it.
		/// </summary>
		private UnityEngine.Object obj1_o=null,obj2_o,tj_o,gw_dps_o,obj_db_o,obj_cd_o,obj_tag_o,obj_jncd_o,obj_tub_o,obj_hp_o; 
			public GameObject obj1,obj2,tj,gw_dps,obj_db,obj_cd,obj_tag,obj_jncd,obj_tub,obj_hp;
		private void setMonster(Object o)
		{
			this.obj1_o=o;
			this.obj1=(GameObject)obj1_o;
		}
		private void setGw(Object o)
		{
			this.obj2_o=o;
			this.obj2=(GameObject)obj2_o;
		}
		private void setMonsterTj(Object o)
		{
			this.tj_o=o;
			this.tj=(GameObject)tj_o;
		}
		private void setMonster_gwdps(Object o)
		{
			this.gw_dps_o=o;
			this.gw_dps=(GameObject)gw_dps_o;
		}
		private void setMonster_db(Object o)
		{
			this.obj_db_o=o;
			this.obj_db=(GameObject)obj_db_o;
		}
		private void setMonster_cd(Object o)
		{
			this.obj_cd_o=o;
			this.obj_cd=(GameObject)obj_cd_o;
		}	
		private void setMonster_tag(Object o)
		{
			this.obj_tag_o=o;
			this.obj_tag=(GameObject)obj_tag_o;
		}
		private void setMonster_jncd(Object o)
		{
			this.obj_jncd_o=o;
			this.obj_jncd=(GameObject)obj_jncd_o;
		}
		private void setCardtub(Object o)
		{
			this.obj_tub_o=o;
			this.obj_tub=(GameObject)obj_tub_o;
		}	
		private void setMonster_hp(Object o)
		{
			this.obj_hp_o=o;
			this.obj_hp=(GameObject)obj_hp_o;
		}
		
		/// <summary>
		/// Fetches FightFunction from the same object on first use and reuses it afterwards;
		/// returns null if the component is absent.
		/// </summary>
		public FightFunction getFightFunction()
		{
			if(null==this.fightFunction)
			{
				this.fightFunction=this.gameObject.GetComponent<FightFunction>();
			}
			return this.fightFunction;
		}
		
		/// <summary>
		/// Runs after a one-frame wait. It builds loopSmBean, loads the session and drop beans,
		/// then (except for session "100101") fills SpeciaDrop and the three drop-info lists that
		/// draw later matches by monster key.
		/// </summary>
		IEnumerator Init(string sSmallSessionID)
		{
			yield return null;
			// Sessions sorted ascending by key, so pairs are formed from neighbouring keys.
			List<Bean> listBean = BeanManager.getManagerInstance(typeof(SmallSessionManager)).getListFromCollection("getKey", OrderType.Asc, null, null);
			for(int i=0;i<listBean.Count;i++)
			{
				if(i%2==1)
				{
					// Pairs are built from every odd index and the entry before it, so with 5
					// sorted sessions only "k0|k1" and "k2|k3" are made; a trailing odd entry
					// never gets a pair (6 entries give 3 pairs).
					string sr = ((SmallSessionBean)listBean[i-1]).getKey()+"|"+((SmallSessionBean)listBean[i]).getKey();
					smallSessionlist.Add(sr);

				}
			}	
			// Picks one session of each pair; loopSmBean[r] is the pick from pair r.
			for(int i=0;i<smallSessionlist.Count;i++)
			{
				string [] sArray = smallSessionlist[i].Split('|');
				string sm1 = sArray[0];
				string sm2 = sArray[1];
				// Random.Range with int bounds excludes the upper bound, so pick is 0 or 1 and each
				// session of a pair is picked with even odds.
				int pick = Random.Range(0,2);
				if(0==pick)
				{
					loopsmallSessionID=sm1;
				}
				else if(1==pick)
				{
					loopsmallSessionID=sm2;
				}
				
				Bean  loopsmallSessionBean=BeanManager.getManagerInstance("SmallSessionManager").getBeanWithOutNet(loopsmallSessionID);
				loopSmBean.Add(loopsmallSessionBean);
			}				
			
			// Both beans are looked up by the same id.
			smallSessionBean = BeanManager.getManagerInstance("SmallSessionManager").getBeanWithOutNet(sSmallSessionID);
			SessionDropBean = BeanManager.getManagerInstance("SessionDropManager").getBeanWithOutNet(sSmallSessionID);
			
			// Session "100101" skips all drop setup, so every drop list stays empty and no monster
			// carries a drop.
			if(!sSmallSessionID.Equals("100101"))
			{
				if(!((SessionDropBean)SessionDropBean).OpiSpecialDrop.Equals("0"))
				{
					SpecialDrop = BeanManager.getManagerInstance("CardDropLevelManager").getBeanWithOutNet(((SessionDropBean)SessionDropBean).OpiSpecialDrop);
					// Ids, probabilities and counts are parallel '|'-separated lists.
					string [] CardIdArray = ((CardDropLevelBean)SpecialDrop).OpiDropPropsID.Split('|');
					string [] ProbabilityArray =((CardDropLevelBean)SpecialDrop).OpsDropProbability.Split('|');
					string [] NumArray = ((CardDropLevelBean)SpecialDrop).OpiDropNum.Split('|');
					Bean sessionScoreBean = ((SessionScoreManager)BeanManager.getManagerInstance("SessionScoreManager")).getBean(((SmallSessionBean)this.smallSessionBean).OpsBigSessionID, sSmallSessionID);
					// With no score record or at most one fight so far, every probability becomes
					// "1", so every roll below passes.
					if(sessionScoreBean == null || ((SessionScoreBean)sessionScoreBean).OpiFightTimes <= 1)
					{
						for(int i=0;i<ProbabilityArray.Length;i++)
						{
							ProbabilityArray[i]="1";
						}
					}
					// More ids than probabilities switches to shared mode: NumArray[0] draws, each
					// picking a random id and testing it against ProbabilityArray[0]. Example: ids
					// "a|b|c", probability "0.5", count "2" give two draws, each a random id kept
					// half the time.
					if(CardIdArray.Length>ProbabilityArray.Length)
					{
						for(int i=0;i<int.Parse(NumArray[0]);i++)
						{
							int cardnum = Random.Range(0,CardIdArray.Length);
							CardSysBean cardSysBean = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBean(CardIdArray[cardnum]);
							// Random.Range(1,1000) gives 1..999, so roll runs 0.001..0.999; a
							// probability of 0.3 passes for about 300 of 999 values, and any
							// probability of 1 always passes.
							float roll = Random.Range(1,1000)*0.001f;						
							if(roll<=float.Parse(ProbabilityArray[0]))
							{
								SpeciaDrop.Add(cardSysBean);
							}					
						}
					}
					else
					{
						// Per-id mode: id i gets NumArray[i] attempts at ProbabilityArray[i], so
						// both lists need an entry for each id. Example: count "3" at "1" adds
						// that card three times.
						for(int i=0;i<CardIdArray.Length;i++)
						{	
							CardSysBean cardSysBean = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBean(CardIdArray[i]);
							for(int j=0;j<int.Parse(NumArray[i]);j++)
							{
								float roll = Random.Range(1,1000)*0.001f;						
								if(roll<=float.Parse(ProbabilityArray[i]))
								{
									SpeciaDrop.Add(cardSysBean);
								}
							}
						}
					}
				}
				else
				{
					SpecialDrop=null;
				}
								
				cardSysManager=(CardSysManager)BeanManager.getManagerInstance("CardSysManager");
				if(null != SessionDropBean)
				{	
					// Card list sorted by id descending; the filter below keeps that order in
					// startcardnow.
					List<Bean> list = cardSysManager.getListFromCollection("OpsCardID", OrderType.Desc, null, null);
					for(int i=0; i<list.Count; i++)
					{
						// A card qualifies when its star equals OpCardLevel; int.Parse on
						// OpsCardID throws for a non-numeric id.
						if(((CardSysBean)list[i]).OpiStar == ((SessionDropBean)SessionDropBean).OpCardLevel)
						{
							if(!((SessionDropBean)SessionDropBean).OpsDropAttribute.Equals("all") && ((SessionDropBean)SessionDropBean).OpsDropAttribute.Equals(((CardSysBean)list[i]).OpsCardAttType) && int.Parse(((CardSysBean)list[i]).OpsCardID)<10000)
							{
								startcardnow.Add(list[i]);
							}
							else if(((SessionDropBean)SessionDropBean).OpsDropAttribute.Equals("all") && int.Parse(((CardSysBean)list[i]).OpsCardID)<10000)
							{
								startcardnow.Add(list[i]);
							}
						}
					}
		
					// Int Random.Range excludes the max: Min 1, Max 3 gives 1 or 2; Min 2, Max 2
					// gives 2.
					RandomCardnum = Random.Range(((SessionDropBean)SessionDropBean).OpCardMin, ((SessionDropBean)SessionDropBean).OpCardMax);
					RandomMoneynum = Random.Range(((SessionDropBean)SessionDropBean).OpMoneyMin, ((SessionDropBean)SessionDropBean).OpMoneyMax);
		
					
					// Drop pools: bosses go into both lists, ordinary monsters only into the
					// first; other types are left out.
					List<MonsterBean> newopmonsterBeantableCard = new List<MonsterBean>();
					List<MonsterBean> SpeciaDropmonsterBeantableCard = new List<MonsterBean>();
					//掉卡片怪
					List<Bean> opmonsterBeantable=((SmallSessionBean)smallSessionBean).OpmonsterBeantable;
					// Works on a copy of the session's monster table.
					List<Bean> opmonsterBeantableCard=new List<Bean>(opmonsterBeantable);
					
					for(int i=0;i<opmonsterBeantableCard.Count;i++)
					{
						if(((MonsterBean)opmonsterBeantableCard[i]).OpsMonsterType.Equals("monster")||((MonsterBean)opmonsterBeantableCard[i]).OpsMonsterType.Equals("boss"))
						{
							if(((MonsterBean)opmonsterBeantableCard[i]).OpsMonsterType.Equals("boss"))
							{
								SpeciaDropmonsterBeantableCard.Add((MonsterBean)opmonsterBeantableCard[i]);
							}
							newopmonsterBeantableCard.Add((MonsterBean)opmonsterBeantableCard[i]);
						}
					}
					
					// One pass per special card. With OpiMorB 1 only bosses are eligible, a chosen
					// boss leaves the boss pool but stays in the general pool, and extra cards are
					// skipped once bosses run out; the card id is picked at random from
					// SpeciaDrop.
					for(int i=0;i<SpeciaDrop.Count;i++)
					{
						if(((CardDropLevelBean)SpecialDrop).OpiMorB==1)
						{
							if(SpeciaDropmonsterBeantableCard != null && SpeciaDropmonsterBeantableCard.Count>0)
							{
								MonsterBean dropRange = SpeciaDropmonsterBeantableCard[Random.Range(0, SpeciaDropmonsterBeantableCard.Count)];
								droprepeat.Add(dropRange);
								SpeciaDropmonsterBeantableCard.Remove(dropRange);
								MonsterDropInfo monsterDropInfo = new MonsterDropInfo(dropRange.getKey());
								int Randomnow = Random.Range(0, SpeciaDrop.Count);
								monsterDropInfo.OpsCardID=SpeciaDrop[Randomnow].OpsCardID;
								this.dropmonsterBeantable_SpeciaDrop.Add(monsterDropInfo);
							}
						}
						else
						{
							// Removing each chosen monster keeps its key from being picked again
							// in later passes; special, card and money drops together need that
							// many entries in the general pool.
							MonsterBean dropRange = newopmonsterBeantableCard[Random.Range(0, newopmonsterBeantableCard.Count)];
							droprepeat.Add(dropRange);
							newopmonsterBeantableCard.Remove(dropRange);
							MonsterDropInfo monsterDropInfo = new MonsterDropInfo(dropRange.getKey());
							int Randomnow = Random.Range(0, SpeciaDrop.Count);
							monsterDropInfo.OpsCardID=SpeciaDrop[Randomnow].OpsCardID;
							this.dropmonsterBeantable_SpeciaDrop.Add(monsterDropInfo);	
						}
					}
					
					
					// Ordinary card drops: each gets a distinct monster and a random card from
					// startcardnow, which must not be empty.
					for(int i=0;i<RandomCardnum;i++)
					{	
						MonsterBean dropRange = newopmonsterBeantableCard[Random.Range(0, newopmonsterBeantableCard.Count)];
						droprepeat.Add(dropRange);
						newopmonsterBeantableCard.Remove(dropRange);
						MonsterDropInfo monsterDropInfo = new MonsterDropInfo(dropRange.getKey());
						int Randomnow = Random.Range(0, startcardnow.Count);
						monsterDropInfo.OpsCardID=((CardSysBean)startcardnow[Randomnow]).OpsCardID;
						this.dropmonsterBeantable_card.Add(monsterDropInfo);	
					}		
					
					// Money drops: each gets a distinct monster with the session's OpMoney amount.
					for(int i=0;i<RandomMoneynum;i++)
					{
						MonsterBean dropRange = newopmonsterBeantableCard[Random.Range(0, newopmonsterBeantableCard.Count)];
						droprepeat.Add(dropRange);
						newopmonsterBeantableCard.Remove(dropRange);
						MonsterDropInfo monsterDropInfo = new MonsterDropInfo(dropRange.getKey());
						monsterDropInfo.OpiDropMoney=((SessionDropBean)SessionDropBean).OpMoney;
						this.dropmonsterBeantable_money.Add(monsterDropInfo);			
					}							
				}
			}
			
			if(GameObject.Find("fight_yd").GetComponent<ydManage>().yd_isback)
			{	
			}
		}

		/// <summary>
		/// Shows the banner for the current round via the cached FightFunction.
		/// </summary>
		public void twom()
		{
			drawbefore(fightFunction.iRoundNow);
		}

		/**
		 *  生成怪物
		 *  iRoundNow 怪物出现的回合
		*/
		public void drawRoundMonster(int iRoundNow)
		{
			// Nothing is drawn before Init has loaded the session.
			if(smallSessionBean!=null)
			{
				// Registers seven points 88 apart along z = -252, from x -264 to 264.
				MCallSkillDo.setPoint (new Vector3(-264, 0,-252), 1);
				MCallSkillDo.setPoint (new Vector3(-176, 0,-252), 1);
				MCallSkillDo.setPoint (new Vector3(-88, 0,-252), 1);
				MCallSkillDo.setPoint (new Vector3(0, 0,-252), 1);
				MCallSkillDo.setPoint (new Vector3(88, 0,-252), 1);
				MCallSkillDo.setPoint (new Vector3(176, 0,-252), 1);
				MCallSkillDo.setPoint (new Vector3(264, 0,-252), 1);
			
				List<Bean> monsterTable=new List<Bean>();
				// Session "100101" draws from loopSmBean[iRoundNow] and only takes entries whose
				// OpiSessionRound is 3, so iRoundNow must be below the number of pairs.
				if(((SmallSessionBean)smallSessionBean).getKey().Equals("100101"))
				{
					monsterTable = ((SmallSessionBean)loopSmBean[iRoundNow]).OpmonsterBeantable;
					foreach(MonsterBean mt in monsterTable)
					{
						if(mt.OpiSessionRound-1==2)
						{
							MonsterType monsterType = MonsterBasic.getInstance().getMonsterType(mt);
							draw(mt,monsterType);
						}
					}
				}
				else
				{
					monsterTable = ((SmallSessionBean)smallSessionBean).OpmonsterBeantable;
					foreach(MonsterBean mt in monsterTable)
					{
						// OpiSessionRound is one-based: entries with round 1 appear when iRoundNow
						// is 0.
						if(mt.OpiSessionRound-1==iRoundNow)
						{
							MonsterType monsterType = MonsterBasic.getInstance().getMonsterType(mt);
							draw(mt,monsterType);
						}
					}
				}		
			}
		}
		/**
		 * draw画出怪物
		 * */
		public void draw(MonsterBean mt,MonsterType monsterType)
		{
			// Each holder is named "monster"+key and found by that name below, so keys must be
			// unique in the scene.
			GameObject	 holder = (GameObject)Instantiate(Resources.Load("fight_res/oldanim/monster"));
			holder.name="monster"+mt.getKey();
			holder.transform.parent=GameObject.Find("boss").transform;
			holder.transform.localPosition=new Vector3(mt.OpiRow,0,mt.OpiCow);

			MCallSkillDo.setPoint (holder.transform.localPosition, 1);
			
			// Monsters, bosses and obstacles get a sprite body; props are handled in the last
			// branch.
			if(mt.OpsMonsterType.Equals("monster") || mt.OpsMonsterType.Equals("boss") || mt.OpsMonsterType.Equals("obstacle"))
			{
				GameObject	 gw = (GameObject)Instantiate(Resources.Load("fight_res/oldanim/gw"));
				gw.name="gw"+mt.getKey();
				gw.transform.parent=GameObject.Find("monster"+mt.getKey()).transform;
				gw.transform.Rotate(90, 0, 0);
				gw.transform.localScale=new Vector3(1,1,300);
	
				
				// The atlas prefab is instantiated only to copy its sprite collection and
				// material, then destroyed.
				GameObject atlas = (GameObject)Instantiate(Resources.Load("fight_res/monster/"+mt.OpsAtlasNameForTK2D));
				gw.GetComponentInChildren<tk2dSprite>().Collection = atlas.GetComponent<tk2dSprite>().Collection;
				gw.GetComponentInChildren<Renderer>().material = atlas.GetComponent<Renderer>().material;
				Destroy(atlas);
				
				gw.GetComponentInChildren<tk2dSprite>().SetSprite(mt.OpsResourceName);
				gw.transform.localPosition=new Vector3(0f,0f,0f);
				gw.GetComponent<FightMonster>().iMonsterMaxType=mt.OpsAtlasNameForTK2D;
				gw.GetComponent<FightMonster>().iMonsterMinType=mt.OpsResourceName;
				
				
				// Obstacles "stont" and "bigwood" get 999999 HP, any other obstacle 0; all get CD
				// 1000 and are kept out of listMonsterObj.
				if(mt.OpsMonsterType.Equals("obstacle"))
				{
					if(mt.OpsResourceName.Equals("stont"))
					{
						gw.GetComponent<FightMonster>().iHp=999999;
						gw.GetComponent<FightMonster>().iAttack=0;
						gw.GetComponent<FightMonster>().iDenfense=0;
						gw.GetComponent<FightMonster>().iCD=1000;
						gw.GetComponent<FightMonster>().iKey=mt.getKey();
						gw.GetComponent<FightMonster>().iOpsAttributeType=mt.OpsAttributeType;
					}			
			
					else if(mt.OpsResourceName.Equals("bigwood"))
					{
						gw.GetComponent<FightMonster>().iHp=999999;
						gw.GetComponent<FightMonster>().iAttack=0;
						gw.GetComponent<FightMonster>().iDenfense=0;
						gw.GetComponent<FightMonster>().iCD=1000;
						gw.GetComponent<FightMonster>().iKey=mt.getKey();
						gw.GetComponent<FightMonster>().iOpsAttributeType=mt.OpsAttributeType;
					}
					else
					{
						gw.GetComponent<FightMonster>().iHp=0;
						gw.GetComponent<FightMonster>().iAttack=0;
						gw.GetComponent<FightMonster>().iDenfense=0;
						gw.GetComponent<FightMonster>().iCD=1000;
						gw.GetComponent<FightMonster>().iKey=mt.getKey();
						gw.GetComponent<FightMonster>().iOpsAttributeType=mt.OpsAttributeType;
					}
				}
				else
				{
					// Only monsters and bosses enter the acting list.
					listMonsterObj.Add(gw);
					gw.GetComponent<FightMonster>().monstertype=mt.OpsMonsterType;
					gw.GetComponent<FightMonster>().mstar=monsterType.OPimstar;
					gw.GetComponent<FightMonster>().iHp=monsterType.OPiHP;
					gw.GetComponent<FightMonster>().iAttack=monsterType.OPiAttack;
					gw.GetComponent<FightMonster>().iDenfense=monsterType.OPiDefence;
					// The CD starts at OpiRound; MonsterFightUser lets a monster attack when its
					// iCD is 1.
					gw.GetComponent<FightMonster>().iCD=mt.OpiRound;
					gw.GetComponent<FightMonster>().iKey=mt.getKey();
					gw.GetComponent<FightMonster>().iOpsAttributeType=mt.OpsAttributeType;
					gw.GetComponent<FightMonster>().MonsterSkillId=mt.OpsSkillId;
					gw.GetComponent<FightMonster>().callobj_isback=false;
					// Flags a money drop when this monster's key was chosen in Init.
					for(int i=0;i<this.dropmonsterBeantable_money.Count;i++)
					{
						if(mt.getKey().Equals(dropmonsterBeantable_money[i].getKey()))
						{
							gw.GetComponent<FightMonster>().drop_Moneyisback=true;
						}
					}
					// A key match also copies the drop's card id.
					for(int i=0;i<this.dropmonsterBeantable_card.Count;i++)
					{	
						if(mt.getKey().Equals(dropmonsterBeantable_card[i].getKey()))
						{
							gw.GetComponent<FightMonster>().drop_Cardisback=true; 
							gw.GetComponent<FightMonster>().dropCardID = dropmonsterBeantable_card[i].OpsCardID;
						}
					}
					
					// On a key match the card id comes from SpeciaDrop at the same index i as the
					// matched entry.
					for(int i=0;i<this.dropmonsterBeantable_SpeciaDrop.Count;i++)
					{
						if(mt.getKey().Equals(dropmonsterBeantable_SpeciaDrop[i].getKey()))
						{
							gw.GetComponent<FightMonster>().drop_Speciaisback=true;
							gw.GetComponent<FightMonster>().SpeciadropCardID = this.SpeciaDrop[i].OpsCardID;					
						}
					}
					
					// Regular monster: 90x90 collider and overlays at scale 1 with no extra
					// offset.
					if(mt.OpsMonsterType.Equals("monster"))
					{
						gw.GetComponent<BoxCollider>().size=new Vector3(90,90,0.2f);
						drawother(mt,monsterType,1.0f,1.0f,0.0f,0.0f,gw);
					}
					// A boss registers the eight neighbouring cells around its position, gets a
					// 255x255 collider and overlays scaled 2.9 with the card frame lowered by 30.
					if(mt.OpsMonsterType.Equals("boss"))
					{
						MCallSkillDo.setPoint (SetBossPoint (holder.transform.localPosition,0,1), 1);
						MCallSkillDo.setPoint (SetBossPoint (holder.transform.localPosition,-1,1), 1);
						MCallSkillDo.setPoint (SetBossPoint (holder.transform.localPosition,1,1), 1);
						MCallSkillDo.setPoint (SetBossPoint (holder.transform.localPosition,-1,0), 1);
						MCallSkillDo.setPoint (SetBossPoint (holder.transform.localPosition,1,0), 1);
						MCallSkillDo.setPoint (SetBossPoint (holder.transform.localPosition,-1,-1), 1);
						MCallSkillDo.setPoint (SetBossPoint (holder.transform.localPosition,0,-1), 1);
						MCallSkillDo.setPoint (SetBossPoint (holder.transform.localPosition,1,-1), 1);
						
						gw.GetComponent<BoxCollider>().size=new Vector3(255,255,0.2f);
						drawother(mt,monsterType,2.9f,2.9f,1.0f,-30f,gw);
					}
					
				}
			}
			else if(mt.OpsMonsterType.Equals("props"))
			{
				// Props use their own prefab under the holder, are not added to listMonsterObj,
				// and get CD 1000.
				if(mt.OpsAtlasNameForTK2D.Equals("bigboom"))
				{	
					GameObject	 Propgw = (GameObject)Instantiate(Resources.Load("fight_res/newfightanim/prop_bigboom"));
					Propgw.name="prop_bigboom"+mt.getKey();
					Propgw.transform.parent=GameObject.Find("monster"+mt.getKey()).transform;
					Propgw.transform.Rotate(90, 0, 0);
					Propgw.transform.localScale=new Vector3(1,1,300);
					Propgw.transform.localPosition=new Vector3(0f,0f,0f);
					
					Propgw.GetComponent<FightMonster>().iMonsterMaxType=mt.OpsAtlasNameForTK2D;
					Propgw.GetComponent<FightMonster>().iMonsterMinType=mt.OpsResourceName;
					Propgw.GetComponent<FightMonster>().iHp=0;
					Propgw.GetComponent<FightMonster>().iAttack=monsterType.OPiAttack;
					Propgw.GetComponent<FightMonster>().iDenfense=0;
					Propgw.GetComponent<FightMonster>().iCD=1000;
					Propgw.GetComponent<FightMonster>().iKey=mt.getKey();
					Propgw.GetComponent<FightMonster>().iOpsAttributeType=mt.OpsAttributeType;
				}
				else if(mt.OpsAtlasNameForTK2D.Equals("recover"))
				{
					GameObject	Propgw = (GameObject)Instantiate(Resources.Load("fight_res/newfightanim/prop_recover"));
					Propgw.name="prop_recover"+mt.getKey();
					Propgw.transform.parent=GameObject.Find("monster"+mt.getKey()).transform;
					Propgw.transform.Rotate(90, 0, 0);
					Propgw.transform.localScale=new Vector3(0.8f,0.8f,300);
					Propgw.transform.localPosition=new Vector3(0f,0f,0f);
					
					Propgw.GetComponent<FightMonster>().iMonsterMaxType=mt.OpsAtlasNameForTK2D;
					Propgw.GetComponent<FightMonster>().iMonsterMinType=mt.OpsResourceName;
					// The recover prop keeps OPiHP in recoverHp rather than iHp.
					Propgw.GetComponent<FightMonster>().recoverHp=monsterType.OPiHP;
					Propgw.GetComponent<FightMonster>().iAttack=monsterType.OPiAttack;
					Propgw.GetComponent<FightMonster>().iDenfense=0;
					Propgw.GetComponent<FightMonster>().iCD=1000;
					Propgw.GetComponent<FightMonster>().iKey=mt.getKey();
					Propgw.GetComponent<FightMonster>().iOpsAttributeType=mt.OpsAttributeType;
				}
				else if(mt.OpsAtlasNameForTK2D.Equals("blackhole"))
				{	
					GameObject	 Propgw = (GameObject)Instantiate(Resources.Load("fight_res/newfightanim/prop_blackhole"));
					// The black hole prop is named "prop_bigboom"+key, like the bomb.
					Propgw.name="prop_bigboom"+mt.getKey();
					Propgw.transform.parent=GameObject.Find("monster"+mt.getKey()).transform;
					Propgw.transform.Rotate(90, 0, 0);
					Propgw.transform.localScale=new Vector3(1,1,300);
					Propgw.transform.localPosition=new Vector3(0f,0f,0f);
					
					Propgw.GetComponent<FightMonster>().iMonsterMaxType=mt.OpsAtlasNameForTK2D;
					Propgw.GetComponent<FightMonster>().iMonsterMinType=mt.OpsResourceName;
					Propgw.GetComponent<FightMonster>().iHp=999999;
					Propgw.GetComponent<FightMonster>().iAttack=0;
					Propgw.GetComponent<FightMonster>().iDenfense=0;
					Propgw.GetComponent<FightMonster>().iCD=1000;
					Propgw.GetComponent<FightMonster>().iKey=mt.getKey();
					Propgw.GetComponent<FightMonster>().iOpsAttributeType=mt.OpsAttributeType;
				}
				else if(mt.OpsAtlasNameForTK2D.Equals("propertyboom_"+mt.OpsAttributeType))
				{	
					GameObject	 Propgw = (GameObject)Instantiate(Resources.Load("fight_res/newfightanim/prop_propertyboom/propertyboom_"+mt.OpsAttributeType));
					Propgw.name="prop_bigboom"+mt.getKey();
					Propgw.transform.parent=GameObject.Find("monster"+mt.getKey()).transform;
					Propgw.transform.Rotate(90, 0, 0);
					Propgw.transform.localScale=new Vector3(1,1,300);
					Propgw.transform.localPosition=new Vector3(0f,0f,0f);
					
					Propgw.GetComponent<FightMonster>().iMonsterMaxType=mt.OpsAtlasNameForTK2D;
					Propgw.GetComponent<FightMonster>().iMonsterMinType=mt.OpsResourceName;
					Propgw.GetComponent<FightMonster>().iHp=0;
					Propgw.GetComponent<FightMonster>().iAttack=monsterType.OPiAttack;
					Propgw.GetComponent<FightMonster>().iDenfense=0;
					Propgw.GetComponent<FightMonster>().iCD=1000;
					Propgw.GetComponent<FightMonster>().iKey=mt.getKey();
					Propgw.GetComponent<FightMonster>().iOpsAttributeType=mt.OpsAttributeType;
				}
			}
		}
		
		
		/// <summary>
		/// Offsets by whole cells of 88 in x and 90 in z. Example: v (88,0,-252), i -1, j 1 gives
		/// (0,0,-162).
		/// </summary>
		public Vector3 SetBossPoint(Vector3 v,int i,int j)
		{
			int width=88;
			int length=90;
			Vector3 vett = new Vector3((v.x)+i*width, 0,(v.z)+j*length);
			return vett;
		}
		
		/// <summary>
		/// Adds the overlays under "gw"+key; bagx and bagy scale the offsets and bly lowers the
		/// card frame. Example for a boss: card frame y = -20*2.9 - 30 = -88.
		/// </summary>
		public void drawother(MonsterBean mt,MonsterType monsterType,float bagx,float bagy,float blx,float bly,GameObject obj)
		{
			GameObject	 gw_dps = (GameObject)Instantiate(Resources.Load("fight_res/oldanim/monster"));
			gw_dps.name = "gw_dps"+mt.getKey();
			gw_dps.transform.parent=GameObject.Find("gw"+mt.getKey()).transform;
			gw_dps.transform.localPosition=Vector3.zero;
			
			if(mt.OpsMonsterType.Equals("monster"))
			{
				GameObject	 obj_db = (GameObject)Instantiate(Resources.Load("fight_res/oldanim/monster_objdb"));
				obj_db.name = "monster_objdb"+mt.getKey();
				obj_db.transform.parent=GameObject.Find("gw"+mt.getKey()).transform;
				// Base and frame sprites are chosen by the attribute name, so each attribute needs
				// "X" and "X_wk" sprites.
				obj_db.transform.localPosition=new Vector3(0*bagx,0*bagy,0.01f);
				obj_db.GetComponent<tk2dSprite>().SetSprite(mt.OpsAttributeType);

				GameObject	 obj_wk = (GameObject)Instantiate(Resources.Load("fight_res/oldanim/monster_objwk"));
				obj_wk.name = "monster_objwk"+mt.getKey();
				obj_wk.transform.parent=GameObject.Find("gw"+mt.getKey()).transform;
				obj_wk.transform.localPosition=new Vector3(0*bagx,0*bagy,-0.01f);
				obj_wk.GetComponent<tk2dSprite>().SetSprite(mt.OpsAttributeType+"_wk");
	
				GameObject	 gw_1 = (GameObject)Instantiate(Resources.Load("fight_res/newfightanim/other_tag"));
				gw_1.name="monster_tag"+mt.getKey();
				gw_1.transform.parent=GameObject.Find("gw"+mt.getKey()).transform;
				gw_1.transform.localPosition=new Vector3(29*bagx,-28*bagy,-0.04f);
				obj.GetComponent<FightMonster>().tag=gw_1;
			}
			else if(mt.OpsMonsterType.Equals("boss"))
			{
				GameObject	 boss_db = (GameObject)Instantiate(Resources.Load("fight_res/newfightanim/boss_db/boss_db_"+mt.OpsAttributeType));
				boss_db.name = "boss_objdb"+mt.getKey();
				boss_db.transform.parent=GameObject.Find("gw"+mt.getKey()).transform;
				boss_db.transform.localPosition=new Vector3(-20f,0f,0.001f);
				boss_db.transform.localRotation =Quaternion.Euler(new Vector3(90,0,0));

				GameObject	 gw_1 = (GameObject)Instantiate(Resources.Load("fight_res/newfightanim/other_tag"));
				gw_1.name="monster_tag"+mt.getKey();
				gw_1.transform.parent=GameObject.Find("gw"+mt.getKey()).transform;
				gw_1.transform.localPosition=new Vector3(32*bagx,-32*bagy,-0.04f);
				obj.GetComponent<FightMonster>().tag=gw_1;
			}
			
			// Skill CD label starts hidden and is kept on FightMonster.jncd.
			GameObject	 jncd_cd = (GameObject)Instantiate(Resources.Load("fight_res/oldanim/monster_cd_ui"));
			jncd_cd.name="monster_jncd"+mt.getKey();
			jncd_cd.transform.parent=GameObject.Find("gw"+mt.getKey()).transform;
			jncd_cd.transform.localPosition=new Vector3(35*bagx,-35*bagy,-0.05f);
			jncd_cd.GetComponent<UILabel>().color=Vector4.one;
			jncd_cd.GetComponent<UILabel>().text=mt.OpiRound+"";	
			obj.GetComponent<FightMonster>().jncd=jncd_cd;
			jncd_cd.SetActive(false);
			
			// Named "monster_db"+key and fully transparent; Update finds it by this name to play
			// its animation when a prop adds CD.
			GameObject	 card_db = (GameObject)Instantiate(Resources.Load("fight_res/oldanim/card_skill"));
			card_db.name="monster_db"+mt.getKey();
			card_db.transform.parent=GameObject.Find("gw"+mt.getKey()).transform;
			card_db.transform.localPosition=new Vector3(33*bagx,33*bagy,-0.01f);
			card_db.transform.localScale=new Vector3(0.7f,0.7f,0);
			card_db.GetComponent<tk2dSprite>().color=new Color(1,1,1,0);			
		
			// "monster_cd"+key shows the CD number; Update rewrites it after adding rounds.
			GameObject	 cd = (GameObject)Instantiate(Resources.Load("fight_res/oldanim/monster_cd_ui"));
			cd.name="monster_cd"+mt.getKey();
			cd.transform.parent=GameObject.Find("gw"+mt.getKey()).transform;
			cd.transform.localPosition=new Vector3(33*bagx,33*bagy,-0.02f);
			cd.transform.localScale=new Vector3(16,16,0);
			cd.GetComponent<UILabel>().text=mt.OpiRound+"";
			
			// Star frame sprite named after the monster type's star count.
			GameObject cardtub = (GameObject)Instantiate(Resources.Load("fight_res/oldanim/cardtub"));
			cardtub.name="monster_tub"+mt.getKey();
			cardtub.GetComponent<tk2dSprite>().SetSprite(monsterType.OPimstar+"");
			cardtub.transform.parent=GameObject.Find("gw"+mt.getKey()).transform;
			cardtub.transform.localPosition=new Vector3(-37f*bagx,-20f*bagy+bly,-0.02f);
			
			// The HP bar's x scale follows bagx, so a boss bar is 2.9 times wider.
			GameObject	 hp = (GameObject)Instantiate(Resources.Load("fight_res/oldanim/monster_hp"));
			hp.name="monster_hp"+mt.getKey();
			hp.transform.parent=GameObject.Find("gw"+mt.getKey()).transform;
			hp.transform.localPosition=new Vector3(-36f*bagx,-39f*bagy,-0.05f);
			hp.transform.localScale=new Vector3(1f*bagx,1f,1f);
		}
		
		void Update ()
		{		

			// In round 0, after the stick reports the monsters are drawn, prop effects adjust CDs
			// a single time.
			if(gameObject.GetComponent<FightFunction>().iRoundNow==0)
			{
			if(GameObject.Find("Joy").GetComponent<MyStick>().drawmonsterover && cdgo_isback)
			{		
				cdgo_isback=false;

				if(gameObject.GetComponent<PropFunction>().MonsterRoundIsBakc())//加CD
				{	
					GameObject boss =GameObject.Find("boss");
					for(int i=0;i<boss.transform.childCount;i++)
					{
						// Each child of "boss" is a holder; its first child is the gw, and one
						// without children is skipped.
						GameObject monster = boss.transform.GetChild(i).GetChild(0).gameObject;
						if(monster.transform.childCount>0)
						{
							// Adds the prop's extra rounds for the monster's attribute and
							// refreshes its CD label.
							monster.GetComponent<FightMonster>().iCD+=gameObject.GetComponent<PropFunction>().GetMonsterRound(monster.GetComponent<FightMonster>().iOpsAttributeType);
							monster.transform.FindChild("monster_cd"+monster.GetComponent<FightMonster>().iKey).GetComponent<UILabel>().text=monster.GetComponent<FightMonster>().iCD+"";
							monster.transform.FindChild("monster_cd"+monster.GetComponent<FightMonster>().iKey).animation.Play();
							monster.transform.FindChild("monster_db"+monster.GetComponent<FightMonster>().iKey).animation.Play();								
						}
					
					
					}
				}
				if(gameObject.GetComponent<PropFunction>().CardRoundIsBack())//减CD
				{	
					GameObject kpNPC=GameObject.Find("kpNPC");
					for(int i=0;i<kpNPC.transform.childCount;i++)
					{
						// Card slot i holds "kp"+(i+1). The CD is clamped at zero: CD 2 with 3
						// removed becomes 0.
						GameObject card=kpNPC.transform.GetChild(i).FindChild("kp"+(i+1)).gameObject;
						card.GetComponent<FightCard>().iCD=System.Math.Max(0,card.GetComponent<FightCard>().iCD-gameObject.GetComponent<PropFunction>().GetCardRound(card.GetComponent<FightCard>().sAttribute));
						kpNPC.transform.GetChild(i).FindChild("card_cd"+(i+1)).GetComponent<tk2dTextMesh>().text=card.GetComponent<FightCard>().iCD+"";
						kpNPC.transform.GetChild(i).FindChild("card_cd"+(i+1)).GetComponent<tk2dTextMesh>().Commit();
						kpNPC.transform.GetChild(i).FindChild("card_cd"+(i+1)).animation.Play();
						kpNPC.transform.GetChild(i).FindChild("card_skill"+(i+1)).animation.Play();
					}
				}
			}
			}
			// Only acts during the monsters' turn as reported by FightFunction.
			if(getFightFunction()!=null && getFightFunction().isTurn(this))
			{
				fightcard_isback=true;
				// Starts or resumes the walk only when no monster attack is pending.
				if(isback)
				{
					MonsterFightUser(false);
				}

				//下一方
				if(roundisover())
				{
					// Round end: restores any monsters held aside, ticks every remaining monster
					// and card down by one round, re-arms the stick and passes the turn on.
					listMonsterObj.AddRange(listMonsterObjFighting);
					listMonsterObjFighting.Clear();
					fightcard_isback=false;
					GameObject boss =GameObject.Find("boss");
					for(int i=0;i<boss.transform.childCount;i++)
					{
						// Emptied holders are skipped.
						if(boss.transform.GetChild(i).gameObject.transform.childCount!=0)
						{
						boss.transform.GetChild(i).gameObject.transform.GetChild(0).GetComponent<FightMonster>().DeductionOfRounds(1);
						}
					}
					GameObject kpNPC=GameObject.Find("kpNPC");
					for(int i=0;i<kpNPC.transform.childCount;i++)
					{	
						if(kpNPC.transform.GetChild(i).gameObject.transform.childCount!=0)
						{
						kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().DeductionOfRounds(1);
						}
					}
					GameObject joy =GameObject.Find("Joy");
					joy.GetComponent<MyStick>().isback=true;
					getFightFunction().changeFightTurnToNext(this);				
				}
			}
			
		}

		/// <summary>
		/// Plays the round sound, shows the one-based round number, then schedules drawgo.
		/// </summary>
		public void drawbefore(int round)
		{
			GameObject soundxx=(GameObject)Instantiate(Resources.Load("fight_res/sound/fightSound/sound_xx"));
			MySoundManage.PlayAudioClip(soundxx.audio.clip,new Vector3(0,0,0),1.0f);
			Destroy(soundxx);
			
			GameObject gw_log = GameObject.Find("log");
			GameObject time1=GameObject.Find("time1");
			GameObject time2=GameObject.Find("time2");
			gw_log.transform.FindChild("top").renderer.enabled = true;
			gw_log.transform.FindChild("top").GetComponent<tk2dSpriteAnimator>().Play();
			// One digit for rounds 1 to 9; otherwise tens on time1 and ones on time2. Example:
			// round 11 shows 12 as "1" and "2".
			if(round+1<10)
			{
				time1.GetComponent<tk2dSprite>().SetSprite((round+1)+"");
				time1.animation.Play("fight_log");
			}
			else
			{
				time1.GetComponent<tk2dSprite>().SetSprite((round+1)/10+"");
				time2.GetComponent<tk2dSprite>().SetSprite(((round+1)-((round+1)/10)*10)+"");
				time1.animation.Play("fight_log");
				time2.animation.Play("fight_log2");
			}
			
			// Calls drawgo only once, one second later, after the round banner has begun.
			Invoke("drawgo", 1.0f);	
						
		}
		
		/// <summary>
		/// Falls back to round 0 when no FightFunction is present.
		/// </summary>
		public void drawgo()
		{
			FightFunction ff=gameObject.GetComponent<FightFunction>();
			if(ff==null)
			{
				drawRoundMonster(0);
			}
			else
			{
				drawRoundMonster(ff.iRoundNow);
			}
		}
		
				/// <summary>
				/// True when the monster turn should end. Besides answering, it can set i and start
				/// the restore effect, and Update calls it every frame of the turn.
				/// </summary>
				public bool roundisover()
		{
			// A set mydel_isback ends the round at once; moving i to the end keeps
			// MonsterFightUser from acting.
			if(GetComponent<CardFunction>().mydel_isback)
			{
				i=listMonsterObj.Count;
				return true;
			}
			else if(i>=listMonsterObj.Count)
			{
				PropFunction pf=gameObject.GetComponent<PropFunction>();
				CardFunction cf=gameObject.GetComponent<CardFunction>();
				// Restore fires when enabled and HP is under GetReplyUp times the max. Example:
				// 0.3 and max 1000 trigger at 250 but not at 300; replyupgo runs 0.6 s later.
				if(pf.ReplyNew() && cf.iMyBlood<(pf.GetReplyUp()*cf.oidiMyBlood))
				{
					pf.replynew_isback=false;
					GameObject.Find("immediatelyRestore").animation.Play("prop_immediatelyResstore_go");
					Invoke("replyupgo",0.6f);
				}
				return true;
			}
			return false;
		}
		//道具大招回血 
		public void replyupgo()
		{
			// Zeros iMyBlood before calling setMyHP with the full oidiMyBlood amount.
			CardFunction cf=gameObject.GetComponent<CardFunction>();
			cf.iMyBlood=0;
			cf.setMyHP(1f,1,(int)cf.oidiMyBlood);
		}
		
		public bool isOver()
		{
			
			// All monsters dead ends the fight; an empty list never counts as over. Example: 3
			// dead of 3 returns true and runs SkillYd.
			if(diemonster>=listMonsterObj.Count && listMonsterObj.Count!=0)
			{
				SkillYd();
				return true;
			}
			return false;
		}
		
		///////////////////////////////////////////////////////////////////新手引导
	
		public void SkillYd()
		{
			
			// The guide runs once per setting of yd_skillcd, which is cleared below.
			if(yd_skillcd)
			{
				GameObject.Find("fight_yd").GetComponent<ydManage>().yd_last_isback=true;
				
				GameObject ydls=(GameObject)Instantiate(Resources.Load("fight_res/newfightanim/fight_yd/yd_mygirl"));
				ydls.name="button_yd_6";
				ydls.transform.parent=GameObject.Find("fight_yd").transform;
				ydls.transform.localPosition=new Vector3(0f,95f,-0.5f);
				ydls.transform.localRotation=Quaternion.Euler(new Vector3(0f,0,0));				
				ydls.transform.FindChild("yd_talk_s").transform.localPosition=new Vector3(0f,120f,-0.1f);								
				ydls.transform.FindChild("yd_talk_s").GetComponent<UILabel>().text="你的球星在闪动吔!点他\n\n\r\r就能让他发绝招!";
				ydls.transform.FindChild("yd_talkdown_s").GetComponent<UILabel>().text="请点击球星";
				
				GameObject ydsk=(GameObject)Instantiate(Resources.Load("fight_res/newfightanim/fight_yd/yd_joy_db"));
				ydsk.name="yd_db";
				ydsk.transform.parent=GameObject.Find("fight_yd").transform;
				ydsk.transform.localPosition=new Vector3(0,0,5);
				ydsk.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
				ydsk.GetComponent<tk2dSprite>().SetSprite("back_db_joy");
				
				GameObject ydsj=(GameObject)Instantiate(Resources.Load("fight_res/newfightanim/fight_yd/yd_joy"));
				ydsj.name="yd_san";
				ydsj.transform.parent=GameObject.Find("fight_yd").transform;
				ydsj.transform.localScale=new Vector3(0.9f,0.9f,1f);
				ydsj.transform.localPosition=new Vector3(0,-270,0);
				ydsj.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
				
				GameObject aj=(GameObject)Instantiate(Resources.Load("fight_res/sound/ydSound/6_s"));
				GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().clip=aj.GetComponent<AudioSource>().clip;
				Destroy(aj);
				GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().Play();					


				yd_skillcd=false;
				
				GameObject kpNPC=GameObject.Find("kpNPC").gameObject;
				// Card slot i is "mykp"+(i+1); each card gets attack 350, skill "quanp" and CD 0
				// so it is ready at once.
				for(int i=0;i<kpNPC.transform.childCount;i++)
				{
					kpNPC.transform.FindChild("mykp"+(i+1)).gameObject.transform.FindChild("kp"+(i+1)).GetComponent<FightCard>().iAttack=350;
					kpNPC.transform.FindChild("mykp"+(i+1)).gameObject.transform.FindChild("kp"+(i+1)).GetComponent<FightCard>().SkillType="quanp";
					kpNPC.transform.FindChild("mykp"+(i+1)).gameObject.transform.FindChild("kp"+(i+1)).GetComponent<FightCard>().iCD=0;
					kpNPC.transform.FindChild("mykp"+(i+1)).gameObject.transform.FindChild("kp"+(i+1)).GetComponent<FightCard>().DeductionOfRounds(0);
				}
			}
		}
		
		
		//////////////////////////////怪物攻击////////////////////
		public void MonsterFightUser(bool isFightReturn)
		{
			// Checks the monster at i. A ready monster (non-null, solid collider, CD 1) makes each
			// of the six cards call getfight, then attacks and leaves isback false until
			// monsterfightCallback. Otherwise i moves on.
			if(!roundisover())
			{
				isback=isFightReturn;
				if(!isFightReturn)
				{
					if(listMonsterObj[i]!=null &&
					   false==listMonsterObj[i].GetComponent<BoxCollider>().isTrigger &&
					   listMonsterObj[i].GetComponent<FightMonster>().iCD==1)
					{
						for(int j=1;j<7;j++)
						{
							GameObject kp=GameObject.Find("kp"+j);
							kp.GetComponent<FightCard>().getfight(j);
						}
						listMonsterObj[i].GetComponent<FightMonster>().Monsterfight (listMonsterObj[i].name);

						return;
					}
					else
					{
						// Passing true sets isback to true and stops, so the next Update checks
						// the following monster: one skipped monster per frame.
						i++;
						MonsterFightUser(true);
					}
				}
			}
		}

		/// <summary>
		/// Called after a monster's attack to advance i; true resumes on the next frame, false
		/// checks the next monster immediately.
		/// </summary>
		public void monsterfightCallback(bool isFightReturn)
		{
			i++;
			MonsterFightUser(isFightReturn);
		}
	
		/// <summary>
		/// Adds the id and shows the new count on "num_kp".
		/// </summary>
		public void setTreasureNum_card(string monsterid)
		{
			card.Add(monsterid);
			GameObject Num_kp = GameObject.Find("num_kp");
			Num_kp.GetComponent<tk2dTextMesh>().text = " "+card.Count;
			Num_kp.GetComponent<tk2dTextMesh>().Commit();	
		}
		public void setTreasureNum_money(string monsterid)
		{
			// Each call adds OpMoney times the prop bonus, truncated. Example: 33 * 1.5 = 49.5
			// adds 49.
			money+=(int)(((SessionDropBean)SessionDropBean).OpMoney*gameObject.GetComponent<PropFunction>().GetMoneyUp());
			GameObject Num_yl = GameObject.Find("num_yl");
			Num_yl.GetComponent<tk2dTextMesh>().text = " "+money;
			Num_yl.GetComponent<tk2dTextMesh>().Commit();		
		}
		/// <summary>
		/// Counts special drops into the same list and label as ordinary cards.
		/// </summary>
		public void setTreasureNum_Speciacard(string monsterid)
		{
			card.Add(monsterid);
			GameObject Num_kp = GameObject.Find("num_kp");
			Num_kp.GetComponent<tk2dTextMesh>().text = " "+card.Count;
			Num_kp.GetComponent<tk2dTextMesh>().Commit();	
		}
		/// <summary>
		/// Hands the turn to the player: sets the skill and ball-end flags and returns the stick as
		/// the next turn holder.
		/// </summary>
		public FightTurnIMP getNextTurn()
		{
			GameObject gw_fightcenter = GameObject.Find("fightcenter");
			gw_fightcenter.GetComponent<CardFunction>().isSkill=true;
			GameObject joyb = GameObject.Find("Joy");
			joyb.GetComponent<MyStick>().bollendover=true;
			return joyb.GetComponent<MyStick>();
		}
		
		/// <summary>
		/// Accumulates kills for isOver.
		/// </summary>
		public void setdiemonster(int dienum)
		{
			diemonster+=dienum;
		}
	}

}

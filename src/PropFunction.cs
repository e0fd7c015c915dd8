/*
 * Turns the current player's item record into numbers that the fight logic uses. Start loads the
 * PropBean for GlobalGame.sUID through PropManager. It then sets flags for the items that are
 * present and picks one item name into RandomPropName. The getters split a field on commas and
 * parse its first part. Multiplier getters return 1 plus that value, or 1 when the field is empty.
 */
using System;
using AssemblyCSharp;
using Assets.Scripts.Util;
using Assets.Scripts.CoreScripts.Resource.Data;

namespace AssemblyCSharp
{
	public class PropFunction:FunctionBasic
	{
		
		public bool a_isback=false;
		public bool b_isback=false;
		public bool c_isback=false;
		public bool d_isback=false;
		public bool e_isback=false;
		private PropBean propbean;
		//MorC
		private string MorCproperty=string.Empty;
		//A,B isback
		public string RandomPropName=string.Empty;
		//是否可以重回
		public bool replynew_isback=true;
		void Start () {
			this.RandomPropName=buttonPara.getPara("randomluky")+string.Empty;
			replynew_isback=true;
			a_isback=false;
			b_isback=false;
			c_isback=false;
			d_isback=false;
			e_isback=false;
			this.propbean=(PropBean)BeanManager.getManagerInstance("PropManager").getBeanWithOutNet(GlobalGame.sUID);
			
			// If the parameter names one of these four items, SetAProp selects it, provided it is
			// present. Otherwise a present item only raises its own flag (e, c, b, d).
			if(RandomPropName.Equals("sScoreup")){
				SetAProp(this.propbean.OpsScoreup,"scoreUp");
			}else{
			if(!StringDeal.isNull(this.propbean.OpsScoreup)){
				
				this.e_isback=true;
			}
			
			}
			if(RandomPropName.Equals("sUrgencytreat")){
				SetAProp(propbean.OpsUrgencytreat,"immediatelyRestore");
			}else{
			if(!StringDeal.isNull(propbean.OpsUrgencytreat)){
				
				this.c_isback=true;
			}
			}
			
			if(RandomPropName.Equals("sRoundtreat")){
				SetAProp(propbean.OpsRoundtreat,"RoundRestore");
			}else{
			if(!StringDeal.isNull(propbean.OpsRoundtreat)){
				this.b_isback=true;
			}
			}
			if(RandomPropName.Equals("sGunsight")){
				SetAProp(propbean.OpsGunsight,"sights");			
			}else{
			if(propbean.OpsGunsight!=null&&!StringDeal.isNull(propbean.OpsGunsight)){
				this.d_isback=true;
			}
			}
			
		// When nothing has been chosen yet, each of the seven items is tried in turn. Every
		// present one overwrites RandomPropName, so the last one wins: with both comboscoreup and
		// moneyup present, the name ends as "moneyUp".
		if(this.a_isback==false){
			SetAProp(propbean.OpsComboscoreup,"comboUp");
			SetAProp(propbean.OpsRoundscoreup,"roundUp");
			SetAProp(propbean.OpsMoneyup,"moneyUp");
			SetAProp(propbean.OpsCardpropertyup,"cardAttributeUp");
			SetAProp(propbean.OpsMonsterroundup,"monsterRoundUp");
			SetAProp(propbean.OpsCardrounddown,"cardRoundDown");
			SetAProp(propbean.OpsCardfightnumup,"cardFightRoundUp");
			
		}
		
		}
		//这个传当前的道具名称
		public void SetAProp(string str,string name){
			if(!StringDeal.isNull(str)){
				this.RandomPropName=name;
				this.a_isback=true;
			}
		}
		//判断攻击力的作用范围
		public bool PropertyIsBack(string myp,string p){
			// "all" matches any property. Any other value must equal p exactly, and an empty value
			// never matches.
			if(!StringDeal.isNull(myp)){
			MorCproperty=myp;
				if(MorCproperty.Equals("all")){
					return true;
				}else{
					if(MorCproperty.Equals(p)){
						return true;
					}
				}
			}
			return false;
		}
		//下面使用的一系列方法是让数值写成公式
		public float GetAllScoreUp(){
			if(!StringDeal.isNull(propbean.OpsScoreup)){
				
				var fields=propbean.OpsScoreup.Split(',');
				// For example, "0.2" gives 1.2.
				return (1+float.Parse(fields[0]));
			}
				return 1f;
			}
		
		public float GetComboScoreUp(){
			if(!StringDeal.isNull(propbean.OpsComboscoreup)){
				
				var fields=propbean.OpsComboscoreup.Split(',');
				return (1+float.Parse(fields[0]));
			}
				return 1f;
			}
		public float GetRoundScoreUp(){
			if(!StringDeal.isNull(propbean.OpsRoundscoreup)){
				
				var fields=propbean.OpsRoundscoreup.Split(',');
				return (1+float.Parse(fields[0]));
			}
				return 1f;
			}
		public float GetMoneyUp(){
			if(!StringDeal.isNull(propbean.OpsMoneyup)){
				
				var fields=propbean.OpsMoneyup.Split(',');
				return (1+float.Parse(fields[0]));
			}
				return 1f;
			}
		public float GetPropertyUp(string p){
			if(!StringDeal.isNull(propbean.OpsCardpropertyup)){
				var fields=propbean.OpsCardpropertyup.Split(',');
				// For example, "0.3,all" gives 1.3 for every p. A scope that does not match p
				// gives 1.
				if(this.PropertyIsBack(fields[1],p)){
					return (1+float.Parse(fields[0]));
				}
			}
				return 1f;
			}
		//回血
		public bool ReplyNew(){
			if(!StringDeal.isNull(propbean.OpsUrgencytreat)&&replynew_isback){
				return true;
			}
			return false;
		}
		/// <summary>
		/// Returns the parsed amount itself, not 1 plus the amount. Compare GetRoundReplyUp, which
		/// returns 0 when the field is empty.
		/// </summary>
		public float GetReplyUp(){
			if(!StringDeal.isNull(propbean.OpsUrgencytreat)){
							
				var fields=propbean.OpsUrgencytreat.Split(',');
				return float.Parse(fields[0]);
			}
			return 1f;
		}
		public bool RoundReplyUpIsBack(){
			if(!StringDeal.isNull(propbean.OpsRoundtreat)){
				return true;
			}
			return false;
		}
		public float GetRoundReplyUp(){
			if(!StringDeal.isNull(propbean.OpsRoundtreat)){
							
				var fields=propbean.OpsRoundtreat.Split(',');
				return float.Parse(fields[0]);
			}
			return 0f;
		}
		
		//各种回合数的调整
		public bool MonsterRoundIsBakc(){
			if(!StringDeal.isNull(propbean.OpsMonsterroundup)){
				return true;
			}
			return false;
		}
		public int GetMonsterRound(string p){
			if(!StringDeal.isNull(propbean.OpsMonsterroundup)){
							
				var fields=propbean.OpsMonsterroundup.Split(',');
					return int.Parse(fields[0]);
			}
			return 0;
		}
		public bool CardRoundIsBack(){
			if(!StringDeal.isNull(propbean.OpsCardrounddown)){
				return true;
			}
			return false;
		}
		public int GetCardRound(string p){
			if(!StringDeal.isNull(propbean.OpsCardrounddown)){
							
				var fields=propbean.OpsCardrounddown.Split(',');
				if(this.PropertyIsBack(fields[1],p)){
					return int.Parse(fields[0]);
				}
					return 0;
			}
			return 0;
		}
		public int GetCardFightNum(string p){
			if(!StringDeal.isNull(propbean.OpsCardfightnumup)){
							
				var fields=propbean.OpsCardfightnumup.Split(',');
				if(this.PropertyIsBack(fields[1],p)){
					return int.Parse(fields[0]);
				}
					return 0;
			}
			return 0;
		}
		public bool GetGunsight(){
			if(!StringDeal.isNull(propbean.OpsGunsight)){
				return true;			
			}
			return false;
		}
		public bool FightButtonBoomIsBack(){
			if(!StringDeal.isNull(propbean.OpsFightbuttonboom)){
				return true;			
			}
			return false;
		}
	}
}

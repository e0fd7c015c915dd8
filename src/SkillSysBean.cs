/*
 * Holds one row of the skill table: the sSkillId key plus name, attribute, type, trigger round,
 * two parameters, duration, intro and sound name, each exposed through a property.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class SkillSysBean:Bean
		{
			string sSkillId = string.Empty;	
			string sSkillName=string.Empty;   //技能名称
			string sSkillAttribute=string.Empty;	 //技能火、土、水、风
			string sSkillType=string.Empty;        //技能类型  Attack、攻击，RESTORELIFE、回血，ADDATTACK、增攻，ADDLIFE、增血，ADDDEFENSE、增防，REDUCEATTACK、减攻，REDUCEDEFENSE、减防
			int  iSkillRound;         //技能触发回合
			string  sPara1=string.Empty;            //技能参数（参数包含百分号，取值时候需要将参数值除以100）
			string  sPara2=string.Empty;            //技能参数（参数包含百分号，取值时候需要将参数值除以100）
			int iSkilllast;            //技能持续回合  1或大于1，该技能出现在你所有的牌阵上；-1，代表贯穿全场；0代表技能只出现这1回合
			string sSkillIntro=string.Empty;     //技能说明

       /// <summary>
       /// Sound name string for the skill, read from the sSkillNameSound column.
       /// </summary>
       string sSkillNameSound = string.Empty;


			/// <summary>
			/// The key passed to the base constructor is also kept in sSkillId.
			/// </summary>
			public SkillSysBean(string sKey):base(sKey)
			{
				sSkillId=sKey;
			}
	
			public override void setKey(string skey)
			{
				sSkillId = skey;
			}
		
			
			public override string getKey()
			{
				return sSkillId;
			}
			
			//技能名称
			public string OpsSkillName
			{
				get{ return sSkillName; }
				set{ sSkillName=value; }
			}
		
			/// <summary>
			/// The boss-side reduce handlers compare this value with
			/// FightMonster.iOpsAttributeType.
			/// </summary>
			public string OpsSkillAttribute
			{
				get{ return sSkillAttribute; }
				set{ sSkillAttribute=value; }
			}
		
			public string OpsSkillType
			{
				get{ return sSkillType; }
				set{ sSkillType=value; }
			}
		
			public int OpiSkillRound
			{
				get{ return iSkillRound; }
				set{ iSkillRound=value; }
			}
		
			public string OpsPara1
			{
				get{ return sPara1; }
				set{ sPara1=value; }
			}
		
			public string OpsPara2
			{
				get{ return sPara2; }
				set{ sPara2=value; }
			}
		
			public int OpiSkilllast
			{
				get{ return iSkilllast; }
				set{ iSkilllast=value; }
			}
		
			public string OpsSkillIntro
			{
				get{ return sSkillIntro; }
				set{ sSkillIntro=value; }
			}

         public string OpsSkillNameSound
         {
             get { return sSkillNameSound; }
             set { sSkillNameSound = value; }
         }
			
			/// <summary>
			/// Ties this bean to the manager named "SkillSysManager".
			/// </summary>
			public override string getManagerName()
            {
                return "SkillSysManager";
			}
              

            
       }
}

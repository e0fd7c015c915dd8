/*
 * Claim button for one benefit row: it checks whether the reward can be claimed, asks the server
 * to run the benefit's logic, then shows the result and plays reward animations. MyOnClick
 * validates and starts sendToServer through a delegate. dealIOData stores the outcome in
 * dealresultinfo and bonuceInfo, and dosthActive reads them to show the tip and start the
 * animations. Card rewards are walked one at a time by CompoundOver against the card snapshot
 * taken in MyOnClick.
 */
using System;

using System.Net.Sockets;
using UnityEngine;
namespace AssemblyCSharp
{
/// <summary>
/// 类说明：领取福利模块
/// </summary>
public class getBenefitButton : SendServerEventProcess
{
	/// <summary>
	/// 是否完成
	/// </summary>
	public bool isFinish;	
	
	/// <summary>
	/// 卡牌合成动画
	/// </summary>
	public GameObject compound;
	
	/// <summary>
	/// 钻石特效对象
	/// </summary>
	private GameObject sddown_g;
	
	/// <summary>
	///  是否验证系统领取不下去的问题，如精力满了，返回提示“精力已达上限”
	/// </summary>
	public bool needchckreload = true;
	
	/// <summary>
	///点击按钮后，给用户的反馈性提示，
	/// </summary>
	public string sTips = string.Empty;
	
	/// <summary>
	/// 对应逻辑类名,用来发送给服务器，进行后台领取，返回加服务器奖励品名称
	/// </summary>
	public string sLogicName = string.Empty;
	
	/// <summary>
	/// 动画类型
	/// </summary>
	public string sBounceType = string.Empty;
	/// <summary>
	/// 方法前期处理初始化成功失败判断
	/// </summary>
	private bool dealresult = true;
	/// <summary>
	/// 方法返回信息
	/// </summary>
	private string dealresultinfo = string.Empty;
	
	/// <summary>
	/// 奖励信息
	/// </summary>
	private string bonuceInfo = string.Empty;
	
	/// <summary>
	/// 奖励信息数组
	/// </summary>
	private string [] bonuceArray;
	
	/// <summary>
	/// 卡牌合成动画数组下标
	/// </summary>
	private int iBonuceSite = 0;
	
	/// <summary>
	/// 开始
	/// </summary>
	public void Start()
	{
		base.Start();
	}
	
	/// <summary>
	/// 销毁动画对象
	/// </summary>
	public void Ds()
	{
		// Invoke calls this by name one second after the diamond effect starts, so renaming it
		// stops that cleanup.
		Destroy(sddown_g);
	}
    
    /// <summary>
	///按钮执行函数
	/// </summary>
	public override void MyOnClick()
	{
		//未完成时，弹出提示
		if (!isFinish) {
			//提示框
			if (!StringDeal.isNull(sTips)) {
				// An unfinished benefit only shows a tip on the parent window and sends nothing.
				ProcessManagerInstance.gameObject.GetComponent<Capacity>().GetCapacityName(this.gameObject.transform.parent.name,sTips);
			}else{
				ProcessManagerInstance.gameObject.GetComponent<Capacity>().GetCapacityName(this.gameObject.transform.parent.name,"暂未完成");
			}
			return;
		}
		

		string sInfo = string.Empty;
		//福利的reloadsprite类型比较特殊，需要做个验证，是否可以领取
		if (needchckreload && buttonPara != null) {
			string sAchieveType = buttonPara.getPara("sAchieveType")+string.Empty;
			// Only the reloadsprite benefit gets the energy check, and only while needchckreload
			// is true and button parameters exist.
			if (!StringDeal.isNull(sAchieveType) && "reloadsprite".Equals(sAchieveType)) {
				UserBean userBean = (UserBean)BeanManager.getManagerInstance(typeof(UserBeanManager)).getBeanWithOutNet(GlobalGame.sUID);
				//验证用户精力是否已满
				if (userBean.OpiSprite >= 5) {
					// Energy of 5 or more counts as full, so the claim stops here with a tip.
					sInfo = "精力已达上限";
					ProcessManagerInstance.gameObject.GetComponent<Capacity>().GetCapacityName(this.gameObject.transform.parent.name,sInfo);
					return;
				}
				if (userBean.OpiSprite > 0) {
					// Energy from 1 to 4 needs confirmation, since claiming sets it to 5; at 0
					// sInfo stays empty and the claim goes ahead directly.
					sInfo = "[3f0000]当前还有精力"+userBean.OpiSprite+",是否确定领取.如果领取则精力变为5";
				}
			}
		}
		if (StringDeal.isNull(sInfo)) {
			//验证玩家所在窗口，满足跳转需求的，短隙封锁，不满足的不做隐藏显示
			//假如条件满足福利列表类型的转换
			if (!needchckreload) {
				this.setActiveObj();
				this.setUnActiveObj();
			}
			
			// Claiming continues only when LockWindow returns true for this logic name.
			bool islock = LockWindow(sLogicName);
			//如果满足条件
			if (islock) {
				//获取卡牌集合，二维码合成动画的准备
				CardManager carManager = (CardManager)BeanManager.getManagerInstance(typeof(CardManager));
				// The card list from before the claim is kept globally, so compound checks compare
				// the rewards against the old collection; CompoundOver clears it when the sequence
				// ends.
				GlobalGame.cardMapvalues_OLD = carManager.getListFromCollection(string.Empty,OrderType.Asc,null,null);

				SendServerDele my_AsyncDele = new SendServerDele(sendToServer);
				// BeginInvoke runs sendToServer on a thread-pool thread, so the click handler
				// returns at once.
				my_AsyncDele.BeginInvoke(null,null);

			}
		}else{
			//提示框.及把当前窗口参数传递到提示框的yes按钮参数.
			ParaValue[2] = sInfo;
			// These are the two empty slots set up by BenefitListShow, and here they carry the
			// confirmation text and logic name on to the prompt.
			ParaValue[3] = sLogicName;
			this.setActiveObj();
			this.setUnActiveObj();
		}
	}
	
	/// <summary>
	/// 取得IO数据结构实例
	/// </summary>
	/// <returns>IO数据结构实例</returns>
	public override IOData getIOData ()
	{
		return new IOData(50, sLogicName, null)
		{
			sourceType = IOSourcetype.sourceType_NET, dataType = IODataType.dataType_Logic
		};
	}
	
	/// <summary>
	/// 对从数据库或网络取得数据的处理(查询数据，查询返回结果，创建数据)
	/// </summary>
	/// <param name="iodata">传递参数</param>
	public override void dealIOData (ButtonPara buttonPara, IOData iodata)
	{
		IOData iodata_one = (IOData)iodata;
		ServerLogicReturn resultbean = (ServerLogicReturn)iodata_one.getO();
		if (resultbean != null) {
			// On success the tip text is fixed and returnInfo becomes the reward list; on failure
			// returnInfo becomes the tip and no reward is processed.
			if ("success".Equals (resultbean.getsResult ())) {
				//先初始化领取成功层的数值
				dealresult = true;
				dealresultinfo = "领取成功";
				//给动画类赋值
				bonuceInfo = iodata_one.getbuttonPara ().getPara ("returnInfo") + string.Empty;
			} else {
				dealresult = false;
				bonuceInfo = string.Empty;
				dealresultinfo = iodata_one.getbuttonPara ().getPara ("returnInfo") + string.Empty;
			} 
		} else {
			// A missing result also counts as a failure.
			dealresult = false;
			bonuceInfo = string.Empty;
			dealresultinfo = "Error:LogicReturn";
		}
	}
	
	/// <summary>
	/// 执行混合后动作或动画
	/// </summary>
	public override void dosthActive ()
	{
		//给提示框赋值
		ProcessManagerInstance.gameObject.GetComponent<Capacity>().GetCapacityName(this.gameObject.transform.parent.name,dealresultinfo);
		//如果有福利，准备动画前工作
		if (!StringDeal.isNull(bonuceInfo)) {
			CardSysManager cardsysManager = 
				(CardSysManager)
						BeanManager.getManagerInstance(typeof(CardSysManager));
			
			CompoundBasic compoundBasic = CompoundBasic.getInstance();
			//实例化卡牌合成动画
			CompoundManage compoundManage = compound.GetComponent<CompoundManage>();
			// returnInfo is a comma list whose first item is the reward type; for example,
			// card,A,B names cards A and B at indexes 1 and 2.
			bonuceArray = bonuceInfo.Split(',');
			
			//如果只获取一张卡牌，开始进行动画播放
			if (bonuceArray[0].Equals("card") || bonuceArray[0].Equals("starcard")) {
				// Index 1 holds the first card id, and CompoundOver advances the index for each
				// later card.
				iBonuceSite = 1;
				//将动画类的卡牌传进来
				string cardid = bonuceArray[iBonuceSite];
				
				CardSysBean cardwillcm = (CardSysBean)cardsysManager.getBeanWithOutNet(cardid);
				if (CompoundBasic.getInstance().isCompound(cardwillcm,GlobalGame.cardMapvalues_OLD)) {
					//对动画类进行初始化						
					if (CompoundBasic.getInstance().setManagerPara(compoundManage, cardwillcm)) {
						//构造卡牌合成动画回调函数
						compoundManage.compoundOver = CompoundOver;
						//激活动画对象
						compound.SetActive(true);
						compoundManage.StartRun();
					} else {
						CompoundOver(null);
					}
				} else {
					//若不存在还在CardMapvalues中，需要增加。因为卡牌总数＋1
					//而卡牌总数是根据CardMapvalues实化的PokeBean的个数来确定的
					GlobalGame.cardMapvalues_OLD.Add (CardBasic.getInstance().gecardBeanBySys (cardwillcm, -(iBonuceSite - 2)));
					//卡牌合成动画回调函数
					CompoundOver(compoundManage);
				}
			}
			//福利获得的货币，直接提升，播放动画
			if ("gold".Equals(sBounceType)) {
				//累加货币动画
				sddown_g = (GameObject)Instantiate (Resources.Load ("ui_res/ui/diamondUp"));
				sddown_g.name = "sddown_g";
				sddown_g.transform.parent = GameObject.Find ("a").transform.FindChild ("Anchor").transform;
				sddown_g.transform.localScale = new Vector3 (33, 28, 1);
				sddown_g.transform.localPosition = Vector3.zero;
				sddown_g.animation.Play ();
				// sBounceType is gold when BenefitListShow found the diamond-reward phrase in the
				// benefit info, and Ds removes the effect after one second.
				Invoke ("Ds", 1);
			}
		}
	}
	
	/// <summary>
	/// 对应卡牌合成回调函数
	/// </summary>
	public void CompoundOver( CompoundManage compoundManage)
	{
		//动画标记
		++iBonuceSite;
		//不满足条件的循环爆掉
		if(compoundManage == null || bonuceArray== null || iBonuceSite >= bonuceArray.Length) {
			//不显示动画
			compound.SetActive(false);
			//合成动画集合清空
			GlobalGame.cardMapvalues_OLD = null;
			// A null manager, a missing array or an index past the end ends the sequence: the
			// animation is hidden, the snapshot dropped and the index reset to 1. With card,A,B,
			// the call after B reaches index 3 and ends here.
			iBonuceSite = 1;
		}
		else 
		{
			CardSysManager cardsysManager = 
				(CardSysManager)BeanManager.getManagerInstance(typeof(CardSysManager));
			CompoundBasic compoundBasic = CompoundBasic.getInstance();
			
			//将动画类的卡牌传进来
			string cardid = bonuceArray[iBonuceSite];
			//如果是空的或是不存在的cardid，跳到下一个
			if (StringDeal.isNull(cardid) || cardsysManager.getBeanWithOutNet(cardid) == null) {
				// With a null argument, this call takes the ending branch above.
				CompoundOver(null);
				return;
			}
			// A card that cannot compound is added to the snapshot with -(iBonuceSite - 2) as its
			// second argument, which is 0 at index 2 and -1 at index 3, and the chain recurses at
			// once. A card that can compound starts its animation instead.
			CardSysBean cardwillcm = (CardSysBean)cardsysManager.getBeanWithOutNet(cardid);
			
			//先创建一个虚拟卡牌对象添加到卡牌数据集合中，看能否合成
			
			if (CompoundBasic.getInstance().isCompound(cardwillcm,GlobalGame.cardMapvalues_OLD)) {
				//对动画类进行初始化
				if (CompoundBasic.getInstance().setManagerPara(compoundManage, cardwillcm)) {
					//构造卡牌合成动画回调函数
					compoundManage.compoundOver = CompoundOver;
					//激活动画对象
					compound.SetActive(true);
					compoundManage.StartRun();
				} else {
					CompoundOver(null);
				}
			} else {
				//若不存在还在CardMapvalues中，需要增加。因为卡牌总数＋1
				//而卡牌总数是根据CardMapvalues实化的PokeBean的个数来确定的
				GlobalGame.cardMapvalues_OLD.Add (CardBasic.getInstance().gecardBeanBySys (cardwillcm, -(iBonuceSite - 2)));
				//卡牌合成动画回调函数
				CompoundOver(compoundManage);
			}
		}
	}
}
}

/*
 * Builds the scrolling benefit list under this object's transform and rebuilds it when benefit
 * data changes. Each row comes from the benefit system table and the player's progress on that
 * benefit. Start loads the row prefab, either at once or through a coroutine that calls setmyobj,
 * and Update builds the rows once the prefab exists and isInit is false. dosthbeforeenter
 * registers fresh with the bean manager and clears isInit, and dosthbeforeexit unregisters fresh
 * and destroys the rows. Each row's getBenefitButton receives the row data, the shared compound
 * animation and both button groups, and does the claiming itself.
 */
using System;
using System.Collections.Generic;

using System.Net.Sockets;
using UnityEngine;



namespace AssemblyCSharp
{
/// <summary>
/// 类说明：福利列表基础显示模块
/// </summary> 
public class BenefitListShow : FunctionBasic
{
	
	/// <summary>
	/// 摄影机
	/// </summary>
	public UIDraggableCamera listcamera;
	
	/// <summary>
	/// 取得（失去）福利按钮组
	/// </summary>
	public GameObject [] UnActiveGameObject ;

	/// <summary>
	/// 取得福利按钮组
	/// </summary>
	public GameObject [] ActiveGameObject ;
	
	/// <summary>
	/// 列表框
	/// </summary>
	public UITable table;
	
	/// <summary>
	/// 列表行预设
	/// </summary>
	public GameObject UITiledSpriteFriendList;
	
	/// <summary>
	/// 最大行数
	/// </summary>
	public int maxLines;
	
	
	/// <summary>
	/// 筛选用字符串
	/// </summary>
	public string sRowPrefabName= string.Empty;
	
	/// <summary>
	/// 是否已经初始化
	/// </summary>
	bool isInit = false;
	
	/// <summary>
	/// 合成道具动画
	/// </summary>
	public GameObject compound;
	
	/// <summary>
	/// 列表行预设
	/// </summary>
	private UnityEngine.Object prefabobj;
	
	/// <summary>
	/// 开始
	/// </summary>
	void Start()
	{
		base.Start();
		table = this.gameObject.transform.GetComponent<UITable>();
		// getprepareAsset returns a holder whose mainasset may still be null, and setmyobj is
		// passed as the callback for when the asset arrives.
		ResOldBean obj = ResOldBeanBasic.getInstance().getprepareAsset(sRowPrefabName,setmyobj,0);
		prefabobj = obj.mainasset;
		// The loading coroutine starts only when the asset is not ready yet, and until setmyobj
		// stores the prefab Update keeps skipping the build.
		if (prefabobj == null) {
			StartCoroutine(ResOldBeanBasic.getInstance().getRes(obj,setmyobj,0));
		}
	
	}
	/// <summary>
	/// 设置预设
	/// </summary>
	/// <param name="o">预设集合</param>
	/// <param name="i">索引预设</param>
	public void setmyobj(UnityEngine.Object o,object i)
	{
		prefabobj = o;
	}
	
	/// <summary>
	/// 跳转前先执行的方法
	/// </summary>
	/// <returns></returns>
	public override string dosthbeforeenter()
	{	
		// While registered, every update from the benefit manager calls fresh, which rebuilds the
		// whole list.
		BeanManager.RegistUpdateInfo("AssemblyCSharp.BenefitBeanManager",fresh);
		isInit = false;
		return UITiledSpriteFriendList.name;//下一个窗口的名字
	}
	
	/// <summary>
	/// 可用时执行
	/// </summary>
	void OnEnable()
	{
		base.OnEnable();
	}
	
	
	/// <summary>
	/// 跳转到下个窗口前执行的方法
	/// </summary>
	public override void dosthbeforeexit()
	{
		// Unregistering first keeps fresh from rebuilding rows while this list is away.
		BeanManager.RemoveUpdateInfo("AssemblyCSharp.BenefitBeanManager",fresh);
		int before = this.gameObject.transform.childCount;
		try{
		if(before>0)
		{
		for (int i = 0; i < before; i++) {
            // Destroy takes effect at the end of the frame, so the children keep their indexes
            // during the loop and GetChild(i) reaches each original child once.
            Destroy(this.gameObject.transform.GetChild(i).gameObject);
        }
		}
		}
		catch(Exception e)
		{
		UnityEngine.Debug.LogWarning("e=" + e.ToString());
		}
	}
	
	/// <summary>
	/// 刷新执行
	/// </summary>
	void Update()
	{
		// The build runs once per isInit reset, and only after the prefab has arrived, whether it
		// was loaded in Start or later by setmyobj.
		if (!isInit && prefabobj != null){
			isInit = true;
			// The list is ordered by big and then small category number, and a null list leaves
			// the rows untouched.
			List<Bean> list = BenefitSysBeanBasic.getInstance().getSortedList ();
			if (list != null) {
				
				this.addRowObject (list);
			}
		}
	}
	
	/// <summary>
	/// 添加行记录
	/// </summary>
	/// <param name="list">集合</param>
	private void addRowObject(List<Bean> list)
	{
		//先清除老数据
		int before = this.gameObject.transform.childCount;
		try{
		if(before>0)
		{
		for (int i = 0; i < before; i++) {
            Destroy(this.gameObject.transform.GetChild(i).gameObject);
        }
		}
		}
		catch(Exception e)
		{
		UnityEngine.Debug.LogWarning("e=" + e.ToString());
		}
		int count = list.Count;
		BenefitSysBean row = null;
		string oldsys_openStyle = string.Empty;
		// lenth counts the rows actually created: it starts at the record count and drops by one
		// for each skipped record.
		int lenth = count;
		//遍历所有奖励系统表记录
		for (int i=0; i<count; i++) {
			
			row = (BenefitSysBean)list[i];
			BenefitBean benefitbean =	BenefitBeanBasic.getInstance().getBenefitBySys(row);
			// A record is skipped when its style equals that of the last row shown, so each run of
			// same-style records shows only its first displayable one. A record skipped for its
			// state does not update the remembered style. For example, with styles A, A, B and the
			// first A at state 4, the second A and B are shown.
			if (!StringDeal.isNull(oldsys_openStyle) && oldsys_openStyle.Equals(row.OpbenStyle) ) {
				lenth--;
				continue;
			}
			// A record whose player state is 4 or more gets no row at all.
			if (benefitbean != null && benefitbean.OpbenState >=4) {
				lenth--;
				continue;
			}
			oldsys_openStyle = row.OpbenStyle;
			//实例化对象
			GameObject friend = (GameObject) Instantiate(prefabobj);
			friend.name = "item" + T.getOrderStr(i+1);
			friend.transform.parent = this.gameObject.transform;
			friend.transform.GetComponent<UIDragCamera>().draggableCamera = listcamera;
			friend.transform.localPosition = new Vector3(0,0, 0);
			friend.transform.localScale = new Vector3(1,1, 1);
			friend.SetActive(true);
			Transform btn = friend.transform.FindChild("Button");
			Transform btnget = friend.transform.FindChild("Button_get");
			//福利名
			btn.FindChild("l_name").GetComponent<UILabel>().text = "" + row.OpbenefitName + "";
			//福利要求
			btn.FindChild("l_require").GetComponent<UILabel>().text = "" + row.OpbenInfo + "";
			//福利headsprite
				btn.FindChild("Sprite (frame_light1)").GetComponent<InitHeadSprite>().spritename = row.OpbenPic;
			
			//福利拖动摄影机
			btn.GetComponent<UIDragCamera>().draggableCamera = listcamera;
			//福利领取按钮参数
			//获取福利管理数据库中完成状态
			bool isFinish = false;
		
			// Only state 1 counts as finished and claimable; with no player record, or any other
			// state below 4, the button keeps its unfinished look.
			if (benefitbean != null && benefitbean.OpbenState == 1) {
				isFinish = true;
			}
			//进度
			if (benefitbean == null) {
				// Progress reads 0/N when there is no player record and N/N when finished;
				// otherwise it shows the stored schedule, or 0 if that is empty, over N.
				btn.FindChild("l_process").GetComponent<UILabel>().text = "进度:0/" + row.OpiRequireNums + "";		
			}else if (isFinish)
			{
				btn.FindChild("l_process").GetComponent<UILabel>().text = "进度:" + row.OpiRequireNums + "/" + row.OpiRequireNums + "";		
			}else{
				string progress = "0";
				if(!StringDeal.isNull(benefitbean.OpbenSchedule)){
					progress = benefitbean.OpbenSchedule;
				}
				btn.FindChild("l_process").GetComponent<UILabel>().text = "进度:" + progress + "/" + row.OpiRequireNums + "";		
			}
			
			//给领取按钮传参
			btnget.GetComponent<getBenefitButton>().buttonPara = new ButtonPara();
			btnget.GetComponent<getBenefitButton>().buttonPara.setPara("sAchieveType",row.OpbenStyle);
			btnget.GetComponent<getBenefitButton>().buttonPara.setPara("sAchieveName",row.OpbenefitName);
			btnget.GetComponent<getBenefitButton>().isFinish = isFinish;
			btnget.GetComponent<getBenefitButton>().sLogicName = row.OpsLogicName;//需要用来创建请求服务器的对象的名字
			btnget.GetComponent<getBenefitButton>().compound = compound;//合成道具动画
			if (row.OpbenInfo.IndexOf ("奖励钻石") >= 0) {//如果奖励info中含有“奖励钻石”
				btnget.GetComponent<getBenefitButton>().sBounceType = "gold";		
			}else{
				btnget.GetComponent<getBenefitButton>().sBounceType = "else";		
			}
			
			btnget.GetComponent<getBenefitButton>().sParaKey =  new string[]{"sAchieveType","sAchieveName","labelinfo","sLogicName"};
			// Slots 2 and 3 start empty, and getBenefitButton.MyOnClick fills them with the
			// confirmation text and the logic name when it must ask before claiming.
			btnget.GetComponent<getBenefitButton>().ParaValue = new string[]{row.OpbenStyle,row.OpbenefitName,string.Empty,string.Empty};
			btnget.GetComponent<getBenefitButton>().ActiveGameObject = this.ActiveGameObject;
			btnget.GetComponent<getBenefitButton>().UnActiveGameObject = this.UnActiveGameObject;
			//判断领取按钮类型
			if (!isFinish) {
				btnget.FindChild("Background").GetComponent<UISprite>().spriteName = "dib_anj_hui";		
				btnget.FindChild("Label").GetComponent<UILabel>().text = "未完成";		
				btnget.GetComponent<getBenefitButton>().sTips = "暂未完成";		
			}else{
				btnget.FindChild("Background").GetComponent<UISprite>().spriteName = "dib_anj_lan";		
				btnget.FindChild("Label").GetComponent<UILabel>().text = "[3f0000]领取";		
				btnget.GetComponent<getBenefitButton>().sTips = "领取成功";		
			}
		}
		
		//设置是否可以拖动
		if (lenth>maxLines) {
			// When more rows are created than maxLines, the head lock is released so the list can
			// be dragged. For example, 6 rows with maxLines 5 unlock, while 5 rows stay locked.
			listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
		}else{
			listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
		}
		//如果某个奖励已领完,取消显示
		if (lenth ==0) {
			// When every record was skipped, the list camera is hidden altogether.
			listcamera.gameObject.SetActive(false);
		}else{
			listcamera.gameObject.SetActive(true);
		}
		//刷新Ui
		table.repositionNow = true;
	}
	/// <summary>
	/// 领取完后，刷新
	/// </summary>
	/// <param name="bean"></param>
	private void fresh(object bean)
	{
		
		int before = this.gameObject.transform.childCount;
		try{
		if(before>0)
		{
		for (int i = 0; i < before; i++) {
            Destroy(this.gameObject.transform.GetChild(i).gameObject);
        }
		}
		}
		catch(Exception e)
		{
		UnityEngine.Debug.LogWarning("e=" + e.ToString());
		}
		BenefitBean benefitbean = (BenefitBean)bean;
		// A state of 4 or more, the same threshold that hides a row, shows the success tip on the
		// parent window before the list is rebuilt without that record.
		if (benefitbean.OpbenState >= 4) {
			//提示框
			ProcessManagerInstance.gameObject.GetComponent<Capacity>().GetCapacityName(this.gameObject.transform.parent.name,"领取成功");
		}
		List<Bean> list = BenefitSysBeanBasic.getInstance().getSortedList ();
		if(list!=null){
			this.addRowObject(list);		
		}
		
	}
	
}
}

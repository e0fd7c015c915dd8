/*
 * Shows one chapter's stage map. For each stage of a big session it fills the stage button's
 * labels, click parameters and star sprites, and places an avatar head and friend list on stages
 * that have fight-user records. dosthbeforeenter reads the page parameters, and Start loads the
 * cached user and chapter beans and asks the server for stage users when two or fewer are cached.
 * Update draws the map once the user bean exists; fresh and SpriteFresh (through the needFresh
 * flag) redraw parts of it later. A set sOpenNewSession makes OpenNewSession animate the line to
 * the newly unlocked stage, after which playsuoanim takes over the lock; SmallSessionBack aims a
 * back button at the matching chapter page.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp{
public class SmallNormalSessionPage : SendServerEventProcess
{
	public UITable table;
	/// <summary>
	/// Objects handed to every created friend list and head button as their ActiveGameObject.
	/// </summary>
	public GameObject[] smallMapActive;
	/// <summary>
	/// Chapter key taken from the button parameters; it selects the BigSessionBean and filters the
	/// fight users in Start.
	/// </summary>
	public string sBigSessionID = string.Empty;
	/// <summary>
	/// Current user's session from the local cache; Update holds off the first draw until it is
	/// non-null, and showSmallMap reads its current stage id.
	/// </summary>
	Bean userSession;
	BigSessionBean bigSessionBean;
	public string sSmallSessionID=string.Empty;
	public string sSessionType=string.Empty;
	/// <summary>
	/// Objects set as the page's ActiveGameObject when OpenNewSession finds the last stage finished
	/// on its first fight.
	/// </summary>
	public GameObject[] showGirl;
	/// <summary>
	/// Any non-empty value makes the next Update call OpenNewSession once and then clears it.
	/// </summary>
	public string sOpenNewSession;
	/// <summary>
	/// Reset to false on entry so that the first Update with a user bean draws the map exactly
	/// once.
	/// </summary>
	bool isInit=false;
	public UILabel title;

	/// <summary>
	/// Line-drawing state set by OpenNewSession: drawSlider is the line being filled; zz and
	/// Opensuo are the stage cover and lock passed to playsuoanim once it is full.
	/// </summary>
	private bool startdrawLine=false;
	private UISlider drawSlider;
	private GameObject Opensuo,zz;
	/// <summary>
	/// Frame countdown: the slider moves once every SPEED frames, so at 0.05 per step a line needs
	/// at least 20 steps from 0 to 1, about 60 frames.
	/// </summary>
	private int isUpdate = SPEED;
	private const int SPEED =3;
	
	/// <summary>
	/// Raised by SpriteFresh so that the avatar redraw runs in Update rather than inside the
	/// download callback.
	/// </summary>
	private bool needFresh = false;
	
	void Start () {
		// Subscribes fresh to changes of user sessions, scores and fight users; dosthbeforeenter
		// registers the same callbacks and dosthbeforeexit removes them.
		BeanManager.RegistUpdateInfo(typeof(UserSessionManager).ToString(), new updateInfo(fresh));
		BeanManager.RegistUpdateInfo(typeof(SessionScoreManager).ToString(), new updateInfo(fresh));
		BeanManager.RegistUpdateInfo(typeof(SessionFightUserManager).ToString(), new updateInfo(fresh));

		// Cache-only lookup that may still be null here; Update waits for it before drawing.
		userSession = BeanManager.getManagerInstance(typeof(UserSessionManager).Name).getBeanWithOutNet(GlobalGame.sUID);
		
		bigSessionBean=(BigSessionBean) BeanManager.getManagerInstance(typeof(BigSessionManager).Name).getBean(this.sBigSessionID);
		base.Start();

		// Fight users of this chapter, newest change first. No list, or two entries or fewer,
		// counts as too little and triggers a server request.
		List<Bean> beanlistnew=BeanManager.getManagerInstance(typeof(SessionFightUserManager).Name).getListFromCollection("OpdChangeDataTime", OrderType.Desc, new string[]{"sBigSessionID"}, new string[]{this.sBigSessionID});
		if(beanlistnew==null ||  beanlistnew.Count<=2)
		{
			//fresh
			unLockWindow("fight|getSmallSessionUser");
			// BeginInvoke runs sendToServer asynchronously, so Start does not wait for the request
			// to finish.
			SendServerDele send = new SendServerDele(sendToServer);
			send.BeginInvoke(null,null);
		}
	}

	/// <summary>
	/// Only checks the server's result string: anything but "success" is logged, and no data is
	/// applied here.
	/// </summary>
	public  override void dealIOData(ButtonPara buttonPara, IOData iodata)
	{
		ServerLogicReturn serverLogicReturn = (ServerLogicReturn)iodata.getO();
		if(serverLogicReturn.getsResult().Equals("success"))
		{
			//ok
		}
		else {
			Debug.LogError("fight no");
		}
	}

	/// <summary>
	/// Network logic request "fight|getSmallSessionUser" with no payload.
	/// </summary>
	public override IOData getIOData ()
	{
		return new IOData((int)Reg.Reg_Ops_order_child, "fight|getSmallSessionUser",null){sourceType = IOSourcetype.sourceType_NET,dataType = IODataType.dataType_Logic};
	}

	/// <summary>
	/// Appending string.Empty turns a missing (null) parameter into an empty string. Resetting
	/// isInit makes Update redraw the map after entry.
	/// </summary>
	public override string dosthbeforeenter ()
	{
		isInit=false;
		this.sBigSessionID = buttonPara.getPara("sBigSessionID") + string.Empty;
		this.sSmallSessionID = buttonPara.getPara ("sSmallSessionID") + string.Empty;
		this.sSessionType = buttonPara.getPara ("sSessionType") + string.Empty;
		if (StringDeal.isNull (sSessionType)) {
						sSessionType = "normal";
		}
		sOpenNewSession = buttonPara.getPara ("sOpenNewSession") + string.Empty;
		BeanManager.RegistUpdateInfo(typeof(UserSessionManager).ToString(), new updateInfo(fresh));
		BeanManager.RegistUpdateInfo(typeof(SessionScoreManager).ToString(), new updateInfo(fresh));
		BeanManager.RegistUpdateInfo(typeof(SessionFightUserManager).ToString(), new updateInfo(fresh));
		return string.Empty;
	}
	
	/// <summary>
	/// Subscribes SpriteFresh on every enable; dosthbeforeexit removes one subscription.
	/// </summary>
	public void OnEnable(){
		QQDLThread.downAllOverDele+= SpriteFresh;
		base.OnEnable();
	}
	
	/// <summary>
	/// Builds new fresh delegates for removal; the language treats them as equal to the registered
	/// ones because they share target and method.
	/// </summary>
	public override void dosthbeforeexit ()
	{
		QQDLThread.downAllOverDele-= SpriteFresh;
		BeanManager.RemoveUpdateInfo(typeof(UserSessionManager).ToString(), new updateInfo(fresh));
		BeanManager.RemoveUpdateInfo(typeof(SessionScoreManager).ToString(), new updateInfo(fresh));
		BeanManager.RemoveUpdateInfo(typeof(SessionFightUserManager).ToString(), new updateInfo(fresh));
	}
	
	// Update is called once per frame
	void Update () {

		// First draw: once the user bean exists, the chapter bean is reloaded and showSmallMap
		// draws heads, progress and stars.
		if (!isInit && userSession!=null) {
			isInit=true;
			bigSessionBean=(BigSessionBean) BeanManager.getManagerInstance(typeof(BigSessionManager).Name).getBean(this.sBigSessionID);
			if(bigSessionBean!=null)
				showSmallMap(bigSessionBean);
		}

		// Redraw requested by SpriteFresh after downloads end; afterwards SpriteFresh is
		// subscribed to the download event again.
		if (needFresh) {
			needFresh = false;
			bigSessionBean=(BigSessionBean) BeanManager.getManagerInstance(typeof(BigSessionManager).Name).getBean(this.sBigSessionID);
			if(bigSessionBean!=null)
				showSmallMap(bigSessionBean);
			QQDLThread.downAllOverDele+= SpriteFresh;		
		}
		// Cleared before the call so that each value opens the new stage only once.
		if (!StringDeal.isNull (sOpenNewSession)) {
			sOpenNewSession=string.Empty;
			OpenNewSession();
		}
		isUpdate -- ;
		if(isUpdate<=0)
		{
			isUpdate = SPEED;
			if(startdrawLine && drawSlider != null)
			{
				// A full line stops the animation, and playsuoanim on zSuoAndXian receives the
				// stage cover and lock with suo_isback set, so the lock animation takes over from
				// here.
				if( drawSlider.sliderValue>= 1)
				{
					startdrawLine = false;
					drawSlider = null;
					playsuoanim anim = base.gameObject.transform.FindChild("zSuoAndXian").GetComponent<playsuoanim>();
					anim.zz = zz;
					anim.suoother = Opensuo;
					anim.suo_isback = true;
				}
				else 
				{
					drawSlider.sliderValue+= 0.05f;
				}
			}
		}

	}
    /// <summary>
    /// Dispatches on the changed bean's runtime type. A UserSession does nothing, and a
    /// SessionFightUser refreshes the avatar heads. Any other type reloads the user and chapter
    /// beans and refreshes labels and stars when the chapter exists.
    /// </summary>
    public void fresh(object usersession)
    {
        if (usersession.GetType().Equals (typeof(UserSession))) {
				}
		else if (usersession.GetType().Equals (typeof(SessionFightUser))) {
            FreshMapSmall();
				} 
		else {
			userSession = BeanManager.getManagerInstance(typeof(UserSessionManager).Name).getBeanWithOutNet(GlobalGame.sUID);
			bigSessionBean=(BigSessionBean) BeanManager.getManagerInstance(typeof(BigSessionManager).Name).getBean(this.sBigSessionID);
			if(bigSessionBean!=null)
				FreshStar();
		}
	}
	
	//刷新图片
	public void SpriteFresh(){
		// Sets the flag only; the work happens in the next Update.
		needFresh = true;
	}

	private void FreshStar()
	{
		// Refreshes labels, click parameters and stars of every non-endless stage without changing
		// which stages show as cleared. List index x maps to the 1-based child name "btn"+(x+1).
		List<Bean> smallSessionList=bigSessionBean.Opsmallsessiontable;
		int size=smallSessionList.Count;
		Transform begintran = base.transform.FindChild("xinxi");
		examplebutton exbutton = null;
		for(int x=0;x<size;x++)
		{
			//if endless session dont fresh star
			if(UserEndlessSessionBasic.getInstance ().isEndLessSmallSession(smallSessionList[x].getKey()))
				continue;

			begintran.FindChild ("btn"+(x+1)).FindChild ("dd").FindChild ("Labeldd").GetComponent<UILabel>().text = ((SmallSessionBean)smallSessionList[x]).OpsName;
			begintran.FindChild ("btn"+(x+1)).FindChild ("zz").FindChild ("Labelzz").GetComponent<UILabel>().text = ((SmallSessionBean)smallSessionList[x]).OpsName;

			exbutton = begintran.FindChild ("btn"+(x+1)).GetComponent<examplebutton>();
			exbutton.sParaKey = new string[3]{"sSmallSessionID","sBigSessionID","sSessionType"};
			exbutton.ParaValue =new string[3]{smallSessionList[x].getKey(),sBigSessionID,sSessionType};
			// Each stage button reuses the page's own activate and deactivate objects and
			// animations.
			exbutton.UnActiveGameObject=UnActiveGameObject;
			exbutton.ActiveGameObject = ActiveGameObject;
			exbutton.ActiveAnim=ActiveAnim;
			exbutton.UnActiveAnim=UnActiveAnim;

			SessionScoreBean ssBean=((SessionScoreManager)BeanManager.getManagerInstance(typeof(SessionScoreManager).Name)).getBean(((SmallSessionBean)smallSessionList[x]).OpsBigSessionID,smallSessionList[x].getKey());
			if(ssBean!=null)
			{
				// Three star sprites, filled while the index is below the earned count: with 2
				// stars, anspritexing0 and anspritexing1 are filled and anspritexing2 is empty.
				for(int i=0;i<=2;i++)
				{
					string strname = "anspritexing"+i;
					if(i<ssBean.OpiSessionStar)
					{
						begintran.FindChild ("btn"+(x+1)).FindChild ("dd").FindChild ("xingxing").FindChild(strname).GetComponent<UISprite>().spriteName="tub_xiaoxx";
					}
					else 
					{
						begintran.FindChild ("btn"+(x+1)).FindChild ("dd").FindChild ("xingxing").FindChild(strname).GetComponent<UISprite>().spriteName="tub_xiaoxx_1";
					}
				}
			}
		}
	}
	//刷新地图部队
	public void FreshMapSmall()
	{
		// Shows the avatar head of each stage that has fight-user records. An existing map-f-head
		// is only re-activated and keeps its avatar, while a missing one is built from the head
		// and list prefabs.
		List<Bean> smallSessionList=bigSessionBean.Opsmallsessiontable;
		title.text = bigSessionBean.OpsName;
		int size=smallSessionList.Count;
		Transform normalTransform = base.transform.FindChild("xinxi");
		for(int x=0;x<size;x++)
		{
			// Newest fight user first, so beanlist[0] supplies the avatar and the head button's
			// first parameter.
			List<Bean> beanlist=BeanManager.getManagerInstance(typeof(SessionFightUserManager).Name).getListFromCollection("OpdChangeDataTime", OrderType.Desc, new string[]{"sSmallSessionID"}, new string[]{smallSessionList[x].getKey()});
			if(beanlist!=null && beanlist.Count>0)
			{
				//fresh old
				if(normalTransform.FindChild("btn"+(x+1)).FindChild("map-f-head")!=null)
				{
					normalTransform.FindChild("btn"+(x+1)).FindChild("map-f-head").gameObject.SetActive(true);
				}
				//create new
				else{
					// The head starts at the world position of this stage's lock, then moves 50
					// units left in its parent's space with z set to 0.
					Vector3 posi=this.gameObject.transform.FindChild ("zSuoAndXian").FindChild ("suo"+(x+1)).position;
					GameObject headObj=(GameObject)GameObject.Instantiate (ResOldBeanBasic.getAsset("ui_res/ui/map-f-head"));
					headObj.transform.parent=normalTransform.FindChild ("btn"+(x+1));
					headObj.name="map-f-head";
					headObj.transform.position=posi;
					headObj.transform.localPosition=new Vector3(headObj.transform.localPosition.x-50f,headObj.transform.localPosition.y,0f);
					headObj.transform.localScale = Vector3.one;
					headObj.transform.FindChild ("list-qqfriend-map").FindChild("Button").FindChild("l_name").gameObject.SetActive(false);
					GameObject listObj=(GameObject)GameObject.Instantiate (ResOldBeanBasic.getAsset("ui_res/ui/map-f-list"));
					listObj.transform.parent=normalTransform.FindChild ("btn"+(x+1));
					listObj.name="map-f-list";
					// The list starts at the page's position and is pushed to local z -5 within
					// its button.
					listObj.transform.position=this.gameObject.transform.position;
					listObj.transform.localPosition=new Vector3(listObj.transform.localPosition.x,listObj.transform.localPosition.y,-5.0f);
					listObj.transform.localScale = Vector3.one;
					listObj.transform.FindChild ("friend-list").FindChild("UIGrid").GetComponent<QQFriendMapListShow>().sSmallSessionID=smallSessionList[x].getKey();
					listObj.transform.FindChild ("friend-list").FindChild("UIGrid").GetComponent<QQFriendMapListShow>().ActiveGameObject = smallMapActive;
					// The head button toggles the list and its friend-list child, and carries the
					// newest fight user's key and this stage's key.
					headObj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton>().iiActiveGameObject=new GameObject[2]{listObj,listObj.transform.FindChild("friend-list").gameObject};
					headObj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton>().ParaValue[0]=beanlist[0].getKey();
					headObj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton>().ParaValue[1]=smallSessionList[x].getKey();
					headObj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton>().str = "sSmallSessionID";
					headObj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton>().ActiveGameObject=smallMapActive;

					// Avatar bytes come from GlobalGame.QQSpriteTable under the fight user's
					// OpsSubno. The prefab's sprite stays when there is no entry, when LoadImage
					// fails, or when the loaded width is 8 or a side is zero.
					Texture2D mytexture=new Texture2D(100,100);
					if(GlobalGame.QQSpriteTable.ContainsKey(((SessionFightUser)beanlist[0]).OpsSubno))
					{
						byte[] data=(byte[])GlobalGame.QQSpriteTable[((SessionFightUser)beanlist[0]).OpsSubno];
						if(mytexture.LoadImage(data))
						{
							if(mytexture.width ==8 || mytexture.width==0 || mytexture.height==0)
							{}
							else {
								
								Sprite mSprite = Sprite.Create(mytexture, new Rect(0,0,mytexture.width,mytexture.height), new Vector2(0.5f, 0.5f));
								float targetWidth=45f;
								float targetHeight=45f;
								float targetZ = 1f;
								
								// Sprite.Create defaults to 100 pixels per unit, so the scale
								// 45*(100/size) shows the avatar at 45 by 45 units for any image:
								// a 200x200 image is 2 units wide and gets scale 22.5.
								headObj.transform.FindChild("list-qqfriend-map").FindChild("panel").FindChild("Sprite (frame_light1)").localScale=new Vector3(targetWidth*(100f/mytexture.width),targetHeight*(100f/mytexture.height),targetZ);
								headObj.transform.FindChild("list-qqfriend-map").FindChild("panel").FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite=mSprite;
							}
						}
					}
					if(headObj.GetComponent<UIPanel>()!=null)
					{
						GameObject.Destroy(headObj.GetComponent<UIPanel>());
					}
				}
			}
		}
	}

	//刷新地图部队
	private void showSmallMap(BigSessionBean bigSessionBean)
	{
		// Full draw. Heads are handled as in FreshMapSmall, except that an existing head also
		// reloads its avatar; then a second pass marks the cleared stages and stops at the user's
		// current one.
		List<Bean> smallSessionList=bigSessionBean.Opsmallsessiontable;
		title.text = bigSessionBean.OpsName;
		int size=smallSessionList.Count;
		Transform begintran = base.transform.FindChild("xinxi");
		for(int x=0;x<size;x++)
		{

			List<Bean> beanlist=BeanManager.getManagerInstance(typeof(SessionFightUserManager).Name).getListFromCollection("OpdChangeDataTime", OrderType.Desc, new string[]{"sSmallSessionID"}, new string[]{smallSessionList[x].getKey()});
			if(beanlist!=null && beanlist.Count>0)
			{
				//fresh old
				if(begintran.transform.FindChild("btn"+(x+1)).FindChild("map-f-head")!=null)
				{
					begintran.transform.FindChild("btn"+(x+1)).FindChild("map-f-head").gameObject.SetActive(true);
					// Same avatar loading and 45-unit scaling as in FreshMapSmall, applied to the
					// head already under the button.
					Texture2D mytexture=new Texture2D(100,100);
					if(GlobalGame.QQSpriteTable.ContainsKey(((SessionFightUser)beanlist[0]).OpsSubno))
					{
						byte[] data=(byte[])GlobalGame.QQSpriteTable[((SessionFightUser)beanlist[0]).OpsSubno];
						if(mytexture.LoadImage(data))
						{
							if(mytexture.width ==8 || mytexture.width==0 || mytexture.height==0)
							{}
							else {
								
								Sprite mSprite = Sprite.Create(mytexture, new Rect(0,0,mytexture.width,mytexture.height), new Vector2(0.5f, 0.5f));
								float targetWidth=45f;
								float targetHeight=45f;
								float targetZ = 1f;
								begintran.FindChild("btn"+(x+1)).FindChild("map-f-head").transform.FindChild("list-qqfriend-map").FindChild("panel").FindChild("Sprite (frame_light1)").localScale=new Vector3(targetWidth*(100f/mytexture.width),targetHeight*(100f/mytexture.height),targetZ);
								begintran.FindChild("btn"+(x+1)).FindChild("map-f-head").transform.FindChild("list-qqfriend-map").FindChild("panel").FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite=mSprite;
							}
						}
					}
				}
				else
				{
					//create new
					Vector3 posi=this.gameObject.transform.FindChild ("zSuoAndXian").FindChild ("suo"+(x+1)).position;
					GameObject headObj=(GameObject)GameObject.Instantiate (ResOldBeanBasic.getAsset("ui_res/ui/map-f-head"));
					headObj.transform.parent=begintran.transform.FindChild ("btn"+(x+1));
					headObj.name="map-f-head";
					headObj.transform.position=posi;
					headObj.transform.localPosition=new Vector3(headObj.transform.localPosition.x-50f,headObj.transform.localPosition.y,0f);
					headObj.transform.localScale = Vector3.one;
					headObj.transform.FindChild ("list-qqfriend-map").FindChild("Button").FindChild("l_name").gameObject.SetActive(false);
					GameObject listObj=(GameObject)GameObject.Instantiate (ResOldBeanBasic.getAsset("ui_res/ui/map-f-list"));
					listObj.transform.parent=begintran.transform.FindChild ("btn"+(x+1));
					listObj.name="map-f-list";
					listObj.transform.position=this.gameObject.transform.position;
					listObj.transform.localPosition=new Vector3(listObj.transform.localPosition.x,listObj.transform.localPosition.y,-5.0f);
					listObj.transform.localScale = Vector3.one;
					listObj.transform.FindChild ("friend-list").FindChild("UIGrid").GetComponent<QQFriendMapListShow>().sSmallSessionID=smallSessionList[x].getKey();
					listObj.transform.FindChild ("friend-list").FindChild("UIGrid").GetComponent<QQFriendMapListShow>().ActiveGameObject = smallMapActive;

					Texture2D mytexture=new Texture2D(100,100);
					if(GlobalGame.QQSpriteTable.ContainsKey(((SessionFightUser)beanlist[0]).OpsSubno))
					{
						byte[] data=(byte[])GlobalGame.QQSpriteTable[((SessionFightUser)beanlist[0]).OpsSubno];
						if(mytexture.LoadImage(data))
						{
							if(mytexture.width ==8 || mytexture.width==0 || mytexture.height==0)
							{}
							else {
								
								Sprite mSprite = Sprite.Create(mytexture, new Rect(0,0,mytexture.width,mytexture.height), new Vector2(0.5f, 0.5f));
								float targetWidth=45f;
								float targetHeight=45f;
								float targetZ = 1f;
								headObj.transform.FindChild("list-qqfriend-map").FindChild("panel").FindChild("Sprite (frame_light1)").localScale=new Vector3(targetWidth*(100f/mytexture.width),targetHeight*(100f/mytexture.height),targetZ);
								headObj.transform.FindChild("list-qqfriend-map").FindChild("panel").FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite=mSprite;
							}
						}
					}
					// New heads start with isback false here; FreshMapSmall leaves the prefab's
					// value.
					headObj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton>().isback = false;
					headObj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton>().iiActiveGameObject=new GameObject[2]{listObj,listObj.transform.FindChild("friend-list").gameObject};
					headObj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton>().ParaValue[0]=beanlist[0].getKey();
					headObj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton>().ParaValue[1]=smallSessionList[x].getKey();
					headObj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton>().str = "sSmallSessionID";
					headObj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton>().ActiveGameObject=smallMapActive;
					if(headObj.GetComponent<UIPanel>()!=null)
					{
						GameObject.Destroy(headObj.GetComponent<UIPanel>());
					}
				}
				
			}
		}


		//fresh star
		for(int x=0;x<size;x++)
		{
			//if endless session dont fresh star
			if(UserEndlessSessionBasic.getInstance ().isEndLessSmallSession(smallSessionList[x].getKey()))
				continue;
			
			// Endless stages were skipped above, so they neither end the loop nor show as cleared.
			begintran.FindChild ("btn"+(x+1)).FindChild ("dd").FindChild ("Labeldd").GetComponent<UILabel>().text = ((SmallSessionBean)smallSessionList[x]).OpsName;
			begintran.FindChild ("btn"+(x+1)).FindChild ("zz").FindChild ("Labelzz").GetComponent<UILabel>().text = ((SmallSessionBean)smallSessionList[x]).OpsName;
			
			examplebutton exbutton = begintran.FindChild ("btn"+(x+1)).GetComponent<examplebutton>();
			exbutton.sParaKey = new string[3]{"sSmallSessionID","sBigSessionID","sSessionType"};
			exbutton.ParaValue =new string[3]{smallSessionList[x].getKey(),sBigSessionID,sSessionType};
			exbutton.UnActiveGameObject=UnActiveGameObject;
			exbutton.ActiveGameObject = ActiveGameObject;
			exbutton.ActiveAnim=ActiveAnim;
			exbutton.UnActiveAnim=UnActiveAnim;

			//search for fight
			if(userSession == null || StringDeal.isNull(userSession.getKey()) || StringDeal.isNull(((UserSession)userSession).OpsSmallSessionID) || "0".Equals(((UserSession)userSession).OpsSmallSessionID) || int.Parse(((UserSession)userSession).OpsSmallSessionID)<=int.Parse(smallSessionList[x].getKey()))
			{
				// A stage is the frontier when the user has no session, key or stage id, the id is
				// "0", or it is numerically at most this stage's key. Its zz cover shows and the
				// loop ends, leaving later stages as the prefab has them. The earlier checks
				// short-circuit, so only real ids reach int.Parse, and both must be integers.
				// Example: a user on 1003 with stages 1001 to 1004 clears 1001 and 1002 and stops
				// at 1003.
				begintran.FindChild ("btn"+(x+1)).FindChild ("zz").gameObject.SetActive(true);
				break;
			}
			else
			{
				// A cleared stage gets its connecting line xian2/line(x+1) filled completely, its
				// dd face shown and its stars set.
				if(base.transform.FindChild("xian2").FindChild("line"+(x+1))!=null)
				{
					UISlider slider=base.transform.FindChild ("xian2").FindChild ("line"+(x+1)).GetComponent<UISlider>();
					if(slider!=null)
					{
						slider.sliderValue = 1f;
					}
				}

				begintran.FindChild ("btn"+(x+1)).FindChild ("dd").gameObject.SetActive(true);


				SessionScoreBean ssBean=((SessionScoreManager)BeanManager.getManagerInstance(typeof(SessionScoreManager).Name)).getBean(((SmallSessionBean)smallSessionList[x]).OpsBigSessionID,smallSessionList[x].getKey());
				if(ssBean!=null)
				{
					for(int i=0;i<=2;i++)
					{
						string strname = "anspritexing"+i;
						if(i<ssBean.OpiSessionStar)
						{
							begintran.FindChild ("btn"+(x+1)).FindChild ("dd").FindChild ("xingxing").FindChild(strname).GetComponent<UISprite>().spriteName="tub_xiaoxx";
						}
						else 
						{
							begintran.FindChild ("btn"+(x+1)).FindChild ("dd").FindChild ("xingxing").FindChild(strname).GetComponent<UISprite>().spriteName="tub_xiaoxx_1";
						}
					}
				}
			}
		}
	}

	public void OpenNewSession()
	{
		// Local variables shadow the fields here. The cached user session must exist, since its
		// fields are read without a null check, while the stage list comes from this page's
		// sBigSessionID.
		UserSession userSession=(UserSession)BeanManager.getManagerInstance(typeof(UserSessionManager).Name).getBeanWithOutNet(GlobalGame.sUID);
		string bigsessionId=userSession.OpsBigSessionID;
		string smallsessionId = userSession.OpsSmallSessionID;
		BigSessionBean bigSessionBean=(BigSessionBean)BeanManager.getManagerInstance(typeof(BigSessionManager).Name).getBean(this.sBigSessionID);
		List<Bean> smallSessionList=bigSessionBean.Opsmallsessiontable;


		SessionScoreManager ssmanager=(SessionScoreManager)BeanManager.getManagerInstance(typeof(SessionScoreManager));
		// Score of the stage this page was opened with (sSmallSessionID).
		SessionScoreBean thisEndBean=ssmanager.getBean(sBigSessionID,sSmallSessionID);
		if(thisEndBean!=null)
		{
		}

		// When that stage is the chapter's last and has exactly one fight, the page's own button
		// is aimed at the user's chapter with showGirl as its active objects, and no line is
		// animated.
		if(smallSessionList[smallSessionList.Count-1].getKey().Equals(sSmallSessionID) && thisEndBean !=null && thisEndBean.OpiFightTimes==1)
		{
			this.sParaKey=new string[]{"sBigSessionID"};
			ParaValue=new string[]{bigsessionId};
			ActiveGameObject = this.showGirl;
		}
		else {
			// Finds the index of the player's current stage; if it is absent, count ends at
			// smallSessionList.Count and the lookups below use that value.
			int count=0;
			for(;count<smallSessionList.Count;count++)
			{
				if(smallSessionList[count].getKey().Equals(smallsessionId))
				{
					break;
				}
			}
			// Button names are 1-based, so btn(count) is the stage before the current one and
			// btn(count+1) the current one. With the user at index 2, btn2 is completed and btn3
			// is unlocked. For count 0 the names btn0 and line0 are looked up, and the null checks
			// below decide what runs.
			Transform lineTrans = base.gameObject.transform.FindChild ("xinxi").FindChild ("btn"+(count));
			Transform newTran = base.gameObject.transform.FindChild ("xinxi").FindChild ("btn"+(count+1));
			if(lineTrans!=null)
			{
				// These stars come from the score stored under the user's current chapter and
				// stage ids.
				SessionScoreBean ssBean=((SessionScoreManager)BeanManager.getManagerInstance(typeof(SessionScoreManager).Name)).getBean(bigsessionId,smallsessionId);
				if(ssBean !=null)
				{
					for(int i=0;i<=2;i++)
					{
						string strname = "anspritexing"+i;
						if(i<ssBean.OpiSessionStar)
						{
							lineTrans.FindChild ("dd").FindChild ("xingxing").FindChild(strname).GetComponent<UISprite>().spriteName="tub_xiaoxx";
						}
						else 
						{
							lineTrans.FindChild ("dd").FindChild ("xingxing").FindChild(strname).GetComponent<UISprite>().spriteName="tub_xiaoxx_1";
						}
					}
				}
				// The previous stage switches from its zz cover to its dd face.
				lineTrans.FindChild ("dd").gameObject.SetActive(true);
				lineTrans.FindChild ("zz").gameObject.SetActive(false);
			}
			if(newTran != null)
			{
				// smallSessionList[count] is read whenever newTran exists, so count must stay below
				// smallSessionList.Count here.
				newTran.FindChild ("zz").FindChild ("Labelzz").GetComponent<UILabel>().text = ((SmallSessionBean)smallSessionList[count]).OpsName;
			}
			// line(count) joins the previous stage to the current one. When it exists, its slider
			// restarts at 0 and the current stage's cover is hidden; Update then fills the line
			// and starts the lock animation.
			Transform xian2Tran= base.gameObject.transform.FindChild ("xian2").FindChild ("line"+count);
			if(xian2Tran != null)
			{
				zz = base.gameObject.transform.FindChild ("xinxi").FindChild ("btn"+(count+1)).FindChild ("zz").gameObject;
				Opensuo = base.gameObject.transform.FindChild ("zSuoAndXian").FindChild("suo"+(count+1)).gameObject;
				drawSlider = xian2Tran.GetComponent<UISlider>();
				drawSlider.sliderValue=0f;
				base.gameObject.transform.FindChild ("xinxi").FindChild ("btn"+(count+1)).FindChild ("zz").gameObject.SetActive(false);
				startdrawLine = true;
			}
		}
	}
}


/// <summary>
/// Back button of a stage page. On enable it targets the chapter from sBigSessionID, or, if that is
/// empty, the chapter owning the sSmallSessionID stage, and stores that chapter's normalSmall
/// object in UnActiveGameObject[1].
/// </summary>
public class SmallSessionBack : examplebutton
{
	/// <summary>
	/// The new keyword hides the base method, so base.Start is called explicitly to keep the
	/// button's own setup.
	/// </summary>
	new void Start () {
		base.Start (); 
	}

	new void OnEnable() {

		string bigsessionid = buttonPara.getPara ("sBigSessionID") + string.Empty;
		if (StringDeal.isNull (bigsessionid)) {
						string smallsessionid=buttonPara.getPara("sSmallSessionID") + string.Empty;
						if(!StringDeal.isNull(smallsessionid))
						{
										// The stage bean is read from the cache without network
										// and must exist, because its OpsBigSessionID is read
										// directly.
										bigsessionid=((SmallSessionBean)BeanManager.getManagerInstance(typeof(SmallSessionManager)).getBeanWithOutNet(smallsessionid)).OpsBigSessionID;
						}
				}
		ParaValue = new string[]{bigsessionid};
		sParaKey = new string[]{"sBigSessionID"};
		// Looks two levels up for a child named "normalSmall" plus the chapter id. The array needs
		// at least two slots and the object must exist, otherwise this line throws.
		UnActiveGameObject [1] = base.transform.parent.parent.FindChild ("normalSmall" + bigsessionid).gameObject;

		base.OnEnable();
	}
}
}

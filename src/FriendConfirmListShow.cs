/*
 * Builds the scrollable list of pending friend requests from FriendConfirmManager beans, sorted by
 * opiLevel in descending order. Start loads the row prefab, through a coroutine if it is not
 * ready. Update builds the rows once the prefab is present, and again whenever SpriteFresh,
 * subscribed to QQDLThread.downAllOverDele, reports finished downloads. fresh, registered for
 * FriendConfirmManager updates on entry, rebuilds the rows and shows a success message for a bean
 * whose getDoType is 0. Each row's agree and reject buttons receive the requester's ID.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendConfirmListShow : FunctionBasic
    {
    	public UIDraggableCamera listcamera;
    	public GameObject UITiledSpriteCurrent;
    	public GameObject UITiledSpriteFriendList;
    	public UITable table;
    	public GameObject[] UnActiveGameObject;
    	public GameObject[] ActiveGameObject;
    	public int maxLines;
    	private bool isInit;
    	public string sRowPrefabName = string.Empty;
    	private Object prefabobj;
    	/// <summary>
    	/// Textures created for row avatars. They are not destroyed along with the row GameObjects,
    	/// so each rebuild and exit destroys them through this list.
    	/// </summary>
    	private List<Texture2D> rowTextures = new List<Texture2D>();
    	
    	private void destroyRowTextures()
    	{
    		foreach (Texture2D t in rowTextures)
    			Object.Destroy(t);
    		rowTextures.Clear();
    	}

        // Use this for initialization
        void Start()
        {
            base.Start();
            table = gameObject.transform.GetComponent<UITable>();
            // If the prefab is not loaded yet, the coroutine delivers it later through setmyobj,
            // and Update waits until prefabobj is non-null.
            ResOldBean resOldBean = (ResOldBean)ResOldBeanBasic.getInstance().getprepareAsset(this.sRowPrefabName, this.setmyobj, 0);
            this.prefabobj = resOldBean.mainasset;
            if (this.prefabobj == null)
            {
                base.StartCoroutine(ResOldBeanBasic.getInstance().getRes(resOldBean, this.setmyobj, 0));
            }
        }
    	public void setmyobj(Object o, object i)
    	{
    		this.prefabobj = o;
    	}
        public override string dosthbeforeenter()
        {
            // From here on, each FriendConfirmManager update calls fresh until dosthbeforeexit
            // removes it.
            BeanManager.RegistUpdateInfo("AssemblyCSharp.FriendConfirmManager", fresh);
            // Reset so Update builds the list once again for this entry.
            isInit = false;
            return UITiledSpriteFriendList.name;
        }

        public void OnEnable()
        {
            QQDLThread.downAllOverDele += new DownAllOverDele(SpriteFresh);
            base.OnEnable();
        }
        public override void dosthbeforeexit()
        {
            // Removes the handlers added in OnEnable and dosthbeforeenter, then destroys the row
            // textures and the rows themselves.
            QQDLThread.downAllOverDele -= new DownAllOverDele(SpriteFresh);
            BeanManager.RemoveUpdateInfo("AssemblyCSharp.FriendConfirmManager", fresh);
            destroyRowTextures();
            int count = this.gameObject.transform.childCount;
            try
            {
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        // Destroy takes effect at the end of the frame, so childCount and
                        // GetChild(i) stay valid throughout the loop.
                        Destroy(this.gameObject.transform.GetChild(i).gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning("e=" + e.ToString());
            }
            MyDebug.Log("friend", "friend confirm list exit");
        }

    	public void SpriteFresh()
        {
            // Only sets a flag; the rebuild itself happens in the next Update.
            needFresh = true;
        }
        bool needFresh = false;

    	// Update is called once per frame
    	void Update ()
    	{
    		// The first build runs once per entry, on the first frame where the prefab is
    		// available.
    		if (!isInit && prefabobj != null)
    		{
    			MyDebug.Log("friend", "friend confirm list show!!!!!!!!");
    			isInit=true;

                List<Bean> l = BeanManager.getManagerInstance("FriendConfirmManager").getListFromCollection("opiLevel", OrderType.Desc, null, null);
    			if(l!=null)
    			{
    				addRowObject(l);
    			}
                MyDebug.Log("friend", "friend confirm list is null!!!!!!!!");
    		}
            if(needFresh)
            {
                needFresh = false;
                List<Bean> l = BeanManager.getManagerInstance("FriendConfirmManager").getListFromCollection("opiLevel", OrderType.Desc, null, null);
                if (l != null)
                {
                    addRowObject(l);
                }
                // The download handler is subscribed again after each rebuild.
                QQDLThread.downAllOverDele += new DownAllOverDele(SpriteFresh);
            }
    	}
    	
    	private void addRowObject(List<Bean> list)
    	{
    		// Old textures and rows are cleared first, so each call rebuilds the whole list from
    		// the given beans.
    		destroyRowTextures();
    		int count = this.gameObject.transform.childCount;
    		try
    		{
    			if (count > 0)
    			{
    				for (int i = 0; i < count; i++)
    				{
    					Destroy(this.gameObject.transform.GetChild(i).gameObject);
    				}
    			}
    		}
    		catch (System.Exception e)
    		{
    			Debug.LogWarning("e=" + e.ToString());
    		}
    		int size = list.Count;
    		FriendConfirmBean fcb = null;
    		examplebutton example = null;
    		FriendConfirmAgree fca = null;
    		FriendConfirmReject fcr = null;

    		MyDebug.Log("friend", "friend confirm list count:"+size);

    		for (int i=0; i< size; i++)
    		{
    			fcb=(FriendConfirmBean)list[i];

    			// Instantiate needs prefabobj to be loaded; every caller checks for it or runs
    			// after Update has.
    			GameObject go = (GameObject)Instantiate(prefabobj);
                CardSysBean card = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(fcb.OpsCardID);
    			// Names descend with position: for 3 rows, index 0 gets T.getOrderStr(3) and index
    			// 2 gets T.getOrderStr(1).
    			go.name="item"+T.getOrderStr(size-i);
    			go.transform.parent=this.gameObject.transform;
    			
    			go.transform.FindChild("Button").FindChild("l_name").GetComponent<UILabel>().text= "" + fcb.opsName + "(LV" + fcb.opiLevel + ")";
    			go.transform.FindChild("Button").FindChild("Label_jifen").GetComponent<UILabel>().text= "" + fcb.OpiFightScore;

    			go.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
    			go.transform.GetComponent<UIDragCamera>().draggableCamera = this.listcamera;

    			Texture2D tempTexture = new Texture2D(100, 100);
    			rowTextures.Add(tempTexture);
    			// The avatar bytes are keyed by opsFriendSub, the key FriendConfirmManager.putBean
    			// queues downloads under; rows whose download has not arrived keep the default
    			// frame.
    			if (GlobalGame.QQSpriteTable.ContainsKey(fcb.opsFriendSub))
    			{
    				byte[] data = (byte[])GlobalGame.QQSpriteTable[fcb.opsFriendSub];
    				// Images that fail to load, that have width 8, or that have zero size are
    				// skipped.
    				if (tempTexture.LoadImage(data) && tempTexture.width != 8 && tempTexture.width != 0 && tempTexture.height != 0)
    				{
    					Sprite temp = Sprite.Create(tempTexture, new Rect(0, 0, tempTexture.width, tempTexture.height), new Vector2(0.5f, 0.5f));
    					float x = 100f;
    					float y = 100f;
    					float z = 1;
    					// The scale makes the sprite appear 100 by 100. For example, a 50-wide
    					// texture gets x = 100 * (100 / 50) = 200, and a 200-wide one gets 50.
    					go.transform.FindChild("Button").FindChild("panel").FindChild("Sprite (frame_light1)").localScale = new Vector3((float)(x * (100f / tempTexture.width)), (float)(y * (100f / tempTexture.height)), z);
    					go.transform.FindChild("Button").FindChild("panel").FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite = temp;
    				}
    			}
    			
    			go.transform.localPosition=new Vector3(0f,0f,0f);
    			go.transform.localScale = new Vector3(1f, 1f, 1f);
    			
    			go.SetActive(true);
    			
    			example =go.transform.FindChild("Button").GetComponent<examplebutton>();
    			example.sParaKey=new string[]{"OpsName","OpsSmallSessionID", "OpsCardInfo", "OpsSubno", "OpiLv", "OpiRound"};
    			// Values line up with the keys above position by position: name, session ID, card
    			// info, sub, level, round.
    			example.ParaValue=new string[]{fcb.opsName,fcb.OpsSmallSessionID, fcb.OpsCardInfo, fcb.opsFriendSub, fcb.opiLevel+string.Empty, fcb.OpiRound+ string.Empty};
    			example.UnActiveGameObject=UnActiveGameObject;
    			example.ActiveGameObject=ActiveGameObject;

    			fca=go.transform.FindChild("btn-ty").GetComponent<FriendConfirmAgree>();
    			// Agree and reject both read ParaValue[0] on click, so the friend ID must stay at
    			// index 0.
    			fca.sParaKey=new string[]{"sTUID"};
    			fca.ParaValue=new string[]{fcb.opsFriendID};

    			fcr=go.transform.FindChild("btn-jj").GetComponent<FriendConfirmReject>();
    			fcr.sParaKey=new string[]{"sTUID"};
    			fcr.ParaValue=new string[]{fcb.opsFriendID};

    		}

            // Strictly more rows than maxLines unlocks the head. For example, with maxLines 5, a
            // list of 5 rows stays locked and a list of 6 does not.
            if (size > maxLines)
            {
                listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
            }
            else
            {
                listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);    
            }
    		// The scroll camera is hidden entirely when there are no requests.
    		if(size==0)
    		{
                listcamera.gameObject.SetActive(false);
    		}
    		else 
    		{
                listcamera.gameObject.SetActive(true);
    		}
    		// Asks the UITable to lay out the new rows.
    		table.repositionNow=true;
    	}

        private void fresh(object bean)
        {
            // Removes the current rows first, though addRowObject below clears them again.
            int count = this.gameObject.transform.childCount;
            try
            {
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        Destroy(this.gameObject.transform.GetChild(i).gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning("e=" + e.ToString());
            }
            // Shows the success message via Capacity only for a bean whose getDoType is 0; every
            // update then rebuilds the list.
            if ((int)((Bean)bean).getDoType() == 0)
            {
    			GameObject.Find ("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName(this.gameObject.transform.parent.name, "添加好友成功");
            }
            List<Bean> l = BeanManager.getManagerInstance("FriendConfirmManager").getListFromCollection("opiLevel", OrderType.Desc, null, null);
            if (l != null)
            {
                addRowObject(l);
            }
        }
    }
}

/*
 * Builds a dragable list of goods rows under a UITable. Start fetches the row prefab, either
 * directly or through a coroutine that hands it back via setmyobj. dosthbeforeenter clears isInit,
 * and Update then builds the rows once, after the prefab is present, from the GoodsManager tree
 * named by index. Each row gets its name and price labels, the list's drag camera, and a
 * BuyBagsLogic set up with the goods ID and the shared panel arrays. dosthbeforeexit destroys the
 * rows so the next entry rebuilds them from current data.
 */
using UnityEngine;
namespace AssemblyCSharp
{
    public class BagListShow : FunctionBasic
    {
        public UIDraggableCamera listcamera;
        public GameObject UITiledSpriteCurrent;
        public GameObject UITiledSpriteNow;              //下方按钮UITiledSprite
        public GameObject[] UnActiveGameObject;     //队伍中卡片的显示对象  用于刷新显示数据
        public GameObject[] ActiveGameObject;       //队伍中卡片的隐藏对象  用于刷新显示数据
        public UITable table;                       //列表面板
        /// <summary>
        /// Key passed to GoodsManager.getTree to choose the goods tree; it is also copied onto
        /// every row's BuyBagsLogic.
        /// </summary>
        public string index;
        public int maxLines;                            //显示最大行数
        /// <summary>
        /// False after entry, set true once Update has tried to build, so rows are built at most
        /// once per entry.
        /// </summary>
        bool isInit;                                    //初始化数据
        public string sRowPrefabName = string.Empty;
        /// <summary>
        /// Row template; it stays null until the asset is available, which holds back Update.
        /// </summary>
        Object prefabobj;

        void Start()
        {
            base.Start();
            table = gameObject.transform.GetComponent<UITable>();
            
            // If the prepared asset already has its mainasset, it is used at once; otherwise
            // getRes runs as a coroutine and setmyobj stores the result later.
            ResOldBean resoldbean_prefabobj = ResOldBeanBasic.getInstance().getprepareAsset(sRowPrefabName,
                new setMyObj(setmyobj), 0);// 预加载卡片图片   
            prefabobj = resoldbean_prefabobj.mainasset;
            if (prefabobj == null)
            {
                StartCoroutine(ResOldBeanBasic.getInstance().getRes(resoldbean_prefabobj, new setMyObj(setmyobj), 0));// prefab的路径  
            }

           
        }

        /// <summary>
        /// Load callback; the second argument (the 0 passed from Start) is not used.
        /// </summary>
        public  void  setmyobj(UnityEngine.Object o,object i)
        {
            prefabobj = o;
        }

        //界面出现方法
        #region 初始化页面资源及数据
        public override string dosthbeforeenter()
        {
            //表示可以进入某个界面
            isInit = false;
            // Entering returns the name of the bottom button sprite object to the caller.
            return UITiledSpriteNow.name;
        }
        void OnEnable()
        {
            base.OnEnable();
        }
        #endregion

        #region 退出面板时候销毁面板行
        public override void dosthbeforeexit()
        {
            //表示可以离开某个界面
            int tcCount = gameObject.transform.childCount;

            // Destroy is deferred to the end of the frame, so childCount and GetChild(a) stay
            // valid for the whole loop.
            try
            {
                if (tcCount > 0)
                {
                    for (int a = 0; a < tcCount; a++)
                    {
                        Destroy(gameObject.transform.GetChild(a).gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning("e="+e.ToString());
            }
        }
        #endregion

        void Update()
        {
            // If getTree returns null, isInit is still set, so nothing is built until the next
            // entry resets it.
            if (!isInit&& prefabobj!=null)
            {
                isInit = true;
                GoodsTree bag = ((GoodsManager)BeanManager.getManagerInstance("GoodsManager")).getTree(index);
                if (bag != null)
                {
                    addRowObject(bag);
                }
            }
        }

        
        /// <summary>
        /// Replaces all rows with one per bean in the tree and then updates drag locking, camera
        /// visibility and table layout.
        /// </summary>
        void addRowObject(GoodsTree list)
        {
            //destroy old objects 
            int tcCount = gameObject.transform.childCount;
            // The old rows are only marked for destruction, so the new rows are added while the
            // old ones still exist until the frame ends.
            try
            {
                if (tcCount > 0)
                {
                    for (int a = 0; a < tcCount; a++)
                    {
                        Destroy(gameObject.transform.GetChild(a).gameObject);
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning("e=" + e.ToString());
            }
            //添加physicobject

            int iCount = list.beanList == null ? 0 : list.beanList.Count;
            GoodsBean member = null;
            BuyBagsLogic buyBagsLogic = null;
            MyDebug.Log("friend", "friend list count:" + iCount);
            for (int i = 0; i < iCount; i++)
            {
                member = (GoodsBean)list.beanList[i];
                GameObject go = (GameObject)Instantiate(prefabobj);
                // The row name is built from the 1-based position, e.g. the first bean gives
                // "item" plus T.getOrderStr(1).
                go.name = "item" + T.getOrderStr(i + 1);
                go.transform.parent = gameObject.transform;
                go.transform.FindChild("l_name").GetComponent<UILabel>().text = string.Empty + member.opsGoodsName;
                go.transform.FindChild("l_price").GetComponent<UILabel>().text = "[3f0000]" + member.opiGoldPrice + "[-]";
                //让所属孩子都携带  UIDragCamera
                go.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera = listcamera;// Button 必须带上这个  组建啦 ！！  
                go.transform.GetComponent<UIDragCamera>().draggableCamera = listcamera;  // Button 必须带上这个  组建啦 ！！ !
                // Position and scale are reset after parenting so each row starts at the table's
                // origin at unit scale before repositionNow lays it out.
                go.transform.localPosition = new Vector3(0, 0, 0);
                go.transform.localScale = new Vector3(1f, 1f, 1f);


                go.SetActive(true);
                //给挑战函数赋值
                buyBagsLogic = go.transform.FindChild("Button_del").GetComponent<BuyBagsLogic>();
                buyBagsLogic.sGoodsID = member.opsGoodsID;
                buyBagsLogic.sIndex = index;
                buyBagsLogic.UnActiveGameObject = UnActiveGameObject;
                buyBagsLogic.ActiveGameObject = ActiveGameObject;
            }
            //多行 开启拖动效果
            if (iCount > maxLines)
            {
                listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
            }
            else
            {
                listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
            }
            // The whole camera is hidden when there are no rows.
            if (iCount <= 0)
            {
                listcamera.gameObject.SetActive(false);
            }
            else
            {
                listcamera.gameObject.SetActive(true);
            }
            // Asks UITable to lay out its children again on its next update.
            table.repositionNow = true;

        }
    }
}

/*
 * Builds a scrollable list of notices. Start resolves the row prefab and loads it by coroutine if
 * it is not ready. Each enable sends the FirstConnect logic request when LockWindow accepts the
 * key. Once the prefab exists and isInit is false, Update sorts the NoticeManager beans, clears
 * the old rows and instantiates one row per notice under the UITable. A successful server reply
 * resets isInit, so the next frame rebuilds the list.
 */
using AssemblyCSharp;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class NoticeListShow : SendServerEventProcess
    {
        public string key = string.Empty;

        /// <summary>
        /// False means the list must be rebuilt. Update sets it true before building, and a
        /// successful dealIOData sets it false again.
        /// </summary>
        private bool isInit = false;

        public string sRowPrefabName = string.Empty;

        private UnityEngine.Object prefabobj;

        public UITable table;

        public UIDraggableCamera listcamera;

        // Use this for initialization
        void Start()
        {
            base.Start();
            // Replaces any table assigned in the inspector with the UITable on this same object.
            this.table = base.gameObject.transform.GetComponent<UITable>();

            ResOldBean res = ResOldBeanBasic.getInstance().getprepareAsset(this.sRowPrefabName, new setMyObj(this.setmyobj), 0);
            this.prefabobj = res.mainasset;
            // A null mainasset means the prefab is not loaded yet. The coroutine later hands it to
            // setmyobj, and Update builds nothing until then.
            if (this.prefabobj == null)
            {
                StartCoroutine(ResOldBeanBasic.getInstance().getRes(res, new setMyObj(this.setmyobj), 0));
            }
        }

        public void setmyobj(UnityEngine.Object o, object i)
        {
            Debug.Log("setmyobj o====" + o);
            this.prefabobj = o;
        }

        public override string dosthbeforeenter()
        {
            return string.Empty;
        }

        public void OnEnable()
        {
            base.OnEnable();
            // The key is set on every enable and used both for the LockWindow check and in
            // getIOData.
            key = "FirstConnectLogic|FirstConnect";

            if (this.LockWindow(key))
            {
                SendServerDele sds = new SendServerDele(this.sendToServer);
                sds.BeginInvoke(null, null);
            }
        }

        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            ServerLogicReturn slr = (ServerLogicReturn)iodata.getO();
            if (slr.getsResult().Equals("success"))
            {
                isInit = false;
            }
            else
            {

            }
        }

        public override IOData getIOData()
        {
            return new IOData(50, key, null) { sourceType = IOSourcetype.sourceType_NET, dataType = IODataType.dataType_Logic };
        }

        public override void dosthbeforeexit()
        {
            // Destroy takes effect at the end of the frame, so childCount and the child indices
            // stay stable while the loop runs.
            int childnum = base.gameObject.transform.childCount;
            try
            {
                if (childnum > 0)
                {
                    for (int i = 0; i < childnum; i++)
                    {
                        Destroy(base.gameObject.transform.GetChild(i).gameObject);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("e=" + e.ToString());
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (!isInit && this.prefabobj != null)
            {
                isInit = true;

                List<Bean> list = BeanManager.getManagerInstance("NoticeManager").getListFromCollection(null, OrderType.Desc, null, null);


                Bean[] barr = list.ToArray();
                int bcount = barr.Length;
                Bean bi = null;
                // Bubble sort run from the end: each pass moves the highest-ranked remaining
                // notice to the front. A larger opIsTop ranks higher, and on equal opIsTop a
                // smaller opiNoticeOrder ranks higher. Example: (top 0, order 1), (top 1, order
                // 5), (top 1, order 2) becomes (1,2), (1,5), (0,1).
                for (int i = bcount - 1; i >= 1; i--)
                {
                    for (int j = bcount - 1; j >= bcount - i; j--)
                    {
                        if (((NoticeBean)barr[j]).opIsTop > ((NoticeBean)barr[j - 1]).opIsTop || (((NoticeBean)barr[j]).opIsTop == ((NoticeBean)barr[j - 1]).opIsTop && ((NoticeBean)barr[j]).opiNoticeOrder < ((NoticeBean)barr[j - 1]).opiNoticeOrder))
                        {
                            bi = barr[j];
                            barr[j] = barr[j - 1];
                            barr[j - 1] = bi;
                        }
                    }
                }
                list = new List<Bean>(barr);
                if (list != null)
                {
                    addRowObject(list);
                }
            }
        }

        private void addRowObject(List<Bean> list)
        {
            // Old rows are cleared before new ones are added, so a rebuild never leaves
            // duplicates. Each row is named "item" plus T.getOrderStr of its 1-based position.
            int childnum = base.gameObject.transform.childCount;
            try
            {
                if (childnum > 0)
                {
                    for (int i = 0; i < childnum; i++)
                    {
                        Destroy(base.gameObject.transform.GetChild(i).gameObject);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("e=" + e.ToString());
            }

            int size = list.Count;
            NoticeBean dtbean = null;
            MyDebug.Log("notice", "count:" + size);
            for (int i = 0; i < size; i++)
            {
                dtbean = (NoticeBean)list[i];
                GameObject gameobj = (GameObject)Instantiate(prefabobj);
                gameobj.name = "item" + T.getOrderStr(i + 1);
                gameobj.transform.parent = base.gameObject.transform;
                // The title gets a leading newline; the detail is the notice intro passed through
                // noticeAnalyze.
                gameobj.transform.FindChild("Label-Title").GetComponent<UILabel>().text = System.Environment.NewLine + dtbean.opsTitle;
                gameobj.transform.FindChild("Label-Detail").GetComponent<UILabel>().text = noticeAnalyze(dtbean.opsIntro);

                gameobj.GetComponent<UIDragCamera>().draggableCamera = listcamera;
                // Position and scale are reset after parenting so the row sits in the table's
                // local frame; repositionNow then makes the table lay the rows out.
                gameobj.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
                gameobj.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                gameobj.SetActive(true);
            }
            this.table.repositionNow = true;
            this.listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
        }

        /// <summary>
        /// Scans the text for paired markers. Text between two %w% markers is formatted by
        /// analyzeWords and appended, while text between two %p% markers goes to analyzePic and
        /// adds nothing. Text outside marker pairs is dropped, and an unpaired marker ends the
        /// scan. For "%w%Hi%n%there%w%" the result is three spaces, Hi, a newline, three spaces,
        /// there.
        /// </summary>
        private string noticeAnalyze(string detail)
        {
            if(detail == null)
            {
                return string.Empty;
            }
            int loc = 0;
            int index1 = 0;
            int index2 = 0;
            string block = null;
            string res = string.Empty;

            MyDebug.Log("notice", "loc:" + loc + "length:" + detail.Length);

            while (loc < detail.Length)
            {
               
                index1 = detail.IndexOf("%w%", loc);
                if (index1 >= 0)
                {
                   

                    MyDebug.Log("notice", "index1:" + index1);

                    index2 = detail.IndexOf("%w%", index1 + 3);
                    if (index2 >= 0)
                    {

                        MyDebug.Log("notice", "index2:" + index2);
                        
                        block = detail.Substring(index1 + 3, index2 - index1 - 3);
                        res += analyzeWords(block);
                    }
                    else
                    {
                        break;
                    }

                    loc = index2 + 3;
                    continue;
                }
                index1 = detail.IndexOf("%p%", loc);
                if (index1 >= 0)
                {
                    index2 = detail.IndexOf("%p%", index1 + 3);
                    if (index2 > 0)
                    {
                        block = detail.Substring(index1 + 3, index2 - index1 - 3);
                        analyzePic(block);
                    }
                    else
                    {
                        break;
                    }

                    loc = index2 + 3;
                    continue;
                }

                break;
            }

            return res;
        }

        /// <summary>
        /// The block starts with three spaces, and each %n% becomes a newline followed by three
        /// more spaces. With no %n% present, the block comes back with only the leading indent.
        /// </summary>
        private string analyzeWords(string words)
        {
            int loc = 0;
            int index = 0;
            string processed = "   ";
            while ((index = words.IndexOf("%n%", loc)) >= 0)
            {
                processed += words.Substring(loc, index - loc) + System.Environment.NewLine + "   ";

                loc = index + 3;
            }

            processed += words.Substring(loc);
            return processed;
        }

        private void analyzePic(string assertLoc)
        {

        }
    }
}

/*
 * Builds the scrollable list of server areas, one row per area bean, and wires each row's button
 * to log into that area. dosthbeforeenter clears isInit, and the next Update calls addRowObject
 * once, so the list is rebuilt on each entry to the page rather than every frame. addRowObject
 * removes the old "item" rows and adds a row prefab per area, in descending area-ID order. It
 * fills each row's labels and gives the row's Areabutton this page's shared objects, then sets the
 * camera head lock and asks the UITable to reposition.
 */
namespace AssemblyCSharp
{
    using System;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class AreaListPage : FunctionBasic
    {
        /// <summary>
        /// Handed by reference to every row's Areabutton, along with the other GameObject fields
        /// below, so all rows share these same objects.
        /// </summary>
        public GameObject[] ActiveGameObject;
        private bool isInit;
        /// <summary>
        /// Row-count limit for the list camera: more rows than this unlock its head, and this many
        /// or fewer lock it.
        /// </summary>
        public int maxNum;
        public GameObject[] UnActiveGameObject;
        public UIDraggableCamera listcamera;
        public GameObject rolesel;
        public GameObject enterpanel;
        public GameObject startanima;
        public string sRowPrefabName = string.Empty;
        public UITable table;

        private void addRowObject()
        {
            // May be null or empty; then only the old rows are removed, and the camera and table
            // are left as they were.
            List<Bean> areaList = ((AreaBeanManager) BeanManager.getManagerInstance("AreaBeanManager")).getListFromCollection("opsAreaID", OrderType.Desc, null, null);
            // Rows left from a previous entry are detached and destroyed before the list is rebuilt.
            for (int i = base.gameObject.transform.childCount - 1; i >= 0; i--)
            {
                Transform oldRow = base.gameObject.transform.GetChild(i);
                if (oldRow.name.StartsWith("item"))
                {
                    // Detached before Destroy, whose removal is deferred to the end of the frame,
                    // so the dead row no longer sits among the children that the table lays out.
                    oldRow.parent = null;
                    UnityEngine.Object.Destroy(oldRow.gameObject);
                }
            }
            int rowCount = 0;
            if ((areaList != null) && (areaList.Count > 0))
            {
                for (int j = 0; j < areaList.Count; j++)
                {
                    rowCount++;
                    AreaBean bean = (AreaBean) areaList[j];
                    GameObject go = (GameObject) UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset(this.sRowPrefabName));
                    // Names count down from the list size: three areas give rows built from
                    // getOrderStr of 3, 2 and 1. The "item" prefix is what the next rebuild uses
                    // to find and remove them.
                    go.name = "item" + T.getOrderStr(areaList.Count - j);
                    if (AreaBeanBasic.isNewArea(bean))
                    {
                        // Set both ways so the badge appears only for areas that isNewArea reports
                        // as new.
                        go.transform.FindChild("Sprite (New)").gameObject.SetActive(true);
                    }
                    else
                    {
                        go.transform.FindChild("Sprite (New)").gameObject.SetActive(false);
                    }
                    GameObject rowButton = go.transform.FindChild("Button").gameObject;
                    // Lets a drag that starts on the button scroll the list camera.
                    rowButton.GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
                    rowButton.transform.FindChild("Background").GetComponent<UISprite>().spriteName = AreaBeanBasic.sAreaStatusBgName(bean);
                    rowButton.transform.FindChild("Label_name").GetComponent<UILabel>().text = string.Empty + bean.opsAreaName + string.Empty;
                    rowButton.transform.FindChild("Label_number").GetComponent<UILabel>().text = string.Empty + bean.opsAreaID + string.Empty;
                    rowButton.transform.FindChild("Label_status").GetComponent<UILabel>().text = AreaBeanBasic.sAreaStatus(bean);
                    // MyOnClick looks this key up in AreaBeanManager to get the area's server
                    // address and port.
                    rowButton.GetComponent<Areabutton>().sAreaKey = bean.getKey();
                    rowButton.GetComponent<Areabutton>().sLogicName = "enter|LoginButton";
                    rowButton.GetComponent<Areabutton>().LoadScenceName = "ui_a";
                    rowButton.GetComponent<Areabutton>().startanima = this.startanima;
                    rowButton.GetComponent<Areabutton>().sParaKey = new string[] { "uid", "sSessionKey", "sUserName" };
                    // Paired with sParaKey by index: uid, sid and nickname from the global login
                    // table are sent as uid, sSessionKey and sUserName.
                    rowButton.GetComponent<Areabutton>().ParaValue = new string[] { GlobalGame.QQLoginTable["uid"] + string.Empty, GlobalGame.QQLoginTable["sid"] + string.Empty, GlobalGame.QQLoginTable["nickname"] + string.Empty };
                    rowButton.GetComponent<Areabutton>().UnActiveGameObject = this.UnActiveGameObject;
                    rowButton.GetComponent<Areabutton>().ActiveGameObject = this.ActiveGameObject;
                    rowButton.GetComponent<Areabutton>().Rolesel = this.rolesel;
                    rowButton.GetComponent<Areabutton>().startanima = this.startanima;
                    rowButton.GetComponent<Areabutton>().enterpanel = this.enterpanel;
                    // Parented first, then position and scale are reset, so the UITable alone
                    // decides where the row ends up.
                    go.transform.parent = base.gameObject.transform;
                    go.transform.localPosition = new Vector3(0f, 0f, 0f);
                    go.transform.localScale = new Vector3(1f, 1f, 1f);
                    go.SetActive(true);
                }
                // With maxNum 5, six areas unlock the head, and five or fewer lock it.
                if (rowCount > this.maxNum)
                {
                    this.listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
                }
                else
                {
                    this.listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
                }
                // Inside this branch rowCount equals the list count and is at least 1, so the camera is
                // always switched on here; an empty or null list skips the whole block and leaves
                // the camera as it was.
                if (rowCount == 0)
                {
                    this.listcamera.gameObject.SetActive(false);
                }
                else
                {
                    this.listcamera.gameObject.SetActive(true);
                }
                this.table.repositionNow = true;
            }
        }

        public override string dosthbeforeenter()
        {
            this.isInit = false;
            return string.Empty;
        }

        private void Start()
        {
            base.Start();
            this.table = base.gameObject.transform.GetComponent<UITable>();
        }

        private void Update()
        {
            // Set before building, so addRowObject runs only once per entry to the page.
            if (!this.isInit)
            {
                this.isInit = true;
                this.addRowObject();
            }
        }
    }
}

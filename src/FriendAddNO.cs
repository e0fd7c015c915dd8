/*
 * Decline button for a friend-add prompt. Before the screen opens, it copies the button parameters
 * into sParaKey/ParaValue. It then builds ActiveGameObject from lastSesObjects, putting the first
 * child of ProcessManager.YDobj that matches a stored YDBean's OpsYDStartpage into its last slot.
 * A click calls setUnActiveObj and then setActiveObj from the base class. Exit clears the
 * YDBeanManager, so the next entry starts with no YDBeans.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendAddNO : MyButtonBasicProcess
    {
        /// <summary>
        /// Template cloned into ActiveGameObject on every entry with parameters. It must be
        /// assigned for the Clone call, and it must hold at least one element for the last-slot
        /// write.
        /// </summary>
        public GameObject[] lastSesObjects;
        private string sBigSessionID = string.Empty;
        private string sSessionType = string.Empty;

        public FriendAddNO()
        {
        }

        // Use this for initialization
        private void Start()
        {
        }

        /// <summary>
        /// Empties every YDBean, so a later entry cannot pick a start page from beans left over
        /// from this one.
        /// </summary>
        public override void dosthbeforeexit()
        {
            YDBeanManager yDBeanManager = (YDBeanManager)BeanManager.getManagerInstance(typeof(YDBeanManager));
            yDBeanManager.Clear();
        }

        public override string dosthbeforeenter()
        {
            // With no buttonPara, nothing is filled in and ActiveGameObject keeps whatever it
            // already held.
            if (buttonPara != null)
            {
                sBigSessionID = buttonPara.getPara("sBigSessionID") + string.Empty;
                sSessionType = buttonPara.getPara("sSessionType") + string.Empty;
                Hashtable paraTable = buttonPara.getParaTable();
                int count = paraTable.Count;
                // Sized one past the parameter count, and the extra last slot stays null here. For
                // example, 3 parameters fill indices 0 to 2 and leave index 3 null.
                sParaKey = new string[count + 1];
                ParaValue = new string[count + 1];
                IEnumerator enumerator = paraTable.Keys.GetEnumerator();
                int iIndex = 0;
                // Hashtable enumeration order is not defined, so the position of each key/value
                // pair follows the table's order, not the order the parameters were added.
                while (enumerator.MoveNext())
                {
                    string sKey = enumerator.Current + string.Empty;
                    string sValue = paraTable[sKey] + string.Empty;
                    sParaKey[iIndex] = sKey;
                    ParaValue[iIndex] = sValue;
                    iIndex++;
                }
                // A copy of lastSesObjects, so writing its last slot below leaves lastSesObjects as
                // it is.
                ActiveGameObject = (GameObject[])lastSesObjects.Clone();
                if (ProcessManager.YDobj != null)
                {
                    // The start-page search runs only when YDobj exists and the YDBeanManager
                    // holds at least one bean. Otherwise the last slot keeps the object cloned
                    // from lastSesObjects.
                    if (BeanManager.getManagerInstance(typeof(YDBeanManager)).size() > 0)
                    {
                        YDBeanManager yDBeanManager = (YDBeanManager)BeanManager.getManagerInstance(typeof(YDBeanManager));
                        string sYDKey = string.Empty;
                        bool bFound = false;
                        IEnumerator keyEnumerator = yDBeanManager.keys().GetEnumerator();
                        // Stops at the first bean whose OpsYDStartpage names a child of YDobj.
                        // Keys that StringDeal.isNull rejects, and beans with no matching child,
                        // are skipped.
                        while (keyEnumerator.MoveNext())
                        {
                            sYDKey = keyEnumerator.Current + string.Empty;
                            if (!StringDeal.isNull(sYDKey))
                            {
                                YDBean yDBean = (YDBean)yDBeanManager.getBeanWithOutNet(sYDKey);
                                string opsYDStartpage = yDBean.OpsYDStartpage;
                                Transform startPage = ProcessManager.YDobj.transform.FindChild(opsYDStartpage);
                                if (startPage != null)
                                {
                                    ActiveGameObject[ActiveGameObject.Length - 1] = startPage.gameObject;
                                    bFound = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Returns the empty string on every path.
            return string.Empty;
        }

        /// <summary>
        /// The order is fixed: deactivation runs first, then activation, using the arrays prepared
        /// in dosthbeforeenter.
        /// </summary>
        private void OnClick()
        {
            setUnActiveObj();
            setActiveObj();
        }

        // Update is called once per frame
        private void Update()
        {
        }
    }
}

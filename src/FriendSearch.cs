/*
 * Button that looks up a player by the ID typed into a sibling input. A click locks the window
 * under a logic key and sends the request on a background delegate. When the reply comes back,
 * dealIOData only sets a flag, and Update acts on it in a later frame. That action is either a UI
 * refresh or a "does not exist" tip.
 */
using UnityEngine;
using System;
namespace AssemblyCSharp
{
    public class FriendSearch : SendServerEventProcess
    {
        /// <summary>
        /// Set in dealIOData and cleared in Update, so each reply causes exactly one UI reaction.
        /// </summary>
        private bool searchSuccess = false;
        private bool isNotExist = false;
        public string key = string.Empty;
        void Update()
        {
            if (searchSuccess)
            {
                searchSuccess = false;              
                setUnActiveObj();
                setActiveObj();
            }
            if (isNotExist)
            {
                isNotExist = false;
                GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName("friend", "该ID不存在");
            }
        }
        public override void MyOnClick()
        {
            // The empty check runs before Trim, so input made only of spaces passes that check and
            // is sent as an empty ID.
            string search_id = transform.parent.FindChild("Input-shur").FindChild("Label").GetComponent<UILabel>().text;
            if (search_id != string.Empty)
            {
                search_id = search_id.Trim();
                // Text equal to the input's placeholder prompt counts as "no ID entered" and shows
                // a tip instead of sending.
                if (search_id != "在此输入你需要查查找好友的ID号")
                {
                    string[] paraKeys = { "iOnlineID" };
                    string[] paraValues = { search_id };
                    sParaKey = paraKeys;
                    ParaValue = paraValues;

                    key = "FriendLogic|findFriend";
                    // When LockWindow returns false, nothing is sent; the same key later
                    // identifies the reply to LockWindowManager.
                    bool result = LockWindow(key);
                    if (result)
                    {
                        // BeginInvoke runs sendToServer on a thread-pool thread, so the click
                        // handler returns without waiting for the network.
                        SendServerDele sd = new SendServerDele(sendToServer);
                        sd.BeginInvoke(null, null);
                    }
                }
                else
                {
                    GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName("friend", "请输入ID");
                }
            }
        }
        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            ServerLogicReturn serverLogicReturn = (ServerLogicReturn)iodata.getO();
            // Any result other than exactly "success" is treated as "ID does not exist".
            if (serverLogicReturn.getsResult().Equals("success"))
                searchSuccess = true;
            else isNotExist = true;
        }
        public override IOData getIOData()
        {
            // Event 50 with no payload; setting dataType_Logic makes IOManager.receiveData send
            // the reply to LockWindowManager.removeLockEvent rather than to a bean manager.
            IOData iodata = new IOData(50, key, null);
            iodata.sourceType = IOSourcetype.sourceType_NET;
            iodata.dataType = IODataType.dataType_Logic;
            return iodata;
        }
    }
}

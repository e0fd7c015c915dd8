/*
 * Button that opens a friend's map info. OnClick and dosthActive both fetch
 * SessionFightUserManager beans whose column named by str equals ParaValue[1], newest
 * OpdChangeDataTime first. OnClick with one or no match sends the fight|getSmallSessionUser logic
 * request; with more it shows iiActiveGameObject. dosthActive shows that list for several matches,
 * or for exactly one copies the user's fields into the parameters and activates.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
  public class MapQQfriendButton : SendServerEventProcess
  {
    public GameObject[] iiActiveGameObject;
    public bool isback;
    string sLogicName = string.Empty;
    public string sBigSessionID = string.Empty; 
    public string str = string.Empty;

    public MapQQfriendButton()
    {

    }

    // Use this for initialization
    void Start()
    {
      isback = false;
    }

    void OnClick()
    {
      List<Bean> list = BeanManager.getManagerInstance("SessionFightUserManager").getListFromCollection("OpdChangeDataTime",OrderType.Desc,new string[] { str }, new string[] { this.ParaValue[1] });
      if (list == null || list.Count<=1)
      {
        sLogicName = "fight|getSmallSessionUser";
        // Sending happens only when LockWindow accepts the logic name.
        if (this.LockWindow(sLogicName))
        {
          SendServerDele tmp = new SendServerDele(sendToServer);
          // BeginInvoke runs sendToServer on a thread-pool thread, so OnClick returns without
          // waiting for the server.
          tmp.BeginInvoke(null, null);
        }
      }
      else
      {
        this.ActiveGameObject = iiActiveGameObject;
        this.setActiveObj();
        this.setUnActiveObj();
      }
    }

    public override void dealIOData(ButtonPara buttonPara, IOData iodata)
    {
      ServerLogicReturn serverReturn = (ServerLogicReturn)iodata.getO();
      if (serverReturn.getsResult().Equals("success"))
      {
      }
      else
      {
        Debug.LogError("fight no");
      }
    }

    public override IOData getIOData()
    {
      IOData iodata = new IOData(50, this.sLogicName, null);
      iodata.sourceType = IOSourcetype.sourceType_NET;
      iodata.dataType = IODataType.dataType_Logic;
      return iodata;
    }

    public override void dosthActive()
    {
      List<Bean> list = BeanManager.getManagerInstance("SessionFightUserManager").getListFromCollection("OpdChangeDataTime", OrderType.Desc, new string[] { str }, new string[] { this.ParaValue[1] });
      // With no match nothing is activated.
      if (list.Count > 1)
      {
        this.ActiveGameObject = iiActiveGameObject;
        this.setActiveObj();
        this.setUnActiveObj();
      }
      else if (list.Count == 1)
      {
        SessionFightUser user = (SessionFightUser)list[0];
        // The first two keys and values are kept and six are appended under the names
        // InfoMapFriendPop.OnEnable reads back; numbers become strings through + "".
        this.sParaKey = new string[] { this.sParaKey[0], this.sParaKey[1], "OpsName", "OpsSmallSessionID", "OpsCardInfo", "OpsSubno", "OpiLv", "OpiRound" };
        this.ParaValue = new string[] { this.ParaValue[0], this.ParaValue[1], 
					user.OpsName,
					user.OpsSmallSessionID,
					user.OpsCardInfo,
            user.OpsSubno,
          user.OpiLv + "",
          user.OpiRound+""
        };
        this.setActiveObj(); 
        this.setUnActiveObj();
      }
    }
  }
}

/*
 * Map button that animates before it acts. OnClick shows mapblack, hides mapBack with suo and
 * xian, hides mapDD, every active sibling whose name does not start with "map" and every active
 * otherclosemap entry, recording those it hid, then saves the button's transform and plays its
 * animation. BaseClick, invoked 0.25 seconds later, runs the base click and its activate lists,
 * then reverses all of that and restores the transform and colour. dealIOData logs an error for
 * any result other than "success".
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
/**
 * 
 *	点击按钮后变大代码
 *
 */

namespace AssemblyCSharp
{
  public class MapButtonGo : SendServerEventProcess
  {
    string sLogicName = string.Empty;
    public GameObject mapbutton;
    public GameObject mapblack;//移动阴影    
    public GameObject mapBack;
    public GameObject suo;
    public GameObject xian;
    public Vector3 localPosition;
    public Vector3 localScale;
    public GameObject[] otherclosemap;
    ArrayList ChangedGO;
    ArrayList ChangedElseGo;
		
    public GameObject mapDD;

    // Use this for initialization

    void Start()
    {
      base.Start();
    }
	

    // Update is called once per frame
    void Update()
    {
		
    }
    void OnClick()
    {

      if (mapblack != null)
      {
        mapblack.SetActive(true);
      }
      if (mapBack != null)
      {
        mapBack.SetActive(false);
        // When mapBack is assigned, suo and xian must be too, because they are toggled with it
        // without checks of their own.
        suo.SetActive(false);
        xian.SetActive(false);
      }
      GameObject ParentGo = this.transform.parent.gameObject;
      int childIndex = ParentGo.transform.childCount;
      if (ChangedElseGo == null)
      {
        ChangedElseGo = new ArrayList();
      }
      if (childIndex > 0)
      {
        for (int i = 0; i < childIndex; i++)
        {
          // Only children active right now are recorded, so BaseClick reactivates just what this
          // click hid.
          if (ParentGo.transform.GetChild(i).gameObject.activeInHierarchy && !ParentGo.transform.GetChild(i).name.StartsWith("map"))
          {
            ParentGo.transform.GetChild(i).gameObject.SetActive(false);
            //记录所有被关闭的实例
            ChangedElseGo.Add(ParentGo.transform.GetChild(i).gameObject);
          }
        }
      }
      if (ChangedGO == null)
      {
        ChangedGO = new ArrayList();
      }
      if (otherclosemap != null)
      {
        for (int i = 0; i < otherclosemap.Length; i++)
        {
          if (otherclosemap[i].activeInHierarchy)
          {
            otherclosemap[i].SetActive(false);
            //记录所有被关闭的实例
            ChangedGO.Add(otherclosemap[i]);
          }
        }
      }
      mapDD.SetActive(false);
      // Saved before the animation plays so BaseClick can undo whatever it does to position and
      // scale.
      localPosition = mapbutton.transform.localPosition;
      localScale = mapbutton.transform.localScale;
      mapbutton.animation.Play();
      // Invoke looks BaseClick up by name, so renaming that method stops the delayed step.
      Invoke("BaseClick", 0.25f);
    }

    public void BaseClick()
    {
      base.OnClick();
      setUnActiveObj();
      setActiveObj();

      if (mapblack != null)
      {
        mapblack.SetActive(false);
      }
      if (mapBack != null)
      {
        mapBack.SetActive(true);
        suo.SetActive(true);
        xian.SetActive(true);
      }
      mapDD.SetActive(true);

      //对这些变更过的生命重新开启
      if (ChangedGO != null)
      {
        for (int i = 0; i < ChangedGO.Count; i++)
        {
          ((GameObject)ChangedGO[i]).SetActive(true);
        }
      }

      if (ChangedElseGo != null)
      {
        for (int i = 0; i < ChangedElseGo.Count; i++)
        {
          ((GameObject)ChangedElseGo[i]).SetActive(true);
        }
      }
      // Clearing the lists makes the next click start with empty records.
      ChangedGO = null;
      ChangedElseGo = null;
      mapbutton.transform.localPosition = localPosition;
      mapbutton.transform.localScale = localScale;
      // Colour reset to opaque white.
      mapbutton.GetComponent<tk2dSprite>().color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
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
      // The request carries 50 and sLogicName and is marked as a network logic call.
      IOData iodata = new IOData(50, this.sLogicName, null);
      iodata.sourceType = IOSourcetype.sourceType_NET;
      iodata.dataType = IODataType.dataType_Logic;
      return iodata;
    }
  }
}

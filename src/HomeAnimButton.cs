/*
 * Subclass of examplebutton whose Start, OnEnable and OnClick hide the base versions with new and
 * only call them, while Update does nothing.
 */
using AssemblyCSharp;
using UnityEngine;

namespace AssemblyCSharp
{
  public class HomeAnimButton:examplebutton
  {
    // Use this for initialization
				
    public HomeAnimButton()
    {

    }
    new void Start()
    {
      base.Start();
    }

    //进入页面

    new void OnEnable()
    {
      base.OnEnable();
    }

    //按下按钮

    public new void OnClick()
    {
      base.OnClick();
    }

    //每帧运行
    void Update()
    {

    }


  }
}

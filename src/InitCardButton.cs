/*
 * On each enable, sets the capacity message on the Button1 and Button10 children from the user's
 * gold, read without a network call: below 260 both get the shortage text, from 260 to 2599 only
 * Button10 does, and at 2600 or more both are cleared.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class  InitCardButton : BasicProcess
	{

		public  InitCardButton () 
		{ 
		}

		void Start ()
		{
			base.Start ();
		}

		void  OnEnable ()
		{
			init ();
		}

		void init()
		{
			Transform  button1  = this.gameObject.transform.FindChild("Button1");
			Transform  button10  = this.gameObject.transform.FindChild("Button10");
			UserBean bean = (UserBean)BeanManager.getManagerInstance(typeof(UserBeanManager)).getBeanWithOutNet(GlobalGame.sUID);
			int gold = bean.OpiGold;
			if(gold<260)
			{
				button1.GetComponent<examplebutton>().sCapacityInfo = "钻石不足";
				button10.GetComponent<examplebutton>().sCapacityInfo = "钻石不足";
			}
			else if(gold<2600)
			{
				button1.GetComponent<examplebutton>().sCapacityInfo = string.Empty;
				button10.GetComponent<examplebutton>().sCapacityInfo = "钻石不足";
			}else{
				button1.GetComponent<examplebutton>().sCapacityInfo = string.Empty;
				button10.GetComponent<examplebutton>().sCapacityInfo = string.Empty;
			}
		}

	}

}

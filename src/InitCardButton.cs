using UnityEngine;
namespace AssemblyCSharp
{
	/// <summary>
	/// Sets the affordability hint on the single and ten-draw buttons from the user's cached gem
	/// count each time the panel is enabled.
	/// </summary>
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
			Transform  b1  = this.gameObject.transform.FindChild("Button1");
			Transform  b2  = this.gameObject.transform.FindChild("Button10");
			UserBean bean = (UserBean)BeanManager.getManagerInstance(typeof(UserBeanManager)).getBeanWithOutNet(GlobalGame.sUID);
			int num = bean.OpiGold;
			// Thresholds: below 260 both draws are blocked, from 260 to 2599 only the ten-draw is
			// blocked, 2600 or more enables both.
			if(num<260)
			{
				b1.GetComponent<examplebutton>().sCapacityInfo = "钻石不足";
				b2.GetComponent<examplebutton>().sCapacityInfo = "钻石不足";
			}
			else if(num<2600)
			{
				b1.GetComponent<examplebutton>().sCapacityInfo = string.Empty;
				b2.GetComponent<examplebutton>().sCapacityInfo = "钻石不足";
			}else{
				b1.GetComponent<examplebutton>().sCapacityInfo = string.Empty;
				b2.GetComponent<examplebutton>().sCapacityInfo = string.Empty;
			}
		}

	}

}

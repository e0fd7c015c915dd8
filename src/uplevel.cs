/*
 * Shows the level-up page. Each enable adds two copies of the fightUpPage_1 prefab under this
 * object, and dosthbeforeenter plays the level-up sound and fills the level and sprite labels from
 * the user bean.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class uplevel : SendServerEventProcess
	{
		public uplevel()
		{
		}

		public void Start()
		{
			base.Start();
		}

		private void OnEnable()
		{
			// Every enable instantiates new copies; earlier copies are not removed here.
			GameObject panel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("ui_res/ui/fightUpPage_1") as GameObject);
			panel.transform.parent = base.transform;
			panel.transform.localPosition = new Vector3(-180f,55f,-10f);
			panel.transform.localScale = new Vector3(300f,300f,0f);
			GameObject panel1 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("ui_res/ui/fightUpPage_1") as GameObject);
			panel1.transform.parent = base.transform;
			panel1.transform.localPosition = new Vector3(150f,260f,-10f);
			panel1.transform.localScale = new Vector3(300f,300f,0f);

		}

		public override string dosthbeforeenter()
		{
			gameObject.GetComponent<UiSoundEffect>().soundgo("levelup_s",0);
			GameObject get_level = ((Transform)gameObject.transform.FindChild("get_level")).gameObject;
			GameObject get_jingli = ((Transform)gameObject.transform.FindChild("get_jingli")).gameObject;
			GameObject get_jingli1 = ((Transform)gameObject.transform.FindChild("get_jingli1")).gameObject;
			UserBean userbean = (UserBean)BeanManager.getManagerInstance(typeof(UserBeanManager)).getBeanWithOutNet(GlobalGame.sUID);
			get_level.GetComponent<UILabel>().text = "[fff000]LV"+userbean.OpiLevel;
			get_jingli.GetComponent<UILabel>().text = ""+userbean.OpiSprite;
			// get_jingli shows the value before any raise. Below 5, the bean is raised to 5 and
			// saved, so get_jingli1 shows 5. Example: a value of 3 shows as 3, then 5.
			if (userbean.OpiSprite >= 5)
			{
				get_jingli1.GetComponent<UILabel>().text = ""+userbean.OpiSprite;
			}
			else
			{
				userbean.OpiSprite=5;
				BeanManager.getManagerInstance(typeof(UserBeanManager)).putBeanDbByFresh(userbean);
				get_jingli1.GetComponent<UILabel>().text = "5";
			}
			return string.Empty;
		}
	}
}

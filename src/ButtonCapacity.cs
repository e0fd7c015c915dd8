/*
 * Fills and shows the player's status panel when the button is pressed. OnPress moves the target
 * according to lr and fills the labels under "Capacity" with the current user's level, money,
 * sprite value, gold and the clock. It also tweens the target to its scale times hover while held
 * and back on release.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp {
public class ButtonCapacity : MonoBehaviour {
	public Transform ntweenTarget;
	
	public string mylabel = string.Empty;
	private Vector3 nmScale;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;
	private bool nmStarted;
	private bool nmHighlighted;
	public string lr=string.Empty;
	void Start ()
	{
		// Setup runs once, from Unity or lazily from OnPress, so a later tweened scale never
		// replaces the saved base scale.
		if (!nmStarted)
		{
			nmStarted = true;
			if (ntweenTarget == null) ntweenTarget = transform;
			nmScale = ntweenTarget.localScale;
		}
	}

	void OnDisable ()
	{
		// Disabling mid-tween snaps back to the base scale and stops the tween.
		if (nmStarted && ntweenTarget != null)
		{
			TweenScale tc = ntweenTarget.GetComponent<TweenScale>();

			if (tc != null)
			{
				tc.scale = nmScale;
				tc.enabled = false;
			}
		}
	}

	void OnPress (bool isOver)
	{
		if (enabled)
		{
			// Any other lr value leaves the position unchanged.
			if (lr.Equals("L"))
			{
				ntweenTarget.localPosition = new Vector3(200, 415, -5);
			}
			else if (lr.Equals("R"))
			{
				ntweenTarget.localPosition = new Vector3(-200, 415, -5);
			}
			UserBean myUser = (UserBean)BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID);
			GameObject ObjLevel = ntweenTarget.FindChild("Capacity").gameObject.transform.FindChild("Label-info-dj").gameObject;
			GameObject Objmoney = ntweenTarget.FindChild("Capacity").gameObject.transform.FindChild("Label-info-jb").gameObject;
			GameObject Obvigor = ntweenTarget.FindChild("Capacity").gameObject.transform.FindChild("Label-info-jl").gameObject;
			GameObject Objtime = ntweenTarget.FindChild("Capacity").gameObject.transform.FindChild("Label-info-sj").gameObject;
			GameObject Objgold = ntweenTarget.FindChild("Capacity").gameObject.transform.FindChild("Label-info-zs").gameObject;
			ObjLevel.GetComponent<UILabel>().text = "当前等级：" + myUser.OpiLevel;
			Objmoney.GetComponent<UILabel>().text = "当前金币：" + myUser.OpiMoney;
			Obvigor.GetComponent<UILabel>().text = "当前精力：" + myUser.OpiSprite;
			Objtime.GetComponent<UILabel>().text = "当前时间：" + System.DateTime.Now.ToString("HH:mm:ss");
			Objgold.GetComponent<UILabel>().text = "当前钻石：" + myUser.OpiGold;
			if (!nmStarted) Start();
			// NGUI passes true on press and false on release, so at the default 1.1 the target
			// grows 10% only while held.
			TweenScale.Begin(ntweenTarget.gameObject, duration, isOver ? Vector3.Scale(nmScale, hover) : nmScale).method = UITweener.Method.EaseInOut;
			nmHighlighted = isOver;
		}
	}

	void OnHover (bool isOver)
	{
	}
}
}

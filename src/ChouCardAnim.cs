/*
 * Plays the chest-opening animation for a card draw and then moves to the next page. AnimGo copies
 * all button parameters into key and value arrays with two extra slots for Type and cardID. It
 * swaps the closed chest sprite for the opening objects, plays the animation and sound, and after
 * 1.5 seconds qiehuan restores the sprites and switches pages with those arrays. While enabled, it
 * registers BuyCardButton.shakedo with ShakePage and removes it before exit.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class ChouCardAnim : MyButtonBasicProcess {

	public GameObject light;
	public GameObject bx_up;
	public GameObject bx_down;
	public GameObject sprite_b;
	public GameObject Sprite_bx;
	public string CardID = string.Empty;
	public string Type = string.Empty;
	
	void Start () {
	}

	public void AnimGo(){
		Hashtable table = buttonPara.getParaTable();
		int iPara = table.Count;
		// The two extra slots carry the draw type and card ID under the keys Type and cardID,
		// which DrowChouCard reads on the next page.
		sParaKey = new string[iPara+2];
		ParaValue = new string[iPara+2];
		IEnumerator tmpIDE = table.Keys.GetEnumerator();
		int i = 0;
		while(tmpIDE.MoveNext()){
			string sKey = tmpIDE.Current + "";
			string sValue = table[sKey] + "";
			sParaKey[i] = sKey;
			ParaValue[i] = sValue;
			i++;
		}
		sParaKey[i] = "Type";
		ParaValue[i] = Type;
		i++;
		sParaKey[i] = "cardID";
		ParaValue[i] = CardID;
		i++;
		Sprite_bx.SetActive(false);
		light.SetActive(true);
		bx_up.SetActive(true);
		bx_down.SetActive(true);
		sprite_b.SetActive(true);
		gameObject.animation.Play();
		gameObject.GetComponent<UiSoundEffect>().soundgo("openbox_s", 0);
		// The delay lets the opening animation play before qiehuan swaps the page.
		Invoke("qiehuan",1.5f);
	}

	public void qiehuan(){
		light.SetActive(false);
		bx_up.SetActive(false);
		bx_down.SetActive(false);
		sprite_b.SetActive(false);
		Sprite_bx.SetActive(true);
		setUnActiveObj();
		setActiveObj();
	}
	
	void Update () {
		
	}

	void OnEnable(){
		// The child must be named Button-shake and carry BuyCardButton; the same lookup in
		// dosthbeforeexit removes the handler added here.
		BuyCardButton tmpBCB = gameObject.transform.FindChild("Button-shake").GetComponent<BuyCardButton>();
		gameObject.GetComponent<ShakePage>().RegeditShake(tmpBCB.shakedo);
		sParaKey=null;
		ParaValue=null;
	}

	public override void dosthbeforeexit ()
	{
		base.dosthbeforeexit ();
		BuyCardButton tmpBCB = gameObject.transform.FindChild("Button-shake").GetComponent<BuyCardButton>();
		gameObject.GetComponent<ShakePage>().removeShake(tmpBCB.shakedo);
	}
}

using UnityEngine;

public class cardsellinit : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each time the screen is enabled, the sell counters are reset to 0 of 10 and the gold to 0.
	/// </summary>
	void OnEnable(){
		gameObject.transform.FindChild("Label-info-sl").GetComponent<UILabel>().text = "数量:"+0+"/"+"10"+string.Empty;
		gameObject.transform.FindChild("Label-info-yl").GetComponent<UILabel>().text = "金钱:"+0+string.Empty;
	}
}

/*
 * Fills one ranking row for the logged-in QQ user. Unity runs OnEnable before Start, so the
 * coroutine starts only on the first enable, and Start then keeps later enables from starting it
 * again. The coroutine looks up the user's QQFriendRoundBean, stops if there is none, and finds
 * the user's position in the list sorted by OpiTop. It fills the name, round and top labels and
 * then downloads the avatar.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

namespace AssemblyCSharp
{
public class QQFriandHome : BasicProcess {
	private int mynum=0;
	private int entryCount=1;
	
	private bool updata_isback=true;
	public void OnEnable(){
		if(updata_isback){
		updata_isback=false;
		StartCoroutine(updataList());
		}
	}
	public IEnumerator updataList(){
		Bean myBean= BeanManager.getManagerInstance(typeof(QQFriendRoundManager)).getBeanWithOutNet((string)GlobalGame.QQLoginTable["uid"]);
		if(myBean==null){		
		yield break;
		}
		QQFriendRoundBean friendBean=(QQFriendRoundBean)myBean;
		
		Bean qQFriendBean= BeanManager.getManagerInstance(typeof(QQFriendRoundManager)).getBeanWithOutNet(GlobalGame.QQLoginTable["uid"]+string.Empty);
		
			List<Bean> list= BeanManager.getManagerInstance(typeof(QQFriendRoundManager)).getListFromCollection("OpiTop", OrderType.Asc,null, null); 
			for(int i=0;i<list.Count;i++){
			// entryCount starts at 1 and is incremented before the comparison, so the first entry in the
			// list gives mynum = 2.
			entryCount++;
			if(((QQFriendRoundBean)list[i]).opsName.Equals(((QQFriendRoundBean)myBean).opsName)){
				mynum=entryCount;
			}
			}
		if(friendBean!=null){
		transform.FindChild("Button").FindChild("l_name").GetComponent<UILabel>().text="号"+friendBean.opsName+"[-]";
				transform.FindChild("l_score").GetComponent<UILabel>().text=((QQFriendRoundBean)qQFriendBean).OpiRound+"层";
				transform.FindChild("l_pm").GetComponent<UILabel>().text=(((QQFriendRoundBean)qQFriendBean).OpiTop)+string.Empty;
				string url=friendBean.opsImgUrl;
				//输出图片到这张图片上
				WWW www=new WWW (url);
				yield return www;
				
				// Images that are 8 pixels wide or have a zero dimension are skipped. The scale is
				// 100*100/size on each axis, so a 50x50 image gets scale (200, 200), which gives
				// every avatar the same on-screen size.
				if(www.texture.width!=8&&www.texture.width!=0&&www.texture.height!=0){
				Sprite sp=Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (0.5f, 0.5f));
				float sx=100;
    			float sy=100;
   		 		float sz=1;
				
				transform.FindChild("panel").FindChild("Sprite (frame_light1)").localScale=new Vector3(sx*(100/(float)www.texture.width),sy*(100/(float)www.texture.height),sz);
				transform.FindChild("panel").FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite=sp;
				}
			}//不为空
	}
	
	// Use this for initialization
	void Start () {
		updata_isback=false;
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
}

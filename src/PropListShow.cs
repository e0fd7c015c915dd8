/*
 * Scene script for a prop list screen that holds inspector references to price, count and time
 * objects plus two tiled sprites. Its only behaviour is dosthbeforeenter, which turns off the
 * draggable list camera's head locking and returns the name of UITiledSpriteNow. The other fields
 * are not read here.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class PropListShow:FunctionBasic {
        public UIDraggableCamera listcamera;
        public GameObject randomMoney;
        public GameObject weekCardMoney;
        public GameObject weekcardtime;
        public GameObject immediatelyReplyMoney;
        public GameObject immediatelyReplyNum;
        public GameObject sightsMoney;
        public GameObject sightsNum;
        public GameObject scoreUpMoney;
        public GameObject scoreUpNum;
        public GameObject boomMoney;
        public GameObject boomNum;
        public GameObject UITiledSpriteCurrent;
        public GameObject UITiledSpriteNow;

        /// <summary>
        /// 進入場景前執行(new_go資源執行位置)
        /// </summary>
        /// <returns>The name of UITiledSpriteNow.</returns>
        public override string dosthbeforeenter()
        {
            // GetComponent fetches the UIDraggableCamera from listcamera's own GameObject.
            listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
            return UITiledSpriteNow.name;
        }

    	// Use this for initialization
    	void Start () {

    	}
    	
    	// Update is called once per frame
    	void Update () {
    		
    	}
    }
}

/*
 * Applies the public value field as the alpha of a card's labels and sprites each frame; Update
 * only reads value and never changes it. OnEnable picks the starting alpha and arms the update.
 * Objects with an AutoAddCardPrefab component tint children under playerimg(Clone) and stop once
 * value reaches 1. Other objects tint their own tk2dSprite and stop once value reaches 0.
 * PauseUpdate halts the update until the next enable.
 */
using UnityEngine;

// 为卡牌添加UI渐变效果
namespace AssemblyCSharp
{
	public class AlphaUpData :BasicProcess
	{

		// Use this for initialization
		void Start ()
		{
			cardanim_isabck = false;
		}

       public float value;

		private bool isStop;

		public bool cardanim_isabck;
		/// <summary>
		/// Makes setting cardanim_isabck play the playerimg(Clone) animation at most once per
		/// enable; OnEnable clears it.
		/// </summary>
		private bool cardanimone_isback;//只执行一次

		private bool isStartUpdate;

		void OnEnable ()
		{
			isStop = false;
			cardanim_isabck = false;
			cardanimone_isback =false;
			// Card objects named zanim_max or zanim_min start at 0.9 and other card objects at 0,
			// both stopping at 1. Plain sprites start at 1 and stop at 0.
			if (gameObject.GetComponent("AutoAddCardPrefab") != null) {
			
	
	                if (gameObject.name.Equals ("zanim_max") || gameObject.name.Equals ("zanim_min")) {
					value = 0.9f;						
                }else{
					value = 0;
				}
			} else {
				value = 1;
			}
			isStartUpdate = true;
		}

		public void PauseUpdate()
		{
			isStop = false;
			isStartUpdate=false;
		}

		void Update ()
		{
			if(!isStartUpdate)
			{
				return;
			}
			if (isStop) {
						return;
			}
			if (gameObject.GetComponent ("AutoAddCardPrefab") != null) {
				// The stop check comes before the tint, so the frame that reaches 1 still applies
				// that alpha, and later frames return early.
				if (value >=1) {
					
					isStartUpdate=false;
					isStop = true;
								
				}
				if (gameObject.transform.childCount>0 && gameObject.transform.FindChild ("playerimg(Clone)").gameObject!=null) {
					gameObject.transform.FindChild ("playerimg(Clone)").gameObject.transform.FindChild ("l_xx").GetComponent<UILabel> ().color = new Color (1f,1f,1f,value);
					gameObject.transform.FindChild ("playerimg(Clone)").gameObject.transform.FindChild ("Label").GetComponent<UILabel> ().color = new Color (1f,1f,1f,value);
                        gameObject.transform.FindChild ("playerimg(Clone)").gameObject.transform.FindChild ("Spritehead").FindChild ("headsprite(Clone)").GetComponent<tk2dSprite> ().color = new Color (1f,1f,1f,value);
                        gameObject.transform.FindChild ("playerimg(Clone)").gameObject.transform.FindChild ("Spriteback").FindChild ("headsprite(Clone)").GetComponent<tk2dSprite> ().color = new Color (1f,1f,1f,value);
					// Spritexx is tinted only while it is active.
					if(gameObject.transform.FindChild ("playerimg(Clone)").gameObject.transform.FindChild ("Spritexx").gameObject != null && gameObject.transform.FindChild ("playerimg(Clone)").gameObject.transform.FindChild ("Spritexx").gameObject.active)
					{
						gameObject.transform.FindChild ("playerimg(Clone)").gameObject.transform.FindChild ("Spritexx").FindChild ("headsprite(Clone)").GetComponent<tk2dSprite> ().color = new Color (1f,1f,1f,value);
					}
					gameObject.transform.FindChild ("playerimg(Clone)").gameObject.transform.FindChild ("Spriteybk").FindChild ("headsprite(Clone)").GetComponent<tk2dSprite> ().color = new Color (1f,1f,1f,value);
									                
		}
				if(cardanim_isabck && !cardanimone_isback)
				{
					cardanimone_isback=true;
					cardanim_isabck=false;
				    gameObject.transform.FindChild ("playerimg(Clone)").gameObject.animation.Play();
				}
		} else {
			    // As with cards, the frame reaching 0 still applies that alpha before updates
			    // stop.
			    if (value <= 0) {
					isStartUpdate=false;
					isStop = true;
		        }
				gameObject.GetComponent<tk2dSprite> ().color = new Vector4 (1,1,1,value);
		}

		}
	}
}

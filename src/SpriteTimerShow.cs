/*
 * Each frame, while the user has fewer than 5 sprites, shows that user's sprite timer as
 * minutes:seconds, or empty text once no time is left; at 5 or more the label keeps its last text.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class SpriteTimerShow : MonoBehaviour
	{
		public SpriteTimerShow()
		{
			
		}
		
		public UILabel label;
		
		public void  Start()
		{
			
		}
		
		
		public void Update()
		{
			if(label != null && BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID) != null)
			{
				int sprite = ((UserBean)BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID)).OpiSprite;
				
				
				if(sprite < 5)
				{
					
					int iLeftTime = TimerControl.getTimerLeftTime("timer_sprite" + "|" + GlobalGame.sUID);
					
					if(iLeftTime > 0)
						{
							// Example: 125 seconds shows "2:5", since seconds are not padded.
							label.text = "" + (iLeftTime / 60) + ":" + (iLeftTime % 60) +"";
					
					
					}else
					{
						label.text = "";
					}
					
				
				}
				
			}
			
		}
		
	}
	
}

/*
 * Timer callback for the sprite count: it restarts the sprite timer while the user's sprites are
 * more than one below the level cap, then sends userLogic|addSprite with the count plus one on a
 * background delegate.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class SprireTimerCall :SendServerNotOnPageProcess{
		
		public UserBean userBean;
		
		public TimerBean timerBean;
		
		public ButtonPara[] buttonPara = null;

		public SprireTimerCall()
		{
			
			
		}
		
		public void timerCallBack(TimerControl timerControl)
		{
			
			this.timerBean = new TimerBean("timer_sprite1");
			
			this.buttonPara = new ButtonPara[1];
			
			this.userBean = (UserBean)BeanManager.getManagerInstance("UserBeanManager").getBean(GlobalGame.sUID);
			
			// Example: with a cap of 10, 8 sprites restarts the timer; at 9 it is not restarted,
			// yet the add request is still sent.
			if(userBean.OpiSprite < UserBeanBasic.getInstance().getLevelSprite(userBean.OpiLevel) - 1)
			{
				
				timerBean.setKey(timerControl.getKey());
				timerBean.OpiDefaultTime = timerControl.OpiDefaultTime;

				// The restarted timer begins from the default time, not from the old control's
				// remaining time.
				timerBean.OpiInitialTime = timerControl.OpiDefaultTime;
				timerBean.OptimerCallBack = timerControl.OpCallBack;
				timerBean.OpCallBackParm = timerControl.OpCallBackParm;
				
				TimerBasic.getInstance().startTimer(timerBean);
				
			}
			
			this.buttonPara[0] = new ButtonPara();
			
			this.buttonPara[0].setPara("sSprite",(userBean.OpiSprite + 1)+"");
			this.buttonPara[0].setPara("sUID",GlobalGame.sUID);
			this.buttonPara[0].setPara("se_sUID",GlobalGame.sUID);
			if(!StringDeal.isNull(GlobalGame.sUID))
			{
				// The sequence number is attached and advanced only when a user ID is set.
				buttonPara[0].setPara("iSeq",GlobalGame.Seq);
				GlobalGame.Seq++;
			}
			
			SendServerDeleNotOnPage dele = new SendServerDeleNotOnPage(sendToServer);
			dele.BeginInvoke(this.buttonPara,null,null);
			
		}
		
		
		public  override  IOData  getIOData()
		{
			return    new IOData(50,"userLogic|addSprite",null){
				sourceType = IOSourcetype.sourceType_NET,
				dataType = IODataType.dataType_Logic};
		}
		
	}
}

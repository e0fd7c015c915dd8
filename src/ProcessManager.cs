/*
 * Manages scene-wide UI each frame: dispatches one queued FreshData to the updateInfo delegates
 * registered under its manager name, hides the lock overlay once LockWindowManager is empty, and
 * shows or hides the disconnect dialog. When that dialog is shown, the stored disconnect callbacks
 * run once and are cleared. It also shows a network notice once per raised flag, opens the quit
 * dialog on Escape, and maps rect names to viewport objects. Its message helpers forward to
 * Unity's SendMessage family on a given process's GameObject.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
	public class ProcessManager:MonoBehaviour
	{

		public GameObject lockWindow;
		
		public GameObject UITiledSprite;//共用
		public GameObject UITiledSprite_fightfriend;
		public GameObject UITiledSprite_friendlist;
		public GameObject UITiledSprite_material;
		public GameObject UITiledSprite_loading;
		public GameObject UITiledSprite_getsprite;
		
		public GameObject netdisconnect;  
		public GameObject YDobj;
		public GameObject quitGame;   
		//记录断线时的回调方法，当回调执行完毕就设置为空
		public NetDisConnectDele netDisConnectDele;
		
		
		/// <summary>
		/// Delegate equality compares target and method, so the same handler is never bound twice.
		/// </summary>
		public void AddNetDisConnectDele(NetDisConnectDele myNetDisConnectDele){
			if(netDisConnectDele==null){
				netDisConnectDele+=myNetDisConnectDele;
			}else{
				//防止相同事件重复绑定
				bool canSet=true;
			if(netDisConnectDele.GetInvocationList().Length>0){
				for(int i=0;i<netDisConnectDele.GetInvocationList().Length;i++){
					if(netDisConnectDele.GetInvocationList()[i].Equals(myNetDisConnectDele)){
						canSet=false;
						break;
					}
				}
						}
					if(canSet){
						netDisConnectDele+=myNetDisConnectDele;
						}
				}
		}
		public void RemoveNetDisConnectDele(NetDisConnectDele myNetDisConnectDele){
			if(netDisConnectDele!=null){
			netDisConnectDele-=myNetDisConnectDele;
			}
		}
		
		void Start ()
		{ 
		}
		
		//---begin      包名-和此包  UITiledSprite_material同名会有冲突
		public GameObject getViewRect4List(string rectName){
			if(StringDeal.isNull(rectName)){
				return null;
			}
			if("UITiledSprite_fightfriend".Equals(rectName)){
				return UITiledSprite_fightfriend;
			}else if("UITiledSprite_friendlist".Equals(rectName)){
				return UITiledSprite_friendlist;
			}
			else if("UITiledSprite_material".Equals(rectName)){
				return UITiledSprite_material;
			}
			else if("UITiledSprite_loading".Equals(rectName)){
				return UITiledSprite_loading;//loading
			}
			else if("UITiledSprite_getsprite".Equals(rectName)){//领取成就图标
				return UITiledSprite_getsprite;
			}
			return UITiledSprite;
		}
		//=========end but----
		void Update ()
		{
			//只要有数据,就调用
			lock(BeanManager.Freshpage){
				// Only one update is dispatched per frame, under the same lock other users of the
				// queue take.
				if(BeanManager.Freshpage.Count>0){	
					FreshData fData=(FreshData)BeanManager.Freshpage.Dequeue();
					if(BeanManager.updateinfoTable!=null
					   &&BeanManager.updateinfoTable.ContainsKey(fData.getsManagerName())
					   &&BeanManager.updateinfoTable[fData.getsManagerName()]!=null){
						Delegate[] objArray = ((updateInfo)BeanManager.updateinfoTable[fData.getsManagerName()]).GetInvocationList();
						if(objArray!=null){
							for(int i=0;i<objArray.Length;i++){
								// Each handler has its own try, so one that throws does not stop
								// the rest.
								try{
								((updateInfo)objArray[i])(fData.getBean());
								}catch(System.Exception ex){
									Debug.LogWarning(ex.ToString());
								}
							}
						}
						
					}
				}
			}
			
			// The lock overlay is hidden as soon as no window locks remain.
			if(BeanManager.getManagerInstance(typeof(LockWindowManager)).size()<=0&&lockWindow!=null){
				lockWindow.SetActive(false);
			}
			//触发断线弹框
			if(netdisconnect!=null){
				if(GlobalGame.isShowDisconnectDialog){
					if(netDisConnectDele!=null){
						Delegate[] objArray = netDisConnectDele.GetInvocationList();
						if(objArray!=null){
							for(int i=0;i<objArray.Length;i++){
								try{
									((NetDisConnectDele)objArray[i])();
								}catch(System.Exception ex){
									Debug.LogWarning(ex.ToString());
								}
							}
						}
						// Callbacks run once per disconnect and are cleared, while the dialog
						// stays visible as long as the flag is set.
						netDisConnectDele=null;
					}
					netdisconnect.SetActive(true);
				}else{
					netdisconnect.SetActive(false);
				} 
			
			}
			
			if(GlobalGame.isShowNetWorse){
				// The flag is reset first, so the notice appears once each time it is raised.
				GlobalGame.isShowNetWorse=false;
				GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName(string.Empty,"网络不太好哦");
				
			}
			
			//------通用的退出功能-----
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				// Escape only opens the quit dialog and never closes it.
				if(!quitGame.activeInHierarchy){
					quitGame.SetActive(true);
				}
			}
		}
		
		/**
		 * sync  发送消息
		 	只会激活挂有sMethodName名字的方法的GameObject__
			通知中包括throughAncestors==父节点
		 */
		public void SendMessageUpwards(string sMethodName,object sPara, SendMessageOptions sendOptions,BasicProcess basicProcess){
			// Also reaches methods with this name on ancestors of the process's GameObject.
			basicProcess.gameObject.SendMessageUpwards(sMethodName, sPara,sendOptions);
		}
		
		/**
		 * sync  发送消息
		 	只会激活挂有sMethodName名字的方法的GameObject__
		 */
		public void SendMessage(string sMethodName, object sPara,SendMessageOptions sendOptions,BasicProcess basicProcess){
			basicProcess.gameObject.SendMessage(sMethodName, sPara,sendOptions);
		}
		
		/**
		 * 广播消息
		 	通知中包括descendants==子节点
			只会激活挂有sMethodName名字的方法的GameObject__
		 */
		public void BroadcastMessage(string sMethodName, object sPara,SendMessageOptions sendOptions,GameObject go){
			// Also reaches methods with this name on descendants of the given object.
			go.BroadcastMessage(sMethodName, sPara,sendOptions);
		}
	}
}

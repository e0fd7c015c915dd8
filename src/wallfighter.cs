/*
 * Handles hits on a wall object. It spawns a crash effect at the contact point, reports the hit to
 * the BollFighter on the Sphere object, and then either adds combo for the "Cube-down" wall or
 * plays the wall sound.
 */
using System;
using UnityEngine;
namespace AssemblyCSharp
{
	public class wallfighter : Collender{
		public bool downfight_isback;
		private GameObject boll;
		private UnityEngine.Object collideEffect_o=null;
		
		//die的效果:
		public GameObject collideEffect = null;
		 //只允许动态讲模型赋值或者是设值
        private void setPz(UnityEngine.Object o){
        	collideEffect_o=o;
        	// The explicit cast throws when o is not a GameObject.
        	collideEffect=(GameObject)collideEffect_o;
        }
        //碰撞效果处理
        public override void Panimation(Vector3 point, string sAttribute, float iAttack,int combo,Vector3 normal){
			GameObject pz = (GameObject) Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_crash1"));//正式
			pz.name="pz";
			pz.transform.parent=GameObject.Find("myeffects").transform;
			pz.transform.position=point;
			// boll is cached in Start, so Panimation relies on Start having run first.
			boll.GetComponent<BollFighter>().getCollisionwall(1);
			// The combo path plays no wall sound; Start sets downfight_isback to true.
			if(this.name == "Cube-down" && downfight_isback){
				//--------combo计算-------
				boll.GetComponent<BollFighter>().iCombogo(10);
				//--------end-------------
			}else{
				GameObject s_collide_wall = (GameObject) Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/s_collide_wall"));//正式
				MySoundManage.PlayAudioClip(s_collide_wall.GetComponent<AudioSource>().clip,new Vector3(0,0,0),1);
				Destroy(s_collide_wall);
			}
		}
        
		private void OnMouseUp()
		{
		}
		
		public void one_anim_end(Animated animated) {
		}
		
		public void xxx(Animated animated){
		}
		
		void Start (){
		    GameObject.Find("other").transform.FindChild("other_skilldb").renderer.enabled=false;
			downfight_isback=true;
			boll=GameObject.Find("Sphere");
		}
		
		void Update(){
		}
		
		
	}
}

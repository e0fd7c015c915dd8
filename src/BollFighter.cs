/*
 * Drives the fight ball. setInfo loads a card's attribute, attack, star and bounce limit, and puts
 * its flame effect under "Sphere". Update serves the ball with a force aimed by the "Joy" stick
 * once isback is set, and Collender objects are told about each contact. iCombogo and
 * getCollisionwall count bounces in idel; when idel passes bolliCombo, the round ends and the
 * ball, flame, stick, score and "fightcenter" state are reset.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp {
public class BollFighter : MonoBehaviour {
	
	private string sAttribute = string.Empty;
	private float iAttack;
	public int iCombo = 1;
	public int idel = 1;
	public int bolliCombo = 10;
	public float vigor = 500000f;
	private int star=0;
	
	GameObject stick;								//摇杆对象
	
	public float touchKey_x;			//摇杆坐标
	public float touchKey_y;
	public bool isback = false;			//发球标记位
	public bool pz_isback = false;			//篮球碰撞墙壁标记位
	public bool bollzero_isback = true;	//连击断开标记位
	public bool bollfly = false;			//碰撞怪物标记位
	public Vector3 speed;			//球的初始坐标
	public GameObject other_bigjg;//篮球专属技能
	
	public GameObject sc;		//分数对象
	public GameObject flame;		//火焰对象
	private Object flame_o;		//火焰对象
	void Start(){
		bollzero_isback=true;	
		bollfly=false;
			vigor = 500000f;
		iCombo = 1;
		
		idel =1;
		bolliCombo=10;
		
		stick = GameObject.Find("Joy");
		speed=new Vector3(0,-270,40);
		
	}
	
	void setMyObj(Object o)
	{
		flame_o = o;
		GameObject objs = (GameObject)flame_o;
		
	}
	
	//获得打击卡牌类型
	public void setInfo(GameObject card)
	{
		sAttribute = card.GetComponentInChildren<FightCard>().sAttribute;		
		iAttack = card.GetComponentInChildren<FightCard>().iAttack;	
		star = card.GetComponentInChildren<FightCard>().cstar;	
		bolliCombo = card.GetComponentInChildren<FightCard>().collisionNum;	
		
			// Each star above one adds 20%, so star 1 gives 500000 and star 3 gives 500000 × 1.4 =
			// 700000.
			vigor = (int)(500000f*(1f + (float)((star - 1) * 0.2f)));
	
		// Old flames are cleared before the new one is parented to the ball.
		this.destroyall();
		
		GameObject myflame = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/bollXff/"+card.GetComponentInChildren<FightCard>().cstar+"/"+sAttribute));
		myflame.name=card.GetComponentInChildren<FightCard>().sAttribute;
		myflame.transform.parent = GameObject.Find("Sphere").transform;
		myflame.transform.localPosition = new Vector3(0, 0, 1);
		
	}
	
	//清除火焰
	public void destroyall(){
		
		GameObject parent = GameObject.Find("Sphere");
		if (parent!=null)
		{
			// Destroy takes effect at the end of the frame, so childCount stays fixed during the
			// loop and every child is reached.
			for(int i=0;i<parent.transform.childCount;i++)
			{
				GameObject obj = parent.transform.GetChild(i).gameObject;
				Destroy(obj);
			}
		}	
	}

	//连击计数
	public void iCombogo(int icb)
	{
		// iCombo is the hit count passed to Collender and used for combo sounds, while idel counts
		// every bounce toward the limit; both start at 1.
		iCombo+=icb;
		idel += icb;
		// With bolliCombo 10, ten increments of one take idel from 1 to 11 and end the round.
		if (idel > bolliCombo)
		{
			bollzero_isback = true;
			bollfly = false;
            
            GameObject.Find("cb").transform.FindChild("Cube-down").GetComponent<wallfighter>().downfight_isback=true;
                      GameObject.Find("other").transform.FindChild("other_skilldb").renderer.enabled=false;

            // The clip number is iCombo minus 10, so only combos 13 to 23 play a sound, using
            // clips 3 to 13.
            if(13<=iCombo&&iCombo<=23)
            {	
				GameObject soundobj = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/combgirl/" + (iCombo - 10) + "_s"));
				MySoundManage.PlayAudioClip(soundobj.GetComponent<AudioSource>().clip, new Vector3(0, 0, 0), 1.0f);
				Destroy(soundobj);
            }
			
			GameObject.Find("Joy").GetComponent<MyStick>().Attackswitch();
			sc.GetComponent<fightscore>().score_isback = true;
			sc.GetComponent<fightscore>().setscore();

			// The limit returns to its default, and the ball is stopped, stripped of its flame and
			// sent back to the start before both counters reset.
			bolliCombo = 10;
			this.rigidbody.Sleep();	
			this.destroyall();
			this.transform.localPosition = speed;
			GameObject.Find("fightcenter").GetComponent<MonsterFunction>().isback=true;
			GameObject.Find("fightcenter").GetComponent<MonsterFunction>().i=0;
				idel = 1;
				iCombo = 1;	
		}
	}
	
	//球碰撞
    public void OnCollisionEnter(Collision collision)
    {
        //设置球碰撞的效果	碰撞点位置		
        foreach (ContactPoint contact in collision.contacts)
        {
            GameObject objz = GameObject.Find(collision.collider.name);
			
			if (objz.GetComponent<Collender>()!=null)
			{
            objz.GetComponent<Collender>().Panimation(contact.point,sAttribute,iAttack,iCombo,contact.normal);
			}
        }
    }
	
			
	public void getCollisionwall(int i)
	{
			// Wall hits raise only idel, using up the limit without adding to iCombo.
			idel += i;
			if (idel > bolliCombo)
			{
			bollzero_isback = true;
			bollfly = false;
				
				GameObject.Find("cb").transform.FindChild("Cube-down").GetComponent<wallfighter>().downfight_isback=true;
				 GameObject.Find("other").transform.FindChild("other_skilldb").renderer.enabled=false;
				
				
				// Here the clip number is iCombo itself, for combos 3 through 10.
				if(3<=iCombo&&iCombo<=10)
				{
					GameObject soundobj = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/combgirl/" + iCombo + "_s"));
					MySoundManage.PlayAudioClip(soundobj.GetComponent<AudioSource>().clip, new Vector3(0, 0, 0), 1.0f);
					Destroy(soundobj);
				}
				GameObject.Find("Joy").GetComponent<MyStick>().Attackswitch();
				sc.GetComponent<fightscore>().score_isback = true;
				sc.GetComponent<fightscore>().setscore();
				
				bolliCombo = 10;
				this.rigidbody.Sleep();	
				this.destroyall();
				this.transform.localPosition = speed;
				GameObject.Find("fightcenter").GetComponent<MonsterFunction>().isback=true;
				GameObject.Find("fightcenter").GetComponent<MonsterFunction>().i=0;
				
				idel = 1;
				iCombo = 1;	
			}
			
			
	}
			
		
		//发球并检测出界
        void Update()
        {
                touchKey_x = stick.GetComponent<MyStick>().boll_x*300;
                touchKey_y = stick.GetComponent<MyStick>().boll_z*180;
			
				float resultx = 0;
				float resultz = 0;
			float r = vigor;
			// This is the z part of a force of length vigor along the stick, vigor·|y|/√(x²+y²);
			// for example, x 30 and y 40 give 0.8·vigor.
			resultz = (float)(System.Math.Sqrt(r * r/(1 + (touchKey_x * touchKey_x) / (touchKey_y * touchKey_y))));
			
		if (touchKey_x > 0)
			{
			// The x part takes the remaining length, with sign opposite to the stick's x, so the
			// same example gives −0.6·vigor.
			resultx = -(float)(System.Math.Sqrt(r*r-resultz*resultz));
			}else{
			resultx = (float)(System.Math.Sqrt(r*r-resultz*resultz));
			}
			
			// resultz is zero when the stick's y is zero and NaN when both axes are zero; both
			// fail this test, so no serve happens then.
			if (isback && resultz>0)
			{
				
				GameObject soundobj = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/other_sound_bollfight_s"));
				MySoundManage.PlayAudioClip(soundobj.GetComponent<AudioSource>().clip, new Vector3(0, 0, 0), 1.0f);
				Destroy(soundobj);
				
				
				bollzero_isback=false;	
				
				
				bollfly=true;			
				
            isback = false;
            
			
            stick.GetComponent<MyStick>().music_isback = true;
			
				stick.GetComponent<MyStick>().jt.renderer.enabled = false;
				
				
                this.rigidbody.AddForce(resultx, 0f, resultz);
				
        	}

		
        // Outside x ±350 or y ±500, the ball is stopped and put back at the start without ending
        // the round.
        if (this.transform.localPosition.x < -350 || this.transform.localPosition.x > 350 || this.transform.localPosition.y > 500 || this.transform.localPosition.y < -500)
        {
            this.rigidbody.Sleep();			
			this.transform.localPosition = speed;
		}
	}
		
		
		void FightMonster()
		{
			
		}
		
}
}

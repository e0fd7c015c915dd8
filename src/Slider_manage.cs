/*
 * Animates a skill bar from one value to another out of a maximum, stepping a little each frame.
 * Slidergo stores the start, target, maximum and direction (0 raises, 1 lowers) and sets
 * Slider_isback. Update then advances the counter sl by up to allsl/50 per frame. Each step
 * redraws the "current/max" text and the clipped sprite width, and swaps sprites by the filled
 * fraction. When the target or a bound is reached, Slider_anim_stop schedules DestroyEffects,
 * which clears the children of "myeffects" a second later.
 */
using UnityEngine;
using AssemblyCSharp;

public class Slider_manage : MonoBehaviour
{

	public GameObject slider_go;//技能框
	public GameObject slider_time;//技能值
	public GameObject slider_animgo;
	/// <summary>
	/// Fraction of the bar that is filled, from 0 to 1. It starts at 1 and is updated from the
	/// value before each frame's step.
	/// </summary>
	public float mysl=1;
	bool Slider_isback = false;
	/// <summary>
	/// Amount already moved from oldsl toward newsl; it is reset to 0 whenever an animation starts
	/// or ends.
	/// </summary>
	int sl = 0;
	int newsl;
	int oldsl;
	int allsl;
	int step = 100;
	int judge;//进度条加减标志位；
	
	// Use this for initialization
	void Start ()
	{
		mysl=1;
	}
	
	// Update is called once per frame

	void Update ()
	{
	
		if (Slider_isback) {
			int x=0;
			switch(judge)
			{
			case 0:
				if (sl < newsl - oldsl) {
					
					mysl= (oldsl + sl)/(float)allsl;
					if ((oldsl + sl) < allsl) {
						// The step is the smallest of allsl/50, the distance still to go, and the
						// room left below allsl. For example, allsl 500, old 100 and new 300 give
						// steps of 10, so the rise takes 20 frames.
						x = Mathf.Min(allsl/50,newsl - oldsl - sl);
						x =Mathf.Min(x,allsl - (oldsl + sl));
						slider_time.GetComponent<tk2dTextMesh> ().text = (oldsl + sl +x) + "/" + allsl;
						slider_time.GetComponent<tk2dTextMesh> ().Commit ();
						slider_go.GetComponent<tk2dClippedSprite> ().clipTopRight = new Vector2 ((oldsl + sl+x) / (float)allsl, 1);//技能框拉伸
						// Thresholds use the fraction after this frame's step. Below 0.3 the bar
						// shows "Slider_info_r" and plays "other_Slider_go". From 0.3 up to 0.8 it
						// shows "Slider_info_y". At 0.8 or above it shows "Slider_info2" and sets
						// flags on the fightcenter and Joy components.
						if ((oldsl + sl +x)/(float)allsl < 0.8f) {
							if ((oldsl + sl+x) / (float)allsl < 0.3f) {
								slider_go.GetComponent<tk2dClippedSprite> ().SetSprite ("Slider_info_r");
								slider_animgo.GetComponent<tk2dSpriteAnimator> ().Play ("other_Slider_go");
							}
							else{
								slider_animgo.GetComponent<tk2dSpriteAnimator> ().Stop();
								slider_animgo.GetComponent<tk2dSprite> ().SetSprite ("1");
								slider_go.GetComponent<tk2dClippedSprite> ().SetSprite ("Slider_info_y");
							}
						} else {
							GameObject.Find ("fightcenter").GetComponent<CardFunction> ().mydel_isback = false;
							GameObject.Find ("fightcenter").GetComponent<FightFunction> ().sb_isback = true;
							GameObject.Find ("Joy").GetComponent<MyStick> ().bollendover = true;
							
							slider_animgo.GetComponent<tk2dSpriteAnimator> ().Stop();
							slider_animgo.GetComponent<tk2dSprite> ().SetSprite ("1");
							
							slider_go.GetComponent<tk2dClippedSprite> ().SetSprite ("Slider_info2");
						}
						
						
					} else {
						sl = 0;
						Slider_isback = false;
						Slider_anim_stop ();
					}
				} else {
					sl = 0;
					Slider_isback = false;
					Slider_anim_stop ();
				}
				break;
				
			case 1:
				if (sl < oldsl - newsl) {
					
					mysl= (oldsl - sl)/(float)allsl;
					// This test reduces to newsl <= 0, so setMydel(true) is called on every frame
					// of a fall whose target is zero or below.
					if(oldsl -(oldsl-newsl) <= 0)
					{
						GameObject.Find("fightcenter").GetComponent<CardFunction>().setMydel(true);
					}
					
					// Once the bar has reached zero, the text and width snap to 0 and the
					// animation ends.
					if ((oldsl - sl) <= 0) {
						slider_time.GetComponent<tk2dTextMesh> ().text = 0 + "/" + allsl;
						slider_time.GetComponent<tk2dTextMesh> ().Commit ();
						slider_go.GetComponent<tk2dClippedSprite> ().clipTopRight = new Vector2 (0, 1);//技能框拉伸
						sl = 0;
						Slider_isback = false;
						Slider_anim_stop ();
						
					} else {		
						x = Mathf.Min(allsl/50,oldsl - newsl - sl);
						x =Mathf.Min(x,oldsl - sl);
						
						slider_time.GetComponent<tk2dTextMesh> ().text = (oldsl - sl - x) + "/" + allsl;
						slider_time.GetComponent<tk2dTextMesh> ().Commit ();
						slider_go.GetComponent<tk2dClippedSprite> ().clipTopRight = new Vector2 ((oldsl - sl-x) / (float)allsl, 1);//技能框拉伸
						
						// Unlike the rising case, these thresholds use the value before this
						// frame's step. The 0.8-and-above branch here only changes the sprite.
						if((oldsl - sl) / (float)allsl < 0.8f)
						{	
							if ((oldsl - sl) / (float)allsl < 0.3f) {
								slider_go.GetComponent<tk2dClippedSprite> ().SetSprite ("Slider_info_r");
								slider_animgo.GetComponent<tk2dSpriteAnimator> ().Play ("other_Slider_go");
							}
							else{
								slider_animgo.GetComponent<tk2dSpriteAnimator> ().Stop();
								slider_animgo.GetComponent<tk2dSprite> ().SetSprite ("1");
								slider_go.GetComponent<tk2dClippedSprite> ().SetSprite ("Slider_info_y");
							}
						}else{
						
							slider_go.GetComponent<tk2dClippedSprite> ().SetSprite ("Slider_info2");
						}
					}
					
				} else {
					sl = 0;
					Slider_isback = false;
					Slider_anim_stop ();
				}
				break;
			}
			// x stays 0 on a frame where the animation ends, so sl is not advanced past the reset.
			sl += x;
		
		}
	}


	public void Slider_anim_go ()
	{
	}

	public void Slider_anim_stop ()
	{

		// Invoke finds the method by its name, so renaming DestroyEffects would silently stop the
		// cleanup.
		Invoke ("DestroyEffects", 1);
	}
	public void DestroyEffects ()
	{
		GameObject go= (GameObject)GameObject.Find ("myeffects");
		
		// Destroy takes effect at the end of the frame, so childCount and the indices stay stable
		// during this loop.
		for(int i=0;i<go.transform.childCount;i++){
			GameObject Go = go.transform.GetChild (i).gameObject;
			
			GameObject.Destroy (Go);
			
			
		}
	}

	/// <summary>
	/// news is the target, olds the start, alls the maximum, and data the direction (0 up, 1 down).
	/// Any other data value makes Update do nothing until Slidergo is called again.
	/// </summary>
	public void Slidergo (int news, int olds, int alls, int data)
	{
		if (data == 0) {
			Slider_anim_go ();
		}
	
		Slider_isback = true;
		sl = 0;
		newsl = news;
		oldsl = olds;
		allsl = alls;
		judge = data;
	}
}

/*
 * Tracks the fight score and animates it on screen. setscorenum adds weighted points to the
 * pending allscore and shows them on "score_down". Setting score_isback makes Update count the
 * "score_top" text up from bigallscore by about a twentieth of allscore per frame. At the end,
 * allscore is folded into bigallscore and cleared. setscore plays the "scorego" animation, after
 * which Update moves "score_down" back into place and resets it to "0".
 */
using UnityEngine;
using AssemblyCSharp;

public class fightscore : MonoBehaviour
{
	public bool score_isback=false;
	bool score_anim_isback=false;
	bool score_one_isback=false;
	public int i = 0;
	int j = 0;
	public int allscore=0;
	public int bigallscore=0;//总分数
	int oldscore;
	public GameObject top_score;//计分top显示
	public GameObject top_down;//计分down显示
	bool go_isback = false;
	/// <summary>
	/// Set to the final total as soon as counting starts, so it is ahead of the displayed number
	/// during the count.
	/// </summary>
	public int fightendscore=0;//死掉时的总分数
	public int objscore=0;//游戏通关的目标分数
	bool cy_isback=true;
	public bool cygo_isback=true;
	public string fight_Coefficient=string.Empty;

	public int iround=1;
	public string smnum=string.Empty;
	// Use this for initialization
	void Start ()
	{
		i = 0;
		bigallscore=0;
		top_down.transform.renderer.enabled = true;
		go_isback = false;
		cygo_isback=true;
	}

	public void setscore ()
	{
		transform.FindChild ("score_down").animation.Play ("scorego");
		go_isback = true;
		score_anim_isback = true;
	}
	//彩蛋  暂时废除
	public void one_anim_end (Animated animated)
	{
	}
	public void setscorenum (int score, int comb)
	{
		PropFunction shuxing=GameObject.Find("fightcenter").GetComponent<PropFunction>();
		if(UserEndlessSessionBasic.getInstance().isEndLessSmallSession(smnum)){
			// For endless sessions the score is score*(1 + 0.3*R*(iround-1) +
			// 0.05*C*(comb*comb-1))*A, where R, C and A come from PropFunction. For example, with
			// score 100, R=C=A=1, iround 2 and comb 2, the factor is 1 + 0.3 + 0.15 = 1.45, which
			// adds 145. The cast truncates toward zero and Abs keeps the result non-negative.
			allscore += System.Math.Abs ((int)(score * (1f + 0.3f * shuxing.GetRoundScoreUp()*(iround - 1)+0.05f *shuxing.GetComboScoreUp() * ((comb*comb)-1))*shuxing.GetAllScoreUp()));
		}else{
		// In other sessions fight_Coefficient*R replaces the round term, so fight_Coefficient must
		// hold a number float.Parse accepts before this call.
		allscore += System.Math.Abs ((int)(score * (float.Parse (fight_Coefficient) * shuxing.GetRoundScoreUp()+0.05f *shuxing.GetComboScoreUp() * ((comb*comb)-1))*shuxing.GetAllScoreUp()));
		}
		score_one_isback = true;
		
	}

	// Update is called once per frame
	void Update ()
	{
		//当结束动画播放的时候出发的步骤；
		if (go_isback && !transform.FindChild ("score_down").animation.isPlaying) {
			go_isback = false;
		}
		//计分加法map
		if (score_isback) {
			// i rises by allscore/20 per frame (at least 1), so the count takes about 20 frames. i may
			// overshoot, and the else branch then writes the exact total.
			if (i < allscore) {
				fightendscore = bigallscore + allscore;
				transform.FindChild ("score_top").GetComponent<tk2dTextMesh> ().text = (bigallscore + i)+"" ;
				transform.FindChild ("score_top").GetComponent<tk2dTextMesh> ().Commit ();
				//音效；
				if(cy_isback && (bigallscore + i) > objscore && cygo_isback){
					cy_isback=false;
					GameObject.Find("fightcenter").GetComponent<FightFunction>().playcy(0);
				}
			} else {
				i = 0;
				score_isback = false;
				bigallscore += allscore;//和底分相加
				allscore = 0;
				
				transform.FindChild ("score_top").GetComponent<tk2dTextMesh> ().text = bigallscore+"";
				transform.FindChild ("score_top").GetComponent<tk2dTextMesh> ().Commit ();
				
				
			}
			i += System.Math.Max (allscore / 20, System.Math.Sign (allscore));
			
		}
		
		//当动画播放完毕重置位置
		if (score_anim_isback && !transform.FindChild ("score_down").animation.isPlaying) {
			// The "scorego" animation moves "score_down", so the label is put back to (-30, 0,
			// -20) and cleared once it stops.
			transform.FindChild ("score_down").transform.localPosition = new Vector3 (-30, 0, -20);
			transform.FindChild ("score_down").GetComponent<tk2dTextMesh> ().text = "0";
			transform.FindChild ("score_down").GetComponent<tk2dTextMesh> ().Commit ();
			score_anim_isback = false;
		}
		
		//设置score显示
		if (score_one_isback) {
			
			transform.FindChild ("score_down").GetComponent<tk2dTextMesh> ().text = allscore+"";
			transform.FindChild ("score_down").GetComponent<tk2dTextMesh> ().Commit ();
			score_one_isback = false;
		}
		
	}
	
}

/*
 * Plays the pair of level-up clips once for each card in a queue passed through buttonPara. Update
 * starts both clips while the queue has cards and nothing is playing. The finish callback dequeues
 * one card and clears isPlaying, so the next frame starts the next round until the queue is empty.
 */
using System.Collections.Generic; 
using UnityEngine;
namespace AssemblyCSharp
{
	public class CardMergeFunction : FunctionBasic {

		/// <summary>
		/// 当前卡片ID.
		/// </summary>
		private string sMainCardID = string.Empty;

		/// <summary>
		/// 队列卡片.
		/// </summary>
		private Queue<CardBean> queueCardID;

		/// <summary>
		/// 是否正在播放动画.
		/// </summary>
		private bool isPlaying = false;

		public void Start () {

			base.Start();

			sMainCardID = buttonPara.getPara("sMainCardID") + string.Empty;
			queueCardID = (Queue<CardBean>)buttonPara.getPara("sCardID");
			initPage ();
		}

		#region 初始化界面
		private void initPage () {

		}
		#endregion

		void Update () {

			if (queueCardID != null && !isPlaying && queueCardID.Count > 0) {
				// Keeps Update from restarting the clips until playAnimationsFinish runs.
				isPlaying = true;
				Animation ani = gameObject.GetComponent<Animation>();
				ani.PlayQueued("@card_levelup_star_bg");
				ani.PlayQueued("@card_levelup_item_bg");
				ActiveAnimation tween1 = ActiveAnimation.Play (ani, AnimationOrTween.Direction.Forward);
				tween1.eventReceiver = gameObject;
				tween1.callWhenFinished = "playAnimationsFinish";
			}
		}

		private void playAnimationsFinish () {

			queueCardID.Dequeue();
			isPlaying = false;

		}
	}
}

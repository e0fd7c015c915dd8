/*
 * Each time the object is enabled, shows the BagBasic bag total in the label.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public class cardBagsShow : MonoBehaviour {
		public UILabel bagsNum;

		void Start () {
			
		}

		void OnEnable () {
			bagsNum.text = "球星上限：" + BagBasic.getInstance().getTotalBags();

		}

		void Update () {
			
		}
	}
}

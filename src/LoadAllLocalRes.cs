/*
 * Start-up hook with sequence 1 whose start and per-frame methods do nothing.
 */
using UnityEngine;


namespace AssemblyCSharp{
	public class LoadAllLocalRes : MonoBehaviour, StartGameIMP {
		
		public void dosthOnStartGame() {
			
		}

		public int getStartSeq() {
			return 1;
		}
		private void Update () {
			
		}
	}
}

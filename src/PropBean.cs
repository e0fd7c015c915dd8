/*
 * An item record for one player, keyed by a UID, whose fields are all strings. PropFunction reads
 * most of them as comma-separated values: the first part is an amount and, for some fields, the
 * second part is a scope that is either "all" or a single property. getManagerName ties the record
 * to PropManage.
 */
using AssemblyCSharp;

namespace AssemblyCSharp
{
	public class PropBean : Bean
	{
		private string urgencytreat;
		public string OpsUrgencytreat {
			get {
				return this.urgencytreat;
			}
			set {
				urgencytreat = value;
			}
		}
		private string roundtreat;
		public string OpsRoundtreat {
			get {
				return this.roundtreat;
			}
			set {
				roundtreat = value;
			}
		}
		private string scoreup;
		public string OpsScoreup {
			get {
				return this.scoreup;
			}
			set {
				scoreup = value;
			}
		}
		private string moneyup;
		public string OpsMoneyup {
			get {
				return this.moneyup;
			}
			set {
				moneyup = value;
			}
		}
		private string comboscoreup;
		public string OpsComboscoreup {
			get {
				return this.comboscoreup;
			}
			set {
				comboscoreup = value;
			}
		}
		private string roundscoreup;
		public string OpsRoundscoreup {
			get {
				return this.roundscoreup;
			}
			set {
				roundscoreup = value;
			}
		}
		private string cardpropertyup;
		public string OpsCardpropertyup {
			get {
				return this.cardpropertyup;
			}
			set {
				cardpropertyup = value;
			}
		}
		private string cardrounddown;
		public string OpsCardrounddown {
			get {
				return this.cardrounddown;
			}
			set {
				cardrounddown = value;
			}
		}
		private string monsterroundup;
		public string OpsMonsterroundup {
			get {
				return this.monsterroundup;
			}
			set {
				monsterroundup = value;
			}
		}
		private string cardfightnumup;
		public string OpsCardfightnumup {
			get {
				return this.cardfightnumup;
			}
			set {
				cardfightnumup = value;
			}
		}
		private string gunsight;
		public string OpsGunsight {
			get {
				return this.gunsight;
			}
			set {
				gunsight = value;
			}
		}
		private string captainfight;
		public string OpsCaptainfight {
			get {
				return this.captainfight;
			}
			set {
				captainfight = value;
			}
		}
		private string fightbuttonboom;
		public string OpsFightbuttonboom {
			get {
				return this.fightbuttonboom;
			}
			set {
				fightbuttonboom = value;
			}
		}
		private string detail;
		public string Opsdetail {
			get {
				return this.detail;
			}
			set {
				detail = value;
			}
		}
		private string sType;
		public string OpsType {
			get {
				return this.sType;
			}
			set {
				sType = value;
			}
		}
		
		/// <summary>
		/// The key is kept here as well as being passed to the base constructor; setKey and getKey
		/// work only on this copy.
		/// </summary>
		private string sUID = string.Empty;
		
		public PropBean (string sKey):base(sKey)
		{
			sUID = sKey;
		}
		
		public override void setKey (string skey)
		{
			this.sUID = skey;
		}
		
		public override string getKey ()
		{
			return this.sUID;
		}
		
		public override string getManagerName ()
		{
			return "AssemblyCSharp.PropManage";
		}
		
	}
}

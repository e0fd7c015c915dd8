/*
 * Holds one card's static data as loaded by CardSysManager: name, star levels, attack type, skill,
 * art names, boss picture, price and original card ID. The key is the card ID itself, so
 * OpsCardID, setKey and getKey all read or write the same field.
 */
using UnityEngine;


namespace AssemblyCSharp
{
	public class CardSysBean : Bean
	{
		private string sCardID = string.Empty;

	   public string OpsCardID {
			get {
				return sCardID;
			}
			set {
				sCardID = value;
			}
		}
	  private string sCardName = string.Empty;

	   public string OpsCardName {
			get {
				return sCardName;
			}
			set {
				sCardName = value;
			}
		}
	  private int iStar = 0;

	   public int OpiStar {
			get {
				return iStar;
			}
			set {
				iStar = value;
			}
		}
	  private int iMaxStar = 0;

	   public int OpiMaxStar {
			get {
				return iMaxStar;
			}
			set {
				iMaxStar = value;
			}
		}
		private string cardPrice = string.Empty;
		
	   public string OpcardPrice {
			get {
				return cardPrice;
			}
			set {
				cardPrice = value;
			}
		}
	    private string sSkillId = string.Empty;
	   public string OpsSkillId {
			get {
				return sSkillId;
			}
			set {
				sSkillId = value;
			}
		}
		private string sIntro = string.Empty;
	   public string OpsIntro {
			get {
				return sIntro;
			}
			set {
				sIntro = value;
			}
		}
	    /// <summary>
	    /// Attack type text, for example "fire" or "firescore". CardSysBasic treats a "score" part
	    /// as marking a score card and strips it to get the location.
	    /// </summary>
	    private string sCardAttType = string.Empty;
	   public string OpsCardAttType {
			get {
				return sCardAttType;
			}
			set {
				sCardAttType = value;
			}
		}
	
		/// <summary>
		/// Stores the key as the card ID; CardSysManager later sets OpsCardID again from the same
		/// column.
		/// </summary>
		public CardSysBean (string sKey)
			: base(sKey)
		{
			sCardID = sKey;
		}
	
		public override void setKey (string skey)
		{
			sCardID = skey;
		}

		public override string getKey ()
		{
			return sCardID;
		}
	
		 private string sAtlasNameForTK2D = string.Empty;
		 public string OpsAtlasNameForTK2D {
			get {
				return sAtlasNameForTK2D;
			}
			set {
				sAtlasNameForTK2D = value;
			}
		}
		 private string sCardResourceID = string.Empty;
		 public string OpsCardResourceID {
			get {
				return sCardResourceID;
			}
			set {
				sCardResourceID = value;
			}
		}
		 /// <summary>
		 /// A value starting with "boss" marks the card as a boss in CardSysBasic.isBoss.
		 /// </summary>
		 private string sBossPic = string.Empty;
		 public string OpsBossPic {
			get {
				return sBossPic;
			}
			set {
				sBossPic = value;
			}
		}
			 private string sAtlasNameForNGUI = string.Empty;
		 public string OpsAtlasNameForNGUI {
			get {
				return sAtlasNameForNGUI;
			}
			set {
				sAtlasNameForNGUI = value;
			}
		}
		   /// <summary>
		   /// Despite the i prefix this is a string; getCardIDBy compares it with Equals, together
		   /// with the star.
		   /// </summary>
		   private string iOriginalCardID = string.Empty;
		
		   public string OpiOriginalCardID {
				get {
					return iOriginalCardID;
				}
				set {
					iOriginalCardID = value;
				}
			}
	  
		public override string getManagerName ()
		{
			return "CardSysManager";
		}
	}
}

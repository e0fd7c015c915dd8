/*
 * Holds one bag record for the bean framework: a bag ID, detail text and a basic count. The key
 * lives in the inherited ig field, and the owning manager is named by its full class name.
 */
namespace AssemblyCSharp
{
	public class BagsBean:Bean
	{
		private int iBasicNum = 0;

		private string sBagID = string.Empty;

		private string sDetail = string.Empty;

		public BagsBean (string sKey):base(sKey)
		{
		}
		
		public string OpsBagID {
			get {
				return sBagID;
			}
			set {
				sBagID = value;
			}
		}
		public string OpsDetail {
			get {
				return sDetail;
			}
			set {
				sDetail = value;
			}
		}
		
		public int OpiBasicNum {
			get {
				return iBasicNum;
			}
			set {
				iBasicNum = value;
			}
		}
		
		public override void setKey (string skey)
		{
			ig = skey;
		}
		
		public override string getKey ()
		{
			return ig;
		}
		
		/// <summary>
		/// This string matches the full name of BagsManager, the class that stores these beans.
		/// </summary>
		public override string getManagerName ()
		{
			return "AssemblyCSharp.BagsManager";
		}
	}
}

using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// A tutorial step the server asks for, keyed by the step's name. sYDStartpage names the
	/// child of ProcessManager.YDobj that shows the step; the page that shows it removes the bean,
	/// so each step is shown once.
	/// </summary>
	public class YDBean : Bean
	{
		private string sYDName = string.Empty;

		private string sYDStartpage = string.Empty;

		public string OpsYDStartpage
		{
			get
			{
				return this.sYDStartpage;
			}
			set
			{
				this.sYDStartpage = value;
			}
		}

		public YDBean(string sKey) : base(sKey)
		{
			this.sYDName = sKey;
		}

		public override void setKey(string skey)
		{
			this.sYDName = skey;
		}

		public override string getKey()
		{
			return this.sYDName;
		}

		public override string getManagerName()
		{
			return "AssemblyCSharp.YDBeanManager";
		}
	}
}

/*
 * Holds one system prop definition, keyed by PropKey, with two parameters, gold and money prices,
 * an icon number, detail text, a type and an alter parameter. PropSysBeanManager fills it from
 * tbl_prop_sys.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class PropSysBean : Bean
	{
		private string PropKey = string.Empty;

		private string sPara1 = string.Empty;

		private string sPara2 = string.Empty;

		private int iGoldPrice;

		private int iMoneyPrice;

		/// <summary>
		/// It is an int despite its s prefix, and PropSysBeanManager.initBeanBySDR does not set it,
		/// so loaded beans keep 0.
		/// </summary>
		private int sIcon;

		private string detail;

		private string sType;

		private string sAlterPara;

		public string OpsPara1
		{
			get
			{
				return this.sPara1;
			}
			set
			{
				this.sPara1 = value;
			}
		}

		public string OpsPara2
		{
			get
			{
				return this.sPara2;
			}
			set
			{
				this.sPara2 = value;
			}
		}

		public int OpiGoldPrice
		{
			get
			{
				return this.iGoldPrice;
			}
			set
			{
				this.iGoldPrice = value;
			}
		}

		public int OpiMoneyPrice
		{
			get
			{
				return this.iMoneyPrice;
			}
			set
			{
				this.iMoneyPrice = value;
			}
		}

		public int OpsIcon
		{
			get
			{
				return this.sIcon;
			}
			set
			{
				this.sIcon = value;
			}
		}

		public string Opsdetail
		{
			get
			{
				return this.detail;
			}
			set
			{
				this.detail = value;
			}
		}

		public string OpsType
		{
			get
			{
				return this.sType;
			}
			set
			{
				this.sType = value;
			}
		}

		public string OpsAlterPara
		{
			get
			{
				return this.sAlterPara;
			}
			set
			{
				this.sAlterPara = value;
			}
		}

		/// <summary>
		/// The key goes both to the base constructor and to PropKey, which getKey and setKey use.
		/// </summary>
		public PropSysBean(string sKey) : base(sKey)
		{
			this.PropKey = sKey;
		}

		public override void setKey(string skey)
		{
			this.PropKey = skey;
		}

		public override string getKey()
		{
			return this.PropKey;
		}

		public override string getManagerName()
		{
			// Unlike the prize and lucky draw beans, the manager name here includes the namespace.
			return "AssemblyCSharp.PropSysBeanManager";
		}
	}
}

/*
 * Holds one benefit record for the bean store: a user id, benefit key, schedule, state, type and
 * numeric id, each exposed through a plain get/set property. getManagerName tells the bean
 * framework which manager owns it, and the pipe-delimited key from getKey identifies the record,
 * so other code finds records by matching a key prefix.
 */
using System;
using UnityEngine;
using DataBaseSystem;
namespace AssemblyCSharp
{
public class BenefitBean:Bean
	{


        private string sUID=string.Empty; 
        private string benKey=string.Empty;
        private string benSchedule=string.Empty;
        private int benState;
		private string sType=string.Empty;
        private int Id;


        public BenefitBean(string sKey) : base(sKey)
		{
                    setKey(sKey);
		}
        public string OpsUID
        {
            get
            {
                return sUID;
            }
            set
            {
                sUID=value;
            }
        }
		public string OpbenKey
        {
            get
            {
                return benKey;
            }
            set
            {
                benKey=value;
            }
        }
        public string OpbenSchedule
        {
            get
            {
                return benSchedule;
            }
            set
            {
                benSchedule=value;
            }
        }
        public int OpbenState
        {
            get
            {
                return benState;
            }
            set
            {
                benState=value;
            }
        }


		public string OpsType
		{
			get
			{
				return sType;
			}
			set
			{
				sType=value;
			}
		}
		public int OpId
		{
			get
			{
				return Id;
			}
			set
			{
				Id=value;
			}
		}
		public override void setKey(String skey)
		{
			ig = skey;
		}
		public override string getKey()
        {
            // The key has the shape |uid|benKey|type|id. For example, uid "u1", key "gold", type
            // "daily" and id 3 give "|u1|gold|daily|3". Schedule and state are left out, so two
            // records that differ only in those fields get the same key.
            return "|"+sUID+"|"+ benKey+"|"+sType+"|"+Id;

		}
		public override string getManagerName()
		{
            return "AssemblyCSharp.BenefitBeanManager";
		}
	}
}

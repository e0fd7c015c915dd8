/*
 * A lazily created singleton that finds the current user's benefit record for a benefit
 * definition. It walks every key in the benefit bean manager and returns the first one that starts
 * with |uid|name|style|. This is the same layout BenefitBean.getKey builds, so a definition's name
 * and style match a record's benefit key and type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DataBaseSystem;
namespace AssemblyCSharp
{
    public class BenefitBeanBasic:BeanBasic
    {
        public  static BenefitBeanBasic instance = null;
        protected BenefitBeanBasic()
        {
        }

        public static BenefitBeanBasic getInstance()
        {

            if (instance == null)
            {
                instance = new BenefitBeanBasic ();
            }
            return instance;
        }

        public BenefitBean getBenefitBySys(BenefitSysBean benefitSysBean)
        {
            if(BeanManager.getManagerInstance(typeof(BenefitBeanManager)).size()>0)
                 {
                IEnumerator it=((BenefitBeanManager)BeanManager.getManagerInstance(typeof(BenefitBeanManager))).keys().GetEnumerator();
                string benefitKey=string.Empty;
                while(it.MoveNext())
                {
                    benefitKey = it.Current+string.Empty;
                  // Returns on the first match in the manager's key order. It returns null when
                  // the manager is empty or no key matches.
                  if(!StringDeal.isNull(benefitKey)
                            &&benefitKey.StartsWith("|"+GlobalGame.sUID+"|"+benefitSysBean.OpbenefitName+"|"+benefitSysBean.OpbenStyle+"|"))
                    {
                        return (BenefitBean)((BenefitBeanManager)BeanManager.getManagerInstance(typeof(BenefitBeanManager))).getBeanWithOutNet(benefitKey);
                    }
                }
            }
            return null;

        }
    }
}

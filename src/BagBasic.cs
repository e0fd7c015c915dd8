/*
 * Lazily created singleton that totals the player's bags by asking every BagIMP implementation to
 * report its count into the shared BagsManager.
 */
using UnityEngine;
namespace AssemblyCSharp
{
    public class BagBasic : BeanBasic
    {

        protected BagBasic()
            : base() { }
        private static BagBasic instance = null;

        public static BagBasic getInstance()
        {
            if (instance == null)
            {
                instance = new BagBasic();
            }
            return instance;
        }


        /// <summary>
        /// Zeroes opiTotalBags before calling getBagsNum on each BagIMP, so the value read back
        /// reflects only this run; if a call throws, the exception is swallowed and whatever total
        /// was reached is returned.
        /// </summary>
        public  int getTotalBags()
        {

            BagsManager bag = (BagsManager)BeanManager.getManagerInstance("BagsManager");
            bag.opiTotalBags = 0;
            try
            {
                T.excuteAllIMPMethod(typeof(BagIMP), "getBagsNum", null, null, null);
            }
            catch (System.Exception e)
            {
                e.ToString();
            }
            return bag.opiTotalBags;
        }
    }
}

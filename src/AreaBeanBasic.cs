/*
 * Turns AreaBean fields into display values: whether an area is new, a status text and a
 * background sprite name. Each value is picked from the bean's type or status code. The helpers
 * are static and need no instance, while getInstance creates one shared object on first use.
 */
using System;

namespace AssemblyCSharp
{
    public class AreaBeanBasic:BeanBasic
    {
        protected AreaBeanBasic() { }
        private static AreaBeanBasic instance = null;
        public static AreaBeanBasic getInstance()
        {
            // The first call creates the instance; later calls return the same object.
            if (instance == null)
            {
                instance = new AreaBeanBasic();
            }
            return instance;
        }

        /// <summary>
        /// 是否是新区服
        /// </summary>
        public static bool isNewArea(AreaBean areaBean)
        {
            if (areaBean.opiAreaType == 0)
            {
                return true;
            }
            return false;
        }

		public static string sAreaStatus(AreaBean areaBean)
        {
            if (areaBean.opsStatus.Equals("0"))//0：运行正常1：维护中2爆满
            {
                return "流畅";
            }
            else if (areaBean.opsStatus.Equals("1"))
            {
                return "维护";
            }
            else if (areaBean.opsStatus.Equals("2"))
            {
                return "爆满";
            }
            
            // Any code other than "0", "1" or "2", including the empty default, gives an empty
            // text.
            return string.Empty;
        }

		public static string sAreaStatusBgName(AreaBean areaBean)
        {
            if (areaBean.opsStatus.Equals("0"))//0：运行正常1：维护中2爆满
            {
                return "dib_ricss_1";
            }
            else if (areaBean.opsStatus.Equals("1"))
            {
                return "dib_ricss_1";
            }
            else if (areaBean.opsStatus.Equals("2"))
            {
                return "dib_xuanq_1";
            }

            // Codes "0" and "1" and any unrecognised value all share one sprite; only "2" gets a
            // different one.
            return "dib_ricss_1";
        }
    }
}

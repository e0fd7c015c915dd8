/*
 * A lazily created shared BeanManager whose putBean discards every bean, so nothing is stored
 * through it.
 */
using UnityEngine;


namespace AssemblyCSharp
{
    public class ResourceManager : BeanManager
    {
        protected ResourceManager()
        {
        }
        public static ResourceManager instance;
        public static string sPath=string.Empty;
        public static ResourceManager getInstance()
        {
            if (instance == null)
                instance = new ResourceManager();

            return instance;
        }

        public override void putBean(object bean)
        {

        }
    }
}

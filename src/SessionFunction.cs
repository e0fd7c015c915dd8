using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
    public class SessionFunction : FunctionBasic
    {
        public MonsterBean monsterBean;

        public MonsterBean monsterBean2;

        public MonsterBean monsterBean3;
        // Use this for initialization
        void Start()
        {
            base.Start();
        }

        public override Hashtable getAllData()
        {
            Hashtable h = new Hashtable(5);
            // The table holds three entries that name a field and its bean manager.
            TempData<string[]> t1 = new TempData<string[]>(true);
            t1.setTValue(new string[] { "monsterBean", "MonsterBeanManager" });
            h.Add("1", t1);

            TempData<string[]> t2 = new TempData<string[]>(true);
            t2.setTValue(new string[] { "monsterBean", "MonsterBeanManager" });
            // Entries "2" and "3" are set to t1, so t2 and t3 are built but never stored. All
            // three keys point to the same object.
            h.Add("2", t1);

            TempData<string[]> t3 = new TempData<string[]>(true);
            t3.setTValue(new string[] { "monsterBean", "MonsterBeanManager" });
            h.Add("3", t1);


            return h;
        }
    }
}

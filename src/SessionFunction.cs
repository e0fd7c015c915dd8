/*
 * Describes the data this function needs as a Hashtable keyed "1" to "3". Each entry is a TempData
 * holding a field name and the manager name MonsterBeanManager, one for each of the three
 * MonsterBean fields.
 */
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
            // Each array holds the field name at index 0 and the manager name at index 1.
            TempData<string[]> t1 = new TempData<string[]>(true);
            t1.setTValue(new string[] { "monsterBean", "MonsterBeanManager" });
            h.Add("1", t1);

            TempData<string[]> t2 = new TempData<string[]>(true);
            t2.setTValue(new string[] { "monsterBean2", "MonsterBeanManager" });
            // Entries "2" and "3" store t2 and t3, so each key holds its own
            // object.
            h.Add("2", t2);

            TempData<string[]> t3 = new TempData<string[]>(true);
            t3.setTValue(new string[] { "monsterBean3", "MonsterBeanManager" });
            h.Add("3", t3);


            return h;
        }
    }
}

/*
 * Configures a BeanManager for notices. The constructor names the collection, sets an initial
 * count of 6, stores beans in a Hashtable and initialises it. It also reports the data as system
 * data and gives NoticeBean as the bean type.
 */
using System.Collections;
using UnityEngine;


namespace AssemblyCSharp
{
    public class NoticeManager : BeanManager
    {
        public NoticeManager()
        {
            this.sConllectionName = "NoticeManager,sColName";
            this.iConllectioninitNum = 6;
            this.collectiontype = typeof(Hashtable);
            this.initConllection();
        }

        public override bool isSystemData()
        {
            return true;
        }

        public override string getBeanName()
        {
            return "AssemblyCSharp.NoticeBean";
        }
    }
}

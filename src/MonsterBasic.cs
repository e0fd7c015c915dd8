/*
 * Provides a shared MonsterBasic instance that resolves a monster's type record by looking up its
 * type ID through the MonsterTypeManager.
 */
using SQLite4Unity3d;
using UnityEngine;

namespace AssemblyCSharp
{
    public class MonsterBasic : BeanBasic
    {

        protected MonsterBasic() { }


        public static MonsterBasic instance=null;
        /// <summary>
        /// The instance is created lazily on first call. Because the constructor is protected, code
        /// outside subclasses gets an instance only through this method.
        /// </summary>
        public static MonsterBasic getInstance()
        {
            if(instance==null)
            {
                instance=new MonsterBasic();
            }
            return instance;
        }
        public MonsterType getMonsterType(MonsterBean monsterBean)
        {
            string sMonsterTypeID = monsterBean.OpsMonsterTypeID;
            MonsterTypeManager monsterTypeManager = (MonsterTypeManager)BeanManager.getManagerInstance("MonsterTypeManager");
            // The cast throws if the manager holds a bean of another type under that ID.
            return (MonsterType)monsterTypeManager.getBean(sMonsterTypeID);
        }
    }
}

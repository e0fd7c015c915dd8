/*
 * Keeps LastLoginInfo beans in a Hashtable. Unlike CardAttributeManager, it sets no table name and
 * reports isSystemData as false. InitLastLoginPanel reads its "LastLoginInfo" entry.
 */
namespace AssemblyCSharp
{
    using System.Collections;
    using System.Net.Sockets;

    public class LastLoginInfoManager : BeanManager
    {
        public LastLoginInfoManager()
        {
            this.sConllectionName = "LastLoginInfoManager,sColName";
            this.iConllectioninitNum = 6;
            this.collectiontype = typeof(Hashtable);
            this.initConllection();
        }

        public override string getBeanName() => 
            "AssemblyCSharp.LastLoginInfo";

        public override bool isSystemData() => 
            false;
    }
}

/*
 * Record of the last area the player entered: opsLastLoginArea is an AreaBeanManager key, and
 * opsAreaInfo is the text that InitLastLoginPanel puts on its number label. The constructor passes
 * its key only to Bean.
 */
namespace AssemblyCSharp
{
    using System.Net.Sockets;

    public class LastLoginInfo : Bean
    {
        private string sAreaInfo;
        private string sLastLoginArea;

        public LastLoginInfo(string sKey) : base(sKey)
        {
            this.sAreaInfo = string.Empty;
            this.sLastLoginArea = string.Empty;
        }

        public override string getManagerName() => 
            "LastLoginInfoManager";

        public string opsAreaInfo
        {
            get => 
                this.sAreaInfo;
            set => 
                this.sAreaInfo = value;
        }

        public string opsLastLoginArea
        {
            get => 
                this.sLastLoginArea;
            set => 
                this.sLastLoginArea = value;
        }
    }
}

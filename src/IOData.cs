/*
 * Envelope for a request or reply. It carries an event ID that selects the encoder or decoder in
 * BasicHandler, a key, a payload o, and a source and data type. The key is stored in ig as an
 * "&amp;"-joined list of distinct keys.
 */
using System;
namespace AssemblyCSharp
{
    public class IOData : Bean
    {
        public System.Object o;
        /// <summary>
        /// By default an item is a network, data-type item; data type makes
        /// IOManager.EnqueueOprateQueue wait on isDataListDone and sends the reply to a bean
        /// manager.
        /// </summary>
        public IOSourcetype sourceType = IOSourcetype.sourceType_NET;
        public IODataType dataType = IODataType.dataType_Data;
        public IOData(int eventID, string skey, System.Object o)
            : base(skey)
        {
            this.setiEventID(eventID);
            this.setKey(skey);
            this.setO(o);
        }
        public void setO(System.Object o)
        {
            this.o = o;
        }
        public System.Object getO()
        {
            return this.o;
        }
        private ButtonPara buttonPara;
        public void setbuttonPara(ButtonPara buttonPara)
        {
            this.buttonPara = buttonPara;
        }
        public ButtonPara getbuttonPara()
        {
            return this.buttonPara;
        }
        public int iEventID;
        public void setiEventID(int o)
        {
            this.iEventID = o;
        }
        public int getiEventID()
        {
            return this.iEventID;
        }
        public override string getKey()
        {
            return this.ig;
        }
        public override void setKey(string skey)
        {
            // The first key is stored as is; later keys are appended only if they are not already
            // in the list.
            if (StringDeal.isNull(ig))
            {
                ig = skey;
            }
            else
            {
                // RemoveEmptyEntries skips empty pieces, so a stray separator does not count as a
                // key.
                string[] sar = ig.Split(
                        new string[] { "&amp;" },
                        StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in sar)
                {
                    if (s.Equals(skey))
                        return;
                }
                // For example, "a" then "b" gives "a&amp;b", and adding "a" again leaves it
                // unchanged.
                ig = ig + "&" + "amp;" + skey;
            }
        }
    }
}

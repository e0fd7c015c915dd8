/*
 * Shows the first notice from NoticeManager in the Label-Title and Label-Detail under
 * other/list-notice. Start and a successful server reply set isInit; the next Update clears it and
 * fills both labels, so each trigger redraws exactly once. Notice text uses the same %w%, %n% and
 * %p% markers that NoticeListShow parses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class NoticeShow : SendServerEventProcess
    {
        public string key = string.Empty;

        /// <summary>
        /// True means the next Update should redraw the labels.
        /// </summary>
        private bool isInit = false;

        // Use this for initialization
        void Start()
        {
            base.Start();
            this.isInit = true;
        }

        public override string dosthbeforeenter()
        {
            return string.Empty;
        }

        public void OnEnable()
        {
            base.OnEnable();
        }

        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            ServerLogicReturn slr = (ServerLogicReturn)iodata.getO();
            if (slr.getsResult().Equals("success"))
            {
                isInit = true;
            }
            else
            {

            }
        }

        /// <summary>
        /// Nothing in this class assigns key, so the request uses whatever value the inspector
        /// gives it.
        /// </summary>
        public override IOData getIOData()
        {
            return new IOData(50, key, null) { sourceType = IOSourcetype.sourceType_NET, dataType = IODataType.dataType_Logic };
        }

        public override void dosthbeforeexit()
        {
        }

        // Update is called once per frame
        void Update()
        {
            if (isInit)
            {
                isInit = false;

                // With no notices the labels keep their previous text. Only list[0] is shown,
                // taken as returned in Desc order without the opIsTop sort used by NoticeListShow.
                List<Bean> list = BeanManager.getManagerInstance("NoticeManager").getListFromCollection(null, OrderType.Desc, null, null);

                if (list != null && list.Count>0)
                {     
                    NoticeBean dtbean = (NoticeBean)list[0];
                    gameObject.transform.FindChild("other").FindChild("list-notice").FindChild("Label-Title").GetComponent<UILabel>().text = System.Environment.NewLine + dtbean.opsTitle;

                    gameObject.transform.FindChild("other").FindChild("list-notice").FindChild("Label-Detail").GetComponent<UILabel>().text = noticeAnalyze(dtbean.opsIntro);
                }
            }
        }

        /// <summary>
        /// Each %w%...%w% block is formatted by analyzeWords and appended, and a %p%...%p% block is
        /// passed to analyzePic and contributes no text. Text outside pairs is skipped, and an
        /// unpaired opening marker stops the scan with what was gathered so far. For "a%w%x%w%b"
        /// the result is three spaces followed by x.
        /// </summary>
        private string noticeAnalyze(string detail)
        {
            if (detail == null)
            {
                return string.Empty;
            }
            int loc = 0;
            int index1 = 0;
            int index2 = 0;
            string block = null;
            string res = string.Empty;

            MyDebug.Log("notice", "loc:" + loc + "length:" + detail.Length);

            while (loc < detail.Length)
            {

                // %w% is searched for first from loc, so a %w% block that follows a %p% block is
                // taken before it and loc jumps past the %p%. Since %p% adds no text, the output
                // is the same.
                index1 = detail.IndexOf("%w%", loc);
                if (index1 >= 0)
                {


                    MyDebug.Log("notice", "index1:" + index1);

                    index2 = detail.IndexOf("%w%", index1 + 3);
                    if (index2 >= 0)
                    {

                        MyDebug.Log("notice", "index2:" + index2);

                        block = detail.Substring(index1 + 3, index2 - index1 - 3);
                        res += analyzeWords(block);
                    }
                    else
                    {
                        break;
                    }

                    loc = index2 + 3;
                    continue;
                }
                index1 = detail.IndexOf("%p%", loc);
                if (index1 >= 0)
                {
                    index2 = detail.IndexOf("%p%", index1 + 3);
                    if (index2 > 0)
                    {
                        block = detail.Substring(index1 + 3, index2 - index1 - 3);
                        analyzePic(block);
                    }
                    else
                    {
                        break;
                    }

                    loc = index2 + 3;
                    continue;
                }

                break;
            }

            return res;
        }

        /// <summary>
        /// Starts with three spaces and turns each %n% into a newline plus three spaces, so "a%n%b"
        /// gives three spaces, a, a newline, three spaces, b.
        /// </summary>
        private string analyzeWords(string words)
        {
            int loc = 0;
            int index = 0;
            string processed = "   ";
            while ((index = words.IndexOf("%n%", loc)) >= 0)
            {
                processed += words.Substring(loc, index - loc) + System.Environment.NewLine + "   ";

                loc = index + 3;
            }

            processed += words.Substring(loc);
            return processed;
        }

        private void analyzePic(string assertLoc)
        {

        }
    }
}

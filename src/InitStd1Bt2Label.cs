/*
 * Fills a panel each time it is enabled. The info label's text, and the logic name and first two
 * parameter values of the child btn's getBenefitButton, are all read from buttonPara.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class InitStd1Bt2Label : BasicProcess
    {
        public string btnname = string.Empty;

        public string labeltitle = string.Empty;

        public string labelinfo = string.Empty;

        void Start()
        {
            base.Start();
        }

        public void OnEnable()
        {
            this.dosthbeforeenter();
        }

        public override string dosthbeforeenter()
        {
            if (this.buttonPara != null)
            {
                this.labelinfo = this.buttonPara.getPara("labelinfo") + string.Empty;
            }
            this.gameObject.transform.FindChild("Label-info").GetComponent<UILabel>().text = this.labelinfo;

            Transform btn = this.gameObject.transform.FindChild("btn");
            btn.GetComponent<getBenefitButton>().sLogicName = this.buttonPara.getPara("sLogicName") + string.Empty;

            // Writes into the button's existing ParaValue array, which must already have at least
            // two slots: index 0 takes sAchieveType and index 1 takes sAchieveName.
            btn.GetComponent<getBenefitButton>().ParaValue[0] = this.buttonPara.getPara("sAchieveType")+string.Empty;

            btn.GetComponent<getBenefitButton>().ParaValue[1] = this.buttonPara.getPara("sAchieveName")+string.Empty;

            return string.Empty;
        }


    }
}

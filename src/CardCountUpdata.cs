/*
 * Before the screen is entered, counts every card in CardManager's collection (no filter, sorted
 * by OpiLevel descending) and writes the total into the child "Label-num"; the hook returns an
 * empty string.
 */
using UnityEngine;
using System.Collections.Generic;

using AssemblyCSharp;

namespace AssemblyCSharp
{
	public class CardCountUpdata : SendServerEventProcess {
        // Use this for initialization
        void Start()
        {
        }

		public override string dosthbeforeenter() {

            CardManager manager = ((CardManager)BeanManager.getManagerInstance("CardManager"));

            List<Bean> list = manager.getListFromCollection("OpiLevel",OrderType.Desc, null, null);

            gameObject.transform.FindChild("Label-num").GetComponent<UILabel>().text = "拥有球星："+list.Count;

			return string.Empty;
		}

	}

}

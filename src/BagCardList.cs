/*
 * Holds the filter pairs (splitPara/splitValue) and the sort direction for a card query; getData
 * passes them to CardManager's getListFromCollection with an empty sort field name.
 */
using UnityEngine;
using System.Collections.Generic;

using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class BagCardList : FunctionBasic
    {

        public string[] splitPara = null;
        public string[] splitValue = null;
        public string sOrderPara = string.Empty;

        public OrderType orderType = OrderType.Asc;

        private void getData()
        {
            List<Bean> beanlist = BeanManager.getManagerInstance("CardManager").getListFromCollection(string.Empty, orderType, splitPara, splitValue);
        }

    }
}

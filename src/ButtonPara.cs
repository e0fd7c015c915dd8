/*
 * A string-keyed bag of button parameters built on a Hashtable: setPara stores or replaces a
 * value, getPara returns null for an absent key, and the + operator pours one bag's entries into
 * another.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace AssemblyCSharp
{
  public class ButtonPara
  {
    private Hashtable ParaTable = new Hashtable(5);

    public ButtonPara()
    {

    }

    //取得指定参数
    public Object getPara(string sParaName)
    {
      if (ParaTable.ContainsKey(sParaName))
      {
        return ParaTable[sParaName];
      }
      else
      {
        return null;
      }
    }

    //返回参数集
    public Hashtable getParaTable()
    {
      return this.ParaTable;
    }

    //放入指定参数值
    public void setPara(string sParaName, Object sValue)
    {
      try
      {
        // A null or empty name, as StringDeal.isNull judges it, is dropped without storing
        // anything.
        if (StringDeal.isNull(sParaName))
        {
          return;
        }
        else
        {
          // Removing first lets a repeated name overwrite its value, since Hashtable.Add throws on
          // an existing key.
          if (ParaTable.ContainsKey(sParaName))
          {
            ParaTable.Remove(sParaName); 
          }
          ParaTable.Add(sParaName, sValue);
        }
      }
      catch (Exception e)
      {
        UnityEngine.Debug.Log(e.ToString());
      }
    }

    ~ButtonPara()
    {
      ParaTable.Clear();
      ParaTable = null;
    }


    //多对象叠加
    public static ButtonPara operator+(ButtonPara b1, ButtonPara b2)
    {
      if (b1.ParaTable == null)
      {
        b1.ParaTable = b2.ParaTable;
      }
      else if(b2.ParaTable != null)
      {
        // b1 itself is changed and returned, and a key present in both bags makes Add throw.
        foreach (DictionaryEntry entry in b2.ParaTable)
        {
          b1.ParaTable.Add(entry.Key, entry.Value);
        }
      }
      return b1;
    }

  }
}

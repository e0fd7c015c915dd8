/*
 * Wraps one typed value, an ok flag and a string-keyed Hashtable of extras.
 */
using System;
using System.Collections;

namespace AssemblyCSharp
{
  public class TempData<T>
  {
    private T tValue;
    private bool result;
    private Hashtable tb = new Hashtable(10);
    /// <summary>
    /// This constructor leaves tValue at its default, and the T constructor leaves result false.
    /// </summary>
    public TempData(bool isOK){
      this.result = isOK;
    }

    public TempData(T t){
      this.setTValue(t);
    }

    public void putValue(String sKey, Object value){
      // Add throws if the key is already present.
      tb.Add(sKey, value);
    }

    public Object getValue(String sKey){
      if (tb.ContainsKey(sKey))
      {
        return tb[sKey];
      }
      return null;
    }

    public void setTValue(T t){
      this.tValue = t;
    }
    public T getTValue()
    {
      return this.tValue;
    }

    public bool getResult()
    {
      return this.result;
    }
  }
}

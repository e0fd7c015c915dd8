/*
 * Pairs a manager name with an arbitrary object, both given to the constructor and kept in fields
 * with plain get and set methods.
 */
using System;

namespace AssemblyCSharp
{
  public class FreshData
  {
    private String sManagerName = string.Empty;
    private object bean;
			
    public FreshData(String sManagerName, object bean)
    {
      this.setsManagerName(sManagerName);
      this.setBean(bean);
    }

    public void setsManagerName(String sManagerName) {
      this.sManagerName = sManagerName;
    }
    public String getsManagerName() {
      return sManagerName;
    }
    public void setBean(object bean) {
      this.bean = bean;
    }
    public object getBean() {
      return bean;
    }
  }
}

/*
 * Holds four strings returned by the server, a result, a tip name, a tip content and a link, each
 * starting empty and exposed through get and set pairs. Callers such as MapButtonGo.dealIOData
 * compare getsResult() with "success" to decide whether the call worked.
 */
using System;

namespace AssemblyCSharp
{
  public class ServerLogicReturn
  {
    /* 服务器返回的数据存储 */
    string sResult = string.Empty;
    string sTipsName = string.Empty;
    string sTipsContent = string.Empty;
    string sLink = string.Empty;

    public ServerLogicReturn()
    {

    }

    public void setsResult(string result)
    {
      sResult = result;
    }
    public String getsResult()
    {
      return sResult;
    }

    public void setsTipsName(string result)
    {
      sTipsName = result;
    }
    public String getsTipsName()
    {
      return sTipsName;
    }

    public void setsTipsContent(string result)
    {
      sTipsContent = result;
    }
    public String getsTipsContent()
    {
      return sTipsContent;
    }

    public void setsLink(string result)
    {
      sLink = result;
    }
    public String getsLink()
    {
      return sLink;
    }

  }
}

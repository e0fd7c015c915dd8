using System;

namespace AssemblyCSharp
{
  /// <summary>
  /// Element keys kept as plain strings. The fields are static but not readonly, so any code can
  /// reassign them.
  /// </summary>
  public class AttributeConf
  {
    public static String ATT_TYPE_FIRE = "fire";	/* 火属性 -> red */

    public static String ATT_TYPE_WATER = "water";	/* 水属性 -> blue */

    public static String ATT_TYPE_WIND = "wind";		/* 风属性 -> green */

    public static String ATT_TYPE_LAND = "land";		/* 土属性 -> brown */

    public static String ATT_TYPE_LIGHT = "light";	/* 光属性 -> yellow */

    public static String ATT_TYPE_DARK = "dark";		/* 暗属性 -> purple */
  };
}

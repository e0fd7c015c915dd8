/*
 * Holds one shared static code, Event_Logic, which starts at 1 and can be reassigned.
 */
namespace AssemblyCSharp
{
  public class EventPara
  {
    public static int Event_Logic = 1;
  }
}

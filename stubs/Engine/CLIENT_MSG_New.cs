// Stand-in for the outside protocol type CLIENT_MSG_New.World_Info: only its DoType enum is used,
// by FriendListShow, to tell a deleted friend push (Bean_Do_Type.del) from an added one.
namespace CLIENT_MSG_New
{
    public class World_Info
    {
        // What a pushed world record does; compared as int with AssemblyCSharp.Bean_Do_Type.
        public enum DoType
        {
            // The same value as Bean_Do_Type.del.
            doDelete = 1
        }
    }
}

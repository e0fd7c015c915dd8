/*
 * Click handler that switches every row under list_friend between two views. With mode "normal",
 * each row's Button_del is hidden and Button_sprite is shown; any other mode does the reverse. It
 * then activates btn_active and deactivates btn_unactive.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendDelShow : MonoBehaviour
    {
        public string mode;
        public GameObject list_friend;
    	public GameObject btn_active;
    	public GameObject btn_unactive;

        public FriendDelShow()
        {
        }

        private void OnClick()
        {
            // With no rows, only the two buttons are toggled.
            int count = list_friend.transform.childCount;
            if (count > 0)
            {
                GameObject go;
                for (int i = 0; i < count; i++)
                {
                    go = list_friend.transform.GetChild(i).gameObject;
                    // The comparison is exact and case-sensitive, so any other value, including
                    // null or empty, selects the delete view.
                    if (mode == "normal")
                    {
                        // Each row needs both the Button_del and Button_sprite children, or
                        // FindChild returns null here.
                        go.transform.FindChild("Button_del").active = false;
                        go.transform.FindChild("Button_sprite").active = true;
                    }
                    else
                    {
                        go.transform.FindChild("Button_del").active = true;
                        go.transform.FindChild("Button_sprite").active = false;
                    }
                }
            }
            btn_active.active = true;
            btn_unactive.active = false;
        }
    }
}

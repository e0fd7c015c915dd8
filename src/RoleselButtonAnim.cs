using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// 角色选择界面转场动画
    /// </summary>
    public class RoleselButtonAnim : BasicProcess
    {

        public GameObject obj;
    	// Use this for initialization
    	void Start () {
    		
    	}
    	public void OnEnable() {
            // Replays obj's default animation every time this object is enabled.
            obj.animation.Play();
        }
    	// Update is called once per frame
    	void Update () {
    		
    	}
    }
}

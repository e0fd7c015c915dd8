using UnityEngine;
namespace AssemblyCSharp
{
	//球锁定script
	public class bollsuo : MonoBehaviour
	{
	
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
	
		void Update ()
		{
		
			// Clears bollendover on every frame while enabled, so a true value set elsewhere lasts
			// only until this runs.
			GameObject.Find ("Joy").GetComponent<MyStick> ().bollendover = false;
	
		}
	}
}

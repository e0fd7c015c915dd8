/*
 * Pins this object's local x to GlobalGame.ViewCameraPosition.x every frame and keeps y and z as
 * they are.
 */
using UnityEngine;

namespace AssemblyCSharp
{
   public class fixCamera:MonoBehaviour 
  {
      // Use this for initialization
      void Start()
      {
      }

      // Update is called once per frame
      void Update()
      {
          Vector3 posVe = transform.localPosition;
          if (posVe.x != GlobalGame.ViewCameraPosition.x)
          {
              // A running SpringPosition would keep pulling x elsewhere, so it is switched off
              // before x is reset.
              if (this.GetComponent<SpringPosition>() != null)
              {
                  this.GetComponent<SpringPosition>().enabled = false;
              }
              posVe = new Vector3(GlobalGame.ViewCameraPosition.x, posVe.y, posVe.z);
              transform.localPosition = posVe;
          }

      }
  }  
}

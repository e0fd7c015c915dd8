/*
 * Panimation is virtual so subclasses can override it; both methods have empty bodies here.
 */
using System.Reflection;
using UnityEngine;

namespace AssemblyCSharp
{
	public class Collender : MonoBehaviour
	{
		public virtual void Panimation(Vector3 point, string sAttribute, float iAttack, int combo, Vector3 normal)
		{
		}

		public void PlayAnimation(string sAnimationName, object objpara, MethodInfo methodInfo)
		{
		}
	}
}

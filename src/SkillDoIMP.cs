using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// A kind of skill: it knows its skill type and plays the skill's start, fight and end.
	/// </summary>
	public interface SkillDoIMP
	{
		void setSkillDoInfo(string sSkillType, MonoBehaviour caller, string sAttribute, string sSpriteID, string sKillID, string sMstar, TempData<object> td);

		bool isMyskilltype();

		IEnumerator SkillStartDo();

		IEnumerator SkillFight();

		IEnumerator SkillOverDo();
	}
}

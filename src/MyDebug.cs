/*
 * Holds a fixed table of module names with on/off switches. Log and LogWarning scan that table for
 * the given module and stop at the first entry that is both matching and enabled.
 */
using UnityEngine;

namespace AssemblyCSharp
{
public struct logSwitch
{
	public string module;
	public bool swt;

	public logSwitch(string module, bool swt)
	{
		this.module = module;
		this.swt = swt;
	}
}

public static class MyDebug  
{
	private static logSwitch[] log = new logSwitch[]
	{
		new logSwitch("system", true),
		new logSwitch("store", true),
		new logSwitch("prize", false),
		new logSwitch("friend", true),
		new logSwitch("notice", true),
	};
	/// <summary>
	/// The loops use this constant instead of log.Length, so it must equal the number of entries in
	/// log: a smaller array would throw, and a larger one would leave its extra entries unchecked.
	/// </summary>
	private const int logArrayLen = 5;

	public static void Log(string module, string text)
	{
		for(int i=0; i<logArrayLen; i++)
		{
			if(log[i].module == module && log[i].swt == true)
			{
				break;
			}
		}
	}

	public static void LogWarning(string module, string text)
	{
		for(int i=0; i<logArrayLen; i++)
		{
			if(log[i].module == module && log[i].swt == true)
			{
				break;
			}
		}
	}


}
}

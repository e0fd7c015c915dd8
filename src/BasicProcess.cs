/*
 * Gives page-like Unity components enter and exit hooks: enabling the object runs
 * dosthbeforeenter, and disabling or destroying it runs dosthbeforeexit. Subclasses override these
 * hooks and canenter and canexit. nextProcess links one page to the next, and the ProcessManager
 * lives on the object named ScenceMainCamera.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
	public class BasicProcess : MonoBehaviour 
	{
	
		public ButtonPara buttonPara;
		public ProcessManager ProcessManagerInstance;
		public ProcessManager ProcessManager
		{
			get
			{
				// Resolved lazily, so code that runs before Start, such as OnEnable, still finds
				// the manager if the camera object exists.
				if(ProcessManagerInstance==null)
				{
					ProcessManagerInstance = GameObject.Find("ScenceMainCamera").GetComponent<ProcessManager>();
				}
				return ProcessManagerInstance;
			}
			set
			{
				ProcessManagerInstance = value;
			}
		}
		public BasicProcess nextProcess;
		// Use this for initialization
		public void Start () 
		{
			try{
				this.ProcessManager =  GameObject.Find("ScenceMainCamera").GetComponent<ProcessManager>();
			}catch(Exception e)
			{
				Debug.LogWarning(e.ToString());
			}
		}
		
		// Update is called once per frame
		public void Update () {
	
		}
		
		/**
		 * 页面初始化，主要的过程是从数据层取得显示页面的数据
		 * */
		public void OnEnable () {
			dosthbeforeenter();
		}
		/**
		 * 页面退出是需要做的事情
		 * */
		public void OnDisable()
		{
			dosthbeforeexit();
		}
		/**
		 * 执行退出时执行的函数
		 * */
		public void OnDestroy()
		{
			// When an enabled object is destroyed, Unity calls OnDisable first, so an overridden
			// dosthbeforeexit can run twice for one teardown.
			dosthbeforeexit();
		}
		
		/**
		 * 重设当前页
		 * */
		public virtual void reSetPage()
		{
		}
		
		/**
		 *	是否可以进入页面
		 *  true则继续进入后面的操作
		 * */
		public virtual TempData<UnityEngine.Object> canenter() {
			return new TempData<UnityEngine.Object>(true);	
		}
		/**
		 *	是否可以退出页面
		 *  true则继续退出后面的操作
		 * */
		public virtual TempData<UnityEngine.Object> canexit() {
			return new TempData<UnityEngine.Object>(true);	
		}
		/**
		 * 页面初始化，主要的过程是从数据层取得显示页面的数据,执行方法链中最主要的方法
		 * 返回页面的Title
		 * */
		public virtual string dosthbeforeenter( ) {
			return string.Empty;
		}
		
		/**
		 * 页面退出时执行
		 * */
		public virtual void dosthbeforeexit() {	
		}
		/**
		 * 获取下一个页面
		 * */
		public BasicProcess getNextProcess()
		{
			return nextProcess;
		}
	}
}

/*
 * Builds countdown text for a big session and tells whether it is open today, from its OpsTime
 * string and the local clock. "day" and "week" always count as open. "week" followed by digits
 * lists the open weekdays, with 1 for Monday through 7 for Sunday. getTimeTips calls isOpen to
 * choose between a closing countdown and an opening countdown. One shared instance comes from
 * getInstance.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
	public class BigSessionBasic : BeanBasic
	{
		protected BigSessionBasic ()
		{
		}
		
		public static BigSessionBasic instance = null;
		
		public static BigSessionBasic getInstance ()
		{
			if (instance == null) {
					instance = new BigSessionBasic ();
				}
			return instance;
		}
		
		public string getTimeTips(BigSessionBean bigSessionBean)
		{
			DateTime dt = DateTime.Now;
			DayOfWeek weekDay = dt.DayOfWeek;
			int hour = dt.Hour;
			int min = dt.Minute;
			
			// These are the hours and minutes left until midnight in whole minutes, so at 14:20
			// the values are 9 and 39.
			int remainDay = 24-hour-1;
			int remainMin = 60-min-1;
			if((hour==0&&min==0)||hour==24)
			{
				remainDay = 23;
				remainMin = 59;
			}
			string timeTips = bigSessionBean.OpsTime;
			if("day".Equals(timeTips)){
				return "关闭剩余[ffffff]"+remainDay+"[-]小时[ffffff]"+remainMin+"[-]分钟";
			}else if("week".Equals(timeTips))
			{
				// Extends the count to the end of Sunday. On Wednesday (3) it adds (7-3)%7*24 = 96
				// hours, and on Sunday (0) it adds nothing.
				remainDay += (7-Convert.ToInt32(System.DateTime.Now.DayOfWeek.ToString("d")))%7*24;
				return "关闭剩余[ffffff]"+remainDay+"[-]小时[ffffff]"+remainMin+"[-]分钟";
			}else if(timeTips.StartsWith("week"))
			{
				timeTips = timeTips.Replace("week",string.Empty);
				int today = Convert.ToInt32(System.DateTime.Now.DayOfWeek.ToString("d"));
				if(today==0){
					today = 7;
				}
				char[] weekDays = timeTips.ToCharArray();
				//当前是否开放时间段
				if(isOpen(bigSessionBean)){
					int theday = 0;
					bool startThedayAdd = false;
					// Counts the open days that follow today without a gap. With "week1235" on
					// Tuesday (2), 1 and 2 are skipped and 3 counts. Then 5 is not 3+1, so the
					// loop stops with one extra day. The digits are read in order, so the count
					// relies on them being ascending.
					for(int i=0;i<weekDays.Length;i++)
					{
						if(int.Parse(weekDays[i]+string.Empty)>today)
						{
							if(int.Parse(weekDays[i]+string.Empty)!=(startThedayAdd?int.Parse(weekDays[i-1]+string.Empty):today)+1){
								break;
							}
							startThedayAdd = true;
							theday ++;
						}else{
							
						}
					}
					return "关闭剩余[ffffff]"+(remainDay+theday%7*24)+"[-]小时[ffffff]"+remainMin+"[-]分钟";
				}
				
				// When closed today, addT is the number of whole days before the next listed day.
				// With "week135" on Tuesday, 3 is next and addT is 0, so it opens at midnight. On
				// Saturday (6) no digit is larger, so the list wraps to 1 and addT is 7-6+1-1 = 1.
				int addT = 0;
				int index = -1;
				for(int j=0;j<weekDays.Length;j++){
					
					if(today<int.Parse(weekDays[j]+string.Empty)){
						//这是数组下标 今天是今天了
						index = j;
						break;
					}
				}
				if(index<=-1){
					
					addT =7-today+int.Parse(weekDays[0]+string.Empty) - 1;
				}else{
					addT = int.Parse(weekDays[index]+string.Empty)-today - 1;
				}
				
				return "开启剩余[ffffff]"+(remainDay+addT%7*24)+"[-]小时[ffffff]"+remainMin+"[-]分钟";
			}
			// An OpsTime that matches none of the forms, including an empty one, yields an empty
			// string.
			return string.Empty;
		}
		
		public bool isOpen(BigSessionBean bigSessionBean)
		{
			DateTime dt = DateTime.Now;
			DayOfWeek weekDay = dt.DayOfWeek;
			int hour = dt.Hour;
			int min = dt.Minute;
			
			string timeTips = bigSessionBean.OpsTime;
			if("day".Equals(timeTips)){
				return true;
			}else if("week".Equals(timeTips))
			{
				return true;
			}else if(timeTips.StartsWith("week"))
			{
				timeTips = timeTips.Replace("week",string.Empty);
				int today = Convert.ToInt32(System.DateTime.Now.DayOfWeek.ToString("d"));
				if(today==0){
					today = 7;
				}
				char[] weekDays = timeTips.ToCharArray();
				// int.Parse throws on any character that is not a digit.
				for(int i=0;i<weekDays.Length;i++){
					if(int.Parse(weekDays[i]+string.Empty)==today)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}

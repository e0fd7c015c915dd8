/*
 * Provides schedule and daily-limit helpers for small sessions through one shared instance. isOpen
 * and getTimeTips read OpsTime like the big session helper. "day" and "week" count as open, and
 * "week" plus digits lists the open weekdays, 1 Monday to 7 Sunday. getTimeTips builds a closing
 * or opening countdown from the local clock. getRestTimeToday compares the daily fight limit with
 * the recorded fight count.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
	public class SmallSessionBasic : BeanBasic
	{
		protected SmallSessionBasic ()
		{
		}
		
		public static SmallSessionBasic instance = null;
		
		public static SmallSessionBasic getInstance ()
		{
			if (instance == null) {
					instance = new SmallSessionBasic ();
				}
			return instance;
		}
		
		public string getTimeTips(SmallSessionBean smallSessionBean)
		{
			DateTime dt = DateTime.Now;
			DayOfWeek weekDay = dt.DayOfWeek;
			int hour = dt.Hour;
			int min = dt.Minute;
			
			// Gives the hours and minutes to midnight in whole minutes, so at 23:05 the values are
			// 0 and 54.
			int remainDay = 24-hour-1;
			int remainMin = 60-min-1;
			if((hour==0&&min==0)||hour==24)
			{
				remainDay = 23;
				remainMin = 59;
			}
			string timeTips = smallSessionBean.OpsTime;
			if("day".Equals(timeTips)){
				return "关闭剩余[ffffff]"+remainDay+"[-]小时[ffffff]"+remainMin+"[-]分钟";
			}else if("week".Equals(timeTips))
			{
				// Extends the count to the end of Sunday, so Friday (5) adds (7-5)%7*24 = 48
				// hours.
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
				if(isOpen(smallSessionBean)){
					int theday = 0;
					bool startThedayAdd = false;
					// Counts the open days right after today. With "week4567" on Thursday (4), 5
					// equals 4+1 and 6 and 7 each follow the digit before. theday becomes 3, so
					// the countdown runs to the end of Sunday.
					for(int i=0;i<weekDays.Length;i++)
					{
						if(int.Parse(weekDays[i]+string.Empty)>today)
						{
							if(startThedayAdd){
								if(int.Parse(weekDays[i]+string.Empty)!=int.Parse(weekDays[i-1]+string.Empty)+1){
									break;
								}
							}else if(int.Parse(weekDays[i]+string.Empty)!=today+1){
								break;
							}
							startThedayAdd = true;
							theday ++;
						}else{
							
						}
					}
					return "关闭剩余[ffffff]"+(remainDay+theday%7*24)+"[-]小时[ffffff]"+remainMin+"[-]分钟";
				}
				
				int addT = 0;
				int index = -1;
				for(int j=0;j<weekDays.Length;j++){
					
					if(today<int.Parse(weekDays[j]+string.Empty)){
						//这是数组下标 今天是今天了
						index = j;
						break;
					}
				}
				// When no listed day comes later this week, the count wraps to the first digit.
				// "week2" on Friday gives 7-5+2-1 = 3 days plus the rest of today.
				if(index<=-1){
					
					addT =7-today+int.Parse(weekDays[0]+string.Empty) - 1;
				}else{
					addT = int.Parse(weekDays[index]+string.Empty)-today - 1;
				}
				
				return "开启剩余[ffffff]"+(remainDay+addT%7*24)+"[-]小时[ffffff]"+remainMin+"[-]分钟";
			}
			return string.Empty;
		}
		
		public bool isOpen(SmallSessionBean smallSessionBean)
		{
			DateTime dt = DateTime.Now;
			DayOfWeek weekDay = dt.DayOfWeek;
			int hour = dt.Hour;
			int min = dt.Minute;
			
			string timeTips = smallSessionBean.OpsTime;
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
				for(int i=0;i<weekDays.Length;i++){
					if(int.Parse(weekDays[i]+string.Empty)==today)
					{
						return true;
					}
				}
			}
			return false;
		}

		public int getRestTimeToday(SmallSessionBean smallSessionBean)
		{
			SessionScoreBean ssBean = ((SessionScoreManager)BeanManager.getManagerInstance("SessionScoreManager")).getBean(smallSessionBean.OpsBigSessionID,
			                                                                                                              smallSessionBean.getKey());
			int todayFightTimes = 0;
			if(ssBean!=null)
			{
				todayFightTimes = ssBean.OpiFightTimes;
			}
			int limitFightTIme = smallSessionBean.OpiLimitFightPerDay;
			// The result is never negative: a limit of 5 with 3 fights gives 2, and with 7 fights
			// gives 0. With no score record, the fight count is zero.
			if(limitFightTIme<=todayFightTimes)
			{
				return 0;
			}else{
				return limitFightTIme - todayFightTimes;
			}
		}
	}
}

/*
 * Parses a notice's intro text for marked blocks through one lazily created shared NoticeBasic
 * instance. noticeShow checks the notice, and noticeAnalyze then walks the text for %w%…%w% word
 * blocks and %n%…%n% picture blocks. It passes the inner text of each block to analyzeWords or
 * analyzePic.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// 公告的基础
    /// </summary>
    public class NoticeBasic : BeanBasic
    {
    	protected NoticeBasic(){}
	 
        private static NoticeBasic instance = null;
        //静态工厂方法，得到公告基础的实例
        public static NoticeBasic getInstance()
        {
            // Created on the first call and reused afterward; the constructor is protected, so
            // other code goes through this method.
            if (instance == null)
                instance = new NoticeBasic();
            return instance;
        }
		
		public void noticeShow(NoticeBean notice){	//解析公告
			// A null notice, ID or intro ends the call without any parsing.
			if (notice == null || notice.opsNoticeID == null || notice.opsIntro == null)
				return;
            //显示公告
            noticeAnalyze(notice.opsIntro);

		}
		
	 	private void noticeAnalyze(string detail){ //解析公告内容
		 	if(detail == null)
		 		return;
			int currentIndex = 0;//当前解析的字符
			int startIndex = 0; //新的标记头索引
			int endIndex = 0;//新的标记尾索引
			string analyzeS = null;
			// Word blocks are searched first from currentIndex, and picture blocks only when no
			// %w% remains after it. An opening marker without its closing one stops the whole
			// parse. Example: "%w%Hi%w%%n%p%n%" gives "Hi" to analyzeWords and moves currentIndex
			// to 8, then gives "p" to analyzePic.
			while(currentIndex < detail.Length){ //解析字符
				startIndex = detail.IndexOf("%w%",currentIndex);//标记头
				if(startIndex >= 0){	//找到文字头
					endIndex = detail.IndexOf("%w%",startIndex + 3); //标记尾
					if(endIndex > 0){ //找到结束标记
						analyzeS = detail.Substring(startIndex+3,endIndex-startIndex-3);//得到文字内容
						analyzeWords(analyzeS);//解析文字字符
					}else{
						break;
					}
					currentIndex = endIndex+3; //更新解析点
					continue;
				}
				startIndex = detail.IndexOf("%n%",currentIndex);//标记头
				if(startIndex >= 0){	//找到文字头
					endIndex = detail.IndexOf("%n%",startIndex + 3); //标记尾
					if(endIndex > 0){ //找到结束标记
						analyzeS = detail.Substring(startIndex+3,endIndex-startIndex-3);//得到文字内容
						analyzePic(analyzeS);//解析图片字符
					}else{
						break;
					}
					currentIndex = endIndex+3; //更新解析点
					continue;
				}
				break;
			}
		}
		
		//解析文字字段
		//1 -- 标题 (%n节点)（字序打印）
		//2 -- 内容（%w节点）
		
	 	private void analyzeWords(string words){ //解析文字
			int currentIndex = 0; //当前的
			int endIndex = 0; //%n的尾
			string final = "   ";
			// Each %n% ends a line: the text before it is added, followed by a newline and three
			// spaces. So "a%n%b" becomes three spaces, "a", a newline, three spaces, "b". A %n% at
			// index 0 returns 0, fails the test, and is not split.
			while((endIndex = words.IndexOf("%n%",currentIndex)) > 0){ //找到截至符号
				final = final + words.Substring(currentIndex,endIndex - currentIndex)+System.Environment.NewLine + "   ";
				currentIndex = endIndex + 3;
			}
				
			final = final + words.Substring(currentIndex);
		}
	
	 	private void analyzePic(string assertLoc){ //解析图片
		}

    }
}

/*
 * Keeps a static Hashtable from event id to handler instance and routes encoding, decoding and
 * queue merging through it. The base constructor registers every new subclass instance via
 * putTable, so lookups succeed only after those objects exist; initAllHandler starts that work
 * through T.excuteAllIMPMethod. EncodeNetData and DecodeNetData look up the handler and call its
 * virtual Encode or Decode, logging an error and returning null when no handler is registered.
 * DoMergeData walks a queue of IOData and lets the handler of two neighbouring items with the same
 * id decide how they combine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace AssemblyCSharp
{
    public class BasicHandler
    {

        //iEventID与handler的映射表
        public static Hashtable table = new Hashtable(10);

        protected virtual int iEventID
        {
            get
            {
                return 0;
            }
        }

        //取得相应的handle实例
        public static BasicHandler getTheHandlerByEventID(int iEventID)
        {
            if (table.ContainsKey(iEventID))
            {
                return (BasicHandler)table[iEventID];
            }
            return null;
        }

        /// <summary>
        /// 编码集合
        /// </summary>
        /// <param name="iOData">I o data.</param>
        /// <param name="iEventID">I event I.</param>
        public static DataWriter EncodeNetData(IOData iOData, int iEventID)
        {
            //查找相应的handler进行编码
            if (table.ContainsKey(iEventID))
            {
                return ((BasicHandler)table[iEventID]).Encode(iOData);
            }

            Debug.LogError("Error:iEventID=" + iEventID + " encode this is no handler suitable");

            return null;
        }

        /// <summary>
        /// 解码出的集合，数组格式
        /// </summary>
        /// <returns>The net data.</returns>
        /// <param name="o">O.</param>
        /// <param name="iEventID">I event I.</param>
        public static ArrayList DecodeNetData(CacheData o, int iEventID)
        {
            //查找相应的handler进行解码
            if (table.ContainsKey(iEventID))
            {
                return ((BasicHandler)table[iEventID]).Decode(o);
            }

            Debug.LogError("Error:iEventID=" + iEventID + " decode this is no handler suitable");
            return null;
        }

        /// <summary>
        /// 初始化所有的handler
        /// </summary>
        public static void initAllHandler()
        {
            //创建表 类名：对象 使用反射
            Type t = typeof(BasicHandler);

            try
            {
                // Any exception raised here is logged as a warning and not rethrown, so startup
                // continues with whatever handlers got registered.
                T.excuteAllIMPMethod(t, string.Empty, null, null, null);

            }
            catch (Exception e)
            {
                Debug.LogWarning("error:::" + e.ToString());
            }

        }

        protected void putTable()
        {
            // An id of 0 means the subclass keeps the base value, so it is never put in the table
            // and the static lookups cannot reach it.
            if (iEventID == 0)
            {
                return;
            }

            // Hashtable.Add throws on a key already present, so creating a second instance of a
            // registered handler fails in its constructor.
            table.Add(iEventID, this);
        }

        protected virtual DataWriter Encode(IOData iOData)
        {
            return null;
        }

        protected virtual ArrayList Decode(CacheData o)
        {
            return null;
        }

        protected BasicHandler()
        {
            //每个handler子类生成一个实例后，将自身放到映射集合表中
            putTable();
        }


        protected virtual IOData[] MergeData(IOData o, IOData o2)
        {
            return new IOData[] { o, o2 };
        }


        /// <summary>
        /// 一组数据进行合并，主要是对队列进行处理
        /// </summary>
        /// <returns>The merge data.</returns>
        /// <param name="queue">Queue.</param>
        public static Queue DoMergeData(Queue queue)
        {
            // The queue is copied to an array, and only that copy is rewritten, so the input queue
            // itself is left unchanged.
            Queue returnIODataArray = new Queue(queue.Count);

            object[] items = queue.ToArray();

            IOData ioDataNow = null;
            IOData iODataAfter = null;

            // Worked case with items A(1), B(1), C(50): A and B share id 1, so BeanHandler merges
            // them into A and returns null as the second item, which replaces B. At i=1 the null
            // is skipped, and at i=2 C is the last item and is kept. Result: A, C. The last item
            // is always kept if it is not null.
            for (int i = 0; i < items.Length; i++)
            {
                iODataAfter = null;

                ioDataNow = (IOData)items[i];

                if (i < items.Length - 1)
                {
                    iODataAfter = (IOData)items[i + 1];
                }

                if (iODataAfter == null)
                {
                    if (ioDataNow != null)
                    {
                        returnIODataArray.Enqueue(ioDataNow);
                    }
                }
                else
                {
                    if (ioDataNow == null)
                    {
                        continue;
                    }

                    //同类型的数据 进行合并
                    if (ioDataNow.getiEventID() == iODataAfter.getiEventID())
                    {
                        //将两个数据集合并
                        IOData[] merageIODataArray = getTheHandlerByEventID(ioDataNow.getiEventID()).MergeData(ioDataNow, iODataAfter);

                        //保留第一个数据集
                        returnIODataArray.Enqueue(merageIODataArray[0]);

                        //保留第二个数据集合置换为之前处理后的数据
                        items[i + 1] = merageIODataArray[1];
                    }
                    else
                    {
                        returnIODataArray.Enqueue(ioDataNow);
                    }
                }
            }

            return returnIODataArray;
        }

    }


}

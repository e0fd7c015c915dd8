/*
 * Defines three BasicHandler subclasses that turn IOData into outgoing byte streams and response
 * bytes back into IOData lists. BeanHandler (event 1) writes a list of keys and decodes responses
 * that first describe classes and their fields, then carry records whose values are set on Bean
 * objects by field name. LogicHandler (event 50) sends the key and button parameters as one
 * query-style string and decodes a reply string of key=value pairs into a ServerLogicReturn.
 * StartGameHandler encodes the same way as LogicHandler but reports event id 0. Every encoder
 * starts with the event id and a reserved zero int.
 */
using UnityEngine;
using System;
using System.Collections;

namespace AssemblyCSharp
{
    /// <summary>
    /// 唯一获取属性的handler
    /// </summary>
    public class BeanHandler : BasicHandler
    {
        protected BeanHandler()
        {
        }

        protected override int iEventID
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// 属性数据合并
        /// </summary>
        /// <param name="ioDataNow">Io data now.</param>
        /// <param name="iODataAfter">I O data after.</param>
        protected override IOData[] MergeData(IOData ioDataNow, IOData iODataAfter)
        {
            //后面的内容替换添加
            ioDataNow.setKey(iODataAfter.getKey());
            // The later item's key overwrites the earlier one's, and the null second slot makes
            // DoMergeData drop the later item.
            return new IOData[] { ioDataNow, null };
        }

        /// <summary>
        /// IO类的数据 编码 返回字节流
        /// </summary>
        protected override DataWriter Encode(IOData iOData)
        {
            DataWriter writer = new DataWriter();

            //协议号
            writer.writeC(iOData.iEventID);

            //预留值
            writer.writeD(0);

            //属性值总数
            string f_keyTemp = iOData.getKey();

            string[] f_keyTempArray = null;

            //有分隔符 可能是复数
            if (f_keyTemp.IndexOf("&amp;") >= 0)
            {

                f_keyTempArray = f_keyTemp.Split(new string[] { "&amp;" }, System.StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                f_keyTempArray = new string[] { f_keyTemp };
            }

            // The layout is the event id, a reserved 0, the entry count, then each entry as a
            // string, in that order.
            writer.writeC(f_keyTempArray.Length);

            for (int i = 0; i < f_keyTempArray.Length; i++)
            {
                writer.writeS(f_keyTempArray[i]);
            }

            byte[] osa = writer.getContent();

            string sTest = string.Empty;
            for (int i = 0; i < osa.Length; i++)
            {
                sTest = sTest + osa[i];
            }

            return writer;
        }

        /// <summary>
        /// 解析出数据集合 con.addData(data);
        /// </summary>
        protected override ArrayList Decode(CacheData o)
        {
            try
            {
                //解析出相应数据，放到DataPool中
                //保存类数据

                //变量表
                Hashtable varHash = new Hashtable(5);

                //解析对象集合
                ArrayList dataHash = new ArrayList(5);

                //数据部分
                DataReader responseReader = o.response;

                //取得返回状态，只在MsgProcess类中拥有成功的可能
                byte Status = o.status;

                // Any other status falls through to a null result. A successful response reads a
                // sequence int, then an entry count.
                if (Status == MsgProcess.MSGPROCESS_STATUS_OK)
                {
                    //返回的序列号
                    responseReader.readD();

                    //数据长度值
                    int hByte = responseReader.readH();

                    // A count of zero also returns null rather than an empty list.
                    if (hByte > 0)
                    {
                        //相应的数据包中变量的数量
                        for (int j = hByte; j > 0; j--)
                        {
                            string targetInstance = string.Empty;

                            //数据的类型 class or data
                            string dataType = responseReader.readS();

                            //类的信息定义 意味后面跟的数据类为这种类型
                            if (DataType.ClassMap.ToString().Equals(dataType))
                            {
                                targetInstance = responseReader.readS();

                                ClassMap classTemp = new ClassMap(targetInstance);

                                //字段数
                                int iFieldNum = responseReader.readH();

                                // A zero count gives an empty field list. A negative one makes the
                                // array allocation throw, which the outer catch turns into a null
                                // result.
                                if (iFieldNum <= 0)
                                {
                                    Debug.LogError("Error: iFieldNum error iFieldNum=" + iFieldNum);
                                }

                                string[][] sFieldHashTemp = new string[iFieldNum][];

                                //保存字段信息
                                for (int i = 0; i < iFieldNum; i++)
                                {
                                    string[] sFieldTemp = new string[2];

                                    //字段类型
                                    sFieldTemp[0] = responseReader.readS();

                                    //字段名字
                                    sFieldTemp[1] = responseReader.readS();

                                    sFieldHashTemp[i] = sFieldTemp;
                                }

                                classTemp.setsFieldInfo(sFieldHashTemp);

                                //将数据结构类保存在变量表中
                                varHash.Add(classTemp.getKey(), classTemp);

                            }
                            //数据 意味着跟的数据类型为这个类型的数据 可能是try 和 moni 或 信息集等 sysn sys
                            else if (DataType.Data.ToString().Equals(dataType))
                            {

                                // A Data entry is read as the add/del marker, the class id and the
                                // instance name, in that order. The Bean is created from the class
                                // id through T.getInstance.
                                string sAddDelType = responseReader.readS();

                                string challId = responseReader.readS();

                                targetInstance = responseReader.readS();

                                //量数据类实例
                                Bean BeanTemp = (Bean)T.getInstance(challId, new object[] { targetInstance });


                                string managerName = BeanTemp.getManagerName();

                                // The IOData key becomes the manager name and the instance name
                                // joined by a comma.
                                targetInstance = managerName + "," + targetInstance;

                                // Field values are read only if an earlier ClassMap entry in this
                                // same response was stored under this class id. Otherwise no
                                // values are read and no item is produced for this record.
                                if (varHash.ContainsKey(challId))
                                {
                                    //取得这个数据类型的类信息 对应的字段数组 顺序对应返回的字段值顺序 --数组的数量一样 Type 为int 表示int 为string 表示 String
                                    string[][] tempFieldInfo = ((ClassMap)varHash[challId]).getsFieldInfo();
                                    for (int i = 0; i < tempFieldInfo.Length; i++)
                                    {
                                        object returnFieldValue = null;

                                        string sFieldType = tempFieldInfo[i][0];

                                        // Values are read in the declared field order: int_type
                                        // reads an int and string_type reads a string. Any other
                                        // type reads nothing and sets null.
                                        if (FieldType.int_type.ToString().Equals(sFieldType))
                                        {
                                            returnFieldValue = responseReader.readD();

                                        }
                                        else if (FieldType.string_type.ToString().Equals(sFieldType))
                                        {
                                            returnFieldValue = responseReader.readS();
                                        }

                                        T.setAttribute(BeanTemp, tempFieldInfo[i][1], returnFieldValue);
                                    }

                                    //设置删除、添加、修改 字段为 add 或 del           
                                    switch (sAddDelType)
                                    {
                                        case "add":
                                            {
                                                BeanTemp.setDoType(Bean_Do_Type.add);
                                            }
                                            break;
                                        case "del":
                                            {
                                                BeanTemp.setDoType(Bean_Do_Type.del);
                                            }
                                            break;
                                    }

                                    IOData ioDataTemp = new IOData(iEventID, targetInstance, BeanTemp);

                                    ioDataTemp.dataType = IODataType.dataType_Data;

                                    dataHash.Add(ioDataTemp);
                                }
                            }
                        }

                        // Only ClassMap and Data entries are handled. An entry of any other type
                        // reads nothing more before the loop moves to the next one.
                        return dataHash;
                    }

                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning("e=" + e.ToString());
            }

            return null;
        }
    }

    /// <summary>
    /// 唯一获取逻辑信息的handler
    /// </summary>
    public class LogicHandler : BasicHandler
    {
        protected LogicHandler()
        {
        }

        protected override int iEventID
        {
            get
            {
                return 50;
            }
        }

        /// <summary>
        /// 玩法数据合并
        /// </summary>
        /// <param name="ioDataNow">Io data now.</param>
        /// <param name="iODataAfter">I O data after.</param>
        protected override IOData[] MergeData(IOData ioDataNow, IOData iODataAfter)
        {
            // Both items are returned unchanged, so DoMergeData keeps every neighbouring item with
            // event 50.
            return new IOData[] { ioDataNow, iODataAfter };
        }

        /// <summary>
        /// IO类的数据 编码 返回字节流
        /// </summary>
        protected override DataWriter Encode(IOData iOData)
        {
            DataWriter writer = new DataWriter();

            //协议号
            writer.writeC(iOData.iEventID);

            //预留值
            writer.writeD(0);

            string f_keyTemp = iOData.getKey();

            // Example: key "home" with the parameter {id: 3} gives "f_page=home&id=3". The pairs
            // follow Hashtable enumeration order, which is not fixed.
            string sLink = "f_page=" + f_keyTemp;

            if (iOData.getbuttonPara() != null)
            {
                ButtonPara tempPara = iOData.getbuttonPara();
                if (tempPara.getParaTable() != null)
                {
                    Hashtable iTempPara = tempPara.getParaTable();
                    if (iTempPara.Count > 0)
                    {

                        // If a key or value throws while being appended, the error is logged and
                        // the string built so far is still sent.
                        try
                        {
                            foreach (DictionaryEntry strKey in iTempPara)
                            {
                                sLink = sLink + "&" + strKey.Key.ToString() + "=" + strKey.Value.ToString();
                            }
                        }
                        catch (Exception e)
                        {

                            Debug.Log(e.ToString());
                        }


                    }
                }
            }

            writer.writeS(sLink);

            return writer;
        }

        /// <summary>
        /// 解析出玩法数据集合 放到数组中
        /// </summary>
        protected override ArrayList Decode(CacheData o)
        {
            //解析出相应数据，放到ArrayList中            

            ArrayList arrayList = new ArrayList(5);

            DataReader responseReader = o.response;

            //取得返回状态，只在MsgProcess类中拥有成功的可能
            byte Status = o.status;

            // Any other status returns null. A successful response holds a single string.
            if (Status == MsgProcess.MSGPROCESS_STATUS_OK)
            {
                //读取解析 返回的数据 根据条件进行
                string sKey = responseReader.readS();

                if (!StringDeal.isNull(sKey))
                {
                    // The reply is split on "&" with empty pieces kept, then each piece is split
                    // on "=" with empty pieces removed.
                    string[] paraArray = sKey.Split(new string[] { "&" }, StringSplitOptions.None);

                    if (paraArray.Length > 0)
                    {
                        ButtonPara buttonPara = new ButtonPara();
                        for (int i = 0; i < paraArray.Length; i++)
                        {
                            string[] sPara = paraArray[i].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);

                            // A piece with no value is stored with an empty string, so
                            // "result=ok&login" gives result="ok" and login="". In "k=v=w", only v
                            // is kept as the value.
                            if (sPara.Length < 2)
                            {
                                //设置这种玩法 只有固定的值 例如 login这样的
                                buttonPara.setPara(sPara[0], string.Empty);
                            }
                            else
                            {
                                buttonPara.setPara(sPara[0], sPara[1]);
                            }

                        }

                        // Appending string.Empty turns a null parameter into an empty string, so
                        // the setters never receive null.
                        string sTitleKey = buttonPara.getPara("key") + string.Empty;

                        ServerLogicReturn Bean = new ServerLogicReturn();

                        //提示状态
                        Bean.setsResult(buttonPara.getPara("result") + string.Empty);

                        //提示名称 flyup fllydown flyright flyleft alert但如果是res这个类型 则值为图片地址
                        Bean.setsTipsName(buttonPara.getPara("tipname") + string.Empty);

                        //提示内容
                        Bean.setsTipsContent(buttonPara.getPara("tipcontent") + string.Empty);

                        //跳转页面
                        Bean.setsLink(buttonPara.getPara("infolink") + string.Empty);

                        IOData ioDataTemp = new IOData(iEventID, sTitleKey, Bean);

                        ioDataTemp.dataType = IODataType.dataType_Logic;

                        ioDataTemp.setbuttonPara(buttonPara);

                        arrayList.Add(ioDataTemp);



                        // The list always holds exactly one item, which carries the parsed
                        // parameters in its buttonPara.
                        return arrayList;
                    }
                }


            }

            return null;
        }
    }


    /// <summary>
    /// 唯一获取逻辑信息的handler
    /// </summary>
    public class StartGameHandler : BasicHandler
    {
        protected StartGameHandler()
        {
        }

        protected override int iEventID
        {
            get
            {
                // This id keeps the handler out of the shared table, so EncodeNetData and
                // DecodeNetData never select it. It has no Decode of its own and falls back to the
                // base, which returns null.
                return 0;
            }
        }

        /// <summary>
        /// 玩法数据合并
        /// </summary>
        /// <param name="ioDataNow">Io data now.</param>
        /// <param name="iODataAfter">I O data after.</param>
        protected override IOData[] MergeData(IOData ioDataNow, IOData iODataAfter)
        {
            return new IOData[] { ioDataNow, iODataAfter };
        }

        /// <summary>
        /// IO类的数据 编码 返回字节流
        /// </summary>
        protected override DataWriter Encode(IOData iOData)
        {
            DataWriter writer = new DataWriter();

            //协议号
            writer.writeC(iOData.iEventID);

            //预留值
            writer.writeD(0);

            string f_keyTemp = iOData.getKey();

            string sLink = "f_page=" + f_keyTemp;

            if (iOData.getbuttonPara() != null)
            {
                ButtonPara tempPara = iOData.getbuttonPara();
                if (tempPara.getParaTable() != null)
                {
                    Hashtable iTempPara = tempPara.getParaTable();
                    // Unlike LogicHandler, there is no count check and no try/catch here, so an
                    // exception while appending reaches the caller.
                    foreach (DictionaryEntry strKey in iTempPara)
                    {
                        sLink = sLink + "&" + strKey.Key.ToString() + "=" + strKey.Value.ToString();
                    }
                }
            }
            UnityEngine.Debug.LogWarning("sLink=" + sLink);
            writer.writeS(sLink);

            return writer;
        }
    }
}

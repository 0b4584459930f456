//Proto数据管理类（序列化和反序列化对象为Byte数据）

using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System;
using ProtoBuf;

using UnityEngine;

/// <summary>
/// ProtoBufMgr bin为Proto-Buf序列化、反序列化
/// </summary>
public class ProtoManager
{
    
    /// <summary>
    /// The field is public and static, so outside code can set or clear it. Instance creates a new
    /// manager whenever it finds this field null.
    /// </summary>
    public static  ProtoManager m_Instance;
    public static ProtoManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new ProtoManager();
            }
            return m_Instance;
        }
    }
    /// <summary>
    /// 将对象序列化为二进制数组
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="obj"></param>
    /// <returns></returns>
    public byte[] ToBytes<T>(T obj)
    {
        // protobuf-net writes obj using its ProtoContract and ProtoMember layout. The returned
        // array is a fresh copy of the stream's contents.
        MemoryStream ms = new MemoryStream();
        Serializer.Serialize(ms, obj);

        List<byte> bytes = new List<byte>();
        bytes.AddRange(ms.ToArray());

        return bytes.ToArray();
    }
    /// <summary>
    /// 将二进制数组序列化为对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public T ToObj<T>(byte[] bytes)
    {
        T obj = Activator.CreateInstance<T>();

        MemoryStream ms = new MemoryStream(bytes);
        obj = Serializer.Deserialize<T>(ms);

        return obj;
    }
    /// <summary>
    /// 将二进制数组转为字符串主要用于传输和本地存储
    /// </summary>
    /// <param name="bs"></param>
    /// <returns></returns>
    public string BytesToString(byte[] bs)
    {
        string resultStr = string.Empty;
        for (int i = 0; i < bs.Length; i++)
        {
            // Each byte becomes its decimal value followed by '&'; for example, bytes 8 and 1 give
            // "8&1&".
            resultStr += bs[i] + "&";
        }

        return resultStr;
    }

    /// <summary>
    /// 将字符串转换为二进制数组
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public byte[] StringToBytes(string str)
    {
        string[] strArr = str.Split('&');
        // The trailing '&' leaves one empty piece after Split, hence Length - 1. For example,
        // "8&1&" splits into "8", "1" and an empty piece, giving 2 bytes.
        byte[] bData = new byte[strArr.Length-1];
        for (int i = 0; i < strArr.Length;i++ )
        {
            if (strArr[i] != string.Empty)
            {
                // Empty pieces are skipped, which is how the trailing piece is left out of the
                // result.
                bData[i] = byte.Parse(strArr[i]);
            }
            
        }
        return bData;
    }

}

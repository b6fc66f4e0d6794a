/*
 * Stand-in for the maker's library Elravo.Comm: the base of every message. It holds the text
 * properties and the complex data (rows serialized as XML by key). GetBytes writes the class's
 * MessageId, the properties and the complex data with a BinaryWriter; ReadBody reads the part
 * after the id back for ProcessorBase.ReadMessage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Elravo.Comm.Processors;

namespace Elravo.Comm.Message
{
  /// <summary>
  /// base of all messages
  /// </summary>
  public abstract class MessageBase
  {
    #region Data

    /// <summary>
    /// the serialized rows by key
    /// </summary>
    private readonly Dictionary<String, Byte[]> mComplexData = new Dictionary<String, Byte[]>();

    #endregion

    #region Properties

    /// <summary>
    /// the text values of this message
    /// </summary>
    public MessageProperties Properties
    {
      get;
      private set;
    }

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor">the processor that creates the message</param>
    protected MessageBase(ProcessorBase aProcessor)
    {
      Properties = new MessageProperties();
    }

    #endregion

    #region Complex Data

    /// <summary>
    /// keeps aData serialized as XML under aKey
    /// </summary>
    /// <param name="aData"></param>
    /// <param name="aKey"></param>
    protected void SetComplexData(Object aData, String aKey)
    {
      using (MemoryStream ms = new MemoryStream())
      {
        new XmlSerializer(aData.GetType()).Serialize(ms, aData);
        mComplexData[aKey] = ms.ToArray();
      }
    }

    /// <summary>
    /// the row read back from the complex data under aKey, or a new one when there is none
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="aKey"></param>
    /// <returns></returns>
    protected T CreateXmlObject<T>(String aKey) where T : new()
    {
      Byte[] data;
      if (!mComplexData.TryGetValue(aKey, out data))
      {
        return new T();
      }

      using (MemoryStream ms = new MemoryStream(data))
      {
        return (T)new XmlSerializer(typeof(T)).Deserialize(ms);
      }
    }

    #endregion

    #region Serialization

    /// <summary>
    /// the message as bytes: MessageId, properties, complex data
    /// </summary>
    /// <returns></returns>
    public virtual Byte[] GetBytes()
    {
      using (MemoryStream ms = new MemoryStream())
      {
        using (BinaryWriter w = new BinaryWriter(ms))
        {
          w.Write(GetType().GetCustomAttribute<MessageIdAttribute>().Id.ToByteArray());

          w.Write(Properties.mValues.Count);
          foreach (KeyValuePair<String, String> pair in Properties.mValues)
          {
            w.Write(pair.Key);
            w.Write(pair.Value);
          }

          w.Write(mComplexData.Count);
          foreach (KeyValuePair<String, Byte[]> pair in mComplexData)
          {
            w.Write(pair.Key);
            w.Write(pair.Value.Length);
            w.Write(pair.Value);
          }
        }

        return ms.ToArray();
      }
    }

    /// <summary>
    /// replaces the properties and complex data by those that follow the MessageId in aReader
    /// </summary>
    /// <param name="aReader"></param>
    internal void ReadBody(BinaryReader aReader)
    {
      Properties.mValues.Clear();
      for (Int32 count = aReader.ReadInt32(); count > 0; count--)
      {
        String key = aReader.ReadString();
        Properties.mValues[key] = aReader.ReadString();
      }

      mComplexData.Clear();
      for (Int32 count = aReader.ReadInt32(); count > 0; count--)
      {
        String key = aReader.ReadString();
        mComplexData[key] = aReader.ReadBytes(aReader.ReadInt32());
      }
    }

    #endregion
  }
}

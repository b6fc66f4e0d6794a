/*
 * Stand-in for the maker's library Elravo.Comm: the property set of a message. It holds text
 * values by key; setting null removes a key, and the getters with a fallback give that fallback
 * when the key is absent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Elravo.Comm.Message
{
  /// <summary>
  /// text values of a message by key
  /// </summary>
  public class MessageProperties
  {
    #region Data

    /// <summary>
    /// the values by key; MessageBase writes and reads them
    /// </summary>
    internal readonly Dictionary<String, String> mValues = new Dictionary<String, String>();

    #endregion

    #region Indexers

    /// <summary>
    /// the text under aKey, null when absent; setting null removes the key
    /// </summary>
    /// <param name="aKey"></param>
    /// <returns></returns>
    public String this[String aKey]
    {
      get
      {
        String value;
        return mValues.TryGetValue(aKey, out value) ? value : null;
      }
      set
      {
        if (value == null)
        {
          mValues.Remove(aKey);
        }
        else
        {
          mValues[aKey] = value;
        }
      }
    }

    /// <summary>
    /// the text under aKey, or aFallback when absent
    /// </summary>
    public String this[String aKey, String aFallback]
    {
      get
      {
        return this[aKey] ?? aFallback;
      }
    }

    /// <summary>
    /// true when the text under aKey is "1", or aFallback when absent
    /// </summary>
    public Boolean this[String aKey, Boolean aFallback]
    {
      get
      {
        String value = this[aKey];
        return value != null ? value == "1" : aFallback;
      }
    }

    /// <summary>
    /// the decimal text under aKey as a number, or aFallback when absent
    /// </summary>
    public Int32 this[String aKey, Int32 aFallback]
    {
      get
      {
        String value = this[aKey];
        return value != null ? Int32.Parse(value, CultureInfo.InvariantCulture) : aFallback;
      }
    }

    #endregion
  }
}

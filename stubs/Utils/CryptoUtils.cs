/*
 * Stand-in for the maker's library Elravo.Utils: the hash helper the project calls. It gives the
 * raw digest of a string's UTF-8 bytes, computed by System.Security.Cryptography.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Elravo.Utils.StaticUtils
{
  /// <summary>
  /// the hash algorithms known to CryptoUtils
  /// </summary>
  public enum HashType
  {
    MD5
  }

  /// <summary>
  /// hash helpers
  /// </summary>
  public static class CryptoUtils
  {
    #region Methods

    /// <summary>
    /// the raw digest of the UTF-8 bytes of aText
    /// </summary>
    /// <param name="aType"></param>
    /// <param name="aText"></param>
    /// <returns></returns>
    public static Byte[] GetHashAsBytes(HashType aType, String aText)
    {
      // MD5 is the only member of HashType.
      return MD5.HashData(Encoding.UTF8.GetBytes(aText));
    }

    #endregion
  }
}

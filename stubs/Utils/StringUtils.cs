/*
 * Stand-in for the maker's library Elravo.Utils: the string helpers the project calls. It turns
 * bytes into hex digits and repeats a character.
 */
using System;

namespace Elravo.Utils.StaticUtils
{
  /// <summary>
  /// string helpers
  /// </summary>
  public static class StringUtils
  {
    #region Methods

    /// <summary>
    /// the bytes as hex digits, with no separators
    /// </summary>
    /// <param name="aBytes"></param>
    /// <returns></returns>
    public static String BytesToHexString(Byte[] aBytes)
    {
      return Convert.ToHexString(aBytes);
    }

    /// <summary>
    /// the char repeated aCount times
    /// </summary>
    /// <param name="aChar"></param>
    /// <param name="aCount"></param>
    /// <returns></returns>
    public static String FillString(Char aChar, Int32 aCount)
    {
      return new String(aChar, aCount);
    }

    #endregion
  }
}

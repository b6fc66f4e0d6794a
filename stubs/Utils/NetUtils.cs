/*
 * Stand-in for the maker's library Elravo.Utils: the network helper the project calls. It names
 * the local machine.
 */
using System;

namespace Elravo.Utils.StaticUtils
{
  /// <summary>
  /// network helpers
  /// </summary>
  public static class NetUtils
  {
    #region Methods

    /// <summary>
    /// the name of this machine
    /// </summary>
    /// <returns></returns>
    public static String GetMachineName()
    {
      return Environment.MachineName;
    }

    #endregion
  }
}

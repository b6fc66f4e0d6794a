/*
 * Stand-in for the maker's library Elravo.Utils: the debug helper the project calls. It reports a
 * failure through System.Diagnostics.Trace and returns, so the caller goes on.
 */
using System;
using System.Diagnostics;

namespace Elravo.Utils.StaticUtils
{
  /// <summary>
  /// debug helpers
  /// </summary>
  public static class DebugUtils
  {
    #region Methods

    /// <summary>
    /// reports the formatted text as an error and returns
    /// </summary>
    /// <param name="aFormat"></param>
    /// <param name="aArgs"></param>
    public static void Fail(String aFormat, params Object[] aArgs)
    {
      Trace.TraceError(aFormat, aArgs);
    }

    #endregion
  }
}

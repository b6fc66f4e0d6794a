/*
 * Defines the User row that UpdateUserMessage carries as complex data.
 */
using System;

namespace Elravo.Server.Shared.Rows
{
  /// <summary>
  /// a user row
  /// </summary>
  public class User
  {
    #region Properties

    /// <summary>
    /// the login name of the user
    /// </summary>
    public String UserName { get; set; }

    #endregion
  }
}

/*
 * Defines the Project row that UpdateProjectMessage carries as complex data.
 */
using System;

namespace Elravo.Server.Shared.Rows
{
  /// <summary>
  /// a project row
  /// </summary>
  public class Project
  {
    #region Properties

    /// <summary>
    /// the guid of the project
    /// </summary>
    public Guid ProjectGuid { get; set; }

    /// <summary>
    /// the name of the project
    /// </summary>
    public String Name { get; set; }

    #endregion
  }
}

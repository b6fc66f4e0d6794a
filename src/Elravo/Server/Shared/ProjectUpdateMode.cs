/*
 * Defines how UpdateProjectMessage updates a project that already exists.
 */
namespace Elravo.Server.Shared
{
  /// <summary>
  /// how an existing project is updated
  /// </summary>
  public enum ProjectUpdateMode
  {
    Replace = 0,
    Merge = 1
  }
}

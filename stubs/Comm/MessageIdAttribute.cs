/*
 * Stand-in for the maker's library Elravo.Comm: the attribute that gives a message class the id
 * under which its bytes are sent and by which ProcessorBase finds the class again.
 */
using System;

namespace Elravo.Comm.Message
{
  /// <summary>
  /// the id of a message class
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, Inherited = false)]
  public class MessageIdAttribute : Attribute
  {
    #region Properties

    /// <summary>
    /// the id parsed from the text given to the constructor
    /// </summary>
    public Guid Id
    {
      get;
      private set;
    }

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aId">the id as GUID text</param>
    public MessageIdAttribute(String aId)
    {
      Id = new Guid(aId);
    }

    #endregion
  }
}

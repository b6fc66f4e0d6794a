/*
 * Stand-in for the maker's library Elravo.Comm: the base of the command messages. It keeps the
 * command name among the properties, so the name travels in the bytes.
 */
using System;
using Elravo.Comm.Processors;

namespace Elravo.Comm.Message
{
  /// <summary>
  /// a message that names a command
  /// </summary>
  public abstract class CommandMessage : MessageBase
  {
    #region Constants

    /// <summary>
    /// key for the command name
    /// </summary>
    private const string cCommand = "Cmd";

    #endregion

    #region Properties

    /// <summary>
    /// the name of the command
    /// </summary>
    public String Command
    {
      get
      {
        return Properties[cCommand];
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    /// <param name="aCommandName"></param>
    protected CommandMessage(ProcessorBase aProcessor, String aCommandName)
      : base(aProcessor)
    {
      Properties[cCommand] = aCommandName;
    }

    #endregion
  }
}

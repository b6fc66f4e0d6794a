/*
 * Defines the GetInfo command, which requests server information. It carries no fields of its own,
 * only the command name passed to CommandMessage.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId("{9A816063-17B2-4D6E-9CC2-ACB23E48EDDF}")]
  public class GetServerInfoMessage : CommandMessage
  {
    #region Constants

    /// <summary>
    /// name of the Command
    /// </summary>
    public const string CommandName = "GetInfo";

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    public GetServerInfoMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
    }

    #endregion
  }
}

/*
 * Defines the Logout command, which consists only of its command name.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId( "{AE8A7F5F-C171-49C5-951F-F774DBFD8953}" )]
  public class LogoutMessage : CommandMessage
  {
    public const string CommandName = "Logout";

    #region Constructors

    public LogoutMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
    }

    #endregion
  }
}

/*
 * Defines the UnlockPtn command. It only passes its own command name to EndPartitionLockMessage,
 * from which it inherits all of its fields.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId("{613E32D7-1CE8-43CB-A8F3-5DECA9FBFB3D}")]
  public class UnlockPartitionMessage : EndPartitionLockMessage
  {
    #region Constants

    /// <summary>
    /// name of the message we send
    /// </summary>
    public const string CommandName = "UnlockPtn";

    #endregion

    #region Constructors

    public UnlockPartitionMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
    }

    #endregion
  }
}

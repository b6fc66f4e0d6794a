/*
 * Defines the RevertPtnLock command, which ends a partition lock by rolling it back. It only
 * passes its command name to EndPartitionLockMessage.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId( "{F9C10844-ADAA-462C-9B9C-D90DE1DC462B}" )]
  public class RollbackPartitionLockMessage : EndPartitionLockMessage
  {
    #region Constants

    /// <summary>
    /// body identifier of this message
    /// </summary>
    public const string CommandName = "RevertPtnLock";

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    public RollbackPartitionLockMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
    }

    #endregion
  }
}

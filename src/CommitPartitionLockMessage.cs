/*
 * Defines the CommitPtnLock command, which ends a partition lock. It only supplies its command
 * name to EndPartitionLockMessage and inherits all of its fields from that class.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId( "{2FD9BFFA-3BEA-49fb-95D7-FD2BB8AA9A2A}" )]
  public class CommitPartitionLockMessage : EndPartitionLockMessage
  {
    #region Constants

    /// <summary>
    /// the name of the command
    /// </summary>
    public const string CommandName = "CommitPtnLock";

    #endregion
 
    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    public CommitPartitionLockMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
    }

    #endregion
  }
}

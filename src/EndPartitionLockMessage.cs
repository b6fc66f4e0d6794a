/*
 * Base of the commands that end a partition lock (commit, rollback, unlock). It sends the same
 * fields as BeginPartitionLockMessage under the command name its subclass passes.
 */
using System;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  public abstract class EndPartitionLockMessage : BeginPartitionLockMessage
  {
    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    /// <param name="aCommandName"></param>
    protected EndPartitionLockMessage(ProcessorBase aProcessor, String aCommandName)
      : base(aProcessor, aCommandName)
    {
    }

    #endregion
  }
}

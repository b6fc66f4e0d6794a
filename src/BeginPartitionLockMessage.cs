/*
 * Builds the BeginPtnLock command, which asks the server to lock one partition of a project. It
 * sends the project GUID, the partition GUID and the hash of the partition state the client is
 * checked in on. The keys and a second constructor that accepts any command name are protected, so
 * derived messages can reuse the same fields under another command.
 */
using System;
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId("{AB881BCA-CEEA-410C-8D04-E1286125C99D}")]
  public class BeginPartitionLockMessage : CommandMessage
  {
    #region Constants

    /// <summary>
    /// the name of the command
    /// </summary>
    public const string CommandName = "BeginPtnLock";

    #endregion

    #region Properties

    /// <summary>
    /// Protected so derived messages read and write the same key names.
    /// </summary>
    protected const string cProjectId = "Prj";
    protected const string cPartitionId = "Ptn";
    protected const string cPartitionHash = "Hash";

    /// <summary>
    /// the guid of the project
    /// </summary>
    public Guid ProjectId
    {
      get
      {
        // A missing key falls back to Guid.Empty's text, so the getter yields Guid.Empty.
        return new Guid(Properties[cProjectId, Guid.Empty.ToString()]);
      }
      set
      {
        Properties[cProjectId] = value.ToString();
      }
    }

    /// <summary>
    /// the guid of the partition that should be locked
    /// </summary>
    public Guid PartitionId
    {
      get
      {
        return new Guid(Properties[cPartitionId, Guid.Empty.ToString()]);
      }
      set
      {
        Properties[cPartitionId] = value.ToString();
      }
    }

    /// <summary>
    /// the hash of the partition we are currently checked-in on.
    /// this way the server can determine if a merge is required.
    /// </summary>
    public String PartitionHash
    {
      get
      {
        // A missing hash reads back as null.
        return Properties[cPartitionHash, (String)null];
      }
      set
      {
        Properties[cPartitionHash] = value;
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    public BeginPartitionLockMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
    }

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    /// <param name="aCommandName"></param>
    protected BeginPartitionLockMessage(ProcessorBase aProcessor, String aCommandName)
      : base(aProcessor, aCommandName)
    {
    }
    #endregion
  }
}

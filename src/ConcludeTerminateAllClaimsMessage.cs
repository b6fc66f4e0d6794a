/*
 * Builds the ConcTermClaim command, which finishes ending all claims on a project. It names the
 * project, a transaction token, whether that transaction is committed, and a list of affected
 * partitions. Every value is kept as text in the message's property set, so each getter parses its
 * key or falls back to a default when the key is absent.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;
using System;

namespace Elravo.Server.Shared.Messages
{
  [MessageId("{9CA61CF4-BD16-4AD2-B0FA-375D5E2A2F09}")]
  public class ConcludeTerminateAllClaimsMessage : CommandMessage
  {
    #region Constants

    /// <summary>
    /// name of the command
    /// </summary>
    public const string CommandName = "ConcTermClaim";

    /// <summary>
    /// key for the project GUID
    /// </summary>
    private const string cProjectGuid = "Prj";

    /// <summary>
    /// key for the transaction token
    /// </summary>
    private const string cToken = "Tk";

    /// <summary>
    /// key for the commit flag
    /// </summary>
    private const string cCommit = "Cmt";

    /// <summary>
    /// key for the partition list
    /// </summary>
    private const string cPartitionList = "PartL";

    #endregion

    #region Properties

    /// <summary>
    /// the guid of the project
    /// </summary>
    public Guid ProjectGuid
    {
      get
      {
        // A missing key falls back to the text of Guid.Empty, so the result is Guid.Empty rather
        // than a parse failure.
        return new Guid( Properties[cProjectGuid, Guid.Empty.ToString()] );
      }
      set
      {
        Properties[cProjectGuid] = value.ToString();
      }
    }

    /// <summary>
    /// the token of the transaction
    /// </summary>
    public String TransactionToken
    {
      get
      {
        // A missing token reads back as null; the value is passed through unchanged.
        return Properties[cToken, (String)null];
      }
      set
      {
        Properties[cToken] = value;
      }
    }

    /// <summary>
    /// commit the transaction
    /// </summary>
    public Boolean CommitTransaction
    {
      get
      {
        return Properties[cCommit, false];
      }
      set
      {
        // Stored as "1" or "0"; an absent key reads as false, meaning no commit.
        Properties[cCommit] = value ? "1" : "0";
      }
    }

    /// <summary>
    /// store all affected partition on termination
    /// </summary>
    public String PartitionList
    {
      get
      {
        return Properties[cPartitionList, (String)null];
      }
      set
      {
        // The list is carried as one opaque string and is neither split nor checked here.
        Properties[cPartitionList] = value;
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    public ConcludeTerminateAllClaimsMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
    }

    #endregion
  }
}

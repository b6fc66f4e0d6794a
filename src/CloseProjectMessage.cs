/*
 * Builds the ClosePrj command, sent when a client closes a project. It reports the project GUID,
 * whether to leave exclusive mode, the checked-in partition hash, the save file version and the
 * highest object id in use. All values are held as text in the message's property set. Each getter
 * supplies its own fallback for an absent key: Guid.Empty, false, an empty string, 0 and -1.
 */
using System;
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId( "{433725EA-306F-40c3-9401-9CF54A7A658C}" )]
  public class CloseProjectMessage : CommandMessage
  {
    #region Constants
    
    public const string CommandName = "ClosePrj";

    /// <summary>
    /// key for the project ID
    /// </summary>
    private const string cProjectGuid = "Guid";

    /// <summary>
    /// key for the leave exclusive mode flag
    /// </summary>
    private const string cLeaveExclusiveMode = "LEx";

    /// <summary>
    /// key for the project partitions hash
    /// </summary>
    private const string cPartitionHash = "PH";

    /// <summary>
    /// key for the save file version
    /// </summary>
    private const string cSaveFileVersion = "SVer";

    /// <summary>
    /// key for the maximum object id
    /// </summary>
    private const string cMaxId = "MId";

    #endregion

    #region Properties

    /// <summary>
    /// the project's guid
    /// </summary>
    public Guid ProjectGuid
    {
      get
      {
        // A missing key falls back to the text of Guid.Empty.
        return new Guid( Properties[cProjectGuid, Guid.Empty.ToString()] );
      }
      set
      {
        Properties[cProjectGuid] = value.ToString();
      }
    }

    /// <summary>
    /// true if the exclusive mode of the project should be left
    /// </summary>
    public Boolean LeaveExclusiveMode
    {
      get
      {
        return Properties[cLeaveExclusiveMode, false];
      }
      set
      {
        // Stored as "1" or "0"; absent reads as false.
        Properties[cLeaveExclusiveMode] = value ? "1" : "0";
      }
    }

    /// <summary>
    /// checked-in project partitions hash
    /// </summary>
    public String PartitionHash
    {
      get
      {
        // Unlike most text properties in these messages, a missing hash reads back as an empty
        // string rather than null.
        return Properties[cPartitionHash, String.Empty];
      }
      set
      {
        Properties[cPartitionHash] = value;
      }
    }

    /// <summary>
    /// version of project file format
    /// </summary>
    public Int32 SaveFileVersion
    {
      get
      {
        // A missing version reads back as 0.
        return Properties[cSaveFileVersion, 0];
      }
      set
      {
        Properties[cSaveFileVersion] = value.ToString();
      }
    }

    /// <summary>
    /// the maximum current obejct id of the project
    /// in order to allow the server to handle the sequence,
    /// we send the current maximum id to the server
    /// </summary>
    public Int64 MaxId
    {
      get
      {
        // -1 is the fallback, so a message whose MaxId was never set yields -1.
        return Properties[cMaxId, -1];
      }
      set
      {
        // Stored as decimal text, for example 1234 becomes "1234".
        Properties[cMaxId] = value.ToString();
      }
    } 
    #endregion

    #region Constructors

    public CloseProjectMessage(ProcessorBase aProcessor) 
      : base(aProcessor, CommandName )
    {
    } 

    #endregion
  }
}

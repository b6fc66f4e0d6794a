/*
 * Builds the InitTermClaim command, which starts ending all claims on a project. It carries the
 * project GUID and a kick flag, both stored as text in the command message's property set under
 * the keys Prj and Kick.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;
using System;

namespace Elravo.Server.Shared.Messages
{
  [MessageId("{AF01D79C-C2B2-4C66-9922-9D8301B91ADA}")]
  public class InitiateTerminateAllClaimsMessage : CommandMessage
  {
    #region Constants

    /// <summary>
    /// name of the command
    /// </summary>
    public const string CommandName = "InitTermClaim";

    /// <summary>
    /// key for the project GUID
    /// </summary>
    private const string cProjectGuid = "Prj";

    /// <summary>
    /// key for the allow kick flag
    /// </summary>
    private const string cAllowKick = "Kick";

    #endregion

    #region Properties

    /// <summary>
    /// the guid of the project
    /// </summary>
    public Guid ProjectGuid
    {
      get
      {
        // A missing key falls back to the text of Guid.Empty, so the getter returns Guid.Empty
        // instead of failing to parse.
        return new Guid( Properties[cProjectGuid, Guid.Empty.ToString()] );
      }
      set
      {
        Properties[cProjectGuid] = value.ToString();
      }
    }

    /// <summary>
    /// allow teardown even in exclusive mode
    /// </summary>
    public Boolean AllowKick
    {
      get
      {
        return Properties[cAllowKick, false];
      }
      set
      {
        // Booleans are stored as the text "1" or "0"; the getter reads them back with false as the
        // fallback.
        Properties[cAllowKick] = value ? "1" : "0";
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    public InitiateTerminateAllClaimsMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
    }

    #endregion
  }
}

/*
 * Builds the OpenPrj command. It names the project to open and whether to open it exclusively,
 * both stored as text properties under the keys Guid and Exc.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;
using System;

namespace Elravo.Server.Shared.Messages
{
  /// <summary>
  /// request to open a project.
  /// </summary>
  [MessageId( "{B69A0C73-87F3-4289-88AA-159F824E8395}" )]
  public class OpenProjectMessage : CommandMessage
  {
    #region Constants

    public const string CommandName = "OpenPrj";

    /// <summary>
    /// key for the project's guid
    /// </summary>
    private const string cProjectGuid = "Guid";

    /// <summary>
    /// key for the exclusive open flags
    /// </summary>
    private const string cExclusive = "Exc";

    #endregion

    #region Properties

    /// <summary>
    /// the guid of the project to be opened
    /// </summary>
    public Guid ProjectGuid
    {
      get
      {
        // A missing key falls back to Guid.Empty's text, so the result is Guid.Empty.
        return new Guid( Properties[cProjectGuid, Guid.Empty.ToString()] );
      }
      set
      {
        Properties[cProjectGuid] = value.ToString();
      }
    }

    /// <summary>
    /// open the project exclusively
    /// </summary>
    public Boolean OpenExclusive
    {
      get
      {
        return Properties[cExclusive, false];
      }
      set
      {
        // Stored as "1" or "0"; absent reads as false, meaning a shared open.
        Properties[cExclusive] = value ? "1" : "0";
      }
    }
    #endregion

    #region Constructors

    public OpenProjectMessage(ProcessorBase aProcessor) 
      : base(aProcessor, CommandName )
    {
    } 

    #endregion

  }
}

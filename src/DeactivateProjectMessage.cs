/*
 * Defines the DeactivatePrj request. It adds nothing beyond its command name, so the project
 * reference and serialization come entirely from GuidReferenceMessage.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId( "{69FEC458-3A1E-45B1-8135-07098CA895D3}" )]
  public class DeactivateProjectMessage : GuidReferenceMessage
  {
    #region Constants

    /// <summary>
    /// name of the command
    /// </summary>
    public const string CommandName = "DeactivatePrj";

    #endregion

    #region Constructors

    public DeactivateProjectMessage( ProcessorBase aProcessor )
      : base( aProcessor, CommandName )
    {
    }

    #endregion
  }
}

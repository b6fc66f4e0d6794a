/*
 * Defines the ActivatePrj request, which carries only a command name. The project reference and
 * all serialization come from the GuidReferenceMessage base class.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId("{ABD0A338-0B51-4B33-BD27-B161D34FEAE6}")]
  public class ActivateProjectMessage : GuidReferenceMessage
  {
    #region Constants

    /// <summary>
    /// name of the command
    /// </summary>
    public const string CommandName = "ActivatePrj";

    #endregion

    #region Constructors

    public ActivateProjectMessage( ProcessorBase aProcessor )
      : base( aProcessor, CommandName )
    {
    }

    #endregion
  }
}

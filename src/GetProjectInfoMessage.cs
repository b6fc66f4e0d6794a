/*
 * Defines the GetPrjInfo request for a project's information. It supplies only the command name
 * and inherits its reference and serialization from GuidReferenceMessage.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId("{12491E32-1778-4FAD-ABE6-FA1CAAFA8F58}")]
  public class GetProjectInfoMessage : GuidReferenceMessage
  {
    #region Constants

    /// <summary>
    /// name of this command
    /// </summary>
    public const string CommandName = "GetPrjInfo";

    #endregion

    #region Constructors

    public GetProjectInfoMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
    }

    #endregion
  }
}

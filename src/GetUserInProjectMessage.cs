/*
 * Defines the GetUsrInPrj request, asking which users are in a project. The class only supplies
 * the command name; everything else, including the reference it carries, comes from
 * GuidReferenceMessage.
 */
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId("{2AE72D26-7F7D-463E-BE06-60FF996C0BDC}")]
  public class GetUserInProjectMessage : GuidReferenceMessage
  {
    #region Constants

    /// <summary>
    /// name of this command
    /// </summary>
    public const string CommandName = "GetUsrInPrj";

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    public GetUserInProjectMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
    }

    #endregion
  }
}

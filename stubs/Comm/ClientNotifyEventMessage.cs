/*
 * Stand-in for the maker's library Elravo.Comm: the base of the events the server sends to its
 * clients. It adds nothing to MessageBase.
 */
using Elravo.Comm.Processors;

namespace Elravo.Comm.Message
{
  /// <summary>
  /// an event sent to the clients
  /// </summary>
  public abstract class ClientNotifyEventMessage : MessageBase
  {
    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    protected ClientNotifyEventMessage(ProcessorBase aProcessor)
      : base(aProcessor)
    {
    }

    #endregion
  }
}

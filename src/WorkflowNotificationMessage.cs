/*
 * Defines a notification event carrying a project GUID. Unlike the command messages, it passes no
 * command name to its base, ClientNotifyEventMessage.
 */
using System;
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId("{BF089EA6-3651-452A-94A7-47A0391C710F}")]
  public class WorkflowNotificationMessage : ClientNotifyEventMessage
  {
    #region Constants

    private const string cProjectGuid = "Guid";

    #endregion

    #region Properties

    /// <summary>
    /// the guid of the project
    /// </summary>
    public Guid ProjectGuid
    {
      get
      {
        // A missing key falls back to the text of Guid.Empty, so an unset project reads as
        // Guid.Empty.
        return new Guid(Properties[cProjectGuid, Guid.Empty.ToString()]);
      }
      set
      {
        Properties[cProjectGuid] = value.ToString();
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    public WorkflowNotificationMessage(ProcessorBase aProcessor)
      : base(aProcessor)
    {
    }

    #endregion
  }
}

/*
 * Base of the requests that refer to one project and carry nothing else: it stores the project
 * reference as text under the key Guid, which reads back as Guid.Empty when absent.
 */
using System;
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  public abstract class GuidReferenceMessage : CommandMessage
  {
    #region Constants

    /// <summary>
    /// key for the referenced guid
    /// </summary>
    private const string cReferenceGuid = "Guid";

    #endregion

    #region Properties

    /// <summary>
    /// the guid of the referenced project
    /// </summary>
    public Guid ReferenceGuid
    {
      get
      {
        return new Guid(Properties[cReferenceGuid, Guid.Empty.ToString()]);
      }
      set
      {
        Properties[cReferenceGuid] = value.ToString();
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    /// <param name="aCommandName"></param>
    protected GuidReferenceMessage(ProcessorBase aProcessor, String aCommandName)
      : base(aProcessor, aCommandName)
    {
    }

    #endregion
  }
}

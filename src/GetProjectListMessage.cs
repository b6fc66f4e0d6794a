/*
 * Builds the GetPrjList command, which requests the project list. It carries an include-images
 * flag, which the constructor sets to true, and an optional project GUID, both stored as text
 * properties.
 */
using System;
using Elravo.Comm.Message;
using Elravo.Comm.Processors;

namespace Elravo.Server.Shared.Messages
{
  [MessageId( "{54483E6A-64BD-4CDF-9DA6-3E018281D1B3}" )]
  public class GetProjectListMessage : CommandMessage
  {
    #region Constants

    public const string CommandName = "GetPrjList";

    /// <summary>
    /// key for the include images flag
    /// </summary>
    private const string cIncludeImages = "IncImg";

    /// <summary>
    /// key for the project ID
    /// </summary>
    private const string cProjectId = "Prj";

    #endregion

    #region Properties

    /// <summary>
    /// include ONLY images in the bundle
    /// </summary>
    public Boolean IncludeImages
    {
      get
      {
        return Properties[cIncludeImages, false];
      }
      set
      {
        Properties[cIncludeImages] = value ? "1" : "0";
      }
    }

    /// <summary>
    /// the project's guid
    /// </summary>
    public Guid ProjectId
    {
      get
      {
        // A missing key falls back to Guid.Empty's text, so an unset project id reads as
        // Guid.Empty.
        return new Guid(Properties[cProjectId, Guid.Empty.ToString()]);
      }
      set
      {
        Properties[cProjectId] = value.ToString();
      }
    }
    #endregion

    #region Constructors

    public GetProjectListMessage(ProcessorBase aProcessor) 
      : base(aProcessor, CommandName )
    {
      // per default we onlt want images. this can be overwritten of course.
      IncludeImages = true;
    } 

    #endregion
  }
}

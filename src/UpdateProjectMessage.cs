/*
 * Builds the UpdPrj command, which creates or updates a project on the server. Simple settings
 * (the create flag, the update mode and a template project GUID) are stored as text properties.
 * The Project row is complex data and is only written into the message when GetBytes runs. Any
 * change to the Project object made before serialization is therefore included in the bytes sent.
 */
using System;
using Elravo.Comm.Message;
using Elravo.Comm.Processors;
using Elravo.Server.Shared.Rows;

namespace Elravo.Server.Shared.Messages
{
  [MessageId("{B8561F6D-35C4-4347-932E-260C937D6E20}")]
  public class UpdateProjectMessage : CommandMessage
  {
    #region Constants

    public const string CommandName = "UpdPrj";
    private const string cProjectRow = "Row";
    private const string cCreateNew = "New";
    private const string cUpdateMode = "Mode";
    private const string cTemplateProjectGuid = "TPrj";

    #endregion
    #region Data

    private Project mProject;

    #endregion

    #region Properties

    /// <summary>
    /// determines if a new project will be added.
    /// </summary>
    public Boolean CreateNew
    {
      get
      {
        return Properties[cCreateNew, false];
      }
      set
      {
        Properties[cCreateNew] = value ? "1" : "0";
      }
    }

    /// <summary>
    /// determines how update/merging is done if the project already exists (and CreateNew is false)
    /// </summary>
    public ProjectUpdateMode Mode
    {
      get
      {
        // The mode is stored as its integer value; a missing key falls back to 0, which is cast to
        // ProjectUpdateMode.
        return (ProjectUpdateMode)Properties[cUpdateMode, 0];
      }
      set
      {
        Properties[cUpdateMode] = ((int)value).ToString();
      }
    }

    /// <summary>
    /// in case no templateprojectguid was defined at import
    /// we try to get a temlate project via this guid.
    /// </summary>
    public Guid TemplateProjectGuid
    {
      get
      {
        return new Guid( Properties[cTemplateProjectGuid, Guid.Empty.ToString()] );
      }
      set
      {
        Properties[cTemplateProjectGuid] = value.ToString();
      }
    }

    /// <summary>
    /// the project row
    /// </summary>
    public Project Project
    {
      get
      {
        // Created lazily with CreateXmlObject under the Row key and then cached. Repeated reads
        // return the same object until the setter replaces it.
        return mProject ?? ( mProject = CreateXmlObject<Project>(cProjectRow) );
      }
      set
      {
        mProject = value;
      }
    }

    #endregion

    #region Constructors / Destructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    public UpdateProjectMessage( ProcessorBase aProcessor )
      : base( aProcessor, CommandName )
    {
    } 

    #endregion

    #region Command Message

    public override byte[] GetBytes()
    {
      // Storing the row before base.GetBytes is what puts it into the serialized bytes. Reading
      // Project here creates a row if none was set.
      SetComplexData( Project, cProjectRow );
      return base.GetBytes();
    }

    #endregion
  }
}

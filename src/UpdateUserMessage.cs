/*
 * Builds the UpdUsr command, which creates or updates a user. The create and no-downgrade flags
 * are stored as "1"/"0" text. The User row is complex data that is only written into the message
 * when GetBytes runs.
 */
using System;
using Elravo.Comm.Message;
using Elravo.Comm.Processors;
using Elravo.Server.Shared.Rows;

namespace Elravo.Server.Shared.Messages
{
  /// <summary>
  /// this message is used to update a user. the data is complex, so we need to add a COMPLEX_DATA
  /// structure to the message.
  /// </summary>
  [MessageId( "{20EA089F-10E4-437A-BE88-79EFDFAC2494}" )]
  public class UpdateUserMessage : CommandMessage
  {
    #region Constants

    public const string CommandName = "UpdUsr";
    private const String cUserRow = "Row";
    private const string cCreateNew = "New";
    private const string cNoDowngradeAllowed = "NoDg";

    #endregion

    #region Data

    private User mUser;

    #endregion

    #region Properties

    /// <summary>
    /// determines if a new user will be added.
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
    /// determines if we allow user downgrades.
    /// </summary>
    public Boolean NoDowngradeAllowed
    {
      get
      {
        return Properties[cNoDowngradeAllowed, false];
      }
      set
      {
        Properties[cNoDowngradeAllowed] = value ? "1" : "0";
      }
    }

    /// <summary>
    /// the user row
    /// </summary>
    public User User
    {
      get
      {
        // Created lazily with CreateXmlObject under the Row key and cached, so repeated reads
        // return the same object until the setter replaces it.
        return mUser ?? ( mUser = CreateXmlObject<User>(cUserRow) );
      }
      set
      {
        mUser = value;
      }
    }

    #endregion

    #region Constructors / Destructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    public UpdateUserMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
    }

    #endregion

    #region Command Message

    public override byte[] GetBytes()
    {
      // Stores the row before base.GetBytes so it is part of the bytes. Reading User here creates
      // a row if none was set.
      SetComplexData(User, cUserRow);
      return base.GetBytes();
    }

    #endregion
  }
}

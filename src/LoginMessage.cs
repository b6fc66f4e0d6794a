/*
 * Builds the Login command. It carries the user name, a password hash, an encrypted password, an
 * API-user flag and a machine token, each stored as text under its own key. The constructor adds
 * the local machine name, so every instance names the machine that created it. The password hash
 * and the encrypted password use separate keys (Pwd and ePwd) and are set independently.
 */
using System;
using Elravo.Comm.Message;
using Elravo.Comm.Processors;
using Elravo.Utils.StaticUtils;

namespace Elravo.Server.Shared.Messages
{
  [MessageId( "{8D9EDA62-3E8F-46F2-8248-C05269CD79B6}" )]
  public class LoginMessage : CommandMessage
  {
    #region Constants

    public const string CommandName = "Login";
    /// <summary>
    /// key for the username
    /// </summary>
    private const string cUserName = "UN";

    /// <summary>
    /// key for the password hash
    /// </summary>
    private const string cPasswordHash = "Pwd";

    /// <summary>
    /// key for the encrypted password
    /// </summary>
    private const string cEncryptedPassword = "ePwd";

    /// <summary>
    /// key for the machine name
    /// </summary>
    private const string cMachineName = "Machine";

    /// <summary>
    /// key for the api user use
    /// </summary>
    private const string cAsApi = "Api";

    /// <summary>
    /// key for the machine token
    /// </summary>
    private const string cToken = "Tkn";

    #endregion

    #region Properties

    /// <summary>
    /// login name of the user
    /// </summary>
    public String UserName
    {
      get
      {
        return Properties[cUserName, (String)null];
      }
      set
      {
        Properties[cUserName] = value;
      }
    }

    /// <summary>
    /// login password hash of the user
    /// </summary>
    public String PasswordHash
    {
      get
      {
        // A missing key reads back as null.
        return Properties[cPasswordHash, (String)null];
      }
      set
      {
        Properties[cPasswordHash] = value;
      }
    }

    /// <summary>
    /// system name of the machine that sends the login command
    /// </summary>
    public String MachineName
    {
      // There is no setter; only the constructor fills this key.
      get
      {
        return Properties[cMachineName, (String)null];
      }
    }

    /// <summary>
    /// true if the user logs in as api user
    /// </summary>
    public Boolean AsApiUser
    {
      get
      {
        return Properties[cAsApi, false];
      }
      set
      {
        Properties[cAsApi] = value ? "1" : "0";
      }
    }


    public string MachineToken 
    { 
      get
      {
        // No fallback value is passed here, unlike the other getters in this class.
        return Properties[cToken];
      }
      set
      {
        Properties[cToken] = value;
      }
    }
    
    public Byte[] EncryptedPassword
    {
      get
      {
        // The encrypted password is kept as Base64 text. A null text reads back as a null array;
        // otherwise it is decoded to bytes.
        String raw = Properties[cEncryptedPassword, (String)null];
        if (raw != null)
        {
          return Convert.FromBase64String(raw);
        }

        return null;
      }
      set
      {
        // A null array is stored as a null string, so it reads back as null.
        Properties[cEncryptedPassword] = value != null ? Convert.ToBase64String(value) : null;
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="aProcessor"></param>
    public LoginMessage(ProcessorBase aProcessor)
      : base(aProcessor, CommandName)
    {
      // Runs at construction, so callers never have to set the machine name themselves.
      Properties[cMachineName] = NetUtils.GetMachineName();
    }

    #endregion
  }
}

/*
 * Tests of the message jobs: each message is built and filled as a client does, turned into bytes
 * and read back through ProcessorBase.ReadMessage as the server does.
 */
using System;
using System.IO;
using Elravo.Comm.Message;
using Elravo.Comm.Processors;
using Elravo.Server.Shared;
using Elravo.Server.Shared.Messages;
using Elravo.Server.Shared.Rows;
using Xunit;

namespace Elravo.Server.Shared.Tests
{
  /// <summary>
  /// Each test builds a message, sets its values as a client would, and reads it back through
  /// ProcessorBase.ReadMessage. This exercises the whole path: GetBytes writes the MessageId,
  /// properties and complex data, and ReadMessage finds the class by that id and refills it. The
  /// Jobs tests check that each set value comes back. The Rules tests check the values read when
  /// nothing was set, that clearing a value leaves nothing behind, and that an id no class carries
  /// is refused.
  /// </summary>
  public class MessageTests
  {
    #region Data

    /// <summary>
    /// One processor serves all the tests of an instance; ReadMessage keeps no state between calls,
    /// so one test's data cannot leak into the next.
    /// </summary>
    private readonly ProcessorBase mProcessor = new ProcessorBase();

    #endregion

    #region Helpers

    /// <summary>
    /// aMessage sent as bytes and read back as the same class
    /// </summary>
    private T RoundTrip<T>(T aMessage) where T : MessageBase
    {
      // Assert.IsType checks the exact class, not a base class, and returns the cast message; T is
      // inferred from the argument, so a variable typed as an abstract base could never pass here.
      return Assert.IsType<T>(mProcessor.ReadMessage(aMessage.GetBytes()));
    }

    #endregion

    #region Jobs

    [Fact]
    public void LoginAndLogoutTravel()
    {
      LoginMessage login = new LoginMessage(mProcessor);
      login.UserName = "anna";
      login.PasswordHash = "ABC123";
      // The array includes 250, a value above 127, so a form that kept only 7-bit values would
      // fail the comparison below.
      login.EncryptedPassword = new Byte[] { 1, 2, 250 };
      login.AsApiUser = true;
      login.MachineToken = "tok";

      LoginMessage read = RoundTrip(login);
      Assert.Equal("Login", read.Command);
      Assert.Equal("anna", read.UserName);
      Assert.Equal("ABC123", read.PasswordHash);
      Assert.Equal(new Byte[] { 1, 2, 250 }, read.EncryptedPassword);
      Assert.True(read.AsApiUser);
      Assert.Equal("tok", read.MachineToken);
      // MachineName is never set above, yet the test expects it to read back as this machine's
      // name.
      Assert.Equal(Environment.MachineName, read.MachineName);

      // A logout carries only its command name, which CommandMessage keeps among the properties
      // under Cmd.
      Assert.Equal("Logout", RoundTrip(new LogoutMessage(mProcessor)).Command);
    }

    [Fact]
    public void GetServerInfoTravels()
    {
      Assert.Equal("GetInfo", RoundTrip(new GetServerInfoMessage(mProcessor)).Command);
    }

    [Fact]
    public void GetProjectListIncludesImagesUnlessSetOtherwise()
    {
      // Nothing is set, so IncludeImages must read true from an absent key; the second half checks
      // that an explicit false survives instead of falling back.
      GetProjectListMessage byDefault = RoundTrip(new GetProjectListMessage(mProcessor));
      Assert.Equal("GetPrjList", byDefault.Command);
      Assert.True(byDefault.IncludeImages);

      Guid project = Guid.NewGuid();
      GetProjectListMessage list = new GetProjectListMessage(mProcessor);
      list.IncludeImages = false;
      list.ProjectId = project;
      GetProjectListMessage read = RoundTrip(list);
      Assert.False(read.IncludeImages);
      Assert.Equal(project, read.ProjectId);
    }

    [Fact]
    public void GuidReferenceRequestsTravel()
    {
      Guid project = Guid.NewGuid();
      // The messages and the command names pair up by index, so a new class needs its command at
      // the same position.
      GuidReferenceMessage[] messages =
      {
        new GetProjectInfoMessage(mProcessor), new GetUserInProjectMessage(mProcessor),
        new ActivateProjectMessage(mProcessor), new DeactivateProjectMessage(mProcessor)
      };
      String[] commands = { "GetPrjInfo", "GetUsrInPrj", "ActivatePrj", "DeactivatePrj" };

      for (int i = 0; i < messages.Length; i++)
      {
        messages[i].ReferenceGuid = project;
        // ReadMessage is called directly because RoundTrip would infer T as the abstract
        // GuidReferenceMessage and its exact-type check would fail; the next line compares the
        // class with the sent one instead.
        GuidReferenceMessage read = (GuidReferenceMessage)mProcessor.ReadMessage(messages[i].GetBytes());
        Assert.IsType(messages[i].GetType(), read);
        Assert.Equal(commands[i], read.Command);
        // ReferenceGuid travels as GUID text under the key Guid and is parsed back with new Guid.
        Assert.Equal(project, read.ReferenceGuid);
      }
    }

    [Fact]
    public void OpenAndCloseProjectTravel()
    {
      Guid project = Guid.NewGuid();
      OpenProjectMessage open = new OpenProjectMessage(mProcessor);
      open.ProjectGuid = project;
      open.OpenExclusive = true;
      OpenProjectMessage openRead = RoundTrip(open);
      Assert.Equal("OpenPrj", openRead.Command);
      Assert.Equal(project, openRead.ProjectGuid);
      Assert.True(openRead.OpenExclusive);

      CloseProjectMessage close = new CloseProjectMessage(mProcessor);
      close.ProjectGuid = project;
      close.LeaveExclusiveMode = true;
      close.PartitionHash = "0A1B";
      close.SaveFileVersion = 7;
      // 1234 differs from the -1 that MaxId reads when unset, so the test can tell a stored value
      // from the fallback.
      close.MaxId = 1234;
      CloseProjectMessage closeRead = RoundTrip(close);
      Assert.Equal("ClosePrj", closeRead.Command);
      Assert.Equal(project, closeRead.ProjectGuid);
      Assert.True(closeRead.LeaveExclusiveMode);
      Assert.Equal("0A1B", closeRead.PartitionHash);
      Assert.Equal(7, closeRead.SaveFileVersion);
      Assert.Equal(1234, closeRead.MaxId);
    }

    [Fact]
    public void UpdateProjectCarriesItsRow()
    {
      Guid project = Guid.NewGuid(), template = Guid.NewGuid();
      UpdateProjectMessage update = new UpdateProjectMessage(mProcessor);
      update.CreateNew = true;
      update.Mode = ProjectUpdateMode.Merge;
      update.TemplateProjectGuid = template;
      // The row is edited through the Project property without being assigned back, so the test
      // expects those edits to reach the bytes.
      update.Project.ProjectGuid = project;
      update.Project.Name = "Plant";

      UpdateProjectMessage read = RoundTrip(update);
      Assert.Equal("UpdPrj", read.Command);
      Assert.True(read.CreateNew);
      Assert.Equal(ProjectUpdateMode.Merge, read.Mode);
      Assert.Equal(template, read.TemplateProjectGuid);
      Assert.Equal(project, read.Project.ProjectGuid);
      Assert.Equal("Plant", read.Project.Name);
    }

    [Fact]
    public void UpdateUserCarriesItsRow()
    {
      UpdateUserMessage update = new UpdateUserMessage(mProcessor);
      update.CreateNew = true;
      update.NoDowngradeAllowed = true;
      update.User = new User { UserName = "bert" };

      UpdateUserMessage read = RoundTrip(update);
      Assert.Equal("UpdUsr", read.Command);
      Assert.True(read.CreateNew);
      Assert.True(read.NoDowngradeAllowed);
      Assert.Equal("bert", read.User.UserName);
    }

    [Fact]
    public void PartitionLockMessagesTravel()
    {
      Guid project = Guid.NewGuid(), partition = Guid.NewGuid();
      BeginPartitionLockMessage[] messages =
      {
        new BeginPartitionLockMessage(mProcessor), new CommitPartitionLockMessage(mProcessor),
        new RollbackPartitionLockMessage(mProcessor), new UnlockPartitionMessage(mProcessor)
      };
      String[] commands = { "BeginPtnLock", "CommitPtnLock", "RevertPtnLock", "UnlockPtn" };

      for (int i = 0; i < messages.Length; i++)
      {
        messages[i].ProjectId = project;
        messages[i].PartitionId = partition;
        messages[i].PartitionHash = "FF00";
        BeginPartitionLockMessage read = (BeginPartitionLockMessage)mProcessor.ReadMessage(messages[i].GetBytes());
        // All four classes share one base with the same fields, so only this exact-type check
        // shows that each id led back to its own class.
        Assert.IsType(messages[i].GetType(), read);
        Assert.Equal(commands[i], read.Command);
        Assert.Equal(project, read.ProjectId);
        Assert.Equal(partition, read.PartitionId);
        Assert.Equal("FF00", read.PartitionHash);
      }
    }

    [Fact]
    public void TerminateAllClaimsMessagesTravel()
    {
      Guid project = Guid.NewGuid();
      InitiateTerminateAllClaimsMessage initiate = new InitiateTerminateAllClaimsMessage(mProcessor);
      initiate.ProjectGuid = project;
      initiate.AllowKick = true;
      InitiateTerminateAllClaimsMessage initiateRead = RoundTrip(initiate);
      Assert.Equal("InitTermClaim", initiateRead.Command);
      Assert.Equal(project, initiateRead.ProjectGuid);
      Assert.True(initiateRead.AllowKick);

      ConcludeTerminateAllClaimsMessage conclude = new ConcludeTerminateAllClaimsMessage(mProcessor);
      conclude.ProjectGuid = project;
      conclude.TransactionToken = "T1";
      conclude.CommitTransaction = true;
      conclude.PartitionList = "a;b";
      ConcludeTerminateAllClaimsMessage concludeRead = RoundTrip(conclude);
      Assert.Equal("ConcTermClaim", concludeRead.Command);
      Assert.Equal(project, concludeRead.ProjectGuid);
      Assert.Equal("T1", concludeRead.TransactionToken);
      Assert.True(concludeRead.CommitTransaction);
      Assert.Equal("a;b", concludeRead.PartitionList);
    }

    [Fact]
    public void WorkflowNotificationTravels()
    {
      Guid project = Guid.NewGuid();
      WorkflowNotificationMessage notification = new WorkflowNotificationMessage(mProcessor);
      notification.ProjectGuid = project;
      Assert.Equal(project, RoundTrip(notification).ProjectGuid);
    }

    #endregion

    #region Rules

    [Fact]
    public void UnsetKeysReadTheirFallbacks()
    {
      // A message sent with nothing set: MaxId must give -1 and PartitionHash String.Empty, not
      // null, while the login strings and byte array below read null.
      CloseProjectMessage close = RoundTrip(new CloseProjectMessage(mProcessor));
      Assert.Equal(Guid.Empty, close.ProjectGuid);
      Assert.False(close.LeaveExclusiveMode);
      Assert.Equal(String.Empty, close.PartitionHash);
      Assert.Equal(0, close.SaveFileVersion);
      Assert.Equal(-1, close.MaxId);

      LoginMessage login = RoundTrip(new LoginMessage(mProcessor));
      Assert.Null(login.UserName);
      Assert.Null(login.MachineToken);
      Assert.Null(login.EncryptedPassword);

      UpdateProjectMessage update = RoundTrip(new UpdateProjectMessage(mProcessor));
      Assert.Equal(ProjectUpdateMode.Replace, update.Mode);
      // With no row sent, a new Project is expected rather than null, so its guid is Guid.Empty.
      Assert.Equal(Guid.Empty, update.Project.ProjectGuid);
    }

    [Fact]
    public void NullEncryptedPasswordReadsBackNull()
    {
      LoginMessage login = new LoginMessage(mProcessor);
      login.EncryptedPassword = new Byte[] { 9 };
      // Clearing after a value must leave nothing that reads back, neither the earlier one-byte
      // array nor an empty array.
      login.EncryptedPassword = null;
      Assert.Null(RoundTrip(login).EncryptedPassword);
    }

    [Fact]
    public void UnknownMessageIdThrows()
    {
      Byte[] bytes = new LogoutMessage(mProcessor).GetBytes();
      // GetBytes writes the 16-byte MessageId first, so overwriting those bytes with a fresh GUID
      // leaves an id no loaded class claims, and ReadMessage throws before reading the body.
      Array.Copy(Guid.NewGuid().ToByteArray(), bytes, 16);
      Assert.Throws<InvalidDataException>(() => mProcessor.ReadMessage(bytes));
    }

    #endregion
  }
}

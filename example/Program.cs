/*
 * Example: a client builds a LoginMessage and an UpdateProjectMessage, the server side reads them
 * back through a ProcessorBase; then a partition info with a root and an asset partition is sent
 * as bytes and listed.
 */
using System;
using Elravo.Comm.Processors;
using Elravo.Server.Shared;
using Elravo.Server.Shared.Messages;

namespace Elravo.Server.Shared.Example
{
  public static class Program
  {
    public static void Main()
    {
      ProcessorBase processor = new ProcessorBase();

      LoginMessage login = new LoginMessage(processor);
      login.UserName = "anna";
      login.PasswordHash = "5F4DCC3B";
      login = (LoginMessage)processor.ReadMessage(login.GetBytes());
      Console.WriteLine("{0}: user {1}, hash {2}, machine {3}", login.Command, login.UserName, login.PasswordHash, login.MachineName);

      UpdateProjectMessage update = new UpdateProjectMessage(processor);
      update.CreateNew = true;
      update.Project.ProjectGuid = Guid.NewGuid();
      update.Project.Name = "Plant";
      update = (UpdateProjectMessage)processor.ReadMessage(update.GetBytes());
      Console.WriteLine("{0}: new {1}, project {2} '{3}'", update.Command, update.CreateNew, update.Project.ProjectGuid, update.Project.Name);

      Guid root = Guid.NewGuid();
      AwsPartitionInfo info = new AwsPartitionInfo();
      info.AddEntry(Guid.Empty, 0, root, 1, PartitionFlags.IsRootPartition);
      info.AddEntry(root, 1, Guid.NewGuid(), 255, PartitionFlags.IsAssetPartition);
      Console.Write(new AwsPartitionInfo(info.ToBytes()));
    }
  }
}

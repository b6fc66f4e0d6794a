/*
 * Stand-in for the maker's library Elravo.Comm: the processor that messages are created for. Its
 * ReadMessage is the receiving half of MessageBase.GetBytes: it reads the MessageId, creates the
 * message class that carries it from the loaded assemblies that reference this one, and fills it
 * from the bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Elravo.Comm.Message;

namespace Elravo.Comm.Processors
{
  /// <summary>
  /// creates and reads messages
  /// </summary>
  public class ProcessorBase
  {
    #region Methods

    /// <summary>
    /// the message that aBytes holds; an unknown MessageId throws
    /// </summary>
    /// <param name="aBytes"></param>
    /// <returns></returns>
    public MessageBase ReadMessage(Byte[] aBytes)
    {
      using (BinaryReader r = new BinaryReader(new MemoryStream(aBytes)))
      {
        Guid id = new Guid(r.ReadBytes(16));
        String stubs = typeof(MessageBase).Assembly.GetName().Name;

        Type type = AppDomain.CurrentDomain.GetAssemblies()
          .Where(a => a.GetReferencedAssemblies().Any(n => n.Name == stubs))
          .SelectMany(a => a.GetTypes())
          .FirstOrDefault(t => typeof(MessageBase).IsAssignableFrom(t) && t.GetCustomAttribute<MessageIdAttribute>()?.Id == id);

        if (type == null)
        {
          throw new InvalidDataException(String.Format("Unknown message id {0}", id));
        }

        MessageBase message = (MessageBase)Activator.CreateInstance(type, this);
        message.ReadBody(r);
        return message;
      }
    }

    #endregion
  }
}

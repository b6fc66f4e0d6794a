/*
 * Holds the flat list of a project's partitions (level, flags, GUID and ODT root id for each) plus
 * an index by GUID. AddEntry appends entries with parents added before their children and links
 * each entry to its parent. The partition hash is an MD5 over the sorted GUIDs and is cached until
 * the next AddEntry. ToBytes writes a version byte, the hash bytes, the entries and a 0xffff end
 * marker. FromBytes reads that layout back, rebuilds parent links from the levels and throws if
 * the recomputed hash differs from the stored one. CalculateDifference compares two infos by GUID,
 * and ToString prints a readable listing.
 */
using System;
using System.Linq;
using System.IO;
using Elravo.Utils.StaticUtils;
using System.Collections.Generic;
using System.Text;

namespace Elravo.Server.Shared
{
  /// <summary>
  /// partition structure of a project and its serialization format
  /// </summary>
  public class AwsPartitionInfo
  {
    #region internal holder

    /// <summary>
    /// One partition in flat form. Level 0 is top level. Parent is not serialized; FromBytes
    /// rebuilds it from the order of levels.
    /// </summary>
    public class PartitionEntry
    {
      public UInt16 Level { get; set; }
      public PartitionFlags Flags { get; set; }
      public UInt64 OdtRootId { get; set; }
      public Guid PartitionGuid { get; set; }
      public PartitionEntry Parent { get; set; }
    }

    #endregion

    #region Constants

    /// <summary>
    /// Written as the first byte by ToBytes and compared by FromBytes.
    /// </summary>
    private const byte cVersion = 1;

    #endregion

    #region Data

    /// <summary>
    /// the hash of the current partition situation
    /// </summary>
    private string mPartitionHash;
    /// <summary>
    /// all AWS partitions info in a list
    /// </summary>
    private readonly List<PartitionEntry> mList;

    /// <summary>
    /// all partitions by GUID for quick access
    /// </summary>
    private readonly Dictionary<Guid, PartitionEntry> mPartitions;
   
    #endregion
    #region Properties

    /// <summary>
    /// the partition hash value. this hash is used to determine
    /// if partitions have modfied in the meantime.
    /// </summary>
    public String PartitionHash
    {
      get
      {
        // Cached; AddEntry clears the cache and FromBytes sets it to the hash it has verified.
        return mPartitionHash ?? ( mPartitionHash = GetPartitionHash() );
      }
    }

    /// <summary>
    /// list containing all PartitionEntries.
    /// </summary>
    public IList<PartitionEntry> Entries
    {
      get
      {
        // Returns a read-only copy, so callers cannot change mList, and entries added later do not
        // appear in a list already handed out.
        return new List<PartitionEntry>( mList ).AsReadOnly();
      }
    }

    /// <summary>
    /// return true if data imported from server is valid
    /// </summary>
    public Boolean Valid
    {
      get;
      private set;
    }

    #endregion

    #region Constructors

    /// <summary>
    /// constructor
    /// </summary>
    public AwsPartitionInfo()
    {
      mList = new List<PartitionEntry>();
      mPartitions = new Dictionary<Guid, PartitionEntry>();
      // A new, empty info counts as valid; FromBytes may change this.
      Valid = true;
    }

    /// <summary>
    /// constructor
    /// </summary>
    public AwsPartitionInfo( Byte[] aData ) : this()
    {
      // A null array leaves the object empty, because FromBytes returns at once.
      FromBytes(aData);
    }

    #endregion

    #region Get Partition Hash

    /// <summary>
    /// the partition hash value. this hash is used to determine if partitions have
    /// modfied in the meantime. The value is an uppercased hex string of the hash.
    /// </summary>
    public string GetPartitionHash()
    {
      String longHash = null;
      List<string> partitionGuids = new List<string>();

      foreach (PartitionEntry entry in mList)
      {
        partitionGuids.Add(entry.PartitionGuid.ToString());
      }
      
      // Sorting makes the hash independent of entry order: entries B, A give the same ';'-joined
      // text as A, B.
      partitionGuids.Sort();

      longHash = String.Join(";", partitionGuids.ToArray());

      // The MD5 digest is turned into uppercase hex, the same conversion FromBytes applies to the
      // stored hash bytes, so the two strings can be compared directly.
      return StringUtils.BytesToHexString( CryptoUtils.GetHashAsBytes( HashType.MD5, longHash ) ).ToUpper();
    }

    /// <summary>
    /// the partition hash value. this hash is used to determine if partitions have
    /// modfied in the meantime. The value is the raw hash in bytes.
    /// </summary>
    public Byte[] GetPartitionHashBytes()
    {
      String longHash = null;
      List<string> partitionGuids = new List<string>();

      foreach (PartitionEntry entry in mList)
      {
        partitionGuids.Add(entry.PartitionGuid.ToString());
      }

      partitionGuids.Sort();

      longHash = String.Join(";", partitionGuids.ToArray());

      // Same input as GetPartitionHash, returned as raw digest bytes; ToBytes writes these.
      return CryptoUtils.GetHashAsBytes( HashType.MD5, longHash );
    } 

    #endregion 

    #region Serialization Methods

    /// <summary>
    /// converts the AWS partitions to a bytes structure.
    /// </summary>
    /// <returns></returns>
    public Byte[] ToBytes()
    {
      Byte[] result = null;
      
      // one dimensional structure since we loose the tree structure when we checkout the project
      using( MemoryStream ms = new MemoryStream() )
      {
        using( BinaryWriter w = new BinaryWriter( ms ) )
        {
          // version
          w.Write( cVersion );
          // hash (in bytes)
          Byte[] hash = GetPartitionHashBytes();
          w.Write( hash );

          // the partition data
          foreach( PartitionEntry entry in mList )
          {
            // Each entry takes 28 bytes: 2 for Level, 2 for Flags, 16 for the GUID and 8 for
            // OdtRootId, written little-endian by BinaryWriter. A Level of 0xffff would be read
            // back as the end marker.
            w.Write( entry.Level );
            w.Write( (UInt16)entry.Flags );
            w.Write( entry.PartitionGuid.ToByteArray() );
            w.Write( entry.OdtRootId );
          }

          // mark the end of the structure
          w.Write( (UInt16)0xffff );

          w.Flush();

          // ToArray is taken after Flush and inside the using blocks, while the stream is still
          // open.
          result = ms.ToArray();
        }
      }

      return result;
    }

    /// <summary>
    /// setup the partition info from a block of data.
    /// </summary>
    /// <param name="aBytes"></param>
    public void FromBytes(Byte[] aBytes)
    {
      // Null input leaves the entries, the cached hash and Valid untouched.
      if (aBytes == null)
        return;

      Byte[] g = new Byte[16];
      UInt16 level;
      PartitionFlags flags;
      Guid guid;
      UInt64 root;
      Boolean knownVersion;

      // one dimensional structure since we loose the tree structure when we checkout the project
      using (BinaryReader r = new BinaryReader(new MemoryStream(aBytes)))
      {
        // version
        knownVersion = r.ReadByte() == cVersion;
        if (!knownVersion)
        {
          // An unknown version marks the data invalid, but reading continues with the same layout.
          Valid = false;
        }

        // hash
        Byte[] storedHash = new Byte[16];
        // The stored bytes are only used to compare against a hash recomputed from the parsed
        // entries.
        r.Read(storedHash, 0, 16);

        // remove all entries that we may have inserted already
        mList.Clear();
        // Clearing both collections first makes the result describe only this block, not a merge
        // with earlier entries.
        mPartitions.Clear();

        // used to reference parents in the data structure. never empty!
        Stack<Guid> parentStack = new Stack<Guid>();
        // Guid.Empty at the bottom stands for no parent. The stack therefore holds depth + 1
        // items, and top-level entries are given Guid.Empty, which AddEntry treats as having no
        // parent.
        parentStack.Push(Guid.Empty);

        while (true)
        {
          level = r.ReadUInt16();
          // 0xffff ends the list; if the data ends without it, ReadUInt16 throws
          // EndOfStreamException.
          if (level == 0xffff)
            break;

          flags = (PartitionFlags)r.ReadUInt16();
          r.Read( g, 0, 16 );
          guid = new Guid(g);
          root = r.ReadUInt64();

          // find the new parent
          while (level + 1 < parentStack.Count)
          {
            // Pops back until the top is the entry one level up. For levels 0, 1, 1, 0 on A, B, C,
            // D: A gets no parent and is pushed; B gets A; for C, B is popped and C gets A; for D,
            // C and A are popped and D gets none.
            parentStack.Pop();
          }

          // add entry
          AddEntry(parentStack.Peek(), level, guid, root, flags);

          // rootify
          if (level + 1 >= parentStack.Count)
          {
            // After the popping above this test always holds, so every entry is pushed and can
            // become the parent of deeper entries that follow it.
            parentStack.Push(guid);
          }
        }

        // if we renew the hash, we will loose the correct one sent by the
        // server. Let's check if they both match and throw an exception
        // if this is not the case
        String newHash = GetPartitionHash();
        String oldHash = StringUtils.BytesToHexString( storedHash ).ToUpper();

        if (newHash != oldHash)
        {
          // On a mismatch the parsed entries stay in the lists and the final Valid assignment is
          // skipped.
          throw new Exception("Hash missmatch");
        }

        // now we are ok
        mPartitionHash = newHash;
      }

      // Reached only when the recomputed hash matched the stored one; an unknown version stays
      // invalid.
      Valid = knownVersion;
    }

    #endregion

    #region Partition Functions

    /// <summary>
    /// adds a structure that contains all information about a newly opened AWS
    /// partition.
    /// </summary>
    public void AddEntry(Guid aParentPartitionGuid, UInt16 aLevel, Guid aPartitionGuid, UInt64 aOdtRootId, PartitionFlags aFlags = PartitionFlags.None)
    {
      PartitionEntry newEntry = new PartitionEntry
      {
        Level = aLevel,
        PartitionGuid = aPartitionGuid,
        OdtRootId = aOdtRootId,
        Flags = aFlags
      };

      // Guid.Empty means top level; any other parent must already have been added, or the lookup
      // below fails.
      if (aParentPartitionGuid != Guid.Empty)
      {
        PartitionEntry outer;
        if (!mPartitions.TryGetValue(aParentPartitionGuid, out outer))
        {
          // When the parent is unknown, DebugUtils.Fail is called and, if execution continues, the
          // entry is added with no Parent.
          DebugUtils.Fail("Parent Partition '{0}' not found!", aParentPartitionGuid);
        }
        else
        {
          newEntry.Parent = outer;
        }
      }

      mList.Add( newEntry );
      // A duplicate GUID adds a second list entry, while the dictionary keeps only the newer one.
      mPartitions[aPartitionGuid] = newEntry;
      // Invalidates the cached hash so that PartitionHash recomputes it.
      mPartitionHash = null;
    }

    /// <summary>
    /// disclose the difference between the currently checked out
    /// partitions and the current ones at the server.
    /// </summary>
    /// <param name="aNewPartInfo"></param>
    /// <param name="aRemovedPartitions"></param>
    /// <param name="aAddedPartitions"></param>
    public void CalculateDifference(AwsPartitionInfo aNewPartInfo, out List<Guid> aRemovedPartitions, out List<Guid> aAddedPartitions)
    {
      aRemovedPartitions = new List<Guid>();
      aAddedPartitions = new List<Guid>();

      // Keys shared by both infos are removed from both sets, and the leftovers form the result.
      // Example: old {A, B}, new {B, C} gives A as removed and C as added.
      HashSet<Guid> oldPartitions = new HashSet<Guid>( mPartitions.Keys );
      HashSet<Guid> newPartitions = new HashSet<Guid>( aNewPartInfo.mPartitions.Keys );

      foreach( var guid in mPartitions.Keys )
      {
        if (newPartitions.Contains(guid))
        {
          oldPartitions.Remove(guid);
          newPartitions.Remove(guid);
        }
      }

      aRemovedPartitions.AddRange( oldPartitions );
      aAddedPartitions.AddRange( newPartitions );
    }

    /// <summary>
    /// check whether a partition is available in this data set
    /// </summary>
    /// <param name="aPartition"></param>
    /// <returns></returns>
    public Boolean HasPartition( Guid aPartition )
    {
      return mPartitions.ContainsKey( aPartition );
    }

    #endregion

    #region To String

    /// <summary>
    /// method to format this object as string
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      StringBuilder result = new StringBuilder();
      int totalCount = 0, assetCount = 0;

      // Reading PartitionHash may compute and cache the hash.
      result.AppendFormat("Hash: {0}\r\n", PartitionHash);

      List<String> allAssetGuids = new List<String>();

      // showing all partitions, collecting the non-root ones
      foreach( var entry in Entries )
      {
        // Root partitions show "<root>"; others show OdtRootId as 16 hex digits, so 255 becomes
        // 00000000000000FF.
        String root = entry.Flags.HasFlag( PartitionFlags.IsRootPartition ) ? "<root>" : String.Format("{0:X16}", entry.OdtRootId);

        // Indents two spaces per level, so a level-2 entry starts with four spaces.
        result.AppendFormat( "{0}{1}: @ {2}, Flags: {3}\r\n", StringUtils.FillString( ' ', 2 * entry.Level ), entry.PartitionGuid.ToString("D"), root, entry.Flags );
        totalCount++;

        if (entry.Flags.HasFlag(PartitionFlags.IsAssetPartition))
          assetCount++;

        // Collects every entry not flagged as root, whether or not it carries the asset flag.
        if (!entry.Flags.HasFlag(PartitionFlags.IsRootPartition))
          allAssetGuids.Add(entry.PartitionGuid.ToString());
      }

      result.AppendFormat( "Summary: {0} Partitions, {1} Asset Partitions\r\n\r\n", totalCount, assetCount );

      // The sorted GUIDs follow the summary line and a blank line, one per line.
      allAssetGuids.Sort();

      foreach( String item in allAssetGuids )
      {
        result.AppendLine( item );
      }

      return result.ToString();
    } 

    #endregion
  }
}

/*
 * Tests of AwsPartitionInfo: building a tree, its byte format, the difference of two infos, the
 * lookup and the listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Elravo.Server.Shared.Tests
{
  /// <summary>
  /// Tests of AwsPartitionInfo through its public calls. A tree built with AddEntry is written by
  /// ToBytes and read back by the byte constructor. It is then compared with a second info by
  /// CalculateDifference and HasPartition, and printed by ToString. The rules check that altered
  /// bytes are refused and that an entry with an unknown parent is still kept.
  /// </summary>
  public class PartitionInfoTests
  {
    #region Data

    /// <summary>
    /// xUnit makes a new instance for each test, so these GUIDs are fresh per test and shared by
    /// BuildTree and the assertions.
    /// </summary>
    private readonly Guid mRoot = Guid.NewGuid();
    private readonly Guid mAsset = Guid.NewGuid();
    private readonly Guid mDeep = Guid.NewGuid();
    private readonly Guid mSibling = Guid.NewGuid();
    private readonly Guid mSecondRoot = Guid.NewGuid();

    #endregion

    #region Helpers

    /// <summary>
    /// a tree of levels 0, 1, 2, 1, 0
    /// </summary>
    private AwsPartitionInfo BuildTree()
    {
      AwsPartitionInfo info = new AwsPartitionInfo();
      // The arguments give parent, level, partition, OdtRootId and flags; roots take Guid.Empty
      // and level 0, and each child sits one level below its parent.
      info.AddEntry(Guid.Empty, 0, mRoot, 1, PartitionFlags.IsRootPartition);
      info.AddEntry(mRoot, 1, mAsset, 255, PartitionFlags.IsAssetPartition);
      info.AddEntry(mAsset, 2, mDeep, 3);
      info.AddEntry(mRoot, 1, mSibling, 4);
      info.AddEntry(Guid.Empty, 0, mSecondRoot, 5, PartitionFlags.IsRootPartition);
      return info;
    }

    #endregion

    #region Jobs

    [Fact]
    public void BytesGiveBackTheTree()
    {
      AwsPartitionInfo info = BuildTree();
      AwsPartitionInfo read = new AwsPartitionInfo(info.ToBytes());

      Assert.True(read.Valid);
      Assert.Equal(info.PartitionHash, read.PartitionHash);
      Assert.Equal(
        info.Entries.Select(e => (e.Level, e.Flags, e.PartitionGuid, e.OdtRootId, e.Parent?.PartitionGuid)),
        read.Entries.Select(e => (e.Level, e.Flags, e.PartitionGuid, e.OdtRootId, e.Parent?.PartitionGuid)));
      // Parents are rebuilt from the bytes: roots have none, mDeep hangs under mAsset, and mAsset
      // and mSibling hang under mRoot.
      Assert.Equal(new Guid?[] { null, mRoot, mAsset, mRoot, null }, read.Entries.Select(e => e.Parent?.PartitionGuid));
    }

    [Fact]
    public void DifferenceAndLookup()
    {
      AwsPartitionInfo old = BuildTree();
      AwsPartitionInfo current = new AwsPartitionInfo();
      Guid added = Guid.NewGuid();
      current.AddEntry(Guid.Empty, 0, mRoot, 1, PartitionFlags.IsRootPartition);
      current.AddEntry(mRoot, 1, added, 2);

      List<Guid> removed, addedList;
      old.CalculateDifference(current, out removed, out addedList);

      // The four old partitions missing from current are removed; both sides are sorted because
      // order is not checked, and mRoot, present in both, appears in neither list.
      Assert.Equal(new[] { mAsset, mDeep, mSibling, mSecondRoot }.OrderBy(g => g), removed.OrderBy(g => g));
      Assert.Equal(new[] { added }, addedList);
      Assert.True(current.HasPartition(added));
      Assert.False(current.HasPartition(mAsset));
    }

    [Fact]
    public void ToStringListsThePartitions()
    {
      AwsPartitionInfo info = new AwsPartitionInfo();
      info.AddEntry(Guid.Empty, 0, mRoot, 1, PartitionFlags.IsRootPartition);
      info.AddEntry(mRoot, 1, mAsset, 255, PartitionFlags.IsAssetPartition);

      // The level 1 entry is indented by two spaces and its OdtRootId 255 printed as 16 hex
      // digits; after the summary and a blank line only the asset partition follows, ended by
      // Environment.NewLine.
      String expected = "Hash: " + info.PartitionHash + "\r\n"
        + mRoot.ToString("D") + ": @ <root>, Flags: IsRootPartition\r\n"
        + "  " + mAsset.ToString("D") + ": @ 00000000000000FF, Flags: IsAssetPartition\r\n"
        + "Summary: 2 Partitions, 1 Asset Partitions\r\n\r\n"
        + mAsset + Environment.NewLine;
      Assert.Equal(expected, info.ToString());
    }

    #endregion

    #region Rules

    [Fact]
    public void TamperedBytesThrow()
    {
      Byte[] bytes = BuildTree().ToBytes();
      // the first byte of the first entry's GUID, after version, hash, level and flags
      bytes[1 + 16 + 4] ^= 0xff;
      // Assert.Throws requires exactly Exception, not a subclass, and the message text must match
      // as written.
      Exception error = Assert.Throws<Exception>(() => new AwsPartitionInfo(bytes));
      Assert.Equal("Hash missmatch", error.Message);
    }

    [Fact]
    public void UnknownParentStillAddsTheEntry()
    {
      AwsPartitionInfo info = new AwsPartitionInfo();
      info.AddEntry(Guid.NewGuid(), 1, mAsset, 2);
      Assert.True(info.HasPartition(mAsset));
      // The entry is kept with no parent rather than refused.
      Assert.Null(info.Entries.Single().Parent);
    }

    #endregion
  }
}

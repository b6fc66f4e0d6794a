/*
 * Defines the flags of a partition entry in AwsPartitionInfo, written as a UInt16.
 */
using System;

namespace Elravo.Server.Shared
{
  /// <summary>
  /// flags of a partition
  /// </summary>
  [Flags]
  public enum PartitionFlags : UInt16
  {
    None = 0,
    IsRootPartition = 1,
    IsAssetPartition = 2
  }
}

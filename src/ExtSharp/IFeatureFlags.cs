/*
 * Bit masks for the feature fields of an ext-family superblock. Because of [Flags], several values
 * combine with | and are tested with & or HasFlag. Both enums keep the default int underlying
 * type.
 */
using System;
using CommonFsSharp.Interfaces;

namespace ExtSharp;

[Flags]
enum IncompatFeatures {
    FEATURE_INCOMPAT_COMPRESSION = 0x1,
    FEATURE_INCOMPAT_FILETYPE = 0x2,
    FEATURE_INCOMPAT_RECOVER = 0x4,
    FEATURE_INCOMPAT_JOURNAL_DEV = 0x8,
    FEATURE_INCOMPAT_META_BG = 0x10,
    /// <summary>
    /// No IncompatFeatures member has the value 0x20, so a value with that bit set prints as a
    /// number rather than a name.
    /// </summary>
    FEATURE_INCOMPAT_EXTENTS = 0x40,
    FEATURE_INCOMPAT_64BIT = 0x80,
    FEATURE_INCOMPAT_MMP = 0x100,
    FEATURE_INCOMPAT_FLEX_BG = 0x200,
    FEATURE_INCOMPAT_DIRDATA = 0x1000,
    FEATURE_INCOMPAT_BG_USE_META_CSUM = 0x2000,
    FEATURE_INCOMPAT_LARGEDIR = 0x4000,
    FEATURE_INCOMPAT_INLINEDATA = 0x8000,
}

[Flags]
enum RoCompatFeatures {
    RO_COMPAT_SPARSE_SUPER = 0x0001,
    RO_COMPAT_LARGE_FILE = 0x0002,
    RO_COMPAT_BTREE_DIR = 0x0004,
    RO_COMPAT_HUGE_FILE = 0x0008,
    RO_COMPAT_GDT_CSUM = 0x0010,
    RO_COMPAT_DIR_NLINK = 0x0020,
    RO_COMPAT_EXTRA_ISIZE = 0x0040,
    RO_COMPAT_HAS_SNAPSHOT = 0x0080,
    RO_COMPAT_QUOTA = 0x0100,
    RO_COMPAT_BIGALLOC = 0x0200,
    RO_COMPAT_METADATA_CSUM = 0x0400,
}

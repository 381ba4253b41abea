/*
 * Declares a record type, laid out sequentially with one-byte packing, for a free region inside a
 * block directory's data block; it is built from the raw block bytes and a byte offset into them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace XfsSharp.Directories.BlockDirectory
{
    /// <summary>
    /// Struct specifying a free block in data block
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [SuppressMessage("ReSharper", "NotAccessedField.Global")]
    [SuppressMessage("ReSharper", "FieldCanBeMadeReadOnly.Global")]
    [SuppressMessage("ReSharper", "UnassignedField.Global")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
    [SuppressMessage("ReSharper", "EmptyConstructor")]
    class BlockDirectoryDataFree
    {
        public BlockDirectoryDataFree(byte[] block, uint offset)
        {
        }
    }
}

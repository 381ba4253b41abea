/*
 * Single-method contract that reports an attribute's content length as an unsigned 64-bit count.
 */
namespace NtfsSharp.MftRecordAttributeHelpres
{
    internal interface IAttributeContentProvider
    {
        ulong GetContentLength();
    }
}

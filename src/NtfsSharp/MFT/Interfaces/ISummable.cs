/*
 * The out modifier lets a summable of a derived summary type count as one of its base type.
 */
namespace NtfsSharp.MFT.Interfaces
{
    internal interface ISummable<out TSummary>
    {
        TSummary GetSummary();
    }
}

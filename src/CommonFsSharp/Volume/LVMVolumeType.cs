using Ixdavan.Infra;
using Ixdavan.Infra.DataStructures;

namespace CommonFsSharp.Volume
{
    public enum LVMVolumeType
    {
        LinearLogical,
        StripedLogical,
        MirroredLogical,
    }
}

namespace VCenterConnectionLayer
{
    /// <summary>
    /// Values of the storage-policy (PBM) tweak: off, on, or on when the server supports it.
    /// </summary>
    public static class Pbm
    {
        public const int off = 0;
        public const int on = 1;
        public const int auto = 2;
    }
}

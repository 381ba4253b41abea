using System;
using System.Text;

namespace Ixdavan.Zalrolin.Platform.Services.Virtualization
{
    /// <summary>
    /// Checks on the 512-byte footer at the end of a fixed VHD disk image.
    /// </summary>
    public static class VhdServices
    {
        private const int c_footerSize = 512;
        private const string c_cookie = "conectix";
        private const int c_checksumOffset = 64;

        /// <summary>
        /// True when the 512 bytes start with the "conectix" cookie and the big-endian checksum at
        /// offset 64 is the one's complement of the sum of every other byte of the footer.
        /// </summary>
        public static bool IsValidFooter(this byte[] footer)
        {
            if (footer.Length != c_footerSize || Encoding.ASCII.GetString(footer, 0, c_cookie.Length) != c_cookie)
            {
                return false;
            }

            uint sum = 0;
            for (int i = 0; i < c_footerSize; i++)
            {
                if (i < c_checksumOffset || i >= c_checksumOffset + 4)
                {
                    sum += footer[i];
                }
            }
            uint checksum = (uint)footer[c_checksumOffset] << 24 | (uint)footer[c_checksumOffset + 1] << 16 |
                (uint)footer[c_checksumOffset + 2] << 8 | footer[c_checksumOffset + 3];
            return checksum == ~sum;
        }
    }
}

/*
 * Helpers for tests of filesystem-reading code: FsImages builds disk images in its own temp folder
 * by running Linux tools, and FileDisk hands an image file to code that takes an
 * IDiskContentProvider. Ntfs creates a blank file, formats it, mounts it with ntfs-3g, lets the
 * caller write into the mount, then unmounts. SetXattr and Reparse add streams and reparse points
 * there, and Bytes and Utf16 make repeatable content to write and compare later.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using CommonFsSharp.Interfaces;
using Ixdavan.Infra.DataStructures;
using Ixdavan.VbaComm.DataContract;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// A disk read from an image file, as the library's caller hands one in.
    /// </summary>
    public sealed class FileDisk : IDiskContentProvider
    {
        private readonly FileStream m_file;

        public FileDisk(string path)
        {
            m_file = File.OpenRead(path);
        }

        public Size Size => Size.FromBytes(m_file.Length);

        /// <summary>
        /// Seeks to the offset, then loops because FileStream.Read may return fewer bytes than
        /// asked; it stops at end of file, so 4096 bytes asked 100 bytes before the end return 100.
        /// </summary>
        public uint Read(byte[] arr, int startOffsetInArr, ulong offsetInDiskInBytes, uint lengthBytes)
        {
            m_file.Position = (long)offsetInDiskInBytes;
            int total = 0, read;
            while (total < lengthBytes && (read = m_file.Read(arr, startOffsetInArr + total, (int)lengthBytes - total)) > 0)
            {
                total += read;
            }
            return (uint)total;
        }

        public ReadIoStatistics GetStatistics() => new ReadIoStatistics();

        public void Dispose() => m_file.Dispose();
    }

    /// <summary>
    /// Images made at test time with the disk tools, in a temp folder removed on dispose.
    /// </summary>
    public sealed class FsImages : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "fsimg-" + Guid.NewGuid().ToString("N"));

        public FsImages()
        {
            Directory.CreateDirectory(Dir);
        }

        public string Path_(string name) => Path.Combine(Dir, name);

        public static string Run(string tool, string args, string stdin = null)
        {
            var psi = new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            // System binary folders go first, where tools such as mkntfs usually live.
            psi.EnvironmentVariables["PATH"] = "/usr/sbin:/sbin:/usr/bin:/bin:" + Environment.GetEnvironmentVariable("PATH");
            using (var p = Process.Start(psi))
            {
                if (stdin != null)
                {
                    p.StandardInput.Write(stdin);
                }
                // Standard input is always closed, so a tool that reads it sees end of input
                // instead of waiting.
                p.StandardInput.Close();
                var err = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Any nonzero exit fails the test, with the tool's standard error as message.
                Assert.True(p.ExitCode == 0, $"{tool} {args}: {err.Result}");
                return output;
            }
        }

        public string Blank(string name, long bytes)
        {
            string path = Path_(name);
            using (var f = File.Create(path))
            {
                f.SetLength(bytes);
            }
            return path;
        }

        /// <summary>
        /// A fresh NTFS image (4 KiB clusters) with files written through an ntfs-3g mount by <paramref name="fill"/>.
        /// </summary>
        public string Ntfs(string name, long bytes, Action<string> fill)
        {
            string image = Blank(name, bytes);
            // -F formats a plain file rather than a device, -Q skips zeroing, -q is quiet, -c sets
            // 4096-byte clusters, -s 512-byte sectors and -L the volume label.
            Run("mkntfs", $"-F -Q -q -c 4096 -s 512 -L fsTest {image}");
            string mnt = Path_(name + ".mnt");
            Directory.CreateDirectory(mnt);
            Run("ntfs-3g", $"{image} {mnt}");
            try
            {
                fill(mnt);
            }
            finally
            {
                // Unmounted in finally, so the image is released even when fill throws.
                Run("umount", mnt);
            }
            return image;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int setxattr(string path, string name, byte[] value, IntPtr size, int flags);

        /// <summary>
        /// Sets an extended attribute on a mounted file (ntfs-3g maps user.X to stream X and
        /// system.ntfs_reparse_data to the reparse point).
        /// </summary>
        public static void SetXattr(string path, string name, byte[] value)
        {
            // Flags 0 creates or replaces the attribute; SetLastError lets GetLastWin32Error
            // report errno on failure.
            Assert.True(setxattr(path, name, value, (IntPtr)value.Length, 0) == 0, $"setxattr {name} on {path}: errno {Marshal.GetLastWin32Error()}");
        }

        /// <summary>
        /// Reparse buffer layout: tag in bytes 0-3, data length in bytes 4-5, bytes 6-7 zero, then
        /// the data; 12 bytes of data give a 20-byte result with 12 in bytes 4-5.
        /// </summary>
        public static byte[] Reparse(uint tag, byte[] data)
        {
            var result = new byte[8 + data.Length];
            BitConverter.GetBytes(tag).CopyTo(result, 0);
            BitConverter.GetBytes((ushort)data.Length).CopyTo(result, 4);
            data.CopyTo(result, 8);
            return result;
        }

        /// <summary>
        /// The same seed always gives the same bytes, so expected content can be rebuilt.
        /// </summary>
        public static byte[] Bytes(int length, int seed)
        {
            var result = new byte[length];
            new Random(seed).NextBytes(result);
            return result;
        }

        public static byte[] Utf16(string s) => Encoding.Unicode.GetBytes(s);

        public void Dispose()
        {
            // An IOException while deleting is ignored, so disposing never fails a test.
            try
            {
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}

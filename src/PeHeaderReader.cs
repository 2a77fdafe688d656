using System.IO;

namespace SierraVersionTool
{
    /// <summary>
    /// Reads the headers of an executable. Is32BitHeader is true for a PE32 image, and false for a
    /// DOS, 16-bit Windows (NE) or 64-bit (PE32+) one.
    /// </summary>
    class PeHeaderReader
    {
        public bool Is32BitHeader { get; private set; }

        public PeHeaderReader(string filePath)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(filePath)))
            {
                Stream stream = reader.BaseStream;
                if (stream.Length < 0x40 || reader.ReadUInt16() != 0x5A4D)
                {
                    return;
                }

                // e_lfanew at 0x3C points at the "PE\0\0" signature; the optional header starts
                // after it and the 20-byte file header, and its magic 0x10B marks PE32.
                stream.Position = 0x3C;
                long peOffset = reader.ReadUInt32();
                if (peOffset + 26 > stream.Length)
                {
                    return;
                }

                stream.Position = peOffset;
                if (reader.ReadUInt32() != 0x00004550)
                {
                    return;
                }

                stream.Position = peOffset + 24;
                Is32BitHeader = reader.ReadUInt16() == 0x10B;
            }
        }
    }
}

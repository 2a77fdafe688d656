namespace SierraVersionTool.Properties {
    /// <summary>
    /// Files embedded in the program. unlzexe is the unpacker that MainFrm extracts to the temp
    /// folder on every start.
    /// </summary>
    internal class Resources {
        
        internal static byte[] unlzexe {
            get {
                using (global::System.IO.Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("unlzexe.exe"))
                using (global::System.IO.MemoryStream bytes = new global::System.IO.MemoryStream()) {
                    stream.CopyTo(bytes);
                    return bytes.ToArray();
                }
            }
        }
    }
}

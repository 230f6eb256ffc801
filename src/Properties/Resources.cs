/*
 * Reads two embedded resources into byte arrays once, on first use of the class, by the manifest
 * name "Calculator.Resources." plus the file name. A missing resource gives a null stream, so the
 * static initializer fails.
 */
using System.IO;

namespace Calculator.Properties
{
    internal static class Resources
    {
        internal static readonly byte[] Russian = Load("Russian.frl");
        internal static readonly byte[] Calculator = Load("Calculator.frx");

        private static byte[] Load(string name)
        {
            using (Stream s = typeof(Resources).Assembly.GetManifestResourceStream("Calculator.Resources." + name))
            using (MemoryStream m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }
    }
}

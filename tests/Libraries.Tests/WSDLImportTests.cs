/*
 * Tests SDKWSDLImport.Execute against a folder tree made fresh in the temp folder for each test
 * and deleted by Dispose. The constructor puts a folder old holding keep.txt in the destination,
 * so each test can see whether Execute backed it up to old_bak or restored it. Wsdl writes a WSDL
 * file under source/sub whose documentation carries the WSDL_ID, FUNC_TYPE and FUNC_VER tags.
 */
using System;
using System.IO;
using DRADEVIO.OpenAPISDK.WSDLImportLibrary;
using Xunit;

namespace Libraries.Tests
{
    public class WSDLImportTests : IDisposable
    {
        /// <summary>
        /// Each instance gets a new GUID, and xUnit makes one instance per test, so tests do not
        /// share a tree.
        /// </summary>
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "wsdl-" + Guid.NewGuid().ToString("N"));
        private readonly string m_Source;
        private readonly string m_Destination;

        public WSDLImportTests()
        {
            m_Source = Path.Combine(m_Root, "source");
            m_Destination = Path.Combine(m_Root, "destination");
            Directory.CreateDirectory(Path.Combine(m_Source, "sub"));
            Directory.CreateDirectory(Path.Combine(m_Destination, "old"));
            File.WriteAllText(Path.Combine(m_Destination, "old", "keep.txt"), "old");
        }

        public void Dispose()
        {
            Directory.Delete(m_Root, true);
        }

        private void Wsdl(string name, string header)
        {
            File.WriteAllText(Path.Combine(m_Source, "sub", name),
                "<definitions xmlns=\"http://schemas.xmlsoap.org/wsdl/\"><documentation>" + header + "</documentation><types/></definitions>");
        }

        [Fact]
        public void Execute_ImportsUnderIdTypeVersion_AndRestoresBackups()
        {
            Wsdl("a.wsdl", "<WSDL_ID>A01</WSDL_ID><FUNC_TYPE>get</FUNC_TYPE><FUNC_VER>1.0</FUNC_VER>");
            SDKWSDLImport import = new SDKWSDLImport();

            // Mode 0 moves what was in the destination to a name with _bak added. It then writes
            // a.wsdl under folders named by WSDL_ID, FUNC_TYPE and FUNC_VER.
            Assert.True(import.Execute(m_Source, m_Destination, 0));
            Assert.True(File.Exists(Path.Combine(m_Destination, "A01", "get", "1.0", "a.wsdl")));
            Assert.True(File.Exists(Path.Combine(m_Destination, "old_bak", "keep.txt")));
            Assert.False(Directory.Exists(Path.Combine(m_Destination, "old")));

            // Mode 1 takes no source and undoes the backup: old_bak goes back to old.
            Assert.True(import.Execute(null, m_Destination, 1));
            Assert.True(File.Exists(Path.Combine(m_Destination, "old", "keep.txt")));
            Assert.False(Directory.Exists(Path.Combine(m_Destination, "old_bak")));
        }

        [Fact]
        public void Execute_KeepsSourceUnderDestination_GivenWithTrailingSeparator()
        {
            Wsdl("a.wsdl", "<WSDL_ID>A01</WSDL_ID><FUNC_TYPE>get</FUNC_TYPE><FUNC_VER>1.0</FUNC_VER>");
            string source = Path.Combine(m_Destination, "source");
            Directory.Move(m_Source, source);

            // The source lies inside the destination and is given with a trailing separator. It
            // must not be moved aside as a backup, yet its files are still imported.
            Assert.True(new SDKWSDLImport().Execute(source + Path.DirectorySeparatorChar, m_Destination, 0));
            Assert.True(File.Exists(Path.Combine(source, "sub", "a.wsdl")));
            Assert.True(File.Exists(Path.Combine(m_Destination, "A01", "get", "1.0", "a.wsdl")));
        }

        [Theory]
        [InlineData("<WSDL_ID>A01</WSDL_ID><FUNC_TYPE>get</FUNC_TYPE>")]
        [InlineData("<WSDL_ID>A01</WSDL_ID><FUNC_TYPE>get</FUNC_TYPE><FUNC_VER>v1</FUNC_VER>")]
        [InlineData("<WSDL_ID>../../escape</WSDL_ID><FUNC_TYPE>get</FUNC_TYPE><FUNC_VER>1.0</FUNC_VER>")]
        public void Execute_GivesFalse_ForBadHeader(string header)
        {
            Wsdl("bad.wsdl", header);
            Assert.False(new SDKWSDLImport().Execute(m_Source, m_Destination, 0));
            // For the WSDL_ID with .., no escape folder may appear in the test root.
            Assert.False(Directory.Exists(Path.Combine(m_Root, "escape")));
        }

        [Fact]
        public void Execute_GivesFalse_ForBadModeOrMissingSource()
        {
            SDKWSDLImport import = new SDKWSDLImport();
            Assert.False(import.Execute(m_Source, m_Destination, 2));
            Assert.False(import.Execute(Path.Combine(m_Root, "missing"), m_Destination, 0));
            // Refused calls leave the destination as it was, with old not moved to old_bak.
            Assert.True(Directory.Exists(Path.Combine(m_Destination, "old")));
        }
    }
}

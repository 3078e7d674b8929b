using ApiUseInfo;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Text;
using System.Xml;

namespace Tests.Layer7
{
    /// <summary>
    /// Loads the plug-in as a host does, through MEF from the folder holding its DLL, and builds
    /// policy documents.
    /// </summary>
    internal static class Layer7Host
    {
        public static ILayer7PolicyPlugin Load()
        {
            string folder = Path.GetDirectoryName(new Uri(typeof(Layer7Host).Assembly.CodeBase).LocalPath);
            var container = new CompositionContainer(new DirectoryCatalog(folder, "Layer7PolicyPlugin.dll"));
            return container.GetExportedValue<ILayer7PolicyPlugin>();
        }

        /// <summary>
        /// A plug-in initialised with a fresh exclusions file holding json; returns the file too.
        /// </summary>
        public static ILayer7PolicyPlugin Load(string json, out string file)
        {
            file = Path.Combine(TempDir(), "exclusions.json");
            File.WriteAllText(file, json);
            ILayer7PolicyPlugin plugin = Load();
            Assert.True(plugin.InitializeLayer7Plugin(file, out string info), info);
            return plugin;
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "l7tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A SetVariable with the Base64 of value; lines of value separated by \r.</summary>
        public static string Var(string name, string value)
        {
            string b64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
            return $"<L7p:SetVariable><L7p:Base64Expression stringValue=\"{b64}\"/><L7p:VariableToSet stringValue=\"{name}\"/></L7p:SetVariable>";
        }

        public static XmlDocument Policy(params string[] assertions)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<wsp:Policy xmlns:L7p=\"http://www.layer7tech.com/ws/policy\" xmlns:wsp=\"http://schemas.xmlsoap.org/ws/2002/12/policy\">"
                + "<wsp:All wsp:Usage=\"Required\">" + string.Concat(assertions) + "</wsp:All></wsp:Policy>");
            return doc;
        }

        public static EndpointAccessInfo Process(this ILayer7PolicyPlugin plugin, out List<string> errors, params string[] assertions)
        {
            return plugin.ProcessLayer7Policy("Orders", "1001", Policy(assertions), null, out errors);
        }
    }
}

/*
 * Acts as a console host for the Layer7 policy plug-in. It finds the plug-in's MEF export in the
 * executable's folder and initialises it with the first argument. It copies the plug-in's custom
 * restriction names into the shared AccessRestriction.RestrictionNames table before any list is
 * printed with them. It then runs each further argument through ProcessLayer7Policy with one
 * shared trace recorder and the preset algorithms. The exit code depends only on the
 * initialisation.
 */
using ApiUseInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Xml;

namespace Layer7PluginHost
{
    /// <summary>
    /// Does a host's part for the Layer7 policy plug-in:
    ///   Layer7PluginHost exclusions.json [Name_Id.xml ...] [--ui]
    /// composes the plug-in with MEF, initialises it with the exclusions file, processes each policy
    /// file with a trace recorder and prints the result; --ui opens the plug-in's exclusions dialog.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var files = new List<string>(args);
            // Removes only the first "--ui", wherever it stands, and reports whether one was
            // there.
            bool ui = files.Remove("--ui");
            // With no file arguments, "" is passed to the initialisation and the loop below
            // processes nothing.
            string exclusionsFile = files.Count > 0 ? files[0] : "";

            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            // The plug-in assembly must sit in the same folder as this executable.
            using var catalog = new DirectoryCatalog(folder, "Layer7PolicyPlugin.dll");
            using var container = new CompositionContainer(catalog);
            // MEF throws unless exactly one ILayer7PolicyPlugin export is found.
            ILayer7PolicyPlugin plugin = container.GetExportedValue<ILayer7PolicyPlugin>();

            // A failed initialisation does not stop the policies from being processed; it only
            // changes the exit code.
            bool ok = plugin.InitializeLayer7Plugin(exclusionsFile, out string info);
            Console.WriteLine("InitializeLayer7Plugin: " + ok + Environment.NewLine + info);
            // The indexer overwrites, so a custom name replaces an existing entry with the same
            // key.
            foreach (var name in plugin.GetCustomRestrictionTypeNames())
                AccessRestriction.RestrictionNames[name.Key] = name.Value;

            // The presets must exist before a policy is processed with a trace recorder.
            AccessAlgorithm[] presets = plugin.GetPresetAlgorithms();
            var recorder = new Layer7TraceRecorder();
            // Starts at 1 because files[0] is the exclusions file.
            for (int i = 1; i < files.Count; i++)
            {
                string stem = Path.GetFileNameWithoutExtension(files[i]);
                // Example: "Orders_123.xml" gives the stem "Orders_123", so sep is 6, name
                // "Orders", id "123". "Api_v2_77" splits at the last underscore, giving "Api_v2"
                // and "77". With no underscore, or only a leading one (sep 0), name and id are
                // both the whole stem.
                int sep = stem.LastIndexOf('_');
                string name = sep > 0 ? stem.Substring(0, sep) : stem;
                string id = sep > 0 ? stem.Substring(sep + 1) : stem;
                var doc = new XmlDocument();
                doc.Load(files[i]);
                // The single recorder is reused: TraceInfo is set to this file's name before the
                // call and printed after it.
                recorder.TraceInfo = name;
                EndpointAccessInfo access = plugin.ProcessLayer7Policy(name, id, doc, recorder, out List<string> errors);

                Console.WriteLine();
                Console.WriteLine("== " + name + " (id " + id + ")");
                printList("CertKeyList", access.CertKeyList);
                printList("CertKeyList2", access.CertKeyList2);
                printList("CustomKeyList", access.CustomKeyList);
                printList("IpList", access.IpList);
                printList("IpList2", access.IpList2);
                printList("IpRangeList", access.IpRangeList);
                Console.WriteLine("IsOpen: " + access.IsOpen);
                // AccessAlgorithmIdx indexes the presets read before the loop.
                Console.WriteLine("Algorithm " + access.AccessAlgorithmIdx + ": " + presets[access.AccessAlgorithmIdx]);
                Console.WriteLine("Excluded by the plug-in: " + access.PluginIgnoredMask);
                Console.WriteLine("InferredProtectedEndpoint: " + access.InferredProtectedEndpoint);
                // Only this member is checked for null; the other lists are used directly.
                if (access.MultipleHttpRoutings != null)
                    Console.WriteLine("MultipleHttpRoutings: " + string.Join(", ", access.MultipleHttpRoutings));
                Console.WriteLine("AlternativeRouting: " + access.AlternativeRouting);
                Console.WriteLine("InternalPushMessages: " + access.InternalPushMessages);
                access.Warnings.ForEach(w => Console.WriteLine("Warning: " + w));
                errors.ForEach(e => Console.WriteLine("Error: " + e));
                Console.WriteLine("Trace columns: Endpoint" + recorder.DM + "Algorithm" + recorder.DM + string.Join(recorder.DM.ToString(), recorder.PolicyVariables));
                Console.WriteLine("Trace: " + recorder.TraceInfo);
            }

            if (ui)
                plugin.OpenLayer7PluginUI();
            // Returns 1 only when InitializeLayer7Plugin returned false; processing errors do not
            // affect the result.
            return ok ? 0 : 1;
        }

        private static void printList(string title, List<AccessRestriction> list)
        {
            Console.WriteLine(title + ":");
            foreach (AccessRestriction r in list)
                Console.WriteLine("  " + AccessRestriction.RestrictionNames[r.Type] + ": " + r.Key + " | " + r.Comment);
        }
    }
}

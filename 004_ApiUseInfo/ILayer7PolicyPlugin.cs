using System.Collections.Generic;
using System.Xml;

namespace ApiUseInfo
{
    /// <summary>
    /// Contract between a host and a Layer7 policy plug-in, exported with MEF.
    /// </summary>
    public interface ILayer7PolicyPlugin
    {
        /// <summary>
        /// Path of the JSON exclusions file chosen at initialisation, or null.
        /// </summary>
        string ExclusionsFile { get; }
        List<string> SignificantVariables();
        List<string> ExcludedKeys { get; }
        void OpenLayer7PluginUI();
        bool SetGatewayAddresses(string gatewayName, List<string> gatewayAddresses);
        /// <summary>
        /// Display names of plug-in specific restriction types, to be merged into
        /// AccessRestriction.RestrictionNames.
        /// </summary>
        Dictionary<RestrictionType, string> GetCustomRestrictionTypeNames();
        EndpointAccessInfo ProcessLayer7Policy(string endpointName, string endpointId, XmlDocument doc, Layer7TraceRecorder traceRecorder, out List<string> errorStack);
        EndpointAccessInfo ProcessLayer7PolicyTest(string endpointName, string endpointId, XmlDocument doc, Layer7TraceRecorder traceRecorder, out List<string> errorStack);
        bool InitializeLayer7Plugin(string excludedKeysFile, out string info);
        bool ReloadExclusionsFile(out string err, string excludedKeysFile = "");
        Dictionary<string, List<string>> ExclusionsToDict();
        bool SaveBackup(string path, out string err);
        bool ExclusionsFromDict(Dictionary<string, List<string>> dict, out string err);
        /// <summary>
        /// Must be called once before a policy is processed with a trace recorder.
        /// </summary>
        AccessAlgorithm[] GetPresetAlgorithms();
    }
}

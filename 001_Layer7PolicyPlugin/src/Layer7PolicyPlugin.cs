/*
 * Turns an exported gateway policy XML document into an EndpointAccessInfo: the IP addresses, IP
 * ranges and certificate subject keys it allows, an access algorithm index, routing details and
 * warnings. The class is exported through MEF, and InitializeLayer7Plugin fills three exclusion
 * lists from a JSON file, or from a plain-text file that it converts. Each list then filters
 * entries out of the policy as they are parsed. ProcessLayer7Policy clears the shared error stack
 * and runs loadRestrictionsFromXML. That method reads the SSL variable and the routing assertions
 * first, then decodes every SetVariable node, and last picks the algorithm index. Exceptions are
 * caught, formatted by PROCESS_EXCEPTION into m_errorStack, and handed back to the caller as a
 * copy. GetPresetAlgorithms builds the algorithm array that AccessAlgorithmIdx indexes.
 */
using ApiUseInfo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Text.Json.Nodes;
using System.Text.Json;



namespace Layer7PolicyPlugin
{
    /// <summary>
    /// Provides access to level 7 policy 
    /// </summary>
    [Export(typeof(ApiUseInfo.ILayer7PolicyPlugin))]
    public class Layer7PolicyPlugin : ILayer7PolicyPlugin
    {
        /// <summary>
        /// Result of decoding the IP_RANGES_COMBI variable. It stays NoValue when the variable is
        /// absent, fails to decode, or holds anything other than exactly "CLIENT" or "NO".
        /// setPresetAlgIdx reads it only when the SSL logic is COMBI.
        /// </summary>
        private enum IP_RG_COMBIVAR { NoValue, CLIENT, NO }
        /// <summary>
        /// SSL variable. This is what the policy uses.
        /// </summary>
        private enum SSLVAR { NotSet, CLIENT, COMBI, SSL, YES, NO }

        /// <summary>
        /// Names of SetVariable targets that the switch in loadRestrictionsFromXML handles; they
        /// must match the policy's VariableToSet stringValue exactly, including case.
        /// </summary>
        private const string IpVar = "SOURCEIP";
        private const string IpRangeVar = "IP_RANGES";
        private const string CertificateVar = "CERTS_CLIENT";
        /// <summary>
        /// Keys of the exclusions JSON file, shared by readExcludedKeys, ExclusionsToDict and
        /// ExclusionsFromDict, and validated by checkKey through AllKeys.
        /// </summary>
        public const string IPv4Key = "IPv4Addresses";
        public const string CertKey = "Certificates";
        public const string RangesKey = "IpRanges";
        /// <summary>
        /// Bit union of the three restriction kinds that the variable parser can record in
        /// avAssert.
        /// </summary>
        private const RestrictionType AllImplemented = RestrictionType.IpWhiteList | RestrictionType.CertificateSubjectDN | RestrictionType.IpRangeWhiteList;
        /// <summary>
        /// Size of m_presetAlgs; the indices 0 to 7 are the values that setPresetAlgIdx and
        /// loadRestrictionsFromXML may store in AccessAlgorithmIdx.
        /// </summary>
        private const int c_presetCount = 8;
        /// <summary>
        /// Keys accepted by checkKey; any other top-level key in the exclusions file only adds to
        /// the error text.
        /// </summary>
        private List<string> AllKeys = new List<string> { IPv4Key, CertKey, RangesKey };
        // Desktop Policy is named as follows:
        private static string c_desktopAllowedPolicy = "SourceIP_KAWerkplekIncVDI".ToLower();

        /// <summary>
        /// Public protperty containing the path 
        /// to be used to save exclusions to
        /// </summary>
        public string ExclusionsFile { get; private set; } = null;

        /// <summary>
        /// SignificantVariables hands out this same list instance, so a caller that changes it
        /// changes what later callers get.
        /// </summary>
        readonly List<string> m_vars = new List<string> { IpVar, IpRangeVar, CertificateVar };
        public List<string> SignificantVariables()
        {
            return m_vars;
        }

        /// <summary>
        /// The three exclusion lists are replaced as whole lists by readExcludedKeys,
        /// ExclusionsFromDict and convertFile. During parsing, a policy entry that matches any of
        /// them, ignoring case, is dropped and its RestrictionType bit is set in PluginIgnoredMask.
        /// </summary>
        private List<string> m_exclCertificates = new List<string>();
        private List<string> m_exclIpAddrs = new List<string>();
        private List<string> m_exclIpRanges = new List<string>();

        public List<string> ExcludedKeys
        {
            get
            {
                // Returns a new list holding only the certificate exclusions; the IP address and
                // range lists are not part of it.
                return m_exclCertificates.ToList();
            }
        }

        /// <summary>
        /// Collects full exception reports from PROCESS_EXCEPTION. The ProcessLayer7Policy methods
        /// clear it on entry, so reports from initialization or earlier runs are dropped at that
        /// point.
        /// </summary>
        private List<string> m_errorStack = new List<string>();
        /// <summary>
        /// Endpoint name and id of the policy being parsed, set at the start of
        /// loadRestrictionsFromXML. They are read by processVdiRestriction for its key and by
        /// setPresetAlgIdx for debug output.
        /// </summary>
        private string m_endpointName = "";
        private string m_endpointId = "";

        public void OpenLayer7PluginUI()
        {
            // The dialog receives this plugin instance; the using block disposes the form once the
            // modal dialog closes.
            using (var uiForm = new FormL7PluginUI(this))
            {
                uiForm.ShowDialog();
            }
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        public bool SetGatewayAddresses(string gatewayName, List<string> gatewayAddresses)
        {
            // Stores nothing and always reports success.
            return true;
        }

        public Dictionary<RestrictionType, string> GetCustomRestrictionTypeNames()
        {
            // Display name for the VDIAccess restriction that processVdiRestriction adds to
            // CustomKeyList.
            return new Dictionary<RestrictionType, string>
            {
                    { RestrictionType.VDIAccess, "DesktopRange" }
            };
        }




        /// <summary>
        /// Builds a fresh EndpointAccessInfo on every call. Parse failures never throw out of here:
        /// the result may be partly filled, and errorStack receives a copy of the reports, so later
        /// calls do not alter it.
        /// </summary>
        public EndpointAccessInfo ProcessLayer7Policy(string endpointName, string endpointId, XmlDocument doc, Layer7TraceRecorder traceRecorder, out List<string> errorStack)
        {
            m_errorStack.Clear();
            EndpointAccessInfo endpointInfo = new EndpointAccessInfo();
            loadRestrictionsFromXML(endpointName, endpointId, endpointInfo, doc, traceRecorder);
            errorStack = m_errorStack.ToList();
            return endpointInfo;
        }

        /// <summary>
        /// Performs exactly the same steps as ProcessLayer7Policy.
        /// </summary>
        public EndpointAccessInfo ProcessLayer7PolicyTest(string endpointName, string endpointId, XmlDocument doc, Layer7TraceRecorder traceRecorder, out List<string> errorStack)
        {
            m_errorStack.Clear();
            EndpointAccessInfo endpointInfo = new EndpointAccessInfo();
            loadRestrictionsFromXML(endpointName, endpointId, endpointInfo, doc, traceRecorder);
            errorStack = m_errorStack.ToList();
            return endpointInfo;
        }

        /// <summary>
        /// Initializes the general resources for monitoring
        /// </summary>
        /// <param name="excludedKeysFile">File to read exclusion list from</param>
        public bool InitializeLayer7Plugin(string excludedKeysFile, out string info)
        {
            info = "";
            string answer = Environment.NewLine;
            try
            {
                // Builds the header placed in front of every info text: assembly full name,
                // version, load path and the file's last write time in local time.
                Assembly assembly = Assembly.GetExecutingAssembly();
                string pluginId = assembly.GetName().FullName;
                string ver = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                string fileLocation = assembly.Location;
                DateTime fileDate = File.GetLastWriteTime(assembly.Location).ToLocalTime();
                pluginId += " " + ver + ",\r\n  loaded from: " + fileLocation + ",\r\n  created on: " + fileDate.ToString() + Environment.NewLine;

                // A blank path loads no exclusions and still counts as success, leaving all three
                // lists as they were.
                if (!string.IsNullOrWhiteSpace(excludedKeysFile))
                {
                    FileInfo fileInfo = new FileInfo(excludedKeysFile);
                    // The exclusions file is missing, so the method looks for init.txt in the same
                    // folder to convert, and creates an empty JSON object file when that is
                    // missing too.
                    if (!File.Exists(excludedKeysFile))
                    {
                        // When Exclusions file does not exist:
                        string oldFile = Path.Combine(fileInfo.DirectoryName, "init.txt");
                        // check if source exists
                        if (!File.Exists(oldFile))
                        {
                            // if oldFile does not exist, create an empty exclusions file (an empty JSON object)
                            File.WriteAllText(excludedKeysFile, "{}");
                            // ExclusionsFile stays unset on this path and the method reports
                            // false, even though the file now exists; the next initialization will
                            // take the read branch.
                            info = pluginId + excludedKeysFile + " not found - empty file creted!";
                            return false;
                        }
                        // Each non-blank line of init.txt becomes a certificate exclusion; the
                        // result is then saved as JSON under the new name, with empty IP lists
                        // unless they were already filled.
                        bool succ1 = convertFile(fileInfo, oldFile, out string err1);
                        if (succ1)
                        {
                            // ExclusionsFile is assigned before saving so that later
                            // ReloadExclusionsFile and ExclusionsFromDict calls target the new
                            // JSON file.
                            ExclusionsFile = excludedKeysFile;
                            bool succ2 = saveExclusions(ExclusionsFile, out string err2);
                            if (!succ2)
                            {
                                info = pluginId + err2;
                                return false;
                            }
                            else
                                answer = "File " + ExclusionsFile + " created from " + oldFile;
                        }
                        else
                        {
                            info = pluginId + err1;
                            return false;
                        }
                    }
                    else
                    {
                        // The path is remembered before reading, so it stays set even if the read
                        // fails.
                        ExclusionsFile = excludedKeysFile;
                        bool succ = readExcludedKeys(excludedKeysFile, out string err);
                        if (!succ)
                        {
                            info = pluginId + err;
                            return false;
                        }
                        answer = "Exclusions read from: " + ExclusionsFile;
                        // Only adds a note; empty lists are still a successful read.
                        if (m_exclCertificates.Count == 0 && m_exclIpAddrs.Count == 0 && m_exclIpRanges.Count == 0)
                            answer += ". All exclusion lists are empty.";
                    }
                }
                else
                {
                    answer = "No exclusion file specified.";
                }
                info = pluginId + answer;
                return true;
            }
            catch (Exception ex)
            {
                // An exception from any step, such as reading the assembly file time or creating
                // the file, is also pushed onto m_errorStack, and only the short message reaches
                // info.
                info = PROCESS_EXCEPTION("Error while initializing:", ex);
                return false;
            }
        }

        /// <summary>
        /// Replaces only the certificate exclusions; the IP address and range lists are left
        /// untouched. exclFile is used only in the error text.
        /// </summary>
        private bool convertFile(FileInfo exclFile, string oldFile, out string err)
        {
            err = "";
            try
            {
                List<string> lines = File.ReadAllLines(oldFile).ToList();
                lines.RemoveAll(s => string.IsNullOrWhiteSpace(s));
                m_exclCertificates = new List<string>(lines);
                return true;
            }
            catch (Exception ex)
            {
                err = PROCESS_EXCEPTION("Failed reading " + exclFile.FullName, ex);
                return false;
            }
        }
        private bool checkKey(string key)
        {
            // Exact, case-sensitive comparison against the three JSON keys.
            return AllKeys.Contains(key);
        }

        public bool ReloadExclusionsFile(out string err, string excludedKeysFile = "")
        {
            err = "";
            // A blank argument falls back to ExclusionsFile. If neither names an existing file,
            // File.Exists returns false and the current lists are kept.
            string reloadFile = string.IsNullOrWhiteSpace(excludedKeysFile) ? ExclusionsFile : excludedKeysFile;
            if (!File.Exists(reloadFile))
            {
                err = reloadFile + " does not exist";
                return false;
            }
            // On success the three lists are replaced; on a read or parse exception they keep
            // their previous contents.
            return readExcludedKeys(reloadFile, out err);
        }

        public Dictionary<string, List<string>> ExclusionsToDict()
        {
            // Each list is copied with ToList, so callers can edit the dictionary without changing
            // plugin state.
            Dictionary<string, List<string>> exclusions = new Dictionary<string, List<string>>();
            exclusions.Add(CertKey, m_exclCertificates.ToList());
            exclusions.Add(IPv4Key, m_exclIpAddrs.ToList());
            exclusions.Add(RangesKey, m_exclIpRanges.ToList());
            return exclusions;

        }

        public bool SaveBackup(string path, out string err)
        {
            // Writes the current exclusions to any path without changing ExclusionsFile.
            return saveExclusions(path, out err);
        }

        private bool saveExclusions(string path, out string err)
        {
            err = "";
            try
            {
                Dictionary<string, List<string>> exclusions = ExclusionsToDict();
                // The dictionary is serialized compactly and then parsed again as a JsonNode,
                // because JsonNode.ToString writes indented JSON.
                string jsonString = JsonSerializer.Serialize(exclusions);
                // Format JSON string with indentation
                string jsonStringFormat = JsonNode.Parse(jsonString).ToString();
                // Write the JSON string to a file
                File.WriteAllText(path, jsonStringFormat);
                return true;
            }
            catch (Exception ex)
            {
                err = PROCESS_EXCEPTION("Error serializing to file: " + ExclusionsFile, ex);
                return false;
            }
        }
        /// <summary>
        /// All three keys must be present; a missing one throws KeyNotFoundException, which is
        /// caught. Lists assigned before that key keep their new values. Duplicates are removed
        /// only in memory: the file receives dict exactly as passed.
        /// </summary>
        public bool ExclusionsFromDict(Dictionary<string, List<string>> dict, out string err)
        {
            err = "";
            try
            {
                m_exclCertificates = dict[CertKey].Distinct().ToList();
                m_exclIpAddrs = dict[IPv4Key].Distinct().ToList();
                m_exclIpRanges = dict[RangesKey].Distinct().ToList();

                string jsonString = JsonSerializer.Serialize(dict);
                // Format JSON string with indentation
                string jsonStringFormat = JsonNode.Parse(jsonString).ToString();
                // Write the JSON string to a file
                File.WriteAllText(ExclusionsFile, jsonStringFormat);
                return true;
            }
            catch (Exception ex)
            {
                err = PROCESS_EXCEPTION("Error serializing to file: " + ExclusionsFile, ex);
                return false;
            }
        }

        private bool readExcludedKeys(string excludedKeysFile, out string err)
        {
            try
            {
                err = "";
                // Read the entire file content
                string jsonString = File.ReadAllText(excludedKeysFile);

                // Deserialize Dictionary
                Dictionary<string, List<string>> exclusions = JsonSerializer.Deserialize<Dictionary<string, List<string>>>(jsonString);

                foreach (string key in exclusions.Keys)
                {
                    if (!checkKey(key))
                        err += "Ilegal key in exclusions file: " + key;
                }
                List<string> lst;
                if (!exclusions.TryGetValue(IPv4Key, out lst))
                    lst = new List<string>();
                m_exclIpAddrs = lst.Distinct().ToList();
                if (!exclusions.TryGetValue(CertKey, out lst))
                    lst = new List<string>();
                m_exclCertificates = lst.Distinct().ToList();
                if (!exclusions.TryGetValue(RangesKey, out lst))
                    lst = new List<string>();
                m_exclIpRanges = lst.Distinct().ToList();
                return true;
            }
            catch (Exception ex)
            {
                err = PROCESS_EXCEPTION("Failed reading " + excludedKeysFile, ex);
                return false;
            }
        }

        /// <summary>
        /// Fills accessInfo in a fixed order: SSL logic and routing first, then every SetVariable
        /// assignment, then the VDI check, push routing, algorithm index and trace row. Any
        /// exception ends the parse, and accessInfo keeps whatever was filled before it.
        /// </summary>
        private void loadRestrictionsFromXML(string endpointName, string endpointId, EndpointAccessInfo accessInfo, XmlDocument doc, Layer7TraceRecorder traceRecorder)
        {
            // Shared by all branches of the switch and by the trace. base64Decode resets it to
            // empty before each decode, so a failed decode leaves it empty.
            string decoded = "";
            // Tracing happens only when a recorder is passed; trace and traceVars stay null
            // otherwise and are used only under saveTrace.
            bool saveTrace = traceRecorder != null;
            Dictionary<string, string> traceVars = null;
            StringBuilder trace = null;
            // Collects the restriction kinds met while parsing the variables and the VDI check.
            RestrictionType avAssert = RestrictionType.None;
            m_endpointName = endpointName;
            m_endpointId = endpointId;

            try
            {
                XmlNode root = doc.DocumentElement;
                // Maps the prefixes used in every XPath query of this class to their namespace
                // URIs; queries with an unmapped prefix would throw.
                XmlNamespaceManager nsMgr = new XmlNamespaceManager(doc.NameTable);
                nsMgr.AddNamespace("L7p", "http://www.layer7tech.com/ws/policy");
                nsMgr.AddNamespace("wsp", "http://schemas.xmlsoap.org/ws/2002/12/policy");

                // The SSL logic is read up front because the certificate variables depend on it,
                // wherever the SSL assignment sits in the document.
                SSLVAR sslLogic = getSslLogic(doc, root, nsMgr);
                IP_RG_COMBIVAR combiLogic = IP_RG_COMBIVAR.NoValue;
                // Alternative routing must be known before the push routing check further down,
                // which requires AlternativeRouting to be null.
                getAlternativeRouting(accessInfo, doc, root, nsMgr);
                getHttpRouting(accessInfo, doc, root, nsMgr);

                if (saveTrace)
                {
                    // The trace row extends the recorder's existing text. Every known variable
                    // starts as an empty column, so a policy that lacks a variable still fills its
                    // column.
                    trace = new StringBuilder(traceRecorder.TraceInfo);
                    traceVars = new Dictionary<string, string>();
                    foreach (string var in traceRecorder.PolicyVariables)
                        traceVars.Add(var, "");
                }

                string varName = "";
                string base64Value = "";
                // Finds SetVariable nodes anywhere in the document, in document order. No enabled
                // check is made here, unlike for routing assertions.
                XmlNodeList setVariableNodes = getAllNodes("SetVariable", root, nsMgr);
                int nodeCount = setVariableNodes.Count;
                int idx = 0;
                foreach (XmlNode aNode in setVariableNodes)
                {
                    idx++;
                    varName = "";
                    base64Value = "";
                    foreach (XmlNode child in aNode.ChildNodes)
                    {
                        // The Base64 value is captured before the variable name is known. This
                        // relies on Base64Expression coming before VariableToSet among the
                        // children, as in the sample under getSslLogic. If the order were
                        // reversed, base64Value would still be empty when the switch runs.
                        if (child.Name.Contains("Base64Expression"))
                            base64Value = child.Attributes["stringValue"].InnerText;
                        // base64Value is reset per SetVariable node, so a VariableToSet never sees
                        // the expression of a previous node.
                        if (!child.Name.Contains("VariableToSet"))
                            continue;
                        // A VariableToSet without a stringValue attribute throws here, and the
                        // outer catch then ends the whole parse.
                        varName = child.Attributes["stringValue"].Value;
                        switch (varName)
                        {
                            // Plain IP whitelist entries go to IpList via processIpWhiteList.
                            case IpVar:
                                _ = base64Decode(base64Value, out decoded);
                                avAssert |= RestrictionType.IpWhiteList;
                                processIpWhiteList(accessInfo, decoded);
                                break;
                            case IpRangeVar:
                                _ = base64Decode(base64Value, out decoded);
                                avAssert |= RestrictionType.IpRangeWhiteList;
                                processIpRange(accessInfo, decoded);
                                break;
                            // Client certificates count only when the SSL logic is CLIENT or
                            // COMBI; otherwise the value is decoded, so the trace can show it, and
                            // then ignored.
                            case CertificateVar: // SSL= client certificate in request
                                _ = base64Decode(base64Value, out decoded);

                                if (sslLogic == SSLVAR.CLIENT || sslLogic == SSLVAR.COMBI)
                                {
                                    avAssert |= RestrictionType.CertificateSubjectDN;
                                    processCertificate(accessInfo, decoded);
                                }
                                break;
                            // Passing CombiUse.CLIENT sends these keys to CertKeyList2. Under SSL
                            // CLIENT they are not loaded, and a non-empty value only adds a
                            // warning.
                            case "CERTS_ACCESS":
                                _ = base64Decode(base64Value, out decoded);
                                avAssert |= RestrictionType.CertificateSubjectDN;
                                if (sslLogic == SSLVAR.CLIENT)
                                {
                                    if (!string.IsNullOrWhiteSpace(decoded))
                                        accessInfo.Warnings.Add("CERTS_ACCESS set while SSL is " + sslLogic.ToString());
                                }
                                else
                                {
                                    processCertificate(accessInfo, decoded, CombiUse.CLIENT);
                                }
                                break;

                            // Certificate IPs always go to IpList2. The warning counts every
                            // IpList2 entry, including any added by earlier nodes.
                            case "CLIENT_CERT_IP":
                                _ = base64Decode(base64Value, out decoded);
                                avAssert |= RestrictionType.IpWhiteList;
                                processIpWhiteList(accessInfo, decoded, CombiUse.CertIP);
                                if (sslLogic != SSLVAR.CLIENT && sslLogic != SSLVAR.COMBI)
                                {
                                    if (accessInfo.IpList2 != null && accessInfo.IpList2.Count > 0)
                                        accessInfo.Warnings.Add("CLIENT_CERT_IP set while SSL is " + sslLogic.ToString());
                                }
                                break;
                            // Only the exact decoded values CLIENT and NO change combiLogic; if
                            // the variable appears more than once, the last recognised value wins.
                            case "IP_RANGES_COMBI":
                                var res = base64Decode(base64Value, out decoded);
                                if (!res)
                                {
                                    break;
                                }
                                avAssert |= RestrictionType.IpRangeWhiteList;
                                if (decoded.Equals("CLIENT"))
                                    combiLogic = IP_RG_COMBIVAR.CLIENT;
                                if (decoded.Equals("NO"))
                                    combiLogic = IP_RG_COMBIVAR.NO;
                                break;
                            // Each occurrence overwrites IsOpen. A failed decode gives an empty
                            // string and therefore false; only exactly ALLOWED or YES gives true.
                            case "IP_RANGES_ALLOWED":
                                _ = base64Decode(base64Value, out decoded);
                                accessInfo.IsOpen = decoded.Equals("ALLOWED") || decoded.Equals("YES");
                                break;
                            default:
                                // Other variables are decoded only so that their values can appear
                                // in the trace.
                                if (saveTrace)
                                    _ = base64Decode(base64Value, out decoded);
                                break;
                        }
                        if (saveTrace)
                        {
                            // find vars and mark if found!
                            if (!traceVars.ContainsKey(varName))
                                traceRecorder.PolicyVariables.Add(varName);
                            // \r creates an entry in the Cell that cannot be removed again
                            //
                            traceVars[varName] = "\"" + decoded.Replace('\r', '~').Replace('\n', ' ').Replace(traceRecorder.DM, ' ') + "\"";
                        }
                    }
                }
                // Check for the VDI policy here.
                //
                XmlNode vdi = root.SelectSingleNode("//L7p:PolicyName[@stringValue='SourceIP_KAWerkplekIncVDI']", nsMgr);
                if (vdi != null)
                {
                    // Debug.WriteLine is conditional on DEBUG, so release builds write nothing
                    // here.
                    Debug.WriteLine(vdi.OuterXml);
                    processVdiRestriction(accessInfo);
                    avAssert |= RestrictionType.IpRangeWhiteList;
                }

                // Internal push is inferred only when SSL is NO, no alternative routing was found,
                // and IpList holds an entry whose Key is exactly 127.0.0.1.
                if (sslLogic == SSLVAR.NO && accessInfo.AlternativeRouting == null)
                {
                    if (accessInfo.IpList != null && accessInfo.IpList.Count > 0)
                    {
                        var ipRestr = accessInfo.IpList.Find
                        (l => l.Key == "127.0.0.1") as IpRestriction;
                        if (ipRestr != null)
                        {
                            processPushRouting(accessInfo);
                        }
                    }
                }
                // The index chosen from the SSL and combi logic can still be overridden just
                // below.
                setPresetAlgIdx(accessInfo, sslLogic, combiLogic);
                // Any of the five address or certificate lists counts; the VDI entries in
                // CustomKeyList do not. For example, SSL=YES gives index 2, but with all lists
                // empty it becomes 0, and IsOpen turns any result into 1.
                accessInfo.HasRestrictions = (accessInfo.IpList != null && accessInfo.IpList.Count > 0)
                    || (accessInfo.IpList2 != null && accessInfo.IpList2.Count > 0)
                    || (accessInfo.IpRangeList != null && accessInfo.IpRangeList.Count > 0)
                    || (accessInfo.CertKeyList != null && accessInfo.CertKeyList.Count > 0)
                    || (accessInfo.CertKeyList2 != null && accessInfo.CertKeyList2.Count > 0);
                if (accessInfo.IsOpen)
                    accessInfo.AccessAlgorithmIdx = 1; // 1 = OPEN
                else if (!accessInfo.HasRestrictions)
                    accessInfo.AccessAlgorithmIdx = 0; // 0 = NONE

                if (saveTrace)
                {
                    // Reads the entry filled by createPresetAlgorithms, so GetPresetAlgorithms
                    // must have run before a trace is recorded. Columns follow PolicyVariables
                    // order, each preceded by the recorder's DM separator.
                    trace.Append(traceRecorder.DM + m_presetAlgs[accessInfo.AccessAlgorithmIdx].ToString());
                    foreach (string var in traceRecorder.PolicyVariables)
                        trace.Append(traceRecorder.DM + traceVars[var]);
                    traceRecorder.TraceInfo = trace.ToString();
                }
            }
            catch (Exception ex)
            {
                // The returned message is discarded; the full report stays in m_errorStack for the
                // caller's errorStack copy.
                PROCESS_EXCEPTION("Failed reading policy.xml", ex);
            }
        }

        /// <summary>
        /// Maps the SSL logic to an index: YES or NO gives 2 and CLIENT gives 7. COMBI gives 3 with
        /// no IP_RANGES_COMBI value, 6 for NO, and for CLIENT 5 when CertKeyList has entries, else
        /// 3. NotSet stays 0, or 4 when CertKeyList2 has entries. For example, COMBI, CLIENT and
        /// two keys in CertKeyList give 5.
        /// </summary>
        private void setPresetAlgIdx(EndpointAccessInfo accessInfo, SSLVAR logic, IP_RG_COMBIVAR combiLogic)
        {
            accessInfo.AccessAlgorithmIdx = 0;
            switch (logic)
            {
                case SSLVAR.YES:
                case SSLVAR.NO:
                    accessInfo.AccessAlgorithmIdx = 2;
                    break;

                case SSLVAR.COMBI:
                    // if m_ipRangesCombi variable was not found in policy
                    if (combiLogic == IP_RG_COMBIVAR.NoValue)
                    {
                        accessInfo.AccessAlgorithmIdx = 3;
                    }
                    else if (combiLogic == IP_RG_COMBIVAR.CLIENT)
                    {
                        if (accessInfo.CertKeyList == null || accessInfo.CertKeyList.Count == 0)
                        {
                            accessInfo.AccessAlgorithmIdx = 3;
                        }
                        else
                        {
                            accessInfo.AccessAlgorithmIdx = 5;
                        }
                    }
                    else if (combiLogic == IP_RG_COMBIVAR.NO)
                    {
                        accessInfo.AccessAlgorithmIdx = 6;
                    }
                    break;

                case SSLVAR.CLIENT:
                    accessInfo.AccessAlgorithmIdx = 7;
                    break;
            }
            // Only NotSet reaches here with 0, because every other SSL value sets a non-zero index
            // above.
            if (accessInfo.AccessAlgorithmIdx == 0)
            {
                Debug.WriteLine(logic.ToString() + " No SSL variable: " + m_endpointId + " " + m_endpointName);
                if (accessInfo.CertKeyList2 != null && accessInfo.CertKeyList2.Count > 0)
                {
                    accessInfo.AccessAlgorithmIdx = 4;
                }
            }
        }

        private void processPushRouting(EndpointAccessInfo accessInfo)
        {
            accessInfo.InternalPushMessages = true;
        }

        /// <summary>
        /// Reads the stringValue of a direct ProtectedServiceUrl child, trimmed; a missing element
        /// or attribute, or a blank value, returns false with an empty endpoint.
        /// </summary>
        private bool getProtectedUrl(XmlNode node, XmlNamespaceManager nsMgr, out string prEndpoint)
        {
            XmlNode epNode = node.SelectSingleNode("L7p:ProtectedServiceUrl", nsMgr);
            if (epNode != null && epNode.Attributes != null && epNode.Attributes.Count > 0)
            {
                XmlAttribute epAttr = epNode.Attributes["stringValue"];
                if (epAttr != null)
                {
                    prEndpoint = epAttr.Value.Trim();
                    return !string.IsNullOrWhiteSpace(prEndpoint);
                }
            }
            prEndpoint = "";
            return false;
        }

        /// <summary>
        /// Nodes without a usable URL are skipped. A single distinct URL becomes
        /// InferredProtectedEndpoint; several distinct ones go to MultipleHttpRoutings instead. For
        /// example, URLs a, a and b give [a, b], while a and a give just a.
        /// </summary>
        private void processMultipleHttpRouting(EndpointAccessInfo accessInfo, List<XmlNode> nodes, XmlNamespaceManager nsMgr)
        {
            List<string> prEndpoints = new List<string>();
            foreach (XmlNode aNode in nodes)
            {
                bool ok = getProtectedUrl(aNode, nsMgr, out string prEndpoint);
                if (ok)
                    prEndpoints.Add(prEndpoint);
            }

            if (prEndpoints.Count == 0)
                return;
            if (prEndpoints.Count == 1)
            {
                accessInfo.InferredProtectedEndpoint = prEndpoints[0];
            }
            else
            {
                var unique = prEndpoints.Distinct().ToList();
                if (unique.Count == 1)
                {
                    accessInfo.InferredProtectedEndpoint = unique[0];
                }
                else
                {
                    accessInfo.MultipleHttpRoutings = unique;
                }
            }
        }

        /// <summary>
        /// Disabled nodes are skipped silently. When a routing is already present, a warning is
        /// added, and the new routing is still passed to AddAlternativeRouting. Comment keeps the
        /// whole assertion XML for display.
        /// </summary>
        private void processAltRouting(EndpointAccessInfo accessInfo, RoutingType routingType, string epElementName, XmlNode aNode, XmlNamespaceManager nsMgr)
        {
            if (isEnabled(aNode, nsMgr))
            {
                // have external connection
                bool ok = getEndpoint(aNode, epElementName, nsMgr, out string endpoint);
                if (ok)
                {
                    SpecialRouting routing = new SpecialRouting(routingType) { Endpoint = endpoint, Comment = aNode.OuterXml };
                    if (accessInfo.HasAlternativeRouting)
                        addMultipleRoutingsWarning(accessInfo, routing);
                    accessInfo.AddAlternativeRouting(routing);
                }
                else
                {
                    accessInfo.Warnings.Add("Alternative Routing Assertion '" + routingType.ToString() + "' ignored because the destination (endpoint) is missing");
                }
            }
        }

        /// <summary>
        /// Records the later routing's text as ignored in the warnings.
        /// </summary>
        private void addMultipleRoutingsWarning(EndpointAccessInfo accessInfo, SpecialRouting routing)
        {
            accessInfo.Warnings.Add("Ignored Alternative Routing >>" + routing.ToString());
        }

        /// <summary>
        /// A node counts as disabled if it, or any ancestor, has an L7p:Enabled child whose
        /// booleanValue is false, ignoring case, or an attribute named L7p:Enabled set to false.
        /// The recursion ends at the document node, whose ParentNode is null, and then returns
        /// true.
        /// </summary>
        bool isEnabled(XmlNode aNode, XmlNamespaceManager nsMgr)
        {
            XmlNode enabled = aNode.SelectSingleNode("L7p:Enabled", nsMgr);
            if (enabled != null && enabled.Attributes.Count > 0)
            {
                XmlAttribute enAttr = enabled.Attributes["booleanValue"];
                if (enAttr != null)
                {
                    if (enAttr.Value.Equals("false", StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
            }
            if (aNode.Attributes != null)
            {
                XmlAttribute enAttr2 = aNode.Attributes["L7p:Enabled"];
                if (enAttr2 != null)
                {
                    if (enAttr2.Value.Equals("false", StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
            }
            var parent = aNode.ParentNode;
            if (parent == null)
            {
                // Base case: we traversed till document root
                return true;
            }
            return isEnabled(parent, nsMgr);
        }

        /// <summary>
        /// Unlike getProtectedUrl, this returns true for a present but blank value, yielding an
        /// empty endpoint; only a missing element or attribute fails.
        /// </summary>
        private bool getEndpoint(XmlNode aNode, string epElementName, XmlNamespaceManager nsMgr, out string endpointName)
        {
            endpointName = "";
            XmlNode epNode = aNode.SelectSingleNode(epElementName, nsMgr);
            if (epNode != null && epNode.Attributes.Count > 0)
            {
                XmlAttribute epAttr = epNode.Attributes["stringValue"];
                if (epAttr != null)
                {
                    endpointName = epAttr.Value.Trim();
                    return true;
                }
            }
            return false;
        }
        private XmlNodeList getAllNodes(string name, XmlNode root, XmlNamespaceManager nsMgr)
        {
            // The query starts with //, so it searches the whole document; root serves only as the
            // context node.
            return root.SelectNodes("//L7p:" + name, nsMgr);
        }

        /// <summary>
        /// Zero assertions leave the endpoint unset. A single one is used only when enabled. With
        /// several, the enabled ones are filtered: exactly one is used directly, and more go to
        /// processMultipleHttpRouting.
        /// </summary>
        private void getHttpRouting(EndpointAccessInfo accessInfo, XmlDocument doc, XmlNode root, XmlNamespaceManager nsMgr)
        {
            XmlNodeList httpNodes = root.SelectNodes("//L7p:HttpRoutingAssertion", nsMgr);
            if (httpNodes == null || httpNodes.Count == 0)
            {
                // rare cases of internal backends
            }
            else if (httpNodes.Count == 1)
            {
                XmlNode node = httpNodes[0];
                if (!isEnabled(node, nsMgr))
                    return;
                bool ok = getProtectedUrl(node, nsMgr, out string prEndpoint);
                if (ok)
                    accessInfo.InferredProtectedEndpoint = prEndpoint.Trim();
            }
            else
            {
                // are there disabled routings?

                List<XmlNode> valids = new List<XmlNode>();
                foreach (XmlNode node in httpNodes)
                {
                    if (isEnabled(node, nsMgr))
                        valids.Add(node);
                }
                if (valids.Count == 1)
                {
                    // one is enabled
                    bool ok = getProtectedUrl(valids[0], nsMgr, out string prEndpoint);
                    if (ok)
                        accessInfo.InferredProtectedEndpoint = prEndpoint.Trim();
                }
                else if (valids.Count > 1)
                    processMultipleHttpRouting(accessInfo, valids, nsMgr);
            }
        }

        /// <summary>
        /// The kinds are checked in a fixed priority, JMS then FTP then SSH. The first enabled node
        /// of the first kind that has one is processed, and the method returns, so it adds at most
        /// one alternative routing.
        /// </summary>
        private void getAlternativeRouting(EndpointAccessInfo accessInfo, XmlDocument doc, XmlNode root, XmlNamespaceManager nsMgr)
        {
            // IBM MQ
            XmlNodeList jmsNodes = root.SelectNodes("//L7p:JmsRoutingAssertion", nsMgr);
            if (jmsNodes.Count > 0)
            {
                foreach (XmlNode aNode in jmsNodes)
                {
                    if (isEnabled(aNode, nsMgr))
                    {
                        // IBM MQ
                        processAltRouting(accessInfo, RoutingType.PushJMS, "L7p:EndpointName", aNode, nsMgr);
                        return;
                    }
                }
            }
            // FTP
            XmlNodeList ftpNodes = root.SelectNodes("//L7p:FtpRoutingAssertion", nsMgr);
            if (ftpNodes.Count > 0)
            {
                foreach (XmlNode aNode in ftpNodes)
                {
                    if (isEnabled(aNode, nsMgr))
                    {
                        processAltRouting(accessInfo, RoutingType.PushFTP, "L7p:HostName", aNode, nsMgr);
                        return;
                    }
                }
            }
            // SSH
            XmlNodeList sshNodes = root.SelectNodes("//L7p:SshRouteAssertion", nsMgr);
            if (sshNodes.Count > 0)
            {
                foreach (XmlNode aNode in sshNodes)
                {
                    if (isEnabled(aNode, nsMgr))
                    {
                        processAltRouting(accessInfo, RoutingType.PushSSH, "L7p:HostName", aNode, nsMgr);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Only the first matching SetVariable is used: a direct child of a wsp:All below root
        /// whose VariableToSet is SSL. Decoded text is compared exactly and case-sensitively, and a
        /// decode failure is logged and treated as NotSet.
        /// </summary>
        private SSLVAR getSslLogic(XmlDocument doc, XmlNode root, XmlNamespaceManager nsMgr)
        {
            XmlNode sslVarSetNode = root.SelectSingleNode("descendant::wsp:All/L7p:SetVariable[L7p:VariableToSet[@stringValue='SSL']]", nsMgr);
            //<wsp:All wsp:Usage="Required">
            //    <L7p:SetVariable>
            //        <L7p:Base64Expression stringValue="Q0xJRU5U"/>
            //        <L7p:VariableToSet stringValue="SSL"/>
            //    </L7p:SetVariable>
            //</wsp:All>
            if (sslVarSetNode == null)
                return SSLVAR.NotSet;
            XmlNode b64Node = sslVarSetNode.SelectSingleNode("L7p:Base64Expression", nsMgr);
            if (b64Node == null)
                return SSLVAR.NotSet;
            XmlAttribute sslAttr = b64Node.Attributes["stringValue"];
            if (sslAttr == null)
                return SSLVAR.NotSet;
            string sslVar = sslAttr.Value;
            if (string.IsNullOrWhiteSpace(sslVar))
                return SSLVAR.NotSet;
            bool ok = base64Decode(sslVar, out string decoded);
            if (!ok)
                return SSLVAR.NotSet;

            if (decoded.Equals("COMBI"))
                return SSLVAR.COMBI;
            if (decoded.Equals("CLIENT"))
                return SSLVAR.CLIENT;
            if (decoded.Equals("NO"))
                return SSLVAR.NO;
            if (decoded.Equals("YES"))
                return SSLVAR.YES;
            return SSLVAR.NotSet;
        }

        private void processIpWhiteList(EndpointAccessInfo accessInfo, string def, CombiUse combi = CombiUse.Simple)
        {
            if (string.IsNullOrWhiteSpace(def))
                return;


            List<string> duplicates = new List<string>();
            char[] separator = { '\r' };
            string[] lines = def.Split(separator);
            int defCount = lines.Length;
            if (defCount == 0)
                return;
            List<AccessRestriction> ipList = null;
            // Simple entries go to IpList and all other CombiUse values to IpList2; the list is
            // created on first use.
            if (combi == CombiUse.Simple)
            {
                if (accessInfo.IpList == null)
                    accessInfo.IpList = new List<AccessRestriction>();
                ipList = accessInfo.IpList;
            }
            else
            {
                if (accessInfo.IpList2 == null)
                    accessInfo.IpList2 = new List<AccessRestriction>();
                ipList = accessInfo.IpList2;
            }
            separator = new char[] { '|' };
            for (int idx = 0; idx < defCount; idx++)
            {
                if (string.IsNullOrWhiteSpace(lines[idx]))
                    continue;
                string[] track = lines[idx].Trim().Split(separator);

                string ip = track[0].Trim();
                if (string.IsNullOrWhiteSpace(ip))
                    continue;
                if (!char.IsDigit(ip[0]))
                    continue;
                // find ip in exclusion list
                if (m_exclIpAddrs.Find(s => s.Equals(ip, StringComparison.OrdinalIgnoreCase)) is not null)
                {
                    accessInfo.PluginIgnoredMask |= RestrictionType.IpWhiteList;
                    continue;
                }
                // if found, do not add and continue
                var exIp = ipList.Find(a => a.Key.Equals(ip)) as IpRestriction;
                if (exIp != null)
                {
                    CombiUse use = combi | exIp.CombinedUse;
                    duplicates.Add(ip + " (" + use.ToString() + ")");
                    continue;
                }

                string comment = track.Length > 1 ? track[1] : "";
                IpRestriction ipRestr = new IpRestriction()
                { IpNumber = ip, Comment = comment.Trim(), CombinedUse = combi };
                ipList.Add(ipRestr);
            }
            if (duplicates.Count > 0)
            {
                accessInfo.Warnings.Add("Duplicated: " + string.Join(", ", duplicates));
            }
        }
        /// <summary>
        /// Same line format as processIpWhiteList, but every entry goes to IpRangeList, duplicates
        /// are kept, and the comment is stored without trimming.
        /// </summary>
        private void processIpRange(EndpointAccessInfo accessInfo, string def, CombiUse combi = CombiUse.Simple)
        {
            if (string.IsNullOrWhiteSpace(def))
                return;
            char[] separator = { '\r' };
            string[] lines = def.Split(separator);
            int defCount = lines.Length;
            if (defCount == 0)
                return;
            if (accessInfo.IpRangeList == null)
                accessInfo.IpRangeList = new List<AccessRestriction>();
            separator = new char[] { '|' };
            for (int idx = 0; idx < defCount; idx++)
            {
                if (string.IsNullOrWhiteSpace(lines[idx]))
                    continue;
                string[] track = lines[idx].Trim().Split(separator);

                string ipr = track[0].Trim();
                if (string.IsNullOrWhiteSpace(ipr))
                    continue;
                if (!char.IsDigit(ipr[0]))
                    continue;
                // find range in exclusion list
                if (m_exclIpRanges.Find(s => s.Equals(ipr, StringComparison.OrdinalIgnoreCase)) is not null)
                {
                    accessInfo.PluginIgnoredMask |= RestrictionType.IpRangeWhiteList;
                    continue;
                }
                IpRangeRestriction rangeRestr = new IpRangeRestriction();
                accessInfo.IpRangeList.Add(rangeRestr);
                rangeRestr.IpRange = ipr;
                if (track.Length > 1)
                    rangeRestr.Comment = track[1];
                else
                    rangeRestr.Comment = "";
            }
        }
        /// <summary>
        /// Same line format as the IP parsers, but a key may start with any character except '#',
        /// which marks a skipped line. Simple entries go to CertKeyList and others to CertKeyList2,
        /// and duplicate keys are kept.
        /// </summary>
        private void processCertificate(EndpointAccessInfo accessInfo, string def, CombiUse combi = CombiUse.Simple)
        {
            if (string.IsNullOrWhiteSpace(def))
                return;
            char[] separator = { '\r' };
            string[] lines = def.Split(separator);
            int defCount = lines.Length;
            if (defCount == 0)
                return;
            List<AccessRestriction> certKeyList = null;
            if (combi == CombiUse.Simple)
            {
                if (accessInfo.CertKeyList == null)
                    accessInfo.CertKeyList = new List<AccessRestriction>();
                certKeyList = accessInfo.CertKeyList;
            }
            else
            {
                if (accessInfo.CertKeyList2 == null)
                    accessInfo.CertKeyList2 = new List<AccessRestriction>();
                certKeyList = accessInfo.CertKeyList2;
            }
            separator = new char[] { '|' };
            for (int idx = 0; idx < defCount; idx++)
            {
                if (string.IsNullOrWhiteSpace(lines[idx]))
                    continue;
                string[] track = lines[idx].Trim().Split(separator);

                string key = track[0].Trim();
                if (string.IsNullOrWhiteSpace(key))
                    continue;
                if (key[0] == '#')
                {
                    continue;
                }
                // find exclCert in list
                if (m_exclCertificates.Find(s => s.Equals(key, StringComparison.OrdinalIgnoreCase)) is not null)
                {
                    accessInfo.PluginIgnoredMask |= RestrictionType.CertificateSubjectDN;
                    continue;
                }
                // found cert
                AccessRestriction certKey = new AccessRestriction(RestrictionType.CertificateSubjectDN);
                certKey.Key = key;
                certKeyList.Add(certKey);
                if (track.Length > 1)
                    certKey.Comment = track[1];
                else
                    certKey.Comment = "";
            }
        }


        /// <summary>
        /// Adds one custom restriction keyed "VDI-" plus the endpoint name; with a blank endpoint
        /// name nothing is added and no bit is set.
        /// </summary>
        private void processVdiRestriction(EndpointAccessInfo accessInfo)
        {
            if (string.IsNullOrWhiteSpace(m_endpointName)) return;
            var rest = new AccessRestriction(RestrictionType.VDIAccess);
            rest.Key = "VDI-" + m_endpointName;
            rest.Comment = "";
            if (accessInfo.CustomKeyList == null)
                accessInfo.CustomKeyList = new List<AccessRestriction>();
            accessInfo.CustomKeyList.Add(rest);
            // This logic determines if a specific standard restriction type 
            // (in this case, VDIAccess) was triggered or involved in an assertion.
            //
            // It sets the relevant bit in the extAssertions variable. 
            // The expression (RestrictionType.VDIAccess) generates the corresponding 
            // bitmask for the VDIAccess restriction.
            //
            accessInfo.ExtAssertions |= RestrictionType.VDIAccess;
        }

        /// <summary>
        /// Fills the eight slots with new algorithms on every call. The condition objects are
        /// shared: certAssert, for example, sits in indices 2, 3, 5 and 6, so changing one instance
        /// changes every algorithm that holds it.
        /// </summary>
        private void createPresetAlgorithms()
        {
            AccessAssertion noneAssert = AccessAssertion.NewMatchingCondition(MatchingCode.DenyAlways);
            AccessAssertion allAssert = AccessAssertion.NewMatchingCondition(MatchingCode.AllowAlways);

            AccessAssertion certAssert = AccessAssertion.NewMatchingCondition(MatchingCode.MatchesAnyCertificate);
            AccessAssertion webIPs = AccessAssertion.NewMatchingCondition(MatchingCode.MatchesAnyIpAddress);

            AccessAssertion clientIPs = AccessAssertion.NewMatchingCondition(MatchingCode.MatchesAnyOtherIpAddress);
            AccessAssertion ipRanges = AccessAssertion.NewMatchingCondition(MatchingCode.MatchesAnyIpRange);
            AccessAssertion certIPs = AccessAssertion.NewMatchingCondition(MatchingCode.MatchesAnyCertificateIpAddress);

            // Each composite groups the IP range condition with a second condition: web IPs,
            // certificate IPs or certificates.
            AccessAssertion webAccess = AccessAssertion.NewAllMatching();
            webAccess.AddAssertions(new[] { ipRanges, webIPs });
            AccessAssertion certBothIP = AccessAssertion.NewAllMatching();
            certBothIP.AddAssertions(new[] { ipRanges, certIPs });
            AccessAssertion combiCert = AccessAssertion.NewAllMatching();
            combiCert.AddAssertions(new[] { ipRanges, certAssert });

            for (int idx = 0; idx < c_presetCount; idx++)
                m_presetAlgs[idx] = new AccessAlgorithm();

            m_presetAlgs[0].AddAssertion(AccessAssertion.NewMatchingCondition(MatchingCode.DenyAlways));
            m_presetAlgs[1].AddAssertion(AccessAssertion.NewMatchingCondition(MatchingCode.AllowAlways));

            m_presetAlgs[2].AddAssertion(certAssert);
            m_presetAlgs[2].AddAssertion(webIPs);
            m_presetAlgs[2].AddAssertion(clientIPs);

            m_presetAlgs[3].AddAssertion(certAssert);
            m_presetAlgs[3].AddAssertion(clientIPs);

            m_presetAlgs[4].AddAssertion(clientIPs);

            m_presetAlgs[5].AddAssertion(certAssert);
            m_presetAlgs[5].AddAssertion(webAccess);
            m_presetAlgs[5].AddAssertion(certBothIP);
            m_presetAlgs[5].AddAssertion(clientIPs);

            m_presetAlgs[6].AddAssertion(certAssert);
            m_presetAlgs[6].AddAssertion(webIPs);
            m_presetAlgs[6].AddAssertion(certBothIP);
            m_presetAlgs[6].AddAssertion(clientIPs);

            m_presetAlgs[7].AddAssertion(combiCert);
            m_presetAlgs[7].AddAssertion(webAccess);
            m_presetAlgs[7].AddAssertion(clientIPs);
        }
        /// <summary>
        /// Rebuilds the presets and returns the internal array itself, the same one the trace code
        /// indexes by AccessAlgorithmIdx.
        /// </summary>
        public AccessAlgorithm[] GetPresetAlgorithms()
        {
            createPresetAlgorithms();
            return m_presetAlgs;
        }
        /// <summary>
        /// Decodes as UTF-8. An empty string decodes to an empty result and returns true. On
        /// failure decoded stays empty, and the input is logged, cut to 199 characters plus " ..."
        /// when longer than 200.
        /// </summary>
        private bool base64Decode(string base64EncodedData, out string decoded)
        {
            decoded = "";
            try
            {
                var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
                decoded = System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
                return true;
            }
            catch (Exception ex)
            {
                string msg = base64EncodedData.Length > 200 ? base64EncodedData.Substring(0, 199) + " ..." : base64EncodedData;
                PROCESS_EXCEPTION("Error converting Base64 string:'" + msg + "'", ex);
                return false;
            }
        }
        /// <summary>
        /// Returns only the short message, with any inner message appended without a separator. The
        /// full report goes to m_errorStack: the context, followed directly on the same line by the
        /// indented message, then one line per stack frame. File names and line numbers appear only
        /// where symbols are available.
        /// </summary>
        private string PROCESS_EXCEPTION(string context, Exception ex)
        {
            string message = " EXCEPTION in Layer7 Policy Plugin: " + ex.Message;
            if (ex.InnerException != null)
                message += ex.InnerException.Message;

            StringBuilder stackInfo = new StringBuilder(context);
            string white = ">>   ";
            stackInfo.AppendLine(white + message);
            // Create a stack trace
            StackTrace stackTrace = new StackTrace(ex, true);

            // Get the frames
            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                StackFrame frame = stackTrace.GetFrame(i);
                stackInfo.AppendLine(white + $" Method: {frame.GetMethod()} File: {frame.GetFileName()} at: {frame.GetFileLineNumber()}");
                // The indent grows by two spaces per frame, so frame 0 shares the message's indent
                // and frame 1 sits two spaces deeper.
                white += "  ";
            }
            m_errorStack.Add(stackInfo.ToString());
            return message;
        }

        /// <summary>
        /// Eight slots, all null until createPresetAlgorithms fills them through
        /// GetPresetAlgorithms.
        /// </summary>
        AccessAlgorithm[] m_presetAlgs = new AccessAlgorithm[c_presetCount];
    }
}

using System.Collections.Generic;

namespace ApiUseInfo
{
    /// <summary>
    /// Collects a trace line per processed policy: the host sets TraceInfo (e.g. the endpoint name),
    /// the plug-in appends the algorithm and one column per variable in PolicyVariables, separated by DM.
    /// </summary>
    public class Layer7TraceRecorder
    {
        public string TraceInfo { get; set; } = "";
        /// <summary>Every variable name seen so far, one trace column each.</summary>
        public List<string> PolicyVariables { get; } = new List<string>();
        /// <summary>Column delimiter.</summary>
        public char DM { get; } = ';';
    }
}

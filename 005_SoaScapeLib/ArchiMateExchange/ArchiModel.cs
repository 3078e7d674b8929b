using SoaScapeLib;

namespace ArchiMateExchange
{
    /// <summary>
    /// Common base of the exchanged concepts (elements, relationships, property definitions): an
    /// exchange identifier, a name, and the row values of the merge grids.
    /// </summary>
    public abstract class ArchiConcept
    {
        public string Identifier { get; internal set; }
        public string Name { get; internal set; } = "";
        internal string Documentation = "";
        /// <summary>ArchiMate type in its 3.x name (ApplicationComponent, Serving, ...).</summary>
        public string ArchiType { get; internal set; }
        /// <summary>Property values by property name.</summary>
        internal Dictionary<string, string> Properties = new Dictionary<string, string>();

        private List<GridEntry> m_lastGridFields = new List<GridEntry>();

        /// <summary>Value of a field from this concept's last GetGridFields call (null when none).</summary>
        public object GridValue(string fieldName) { return m_lastGridFields.Find(f => f.FieldName == fieldName)?.Value; }

        /// <summary>The grid columns with this concept's values; the values are also kept for GridValue.</summary>
        public List<GridEntry> GetGridFields(bool allowEdit, bool newLineAllowed)
        {
            m_lastGridFields = gridFields().Select(f => new GridEntry(f.Key, f.Key, GridCellCode.String,
                newLineAllowed || f.Value == null ? f.Value : f.Value.Replace("\r\n", " ").Replace('\n', ' '), allowEdit)).ToList();
            return m_lastGridFields;
        }

        /// <summary>Column title and value pairs.</summary>
        protected abstract List<KeyValuePair<string, string>> gridFields();

        internal string SoaScapeUuid
        {
            get { return Properties.TryGetValue(ArchiReconciler.UuidProperty, out string uuid) ? uuid : null; }
        }

        public override string ToString() { return Name + " (" + ArchiType + ")"; }
    }

    /// <summary>An element of the ArchiMate model, from the imported file or built from SoaScape.</summary>
    public abstract class ArchiElement : ArchiConcept
    {
        /// <summary>The SoaScape entity it represents (null when it has none).</summary>
        public Entity Entity { get; internal set; }
        internal EntityType Bucket;

        protected override List<KeyValuePair<string, string>> gridFields()
        {
            return new List<KeyValuePair<string, string>> {
                new KeyValuePair<string, string>("Name", Name),
                new KeyValuePair<string, string>("ArchiMate Type", ArchiType),
                new KeyValuePair<string, string>("SoaScape", Entity == null ? "" : Entity.VerboseName),
                new KeyValuePair<string, string>("Identifier", Identifier),
                new KeyValuePair<string, string>("Documentation", Documentation) };
        }
    }

    /// <summary>An application component.</summary>
    public class ArchiApplication : ArchiElement { }

    /// <summary>An aggregate of applications: a business unit or a composite.</summary>
    public class ArchiComposite : ArchiElement { }

    /// <summary>Any other element: APIs, endpoints, intermediaries, nodes, connectors, file-only elements.</summary>
    public class ArchiOtherElement : ArchiElement { }

    /// <summary>A relationship between two elements.</summary>
    public class ArchiRelation : ArchiConcept
    {
        internal ArchiElement Source, Target;
        /// <summary>3.x access type (Read, Write, ReadWrite, Access) of Access relationships, else null.</summary>
        internal string AccessType;

        protected override List<KeyValuePair<string, string>> gridFields()
        {
            return new List<KeyValuePair<string, string>> {
                new KeyValuePair<string, string>("Type", ArchiType + (AccessType == null ? "" : " (" + AccessType + ")")),
                new KeyValuePair<string, string>("Source", Source.Name),
                new KeyValuePair<string, string>("Source Type", Source.ArchiType),
                new KeyValuePair<string, string>("Target", Target.Name),
                new KeyValuePair<string, string>("Target Type", Target.ArchiType),
                new KeyValuePair<string, string>("Name", Name) };
        }
    }

    /// <summary>A property definition of the merged model, with where it is defined.</summary>
    public class ArchiProperty : ArchiConcept
    {
        internal bool InFile, InSoaScape;

        protected override List<KeyValuePair<string, string>> gridFields()
        {
            return new List<KeyValuePair<string, string>> {
                new KeyValuePair<string, string>("Property", Name),
                new KeyValuePair<string, string>("Type", "string"),
                new KeyValuePair<string, string>("Defined in", InFile && InSoaScape ? "File and SoaScape" : InFile ? "File" : "SoaScape") };
        }
    }
}

using System.Drawing.Drawing2D;
using System.Runtime.Versioning;
using SoaScapeLib;

namespace SoaGui
{
    /// <summary>
    /// Dependency picture: the given agents (bold boxes), the agents whose services they consume
    /// and the agents that consume theirs, with an arrow from consumer to provider labelled with
    /// the services; the applications sharing a data connector with a given agent are joined by a
    /// dashed line. In the deployed realm the links are those in the given domain.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class FormGraphic2 : Form
    {
        private readonly List<AgentEntity> m_given;
        private readonly List<AgentEntity> m_nodes = new();
        private readonly Dictionary<Tuple<AgentEntity, AgentEntity>, List<string>> m_links = new();
        private readonly Dictionary<Tuple<AgentEntity, AgentEntity>, List<string>> m_dataLinks = new();
        private readonly Font m_font = new("Segoe UI", 9);
        private readonly Font m_boldFont = new("Segoe UI", 9, FontStyle.Bold);

        public FormGraphic2(List<AgentEntity> entities, Realm realm, ServiceDomainEntity domain)
        {
            m_given = entities;
            m_nodes.AddRange(entities);
            bool inDomain = realm == Realm.Deployed && domain != null;
            foreach (AgentEntity agent in entities)
            {
                var consumed = inDomain ? agent.ServicesConsumedInDomain(domain) : agent.ConsumedServices;
                foreach (ServiceEntity svc in consumed.Where(s => s.Application != null))
                    addLink(m_links, agent, nodeFor(svc.Application), svc.Name);
                foreach (ServiceEntity svc in agent.Services)
                    foreach (ApplEntity consumer in svc.ConsumedByApplications)
                        addLink(m_links, nodeFor(consumer), agent, svc.Name);
                foreach (ConnectorEntity con in inDomain ? agent.ConnectorsInDomain(domain) : agent.Connectors)
                    foreach (var peer in agent.GetAllNonApiConnected(con, out _, realm, domain))
                        addLink(m_dataLinks, agent, nodeFor(peer.Item1), con.Name);
            }
            Text = "Dependencies" + (inDomain ? " in " + domain.Name : "");
            Icon = FsB.GetIcon();
            BackColor = Color.White;
            ClientSize = new Size(1000, 700);
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// A given agent that is or holds the application stands for it; otherwise the
        /// application gets a box of its own.
        /// </summary>
        private AgentEntity nodeFor(ApplEntity app)
        {
            AgentEntity node = m_given.Find(g => g == app || g.Applications.Contains(app.Application ?? app));
            if (node != null)
                return node;
            if (!m_nodes.Contains(app))
                m_nodes.Add(app);
            return app;
        }

        /// <summary>
        /// A data link between two agents is kept once, whichever of them it was found from.
        /// </summary>
        private static void addLink(Dictionary<Tuple<AgentEntity, AgentEntity>, List<string>> links, AgentEntity from, AgentEntity to, string label)
        {
            if (from == to)
                return;
            var key = Tuple.Create(from, to);
            if (links.TryGetValue(Tuple.Create(to, from), out List<string> labels) && labels.Contains(label))
                return;
            if (!links.TryGetValue(key, out labels))
                links[key] = labels = new List<string>();
            if (!labels.Contains(label))
                labels.Add(label);
        }

        /// <summary>
        /// The boxes stand on an ellipse filling the window, the given agents first.
        /// </summary>
        private Rectangle boxOf(int index, Graphics g)
        {
            AgentEntity agent = m_nodes[index];
            Size text = Size.Ceiling(g.MeasureString(agent.Name, m_given.Contains(agent) ? m_boldFont : m_font));
            Size box = new(text.Width + 12, text.Height + 10);
            double angle = 2 * Math.PI * index / m_nodes.Count - Math.PI / 2;
            int rx = Math.Max(ClientSize.Width / 2 - box.Width / 2 - 10, 0);
            int ry = Math.Max(ClientSize.Height / 2 - box.Height / 2 - 10, 0);
            int cx = ClientSize.Width / 2 + (int)(rx * Math.Cos(angle));
            int cy = ClientSize.Height / 2 + (int)(ry * Math.Sin(angle));
            return new Rectangle(cx - box.Width / 2, cy - box.Height / 2, box.Width, box.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var boxes = new Dictionary<AgentEntity, Rectangle>();
            for (int i = 0; i < m_nodes.Count; i++)
                boxes[m_nodes[i]] = boxOf(i, g);

            using (Pen arrow = new(Color.SteelBlue, 1.5f) { CustomEndCap = new AdjustableArrowCap(5, 5) })
            using (Pen dashed = new(Color.DarkOrange, 1.5f) { DashStyle = DashStyle.Dash })
            {
                drawLinks(g, boxes, m_links, arrow, 0.5f);
                drawLinks(g, boxes, m_dataLinks, dashed, 0.3f);
            }
            foreach (var node in boxes)
            {
                bool given = m_given.Contains(node.Key);
                g.FillRectangle(given ? Brushes.LightSteelBlue : Brushes.WhiteSmoke, node.Value);
                g.DrawRectangle(given ? Pens.Navy : Pens.Gray, node.Value);
                g.DrawString(node.Key.Name, given ? m_boldFont : m_font, Brushes.Black, node.Value.X + 6, node.Value.Y + 5);
            }
        }

        private void drawLinks(Graphics g, Dictionary<AgentEntity, Rectangle> boxes,
                               Dictionary<Tuple<AgentEntity, AgentEntity>, List<string>> links, Pen pen, float labelAt)
        {
            foreach (var link in links)
            {
                Rectangle from = boxes[link.Key.Item1], to = boxes[link.Key.Item2];
                PointF start = edgePoint(from, to), end = edgePoint(to, from);
                g.DrawLine(pen, start, end);
                // The label stands at labelAt of the way, so that the labels of the two kinds of
                // link between the same boxes do not overlap.
                g.DrawString(string.Join(", ", link.Value), m_font, Brushes.DimGray,
                             start.X + (end.X - start.X) * labelAt, start.Y + (end.Y - start.Y) * labelAt);
            }
        }

        /// <summary>
        /// Where the line from the centre of box to the centre of other leaves box.
        /// </summary>
        private static PointF edgePoint(Rectangle box, Rectangle other)
        {
            float cx = box.X + box.Width / 2f, cy = box.Y + box.Height / 2f;
            float dx = other.X + other.Width / 2f - cx, dy = other.Y + other.Height / 2f - cy;
            if (dx == 0 && dy == 0)
                return new PointF(cx, cy);
            float scale = Math.Min(dx == 0 ? float.MaxValue : box.Width / 2f / Math.Abs(dx),
                                   dy == 0 ? float.MaxValue : box.Height / 2f / Math.Abs(dy));
            return new PointF(cx + dx * scale, cy + dy * scale);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_font.Dispose();
                m_boldFont.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

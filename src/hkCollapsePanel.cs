using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// A panel with a small expand/collapse button over the top-left of its first child's title.
    /// Collapsed, it is as high as the designer made it; expanded, ExpandedHeight. Its children
    /// grow and shrink with it, keeping 5 px below them.
    /// </summary>
    public class hkCollapsePanel : Panel
    {
        private bool   m_collapsed       = false;
        private int    m_collapsedHeight = 0;
        private Button m_button          = new Button();

        /// <summary>
        /// Raised after a click on the button has flipped Collapsed; the sender is the panel.
        /// </summary>
        public event EventHandler ButtonPressed;

        public int ExpandedHeight      { get; set; }
        /// <summary>
        /// The height the owner form takes while the panel is collapsed.
        /// </summary>
        public int FormCollapsedHeight { get; set; }
        /// <summary>
        /// The height the owner form takes while the panel is expanded.
        /// </summary>
        public int FormExpandedHeight  { get; set; }

        public hkCollapsePanel()
        {
            m_collapsedHeight   = Height;
            m_button.Name       = "expandCollapseButton";
            m_button.Size       = new Size(15, 15);
            m_button.FlatStyle  = FlatStyle.Flat;
            m_button.Font       = new Font(FontFamily.GenericSansSerif, 7F);
            m_button.Text       = "-";
            m_button.TabStop    = false;
            m_button.Click     += button_Click;
            Controls.Add(m_button);
        }

        public bool Collapsed
        {
            get { return m_collapsed; }
            set
            {
                m_collapsed = value;
                m_button.Text = value ? "+" : "-";
                Height = value ? m_collapsedHeight : ExpandedHeight;
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            Collapsed = !Collapsed;
            if (ButtonPressed != null)
                ButtonPressed(this, EventArgs.Empty);
        }

        /// <summary>
        /// A height given while collapsed, as the designer's, is the collapsed height from then on.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (m_collapsed)
                m_collapsedHeight = Height;
            foreach (Control child in Controls)
            {
                if (child != m_button)
                    child.Height = Height - child.Top - 5;
            }
            base.OnSizeChanged(e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            foreach (Control child in Controls)
            {
                if (child != m_button)
                {
                    m_button.Location = new Point(child.Left + 6, child.Top);
                    m_button.BringToFront();
                    break;
                }
            }
        }
    }
}

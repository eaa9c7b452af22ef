// Stand-in for the Divelements SandRibbon control library (commercial, not served by NuGet): a
// plain ribbon that shows each Button of its tabs as a clickable button with its Text; a click
// raises that widget's Activate.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Divelements.SandRibbon
{
    public enum LayoutDirection { Vertical }

    public enum TextContentRelation { ImageAboveText }

    public class SuperToolTip
    {
        /// <summary>
        /// The title, text, image and help flag are discarded, so this stub never shows a tooltip,
        /// unlike SandRibbon, whose SuperToolTip displays them over its widget.
        /// </summary>
        public SuperToolTip(string title, string text, Image image, bool showHelp)
        {
        }
    }

    public abstract class WidgetBase
    {
        public object Tag { get; set; }

        public string Text { get; set; }
    }

    public abstract class WidgetContainer : WidgetBase
    {
        public List<WidgetBase> Items { get; } = new List<WidgetBase>();
    }

    public class StripLayout : WidgetContainer
    {
        public LayoutDirection LayoutDirection { get; set; }
    }

    public class RibbonChunk : WidgetContainer
    {
        public bool FurtherOptions { get; set; }
    }

    public class Button : WidgetBase
    {
        public Image Image { get; set; }

        public string QuickAccessKey { get; set; }

        public TextContentRelation TextContentRelation { get; set; }

        public event EventHandler Activate;

        internal void OnActivate()
        {
            Activate?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RibbonTab : Control
    {
        public List<WidgetBase> Chunks { get; } = new List<WidgetBase>();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // All buttons go in one row at a fixed width, ignoring chunk grouping and strip layout
            // direction, unlike SandRibbon, which lays buttons out in chunks.
            int left = 4;
            foreach (Button widget in ButtonsOf(Chunks))
            {
                System.Windows.Forms.Button button = new System.Windows.Forms.Button
                {
                    Text = widget.Text,
                    Image = widget.Image,
                    TextImageRelation = TextImageRelation.ImageAboveText,
                    Location = new Point(left, 4),
                    Size = new Size(72, Height - 8)
                };
                button.Click += (sender, e) => widget.OnActivate();
                Controls.Add(button);
                left += button.Width + 4;
            }
        }

        private static IEnumerable<Button> ButtonsOf(IEnumerable<WidgetBase> widgets)
        {
            foreach (WidgetBase widget in widgets)
            {
                if (widget is Button button)
                    yield return button;
                else if (widget is WidgetContainer container)
                    foreach (Button inner in ButtonsOf(container.Items))
                        yield return inner;
            }
        }
    }

    public class Ribbon : Control
    {
        public SuperToolTip ApplicationToolTip { get; set; }

        public int ChunkAreaSize { get; set; }

        public object ToolBar { get; set; }
    }
}

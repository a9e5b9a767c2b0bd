// Stand-in for DevComponents DotNetBar (a commercial WinForms control library that cannot be had
// here): thin subclasses of the WinForms controls with the members the designers set.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eButtonColor { OrangeWithBackground = 7 }
    public enum eDotNetBarStyle { StyleManagerControlled = 8 }
    public enum eCornerType { Square }
    public enum eShortcut { F2 }

    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
    }

    /// <summary>
    /// Empty body in this stub: this is a plain WinForms Form, without the Office-style window
    /// frame that DotNetBar's OfficeForm draws.
    /// </summary>
    public class OfficeForm : Form
    {
    }

    public class ButtonX : Button
    {
        /// <summary>
        /// Only stored in this stub: nothing draws with ColorTable or Style, so the button looks
        /// like a standard Button, unlike DotNetBar's ButtonX.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
    }

    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        // The designers set OwnerDrawFixed, so the items are drawn here.
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}

namespace DevComponents.Editors
{
    public class ComboItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public class ShortcutButton
    {
        public DevComponents.DotNetBar.eShortcut Shortcut { get; set; }
    }

    public class IntegerInput : NumericUpDown
    {
        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public ShortcutButton ButtonFreeText { get; } = new ShortcutButton();
        public bool ShowUpDown { get; set; }
        public int MaxValue { get { return (int)Maximum; } set { Maximum = value; } }
        public int MinValue { get { return (int)Minimum; } set { Minimum = value; } }
        public new int Value { get { return (int)base.Value; } set { base.Value = value; } }
    }
}

// Stand-in for the outside control library's appearance settings and property-grid category:
// just the members that the scheduler's controls call.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils {
	/// <summary>
	/// Fore and back colours and a font. Color.Empty and a null font mean "not set".
	/// </summary>
	public class AppearanceObject {
		Color foreColor, backColor;
		Font font;
		public event EventHandler Changed;
		public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
		public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
		/// <summary>
		/// A font that is not set reads as the default control font.
		/// </summary>
		public Font Font { get { return font ?? Control.DefaultFont; } set { font = value; OnChanged(); } }
		public void Assign(AppearanceObject source) {
			this.foreColor = source.foreColor;
			this.backColor = source.backColor;
			this.font = source.font;
			OnChanged();
		}
		void OnChanged() {
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
	public class AppearanceDefault {
		public AppearanceDefault(Color foreColor, Color backColor) {
			ForeColor = foreColor;
			BackColor = backColor;
		}
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
	}
	public class DXCategoryAttribute : CategoryAttribute {
		public DXCategoryAttribute(string category) : base(category) { }
	}
	public static class CategoryName {
		public const string Appearance = "Appearance";
	}
}

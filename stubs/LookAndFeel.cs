// Stand-in for the outside control library's look and feel and skins: a look and feel that is
// either plain or in skin mode, and named skins made of named elements that set colours.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;

namespace DevExpress.LookAndFeel {
	public enum ActiveLookAndFeelStyle { Flat, Skin }
	public class UserLookAndFeel : ISkinProvider {
		public UserLookAndFeel() {
			SkinName = string.Empty;
		}
		public ActiveLookAndFeelStyle ActiveStyle { get; set; }
		public string SkinName { get; set; }
	}
	public static class LookAndFeelHelper {
		/// <summary>
		/// A colour that is still not set falls back to the system control colours.
		/// </summary>
		public static void CheckColors(ISkinProvider provider, AppearanceDefault appearance, Control control) {
			if (appearance.ForeColor.IsEmpty)
				appearance.ForeColor = SystemColors.ControlText;
			if (appearance.BackColor.IsEmpty)
				appearance.BackColor = SystemColors.Control;
		}
	}
}

namespace DevExpress.Skins {
	public interface ISkinProvider {
		string SkinName { get; }
	}
	public static class CommonSkins {
		public const string SkinGroupPanelNoBorder = "GroupPanelNoBorder";
		static readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin>();
		/// <summary>
		/// The skin that the provider names; a name asked for the first time gets a new, empty skin.
		/// </summary>
		public static Skin GetSkin(ISkinProvider provider) {
			Skin skin;
			if (!skins.TryGetValue(provider.SkinName, out skin)) {
				skin = new Skin();
				skins.Add(provider.SkinName, skin);
			}
			return skin;
		}
	}
	public class Skin {
		readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();
		/// <summary>
		/// An element that the skin does not hold yet is added with no colours set.
		/// </summary>
		public SkinElement this[string name] {
			get {
				SkinElement element;
				if (!elements.TryGetValue(name, out element)) {
					element = new SkinElement();
					elements.Add(name, element);
				}
				return element;
			}
		}
	}
	public class SkinElement {
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
		/// <summary>
		/// Copies the colours that this element sets into the default appearance.
		/// </summary>
		public void Apply(AppearanceDefault appearance, ISkinProvider provider) {
			if (!ForeColor.IsEmpty)
				appearance.ForeColor = ForeColor;
			if (!BackColor.IsEmpty)
				appearance.BackColor = BackColor;
		}
	}
}

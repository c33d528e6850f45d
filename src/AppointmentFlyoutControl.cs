/*
 * A WinForms control that shows an appointment summary: a subject, optional subject and status
 * bands, and rows for start and end date, location and reminder. Each property setter ignores
 * unchanged values, then calls OnPropertiesChanged, AdjustHeight or both. The control's height
 * always comes from the view info's CalcBestHeight, because SetBoundsCore replaces any height it
 * is given. The painter and view info come from the factory overrides, and Dispose sets fDisposing
 * so that WndProc drops messages from then on.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using System.Windows.Forms.VisualStyles;

namespace DevExpress.XtraScheduler {
	#region AppointmentFlyoutControl
	[ToolboxItem(false)]
	public class AppointmentFlyoutControl : BaseStyleControl {
		AppearanceObject subjectAppearance;
		string subject;
		IAppointmentBandDrawer appointmentBandDrawer;
		bool showSubjectBand;
		bool showStatusBand;
		bool showStartDateField;
		bool showEndDateField;
		bool showLocationField;
		bool showReminderField;
		bool subjectAutoHeight;
		string startDateText, endDateText;
		string startTimeText, endTimeText;
		string locationText;
		string reminderText;
		int requestedHeight;
		AppearanceDefault defaultAppearance;
		public AppointmentFlyoutControl() {
			// A non-selectable control cannot take focus.
			this.SetStyle(ControlStyles.Selectable, false);
			this.subject = string.Empty;
			this.subjectAppearance = CreateAppearance();
			this.appointmentBandDrawer = null;
			this.showSubjectBand = true;
			this.showStatusBand = true;
			this.showStartDateField = true;
			// Goes through the setter rather than the field: the field starts false, so the setter
			// runs and calls AdjustHeight during construction.
			ShowEndDateField = true;
			this.showLocationField = false;
			this.showReminderField = false;
			this.subjectAutoHeight = false;
			this.startDateText = this.endDateText = this.startTimeText = this.endTimeText = this.locationText = this.reminderText = string.Empty;
			// Records the starting height as the last requested one.
			requestedHeight = Height;
		}
		#region Public Properties
		[DXCategory(CategoryName.Appearance)]
		public string Subject {
			get { return this.subject; }
			set {
				// Skips the notification and resize when the text is unchanged; a new subject can
				// change the best height, so the setter then resizes.
				if (Subject == value)
					return;
				this.subject = value;
				OnPropertiesChanged();
				AdjustHeight();
			}
		}
		/// <summary>
		/// Designer serialization pattern: the subject is written only when non-empty, and Reset
		/// assigns through the property so the usual notifications run.
		/// </summary>
		bool ShouldSerializeSubject() { return Subject != string.Empty; }
		void ResetSubject() { Subject = string.Empty; }
		public bool SubjectAutoHeight {
			get { return this.subjectAutoHeight; }
			set {
				// Switching auto height changes how the subject is measured, so the setter both
				// notifies and resizes.
				if (this.subjectAutoHeight == value)
					return;
				this.subjectAutoHeight = value;
				OnPropertiesChanged();
				AdjustHeight();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue(true)]
		public bool ShowStartDateField {
			get { return this.showStartDateField; }
			set {
				// Showing or hiding a field row changes the best height, so this setter resizes
				// without calling OnPropertiesChanged.
				if (ShowStartDateField == value)
					return;
				this.showStartDateField = value;
				AdjustHeight();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue(true)]
		public bool ShowSubjectBand {
			get { return this.showSubjectBand; }
			set {
				if (ShowSubjectBand == value)
					return;
				this.showSubjectBand = value;
				AdjustHeight();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue(true)]
		public bool ShowStatusBand {
			get { return this.showStatusBand; }
			set {
				// Unlike the row toggles, this setter only calls OnPropertiesChanged and does not
				// resize.
				if (ShowStatusBand == value)
					return;
				this.showStatusBand = value;
				OnPropertiesChanged();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue(true)]
		public bool ShowEndDateField {
			get { return this.showEndDateField; }
			set {
				if (ShowEndDateField == value)
					return;
				this.showEndDateField = value;
				AdjustHeight();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue(false)]
		public bool ShowLocationField {
			get { return this.showLocationField; }
			set {
				if (ShowLocationField == value)
					return;
				this.showLocationField = value;
				AdjustHeight();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue(false)]
		public bool ShowReminderField {
			get { return this.showReminderField; }
			set {
				if (ShowReminderField == value)
					return;
				this.showReminderField = value;
				AdjustHeight();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue("")]
		public string StartDateText {
			get { return startDateText; }
			set {
				// The text setters only notify; none of them calls AdjustHeight.
				if (StartDateText == value)
					return;
				this.startDateText = value;
				OnPropertiesChanged();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue("")]
		public string EndDateText {
			get { return endDateText; }
			set {
				if (EndDateText == value)
					return;
				this.endDateText = value;
				OnPropertiesChanged();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue("")]
		public string StartTimeText {
			get { return startTimeText; }
			set {
				if (StartTimeText == value)
					return;
				this.startTimeText = value;
				OnPropertiesChanged();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue("")]
		public string EndTimeText {
			get { return endTimeText; }
			set {
				if (EndTimeText == value)
					return;
				this.endTimeText = value;
				OnPropertiesChanged();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue("")]
		public string LocationText {
			get { return locationText; }
			set {
				if (LocationText == value)
					return;
				this.locationText = value;
				OnPropertiesChanged();
			}
		}
		[DXCategory(CategoryName.Appearance)]
		[DefaultValue("")]
		public string ReminderText {
			get { return reminderText; }
			set {
				if (ReminderText == value)
					return;
				this.reminderText = value;
				OnPropertiesChanged();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IAppointmentBandDrawer AppointmentBandDrawer {
			get { return appointmentBandDrawer; }
			set {
				// Compares references only; the drawer is hidden from the property grid and from
				// serialization.
				if (AppointmentBandDrawer == value)
					return;
				this.appointmentBandDrawer = value;
				OnPropertiesChanged();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), DXCategory(CategoryName.Appearance)]
		public virtual AppearanceObject SubjectAppearance {
			get { return subjectAppearance; }
			// No equality check: each assignment replaces the object and notifies. Dispose
			// destroys whichever object is current at that time.
			set { 
				subjectAppearance = value;
				OnPropertiesChanged();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public AppearanceObject ControlAppearance {
			get { return Appearance; }
			set {
				// Copies the values into the existing Appearance with Assign instead of replacing
				// the reference.
				Appearance.Assign(value);
				OnPropertiesChanged();
			}
		}
		#endregion
		internal void AdjustHeight() {
			// Assigning Size goes through SetBoundsCore, which sets the height to
			// PreferredSize.Height.
			Size = PreferredSize;
		}
		public int CalcBestHeight() {
			return ViewInfo.CalcBestHeight();
		}
		public override Size GetPreferredSize(Size proposedSize) {
			// The width comes from the base calculation; the proposed height is ignored in favour
			// of the view info's best height.
			return new Size(base.GetPreferredSize(proposedSize).Width, ViewInfo.CalcBestHeight());
		}
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
			// Example: a call with height 50 when the best height is 120 stores 50 in
			// requestedHeight, but the control is still sized to 120.
			if ((specified & BoundsSpecified.Height) != 0)
				requestedHeight = height;
			height = PreferredSize.Height;
			base.SetBoundsCore(x, y, width, height, specified);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DXCategory(CategoryName.Appearance)]
		public override Color BackColor {
			get {
				// An explicit Appearance colour takes priority; otherwise the colour comes from
				// the default appearance.
				if (Appearance.BackColor != Color.Empty)
					return Appearance.BackColor;
				return this.DefaultAppearance.BackColor;
			}
			set { 
				base.BackColor = value;
			}
		}
		protected AppearanceDefault DefaultAppearance
		{
			// Created on first access and then cached in the field.
			get {
				if (this.defaultAppearance == null) { 
					this.defaultAppearance = CreateDefaultAppearance();
				}
				return this.defaultAppearance;
			}
		}
		protected virtual AppearanceDefault CreateDefaultAppearance() {
			// Starts with the system control colours. When a skin is active, the skin's no-border
			// panel element overwrites them, and CheckColors then adjusts the result for this
			// control.
			AppearanceDefault retval = new AppearanceDefault(SystemColors.ControlText, SystemColors.Control);
			if (LookAndFeel != null && LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin) {
				ISkinProvider provider = LookAndFeel;
				SkinElement skinElement = CommonSkins.GetSkin(provider)[CommonSkins.SkinGroupPanelNoBorder];
				skinElement.Apply(retval, LookAndFeel);
				LookAndFeelHelper.CheckColors(provider, retval, this);
			}
			return retval;
		}
		protected override BaseControlPainter CreatePainter() {
			return new AppointmentFlyoutControlPainter();
		}
		protected override BaseStyleControlViewInfo CreateViewInfo() {
			return new AppointmentFlyoutControlViewInfo(this);
		}
		/// <summary>
		/// Internal entry point that lets other code in the assembly pass messages to this
		/// control's WndProc.
		/// </summary>
		internal void DoWndProc(ref Message msg) {
			WndProc(ref msg);
		}
		protected override void WndProc(ref Message msg) {
			// Once disposal has begun, messages are dropped instead of reaching the base handler.
			if (fDisposing)
				return;
			base.WndProc(ref msg);
		}
		protected override void Dispose(bool disposing) {
			// The flag is set before anything else, so messages that arrive while the base class
			// disposes are ignored. The subject appearance is destroyed only when disposing
			// managed resources.
			this.fDisposing = true;
			if (disposing)
				DestroyAppearance(SubjectAppearance);
			base.Dispose(disposing);
		}
		#region Properties
		[Browsable(false)]
		public AppointmentFlyoutControlPainter Painter { get { return (AppointmentFlyoutControlPainter)base.Painter; } }
		[Browsable(false)]
		public AppointmentFlyoutControlViewInfo ViewInfo { get { return (AppointmentFlyoutControlViewInfo)base.ViewInfo; } }
		#endregion
	}
	#endregion
}

/*
 * Wraps an ActiveX control in a Windows Forms AxHost so a form can place it, set its properties
 * and handle its events like an ordinary control. AxHost creates the COM object from the class id,
 * then calls AttachInterfaces, which stores the control's main interface in ocx, and CreateSink,
 * which advises a multicaster on the control's event interface. After that, each property and
 * method checks ocx and forwards the call unchanged, throwing InvalidActiveXStateException while
 * it is null. Events travel the other way, from the control to the multicaster, which is built
 * with a reference to this wrapper, and then through the internal Raise methods to the handlers in
 * the three delegate fields. DetachSink ends the advise when the control is torn down.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxTwainControlXTrial
{
    /// <summary>
    /// Windows Forms wrapper that hosts the scanner ActiveX control and exposes its properties,
    /// methods and events. Every member forwards to the COM interface held in ocx, so nothing works
    /// until AxHost has created the control and attached its interfaces.
    /// </summary>
    [DefaultEvent("OnAcquire")]
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{c46a8919-8107-11d8-8671-00c1261173f0}")]
    public class AxTwain : AxHost
    {
        /// <summary>
        /// Holds the control's main COM interface. It is set only in AttachInterfaces and stays
        /// null until then, and each wrapper member checks it first.
        /// </summary>
        private TwainControlXTrial.ITwain ocx;

        /// <summary>
        /// Receives the COM event calls and relays them to the Raise methods below. It must live as
        /// long as the connection point is attached.
        /// </summary>
        private AxTwainEventMulticaster eventMulticaster;

        /// <summary>
        /// Holds the connection-point advise made in CreateSink. DetachSink uses it to unadvise, so
        /// it must not be replaced while the sink is attached.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Backing delegate for the OnAcquire event. It is null while no handler is subscribed.
        /// </summary>
        private EventHandler eventHandler_OnAcquire;

        /// <summary>
        /// Backing delegate for OnCancel. The event accessors change it under the instance lock,
        /// and RaiseOnOnCancel reads it. A null value means no handler is subscribed, so nothing is
        /// invoked.
        /// </summary>
        private EventHandler eventHandler_OnCancel;

        /// <summary>
        /// Backing delegate for OnFinish. It follows the same rules as the OnCancel field: it is
        /// combined and removed under the instance lock, read by RaiseOnOnFinish, and null when no
        /// handler is subscribed.
        /// </summary>
        private EventHandler eventHandler_OnFinish;

        /// <summary>
        /// The CLSID passed to the base constructor must match the one in the AxHost.Clsid
        /// attribute above. AxHost uses it to create the COM object, so a mismatch hosts a
        /// different control or fails at creation.
        /// </summary>
        public AxTwain() : base("c46a8919-8107-11d8-8671-00c1261173f0")
        {
            // Routes the designer's About command to the control's own about box. AboutBox throws
            // if the control has not been created yet.
            this.SetAboutBoxDelegate(new AboutBoxDelegate(this.AboutBox));
        }

        /// <summary>
        /// Browsable(false) hides this from the property grid, and Hidden stops the designer from
        /// writing it into generated code, so it is read only at run time. There is no setter. The
        /// DispId values across this class are not contiguous and must keep matching the control's
        /// own ids.
        /// </summary>
        [Browsable(false)]
        [DispId(2)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DeviceCount
        {
            get
            {
                // This null check is repeated in every member. It turns a call made before the
                // control is created, or after it is released, into an
                // InvalidActiveXStateException that names the member and whether it was a get, a
                // set or a method call, rather than a NullReferenceException.
                if (this.ocx == null)
                {
                    // The first argument names the member, and ActiveXInvokeKind.PropertyGet marks
                    // a read. Setters pass PropertySet and methods pass MethodInvoke, so the
                    // exception reports both which member failed and how it was called. The name
                    // must be kept in step if the member is renamed.
                    throw new InvalidActiveXStateException("DeviceCount", ActiveXInvokeKind.PropertyGet);
                }
                // Each read goes across COM to the control, and nothing is cached in the wrapper.
                // Two reads can therefore return different values if the control's state changes
                // between them.
                return this.ocx.DeviceCount;
            }
        }

        /// <summary>
        /// This is a read-write index that is passed straight to the control. The wrapper does not
        /// compare a written value with DeviceCount, so any range check happens in the control.
        /// </summary>
        [Browsable(false)]
        [DispId(3)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int CurrentDevice
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CurrentDevice", ActiveXInvokeKind.PropertyGet);
                }
                // This returns whatever index the control currently holds, which may differ from
                // the last value written here if the control changes it on its own, for example
                // during SelectDevice.
                return this.ocx.CurrentDevice;
            }
            set
            {
                if (this.ocx == null)
                {
                    // The setter passes PropertySet, unlike the getter's PropertyGet, so the
                    // exception shows that a write was attempted before the control existed.
                    throw new InvalidActiveXStateException("CurrentDevice", ActiveXInvokeKind.PropertySet);
                }
				// The assignment goes straight to the COM property. If the control rejects the
				// value, the error surfaces as an exception from this line, and the wrapper keeps
				// no copy that could differ from the control.
				this.ocx.CurrentDevice = value;
            }
        }

        /// <summary>
        /// This is a read-only int handed back exactly as the control returns it. The wrapper
        /// neither wraps nor releases whatever the number refers to, so any ownership is the
        /// caller's business.
        /// </summary>
        [Browsable(false)]
        [DispId(4)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int BMPHandle
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BMPHandle", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BMPHandle;
            }
        }

        /// <summary>
        /// This is a read-only flag, separate from the writable UseInterface below. The
        /// UseInterface setter does not consult it before forwarding.
        /// </summary>
        [Browsable(false)]
        [DispId(5)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CanDisableInterface
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CanDisableInterface", ActiveXInvokeKind.PropertyGet);
                }
                // The value is forwarded as returned, and the wrapper adds no logic between the
                // two related properties.
                return this.ocx.CanDisableInterface;
            }
        }

        /// <summary>
        /// Unlike most members, this has no Browsable(false), so it shows in the property grid.
        /// Hidden still stops the designer from writing an assignment for it into generated code.
        /// </summary>
        [DispId(6)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool UseInterface
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UseInterface", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UseInterface;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UseInterface", ActiveXInvokeKind.PropertySet);
                }
				// The value is written straight to the control. Nothing in the wrapper reacts to
				// it, because Acquire and AcquireToFile forward the same way whatever it holds.
				this.ocx.UseInterface = value;
            }
        }

        /// <summary>
        /// This is visible in the property grid like UseInterface. It is forwarded as a plain bool,
        /// and the wrapper's own methods never read it.
        /// </summary>
        [DispId(7)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool WaitForAcquire
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("WaitForAcquire", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.WaitForAcquire;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("WaitForAcquire", ActiveXInvokeKind.PropertySet);
                }
				// This is a plain forward. Changing it while an acquisition is in progress is left
				// to the control to accept or refuse.
				this.ocx.WaitForAcquire = value;
            }
        }

        /// <summary>
        /// This is the control's own flag. Control also declares a protected DoubleBuffered, which
        /// this public member hides rather than overrides. Code that holds the wrapper typed as
        /// Control or AxHost therefore reaches the base member and not the control's.
        /// </summary>
        [Browsable(false)]
        [DispId(8)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DoubleBuffered
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("DoubleBuffered", ActiveXInvokeKind.PropertyGet);
                }
                // Reading it here asks the COM control, not the Windows Forms double-buffering
                // style of the host window.
                return this.ocx.DoubleBuffered;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("DoubleBuffered", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.DoubleBuffered = value;
            }
        }

        /// <summary>
        /// This is read-only, and nothing in the wrapper writes it or uses it when forwarding other
        /// calls.
        /// </summary>
        [Browsable(false)]
        [DispId(9)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AlignDisabled
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AlignDisabled", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AlignDisabled;
            }
        }

        /// <summary>
        /// This is a read-only count returned as the control gives it. The wrapper does not use it
        /// for layout.
        /// </summary>
        [Browsable(false)]
        [DispId(10)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int VisibleDockClientCount
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("VisibleDockClientCount", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VisibleDockClientCount;
            }
        }

        /// <summary>
        /// Overrides Control.Enabled. It is bound to the standard COM enabled DISPID, so the form
        /// and the control see the same state.
        /// </summary>
        [Browsable(false)]
        [DispId(-514)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            get
            {
                // The control is asked directly only when its properties are valid. Before that,
                // for example during creation or while loading state, the value the base class has
                // cached is returned.
                if (this.ocx != null && base.PropsValid())
                {
                    // Asking the control first means a change made inside the control is reported
                    // even when base.Enabled was never updated to match.
                    return this.ocx.Enabled;
                }
                // With no control, or while properties are not valid, the base value is returned.
                // This makes Enabled the one property here whose read does not throw before
                // AttachInterfaces.
                return base.Enabled;
            }
            set
            {
                // The base class is updated first so the Windows Forms state is correct even when
                // the control does not exist yet. The COM control is updated only if it does
                // exist.
                base.Enabled = value;
                if (this.ocx != null)
                {
					// This write comes after base.Enabled. If the COM call throws, the base
					// already holds the new value and the two can then disagree.
					this.ocx.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Renamed from Visible so it does not clash with Control.Visible. This property reads and
        /// writes the control's own visibility flag, not the host window's.
        /// </summary>
        [Browsable(false)]
        [DispId(19)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CtlVisible
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CtlVisible", ActiveXInvokeKind.PropertyGet);
                }
                // The COM member is named Visible. Only the wrapper's name differs, so callers are
                // found by searching for CtlVisible, while Control.Visible on this wrapper never
                // reaches this line.
                return this.ocx.Visible;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CtlVisible", ActiveXInvokeKind.PropertySet);
                }
				// Setting this changes only the control's own flag. The AxHost window keeps
				// whatever visibility Windows Forms gave it.
				this.ocx.Visible = value;
            }
        }

        /// <summary>
        /// Renamed so it does not clash with Control.Cursor. It is the control's numeric cursor
        /// identifier, not a System.Windows.Forms.Cursor.
        /// </summary>
        [DispId(20)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short CtlCursor
        {
            // This is a short on both sides, so the value passes through without conversion or
            // truncation.
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CtlCursor", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Cursor;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CtlCursor", ActiveXInvokeKind.PropertySet);
                }
				// Any short is forwarded. Valid cursor numbers are defined by the control, not
				// checked here.
				this.ocx.Cursor = value;
            }
        }

        /// <summary>
        /// This is typed as the control's own enum from the interop assembly. C# allows casting any
        /// integer to an enum, so undefined values reach the control unchecked.
        /// </summary>
        [DispId(21)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TwainControlXTrial.TxHelpType HelpType
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("HelpType", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HelpType;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("HelpType", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.HelpType = value;
            }
        }

        /// <summary>
        /// This string is visible in the property grid but not written by the designer. Null or
        /// empty strings are forwarded as given.
        /// </summary>
        [DispId(22)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string HelpKeyword
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("HelpKeyword", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HelpKeyword;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("HelpKeyword", ActiveXInvokeKind.PropertySet);
                }
				// This is a plain forward. The wrapper keeps no copy, so reading HelpKeyword
				// afterwards asks the control again.
				this.ocx.HelpKeyword = value;
            }
        }

        /// <summary>
        /// The control returns an IPictureDisp. AxHost converts it to a System.Drawing.Image on
        /// every read, so each get returns a new Image.
        /// </summary>
        [Browsable(false)]
        [ComAliasName("stdole.IPictureDisp")]
        [DispId(11)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Image Picture
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Picture", ActiveXInvokeKind.PropertyGet);
                }
                // Each call converts the control's current picture again, so callers should read
                // this once per use rather than inside a loop.
                return AxHost.GetPictureFromIPicture(this.ocx.Picture);
            }
        }

        /// <summary>
        /// This is an int with no range check in the wrapper, and it is visible in the property
        /// grid. It is handed to the control as a number, and how the save methods apply it is up
        /// to the control.
        /// </summary>
        [DispId(16)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int JPEGQuality
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("JPEGQuality", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.JPEGQuality;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("JPEGQuality", ActiveXInvokeKind.PropertySet);
                }
				// Out-of-range numbers are not clamped here. Whatever the control does with them
				// happens inside this call.
				this.ocx.JPEGQuality = value;
            }
        }

        /// <summary>
        /// This pairs with get_PixelTypeAllowed. The setter forwards any enum value without asking
        /// that method first, so checking support before writing is the caller's job.
        /// </summary>
        [Browsable(false)]
        [DispId(23)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TwainControlXTrial.TxPixelType PixelType
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("PixelType", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PixelType;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("PixelType", ActiveXInvokeKind.PropertySet);
                }
				// If the control refuses the value, the error comes back as an exception from this
				// line.
				this.ocx.PixelType = value;
            }
        }

        /// <summary>
        /// This is a writable bool that is visible in the property grid, forwarded with no side
        /// effect in the wrapper.
        /// </summary>
        [DispId(27)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowProgress
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ShowProgress", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowProgress;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ShowProgress", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.ShowProgress = value;
            }
        }

        /// <summary>
        /// This is read-only, and no member here sets it directly. Its value changes only through
        /// the control's own work.
        /// </summary>
        [Browsable(false)]
        [DispId(28)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Connected
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Connected", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Connected;
            }
        }

        /// <summary>
        /// This pairs with get_UnitsAllowed in the same way PixelType pairs with
        /// get_PixelTypeAllowed. Units is written without asking first, and the edge and resolution
        /// values are plain doubles that the wrapper never converts between units.
        /// </summary>
        [DispId(29)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TwainControlXTrial.TxTwainUnits Units
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Units", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Units;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Units", ActiveXInvokeKind.PropertySet);
                }
				// Changing the units does not rescale any value the wrapper holds, because it
				// holds none. Whether existing edges or resolutions are reinterpreted depends on
				// the control.
				this.ocx.Units = value;
            }
        }

        /// <summary>
        /// Resolution has both combined and per-axis forms (XResolution and YResolution). Values
        /// are plain doubles passed straight through, and this wrapper does not clamp them to the
        /// Min, Max or Step bounds.
        /// </summary>
        [Browsable(false)]
        [DispId(30)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Resolution
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Resolution", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Resolution;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Resolution", ActiveXInvokeKind.PropertySet);
                }
				// This writes the combined value only. Whether XResolution and YResolution follow
				// is up to the control, because the wrapper forwards each property separately.
				this.ocx.Resolution = value;
            }
        }

        /// <summary>
        /// This is a read-only bound reported by the control for the current device. It can change
        /// when CurrentDevice changes.
        /// </summary>
        [Browsable(false)]
        [DispId(31)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ResolutionMin
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ResolutionMin", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ResolutionMin;
            }
        }

        /// <summary>
        /// This is a read-only bound like ResolutionMin. The wrapper reads each bound and writes
        /// Resolution independently, so any relation among them is kept only by the control.
        /// </summary>
        [Browsable(false)]
        [DispId(32)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ResolutionMax
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ResolutionMax", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ResolutionMax;
            }
        }

        /// <summary>
        /// This is read-only. Nothing in the wrapper rounds a written Resolution to a multiple of
        /// this value.
        /// </summary>
        [Browsable(false)]
        [DispId(33)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ResolutionStep
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ResolutionStep", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ResolutionStep;
            }
        }

        /// <summary>
        /// These four edges are passed through without any ordering or range check. SetImageLayout
        /// sets all four in one call.
        /// </summary>
        [Browsable(false)]
        [DispId(35)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ImageLeft
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ImageLeft", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageLeft;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ImageLeft", ActiveXInvokeKind.PropertySet);
                }
				// Setting edges one at a time can pass through odd states. Moving a 0 to 5 region
				// to 6 to 8 by writing ImageLeft = 6 first leaves left 6 and right 5 until
				// ImageRight is written. One SetImageLayout call passes all four together instead.
				this.ocx.ImageLeft = value;
            }
        }

        /// <summary>
        /// This is forwarded without comparison to ImageBottom or to MaxHeight.
        /// </summary>
        [Browsable(false)]
        [DispId(36)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ImageTop
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ImageTop", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageTop;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ImageTop", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.ImageTop = value;
            }
        }

        /// <summary>
        /// This is forwarded without comparison to ImageLeft or to MaxWidth.
        /// </summary>
        [Browsable(false)]
        [DispId(37)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ImageRight
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ImageRight", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageRight;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ImageRight", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.ImageRight = value;
            }
        }

        /// <summary>
        /// This is the last of the four edges. Like the others, it is a plain double in the current
        /// Units.
        /// </summary>
        [Browsable(false)]
        [DispId(38)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ImageBottom
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ImageBottom", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageBottom;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ImageBottom", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.ImageBottom = value;
            }
        }

        /// <summary>
        /// This is read-only. Acquire, AcquireToFile and the file methods do not check it before
        /// forwarding, so calling them while it is true is left to the control.
        /// </summary>
        [Browsable(false)]
        [DispId(41)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Busy
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Busy", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Busy;
            }
        }

        /// <summary>
        /// This is the horizontal counterpart of Resolution. The setter does not touch Resolution
        /// or YResolution, and any coupling belongs to the control.
        /// </summary>
        [Browsable(false)]
        [DispId(42)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double XResolution
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XResolution", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.XResolution;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XResolution", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.XResolution = value;
            }
        }

        /// <summary>
        /// These are read-only bounds for XResolution, read fresh from the control on every access.
        /// The XResolution setter does not consult them.
        /// </summary>
        [Browsable(false)]
        [DispId(43)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double XResolutionMin
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XResolutionMin", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.XResolutionMin;
            }
        }

        [Browsable(false)]
        [DispId(44)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double XResolutionMax
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XResolutionMax", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.XResolutionMax;
            }
        }

        [Browsable(false)]
        [DispId(45)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double XResolutionStep
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XResolutionStep", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.XResolutionStep;
            }
        }

        /// <summary>
        /// This is the vertical counterpart of XResolution, with the same pass-through rules and no
        /// coupling in the wrapper.
        /// </summary>
        [Browsable(false)]
        [DispId(46)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double YResolution
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("YResolution", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.YResolution;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("YResolution", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.YResolution = value;
            }
        }

        /// <summary>
        /// These are read-only bounds for YResolution, read on every access and never applied by
        /// the YResolution setter.
        /// </summary>
        [Browsable(false)]
        [DispId(47)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double YResolutionMin
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("YResolutionMin", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.YResolutionMin;
            }
        }

        [Browsable(false)]
        [DispId(48)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double YResolutionMax
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("YResolutionMax", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.YResolutionMax;
            }
        }

        [Browsable(false)]
        [DispId(49)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double YResolutionStep
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("YResolutionStep", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.YResolutionStep;
            }
        }

        /// <summary>
        /// This string is visible in the property grid. It is forwarded as given, including null or
        /// empty.
        /// </summary>
        [DispId(51)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AppName
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AppName", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AppName;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AppName", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.AppName = value;
            }
        }

        /// <summary>
        /// This is read-only, and it is separate from UseADF below.
        /// </summary>
        [Browsable(false)]
        [DispId(52)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HasADF
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("HasADF", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HasADF;
            }
        }

        /// <summary>
        /// UseADF can be written whatever HasADF reports. The setter does not read HasADF first, so
        /// turning it on for a device without a feeder is left to the control.
        /// </summary>
        [DispId(53)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool UseADF
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UseADF", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UseADF;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UseADF", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.UseADF = value;
            }
        }

        /// <summary>
        /// This is a writable bool that is visible in the property grid. It only forwards, and no
        /// wrapper member changes behavior based on it.
        /// </summary>
        [DispId(54)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MultiImage
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("MultiImage", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MultiImage;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("MultiImage", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.MultiImage = value;
            }
        }

        /// <summary>
        /// This is a read-only count. SelectedImage, AddToPDF and AddToTIF accept numbers without
        /// comparing them to it.
        /// </summary>
        [Browsable(false)]
        [DispId(55)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ImageCount
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ImageCount", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageCount;
            }
        }

        /// <summary>
        /// This is a read-only count reported separately from ImageCount. The wrapper does not
        /// relate the two.
        /// </summary>
        [Browsable(false)]
        [DispId(56)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int PageCount
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("PageCount", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PageCount;
            }
        }

        /// <summary>
        /// This is an int that is forwarded unchecked. Zero or negative values go to the control as
        /// they are.
        /// </summary>
        [DispId(57)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ImagesToRead
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ImagesToRead", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImagesToRead;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ImagesToRead", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.ImagesToRead = value;
            }
        }

        /// <summary>
        /// This is a writable bool that is visible in the property grid and forwarded with no side
        /// effect here.
        /// </summary>
        [DispId(58)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool KeepImages
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("KeepImages", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.KeepImages;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("KeepImages", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.KeepImages = value;
            }
        }

        /// <summary>
        /// This is forwarded without comparing it to ImageCount, so a number outside the stored
        /// images is handled, or rejected, by the control.
        /// </summary>
        [DispId(59)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual int SelectedImage
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SelectedImage", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SelectedImage;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SelectedImage", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.SelectedImage = value;
            }
        }

        /// <summary>
        /// This is a writable bool, hidden from the grid and forwarded as given.
        /// </summary>
        [Browsable(false)]
        [DispId(62)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AutoDeskew
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AutoDeskew", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AutoDeskew;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AutoDeskew", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.AutoDeskew = value;
            }
        }

        /// <summary>
        /// Contrast and its Min, Max and Step siblings follow the same layout as the resolution
        /// group. The setter forwards any double and never reads the bounds.
        /// </summary>
        [Browsable(false)]
        [DispId(63)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Contrast
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Contrast", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Contrast;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Contrast", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.Contrast = value;
            }
        }

        /// <summary>
        /// This is a read-only bound for Contrast, re-read from the control on each access.
        /// </summary>
        [Browsable(false)]
        [DispId(64)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ContrastMin
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ContrastMin", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ContrastMin;
            }
        }

        [Browsable(false)]
        [DispId(65)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ContrastMax
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ContrastMax", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ContrastMax;
            }
        }

        [Browsable(false)]
        [DispId(66)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ContrastStep
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ContrastStep", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ContrastStep;
            }
        }

        /// <summary>
        /// Brightness mirrors Contrast: it is a writable double with read-only Min, Max and Step
        /// bounds that the setter never consults.
        /// </summary>
        [Browsable(false)]
        [DispId(67)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Brightness
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Brightness", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Brightness;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Brightness", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.Brightness = value;
            }
        }

        /// <summary>
        /// This is a read-only bound for Brightness, re-read from the control on each access.
        /// </summary>
        [Browsable(false)]
        [DispId(68)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double BrightnessMin
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BrightnessMin", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BrightnessMin;
            }
        }

        [Browsable(false)]
        [DispId(69)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double BrightnessMax
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BrightnessMax", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BrightnessMax;
            }
        }

        [Browsable(false)]
        [DispId(70)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double BrightnessStep
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BrightnessStep", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BrightnessStep;
            }
        }

        /// <summary>
        /// This is a writable bool. The wrapper does not switch it off when Brightness is written,
        /// or the other way round, so any interaction is the control's.
        /// </summary>
        [DispId(71)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool AutoBright
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AutoBright", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AutoBright;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AutoBright", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.AutoBright = value;
            }
        }

        /// <summary>
        /// This is an int, not a bool, and is forwarded as returned. The meaning of its values is
        /// defined by the control.
        /// </summary>
        [Browsable(false)]
        [DispId(76)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DuplexSupported
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("DuplexSupported", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DuplexSupported;
            }
        }

        /// <summary>
        /// DuplexEnabled can be written whatever DuplexSupported returns. The setter does not check
        /// it first.
        /// </summary>
        [Browsable(false)]
        [DispId(77)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DuplexEnabled
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("DuplexEnabled", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DuplexEnabled;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("DuplexEnabled", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.DuplexEnabled = value;
            }
        }

        /// <summary>
        /// This is a writable bool that is visible in the property grid. Clear can also be called
        /// directly at any time, whatever this holds.
        /// </summary>
        [DispId(79)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ClearBeforeAcquire
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ClearBeforeAcquire", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClearBeforeAcquire;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ClearBeforeAcquire", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.ClearBeforeAcquire = value;
            }
        }

        /// <summary>
        /// This is a writable double with no bounds check and no Min or Max companions in this
        /// wrapper.
        /// </summary>
        [DispId(83)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual double Threshold
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Threshold", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Threshold;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Threshold", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.Threshold = value;
            }
        }

        /// <summary>
        /// These are read-only doubles, presumably in the current Units. They are not used by
        /// SetImageLayout or by the edge setters.
        /// </summary>
        [Browsable(false)]
        [DispId(85)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double MaxWidth
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("MaxWidth", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MaxWidth;
            }
        }

        [Browsable(false)]
        [DispId(86)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double MaxHeight
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("MaxHeight", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MaxHeight;
            }
        }

        /// <summary>
        /// This is a read-only bool. Acquire does not check it before forwarding.
        /// </summary>
        [Browsable(false)]
        [DispId(88)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ADFLoaded
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ADFLoaded", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ADFLoaded;
            }
        }

        /// <summary>
        /// This is read-only. The wrapper does not re-read it after BlankTol changes, so each read
        /// reflects whatever the control computes at that moment.
        /// </summary>
        [Browsable(false)]
        [DispId(89)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsBlank
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("IsBlank", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsBlank;
            }
        }

        /// <summary>
        /// This is an int forwarded without a range check. Its effect on IsBlank is computed, if at
        /// all, inside the control.
        /// </summary>
        [Browsable(false)]
        [DispId(90)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int BlankTol
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BlankTol", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BlankTol;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BlankTol", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.BlankTol = value;
            }
        }

        /// <summary>
        /// This is a writable bool that is visible in the property grid and forwarded with no side
        /// effect here.
        /// </summary>
        [DispId(92)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool KeepInterfaceOpen
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("KeepInterfaceOpen", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.KeepInterfaceOpen;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("KeepInterfaceOpen", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.KeepInterfaceOpen = value;
            }
        }

        /// <summary>
        /// This is read-only, and AcquireToFile does not check it before forwarding.
        /// </summary>
        [DispId(94)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool FileTransferSupported
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("FileTransferSupported", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FileTransferSupported;
            }
        }

        /// <summary>
        /// This pairs with get_FileFormatAllowed. The setter forwards any enum value without asking
        /// that method first.
        /// </summary>
        [Browsable(false)]
        [DispId(96)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TwainControlXTrial.TxFileFormat FileFormat
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("FileFormat", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FileFormat;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("FileFormat", ActiveXInvokeKind.PropertySet);
                }
				this.ocx.FileFormat = value;
            }
        }

        /// <summary>
        /// The add and remove accessors are Synchronized, so subscription changes lock on this
        /// instance. Delegate.Combine and Delegate.Remove return new delegates, so a Raise method
        /// that is already running keeps the list it read.
        /// </summary>
        public event EventHandler OnAcquire
        {
            // Synchronized on an instance accessor locks this object. Any other code that locks
            // the same AxTwain instance therefore also blocks subscribing and unsubscribing.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combine with a null field returns value itself, so the first subscriber needs no
                // special case. Adding the same handler twice stores it twice, and it then runs
                // twice per event.
                this.eventHandler_OnAcquire = (EventHandler)Delegate.Combine(this.eventHandler_OnAcquire, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Remove drops the last occurrence of value. Removing a handler that was never
                // added leaves the field unchanged, and removing the only one sets it back to
                // null, which is what the Raise method's check tests.
                this.eventHandler_OnAcquire = (EventHandler)Delegate.Remove(this.eventHandler_OnAcquire, value);
            }
        }

        /// <summary>
        /// This works like OnAcquire, but it uses eventHandler_OnCancel and is raised by
        /// RaiseOnOnCancel.
        /// </summary>
        public event EventHandler OnCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.eventHandler_OnCancel = (EventHandler)Delegate.Combine(this.eventHandler_OnCancel, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.eventHandler_OnCancel = (EventHandler)Delegate.Remove(this.eventHandler_OnCancel, value);
            }
        }

        /// <summary>
        /// This works like OnAcquire, but it uses eventHandler_OnFinish and is raised by
        /// RaiseOnOnFinish.
        /// </summary>
        public event EventHandler OnFinish
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.eventHandler_OnFinish = (EventHandler)Delegate.Combine(this.eventHandler_OnFinish, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.eventHandler_OnFinish = (EventHandler)Delegate.Remove(this.eventHandler_OnFinish, value);
            }
        }

        /// <summary>
        /// All arguments go to the control unchanged. This wrapper does not validate the paths or
        /// the page number.
        /// </summary>
        public virtual void InsertPDF(string source, string dest, int page)
        {
			// Every method passes MethodInvoke, including the get_ accessors, because on the
			// wrapper they are invoked as methods.
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("InsertPDF", ActiveXInvokeKind.MethodInvoke);
            }
			// The three arguments go to the control in the same order, so source and dest must not
			// be swapped by the caller.
			this.ocx.InsertPDF(source, dest, page);
        }

        /// <summary>
        /// This is a parameterised property exposed as a method, so the get_ name follows the COM
        /// accessor convention. It reports whether the current device accepts the given file
        /// format.
        /// </summary>
        public virtual bool get_FileFormatAllowed(TwainControlXTrial.TxFileFormat fileType)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_FileFormatAllowed", ActiveXInvokeKind.MethodInvoke);
            }
            // This returns the control's answer unchanged. FileFormat's setter never calls it, so
            // this is the only place in the wrapper where support is asked for.
            return this.ocx.get_FileFormatAllowed(fileType);
        }

        /// <summary>
        /// This call may block or return early depending on WaitForAcquire. Completion is reported
        /// through OnFinish or OnCancel.
        /// </summary>
        public virtual void AcquireToFile(string fileName)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("AcquireToFile", ActiveXInvokeKind.MethodInvoke);
            }
			// The file name is forwarded as given. Whether the file is written, and when, is
			// decided by the control.
			this.ocx.AcquireToFile(fileName);
        }

        /// <summary>
        /// The parameter order is left, right, top, bottom, unlike the left, top, right, bottom
        /// order of the edge properties above. Arguments reach the control in exactly this order,
        /// so swapping right and top silently changes the area.
        /// </summary>
        public virtual void SetImageLayout(double left, double right, double top, double bottom)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("SetImageLayout", ActiveXInvokeKind.MethodInvoke);
            }
			this.ocx.SetImageLayout(left, right, top, bottom);
        }

        /// <summary>
        /// This saves what the control holds as one multi-page file. It is separate from the
        /// AddToTIF and WriteTIF path below.
        /// </summary>
        public virtual void SaveMultiPageTIF(string fileName)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("SaveMultiPageTIF", ActiveXInvokeKind.MethodInvoke);
            }
			this.ocx.SaveMultiPageTIF(fileName);
        }

        /// <summary>
        /// This follows the same argument order as InsertPDF: source, dest, page. All three are
        /// forwarded unchecked.
        /// </summary>
        public virtual void InsertTIF(string source, string dest, int page)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("InsertTIF", ActiveXInvokeKind.MethodInvoke);
            }
			this.ocx.InsertTIF(source, dest, page);
        }

        /// <summary>
        /// This is the PDF counterpart of SaveMultiPageTIF and is forwarded unchanged.
        /// </summary>
        public virtual void SaveMultiPagePDF(string fileName)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("SaveMultiPagePDF", ActiveXInvokeKind.MethodInvoke);
            }
			this.ocx.SaveMultiPagePDF(fileName);
        }

        /// <summary>
        /// The page argument is forwarded as given. AddToPDF, WritePDF and ClearPDF act on a PDF
        /// held inside the control, and the same pattern holds for the TIF methods.
        /// </summary>
        public virtual void AddToPDF(int page)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("AddToPDF", ActiveXInvokeKind.MethodInvoke);
            }
			// The page number is not compared with ImageCount or PageCount here.
			this.ocx.AddToPDF(page);
        }

        public virtual void WritePDF(string fileName)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("WritePDF", ActiveXInvokeKind.MethodInvoke);
            }
			// This writes whatever AddToPDF has collected. The wrapper does not call ClearPDF
			// afterwards, so the caller decides when to reset.
			this.ocx.WritePDF(fileName);
        }

        public virtual void ClearPDF()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("ClearPDF", ActiveXInvokeKind.MethodInvoke);
            }
			// This resets the PDF held by the control. It is independent of Clear and ClearTIF,
			// which the wrapper never calls on its own.
			this.ocx.ClearPDF();
        }

        public virtual void Clear()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("Clear", ActiveXInvokeKind.MethodInvoke);
            }
			// This is a plain forward. It does not touch the PDF or TIF collections, which have
			// their own Clear methods.
			this.ocx.Clear();
        }

        public virtual void AddToTIF(int page)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("AddToTIF", ActiveXInvokeKind.MethodInvoke);
            }
			// This is the TIF counterpart of AddToPDF. The page is forwarded unchecked.
			this.ocx.AddToTIF(page);
        }

        public virtual void WriteTIF(string fileName)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("WriteTIF", ActiveXInvokeKind.MethodInvoke);
            }
			// This writes what AddToTIF has collected, with no reset afterwards.
			this.ocx.WriteTIF(fileName);
        }

        public virtual void ClearTIF()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("ClearTIF", ActiveXInvokeKind.MethodInvoke);
            }
			// This resets the TIF held by the control, independent of ClearPDF.
			this.ocx.ClearTIF();
        }

        public virtual void Invert()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("Invert", ActiveXInvokeKind.MethodInvoke);
            }
			// This takes no arguments and returns nothing, so any result can only be seen by
			// reading the control's properties afterwards.
			this.ocx.Invert();
        }

        public virtual void Unload()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("Unload", ActiveXInvokeKind.MethodInvoke);
            }
			// This only forwards. The wrapper does not null ocx, so later calls still reach the
			// control instead of throwing InvalidActiveXStateException.
			this.ocx.Unload();
        }

        /// <summary>
        /// Starts scanning. Completion is reported through OnAcquire, OnCancel and OnFinish, which
        /// are only raised if CreateSink succeeded in attaching the event sink.
        /// </summary>
        public virtual void Acquire()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("Acquire", ActiveXInvokeKind.MethodInvoke);
            }
			// The call returns when the control returns. The wrapper adds no waiting, so results
			// must be read in the event handlers or afterwards, not assumed at this point.
			this.ocx.Acquire();
        }

        public virtual int DrawTextBiDiModeFlagsReadingOnly()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("DrawTextBiDiModeFlagsReadingOnly", ActiveXInvokeKind.MethodInvoke);
            }
            // This returns the control's int unchanged.
            return this.ocx.DrawTextBiDiModeFlagsReadingOnly();
        }

        public virtual void InitiateAction()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("InitiateAction", ActiveXInvokeKind.MethodInvoke);
            }
			// This is a plain forward with no arguments and no result.
			this.ocx.InitiateAction();
        }

        public virtual bool IsRightToLeft()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("IsRightToLeft", ActiveXInvokeKind.MethodInvoke);
            }
            // These right-to-left queries ask the COM control. They do not read the RightToLeft
            // property that the wrapper inherits from Control, so the two can disagree.
            return this.ocx.IsRightToLeft();
        }

        public virtual bool UseRightToLeftReading()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("UseRightToLeftReading", ActiveXInvokeKind.MethodInvoke);
            }
            // This is forwarded unchanged, like IsRightToLeft.
            return this.ocx.UseRightToLeftReading();
        }

        public virtual bool UseRightToLeftScrollBar()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("UseRightToLeftScrollBar", ActiveXInvokeKind.MethodInvoke);
            }
            // This is forwarded unchanged, like IsRightToLeft.
            return this.ocx.UseRightToLeftScrollBar();
        }

        public virtual void SetSubComponent(bool isSubComponent)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("SetSubComponent", ActiveXInvokeKind.MethodInvoke);
            }
			// The flag is forwarded as given. The wrapper keeps no record of it.
			this.ocx.SetSubComponent(isSubComponent);
        }

        public virtual void AboutBox()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("AboutBox", ActiveXInvokeKind.MethodInvoke);
            }
			// This is also reached through the designer's About command, which the constructor
			// routes here, so that path fails the same way while ocx is null.
			this.ocx.AboutBox();
        }

        public virtual void SaveToFile(string fileName)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("SaveToFile", ActiveXInvokeKind.MethodInvoke);
            }
			// The file name is forwarded as given. Format choice, if any, comes from the control,
			// for example from FileFormat.
			this.ocx.SaveToFile(fileName);
        }

        public virtual bool get_PixelTypeAllowed(TwainControlXTrial.TxPixelType pixType)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_PixelTypeAllowed", ActiveXInvokeKind.MethodInvoke);
            }
            // This returns the control's answer unchanged. The PixelType setter never calls it.
            return this.ocx.get_PixelTypeAllowed(pixType);
        }

        /// <summary>
        /// The index is forwarded as given. Valid values are bounded by DeviceCount, but this
        /// wrapper does not check the range.
        /// </summary>
        public virtual string get_DeviceName(int index)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_DeviceName", ActiveXInvokeKind.MethodInvoke);
            }
            // This returns the control's string, which may be null or empty, unchanged.
            return this.ocx.get_DeviceName(index);
        }

        public virtual bool get_UnitsAllowed(TwainControlXTrial.TxTwainUnits unitType)
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("get_UnitsAllowed", ActiveXInvokeKind.MethodInvoke);
            }
            // This returns the control's answer unchanged. The Units setter never calls it.
            return this.ocx.get_UnitsAllowed(unitType);
        }

        public virtual void Copy()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("Copy", ActiveXInvokeKind.MethodInvoke);
            }
			// This is a plain forward. Any clipboard or data work happens inside the control.
			this.ocx.Copy();
        }

        /// <summary>
        /// Returns the control's result unchanged. The meaning of true and false comes from the
        /// control.
        /// </summary>
        public virtual bool SelectDevice()
        {
			if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("SelectDevice", ActiveXInvokeKind.MethodInvoke);
            }
            // After this returns, CurrentDevice and the device-dependent bounds should be read
            // again, because the wrapper caches none of them.
            return this.ocx.SelectDevice();
		}

        /// <summary>
        /// AxHost calls this after the control exists so that COM events can reach this wrapper.
        /// Any exception is swallowed, so if attaching fails the control still works but none of
        /// the three events will ever fire.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster is created before the advise because ConnectionPointCookie needs
                // the sink object to register against ITwainEvents.
                this.eventMulticaster = new AxTwainEventMulticaster(this);

                // This reads this.ocx, so it depends on AttachInterfaces having stored the
                // interface first. If the advise throws, eventMulticaster is kept but receives
                // nothing, because the control never registered it.
                this.cookie = new ConnectionPointCookie(this.ocx,
									this.eventMulticaster, typeof(TwainControlXTrial.ITwainEvents));
			}
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this when the control is torn down. The exception is swallowed, including
        /// the NullReferenceException raised when CreateSink failed and cookie was never set.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // This ends the advise made in CreateSink, so the multicaster stops receiving the
                // control's events. The field is not cleared, so the same cookie object remains
                // afterwards.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this once the control is created, and it is the only place ocx is assigned.
        /// If the cast to ITwain fails, the exception is swallowed and ocx stays null, so every
        /// member then throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the underlying COM object, and the cast asks it for ITwain. A
                // control that lacks the interface raises InvalidCastException, which is caught
                // below.
                this.ocx = (TwainControlXTrial.ITwain)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by the event multicaster when the control fires its event. The null check skips
        /// the call when no handlers are subscribed.
        /// </summary>
        internal void RaiseOnOnAcquire(object sender, EventArgs e)
        {
            // The field is read twice here without a local copy, and the remove accessor does not
            // take this read into account.
            if (this.eventHandler_OnAcquire != null)
            {
                // Handlers run in subscription order. If one throws, the ones after it are skipped
                // and the exception leaves this method toward its caller.
                this.eventHandler_OnAcquire(sender, e);
            }
        }

        /// <summary>
        /// This works like RaiseOnOnAcquire, but for eventHandler_OnCancel. The sender and
        /// arguments are passed through unchanged.
        /// </summary>
        internal void RaiseOnOnCancel(object sender, EventArgs e)
        {
            if (this.eventHandler_OnCancel != null)
            {
                // All subscribed OnCancel handlers run in order, and an exception from one stops
                // the rest.
                this.eventHandler_OnCancel(sender, e);
            }
        }

        /// <summary>
        /// This works like RaiseOnOnAcquire, but for eventHandler_OnFinish. The sender and
        /// arguments are passed through unchanged.
        /// </summary>
        internal void RaiseOnOnFinish(object sender, EventArgs e)
        {
            if (this.eventHandler_OnFinish != null)
            {
                // All subscribed OnFinish handlers run in order, and an exception from one stops
                // the rest.
                this.eventHandler_OnFinish(sender, e);
            }
        }
    }
}

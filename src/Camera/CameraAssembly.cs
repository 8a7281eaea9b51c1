/*
 * Wraps a native camera library in a managed class that turns every failing result code into an
 * exception. CameraOps declares the library's exported functions. Each public CameraAssembly
 * method calls one of them, compares the returned CameraAPIResult with Success, and throws a
 * CameraException carrying the code. Connect must come first: it runs camInit and then points the
 * library's event window at the AsyncMessageWindow that the constructor creates on Windows CE.
 * When that window receives WM_ASYNC_CAPTURE_COMPLETED, CameraEvent is raised with
 * ImageCaptureComplete. Callback delegates are kept in fields while their function pointers are
 * held natively, and Dispose releases the message window.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using Microsoft.WindowsCE.Forms;
using MiveRix.Embedded.Utility;

namespace MiveRix.Embedded.Camera
{
    /// <summary>
    /// This class is the back end wrapper around the Camera API
    /// </summary>
    #region Enums

    /// <summary>
    /// Contains CAMAPI defined error codes to indicate success or failure
    /// </summary>
    public enum CameraAPIResult : int
    {
        /// <summary>
        /// The native int return is read straight into this enum, so a code that is not listed here
        /// still arrives as a value and falls to the default text in CameraException.ToString.
        /// </summary>
        Success = 0,
        ErrNotConnected = 1,
        ErrDriver = 2,
        ErrParameter = 3,
        ErrUnsupported = 4,
        ErrLoadEXMFile = 5,
        ErrProfile = 6,
        ErrMemory = 7,
        ErrNoImage = 8,
        ErrNoResponse = 9,
        ErrGeneralFault = 10,
    }

    /// <summary>
    /// Contains the collection of camera properties (Contrast, Tint, Brightness, etc.)
    /// </summary>
    public enum CameraProperty : int
    {
        /// <summary>
        /// Each value is passed through as the library's property identifier. The numbering has
        /// gaps (2, 8 to 11 and others are absent), so the members cannot be treated as a dense
        /// 0..n range for loops or array indexes.
        /// </summary>
        Brightness = 0,
        Contrast = 1,
        Saturation = 3,
        Sharpness = 4,
        Gamma = 5,
        ColorEnable = 6,
        WhiteBalance = 7,
        Zoom = 12,
        FocusMode = 15,
        Illumination = 16,
        FocusStep = 59,
        FocusMax = 60,
        FocusMin = 61,
        FocusFixed = 62,
    }

    /// <summary>
    /// Indicates whether properties are for automatic or manual app settings
    /// </summary>
    public enum PropertyMode : int
    {
        /// <summary>
        /// Passed as the flags argument of camSetProperty. camGetProperty and camGetPropertyRange
        /// return their flags as plain ints rather than as this enum.
        /// </summary>
        Auto = 0x0001,
        Manual = 0x0002
    }

    public enum ColorSpace : int
    {
        Unknown = 0x0000,
        Grayscale8 = 0x0001,
        YUY2   = 0x0002,
        RGB555 = 0x0003,
        RGB565 = 0x0004
    }

    public enum FocusMode: int
    {
        None    = 0x0000,
        Auto    = 0x0001,
        Trigger = 0x0002,
        Fixed   = 0x0003
    }

    public enum JPGQuality: int
    {
        /// <summary>
        /// Cast to int and passed as the jpgQuality argument by SnapPicture and
        /// SnapPictureWithText.
        /// </summary>
        Low    = 0,
        Medium = 1,
        High   = 2
    }

    /// <summary>
    /// Contains predefined text overlay locations
    /// </summary>
    internal enum Loc
    {
        /// <summary>
        /// These match the Win32 DrawText flag values. DT_TOP and DT_LEFT are both zero, so
        /// combining either of them with OR adds no bits.
        /// </summary>
        DT_TOP = 0x00000000,
        DT_LEFT = 0x00000000,
        DT_HCENTER = 0x00000001,
        DT_RIGHT = 0x00000002,
        DT_VCENTER = 0x00000004,
        DT_BOTTOM = 0x00000008,
    }

    public enum TextOverlayLocation: int
    {
        /// <summary>
        /// Each member ORs a vertical flag with a horizontal one. For example, UpperLeft is 0|0 =
        /// 0, LowerRight is 8|2 = 10 and CenterCenter is 4|1 = 5. The result goes to
        /// camSnapPictureWithText unchanged.
        /// </summary>
        UpperLeft     = (int)(Loc.DT_TOP     | Loc.DT_LEFT),
        UpperCenter   = (int)(Loc.DT_TOP     | Loc.DT_HCENTER),
        UpperRight    = (int)(Loc.DT_TOP     | Loc.DT_RIGHT),

        LowerLeft     = (int)(Loc.DT_BOTTOM  | Loc.DT_LEFT),
        LowerCenter   = (int)(Loc.DT_BOTTOM  | Loc.DT_HCENTER),
        LowerRight    = (int)(Loc.DT_BOTTOM  | Loc.DT_RIGHT),

        CenterLeft    = (int)(Loc.DT_VCENTER | Loc.DT_LEFT),
        CenterCenter  = (int)(Loc.DT_VCENTER | Loc.DT_HCENTER),
        CenterRight   = (int)(Loc.DT_VCENTER | Loc.DT_RIGHT)
    }

    /// <summary>
    /// Contains predefined text overlay background colors
    /// </summary>
    public enum TextOverlayBackgroundColor : int
    {
        /// <summary>
        /// unchecked lets hex constants above int.MaxValue be stored in an int enum as negative
        /// numbers. For example, 0xFFFFFFFF becomes -1 for Transparent, and every member from
        /// Yellow onward is negative.
        /// </summary>
        Complementary = unchecked((int)0x0FFFFFFF),
        Black         = unchecked((int)0x1FFFFFFF),
        Gray          = unchecked((int)0x2FFFFFFF),
        Silver        = unchecked((int)0x3FFFFFFF),
        White         = unchecked((int)0x4FFFFFFF),
        Red           = unchecked((int)0x5FFFFFFF),
        Magenta       = unchecked((int)0x6FFFFFFF),
        Orange        = unchecked((int)0x7FFFFFFF),
        Yellow        = unchecked((int)0x8FFFFFFF),
        Brown         = unchecked((int)0x9FFFFFFF),
        Green         = unchecked((int)0xAFFFFFFF),
        Blue          = unchecked((int)0xBFFFFFFF),
        Cyan          = unchecked((int)0xCFFFFFFF),
        Violet        = unchecked((int)0xDFFFFFFF),
        Transparent   = unchecked((int)0xFFFFFFFF),
    }

    /// <summary>
    /// Contains predefined text overlay outline colors
    /// </summary>
    public enum TextOverlayOutlineColor : int
    {
        /// <summary>
        /// Every constant here has F in its top hex digit, so all members are negative ints once
        /// unchecked is applied. None is 0xFFFFFFFF, which is -1.
        /// </summary>
        Complementary = unchecked((int)0xF0FFFFFF),
        Black         = unchecked((int)0xF1FFFFFF),
        Gray          = unchecked((int)0xF2FFFFFF),
        Silver        = unchecked((int)0xF3FFFFFF),
        White         = unchecked((int)0xF4FFFFFF),
        Red           = unchecked((int)0xF5FFFFFF),
        Magenta       = unchecked((int)0xF6FFFFFF),
        Orange        = unchecked((int)0xF7FFFFFF),
        Yellow        = unchecked((int)0xF8FFFFFF),
        Brown         = unchecked((int)0xF9FFFFFF),
        Green         = unchecked((int)0xFAFFFFFF),
        Blue          = unchecked((int)0xFBFFFFFF),
        Cyan          = unchecked((int)0xFCFFFFFF),
        Violet        = unchecked((int)0xFDFFFFFF),
        None          = unchecked((int)0xFFFFFFFF),
    }
    #endregion

    /// <summary>
    /// Flat P/Invoke declarations for CameraAPI.DLL. Every entry except camSetEventsWindow returns
    /// a CameraAPIResult, so camSetEventsWindow gives the wrappers no result code to check.
    /// </summary>
    class CameraOps
    {

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camGetDllRevision(out StringBuilder sRev);

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camGetCameraID(out long pCameraID);

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camInit(IntPtr hWnd, string iniFile, string profile);

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camStartPreview();

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camSnapPicture(string filename, int jpgQuality);

        /// <summary>
        /// The caption's length travels separately from the string. color is the packed int that
        /// SnapPictureWithText builds, and font is a native font handle.
        /// </summary>
        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camSnapPictureWithText(
            string filename,
            int jpgQuality,
            string caption,
            int length,
            TextOverlayLocation location,
            int color,
            IntPtr font);

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camStopPreview();

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camShutDown();

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camGetProfiles(string inifile, string profilename);

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camGetPropertyRange(CameraProperty prop,
            out int pMin, out int pMax, out int pStep, out int pDefault,
            out int pCapsFlags);

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camGetProperty(CameraProperty prop,
            out int pValue, out int pFlags);

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camSetProperty(CameraProperty prop,
            int value, PropertyMode flags);

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camGetResolutionCount(out long pCount);

        /// <summary>
        /// Height is written before width, and the index comes last. The wrapper keeps the same
        /// order, so callers must not swap the two out arguments.
        /// </summary>
        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camGetResolutionDimensions(out int height,
            out int width,
            int resolutionIndex);

        /// <summary>
        /// The index is uint here but int in camGetResolutionDimensions. The wrappers expose those
        /// same types.
        /// </summary>
        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camSetResolution(uint resolutionIndex);

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camRegisterPreviewCallback(IntPtr callback);

        [DllImport("CameraAPI.DLL")]
        public static extern CameraAPIResult camRegisterStillImageCallback(IntPtr callback);

        [DllImport("CameraAPI.DLL")]
        public static extern void camSetEventsWindow(IntPtr hWnd);
    }

    #region Exceptions

    /// <summary>
    /// Carries only the native result code. Message is computed from that code each time it is read
    /// and ignores the base class message.
    /// </summary>
    public class CameraException : Exception
    {
        private CameraAPIResult camResult;

        /// <summary>
        /// Converts the camera result enum to a user-friendly string.
        /// </summary>
        /// <param name="camResult"></param>
        /// <returns></returns>
        public static string ToString(CameraAPIResult camResult)
        {
            // Maps each listed code to fixed text. Any other integer value, which the cast from
            // the native return allows, gets the default string.
            switch (camResult)
            {
                case CameraAPIResult.Success:             return "Successful completion";
                case CameraAPIResult.ErrDriver:           return "Error communicating with camera";
                case CameraAPIResult.ErrGeneralFault:     return "General system error occurred";
                case CameraAPIResult.ErrLoadEXMFile:      return "Error loading EXM file";
                case CameraAPIResult.ErrMemory:           return "Insufficient or invalid memory";
                case CameraAPIResult.ErrNoImage:          return "No valid image available";
                case CameraAPIResult.ErrNoResponse:       return "No response from engine";
                case CameraAPIResult.ErrNotConnected:     return "Camera not initialized";
                case CameraAPIResult.ErrParameter:        return "Function parameter(s) was invalid";
                case CameraAPIResult.ErrProfile:          return "Error processing specified EXM section";
                case CameraAPIResult.ErrUnsupported:      return "Function is not supported";
                default: return "Undefined camera exception occurred";
            }
        }

        /// <summary>
        /// internal, so only this assembly creates these exceptions, always from a failed native
        /// call's result.
        /// </summary>
        internal CameraException(CameraAPIResult camResult)
        {
            this.camResult = camResult;
        }
        /// <summary>
        /// Returns the result code.
        /// </summary>
        public CameraAPIResult resultCode
        {
            get { return this.camResult; }
        }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        public override string Message
        {
            // ToString resolves to the static overload, because its argument is a CameraAPIResult.
            get { return ToString(camResult); }
        }

    }


    #endregion


    /// <summary>
    /// Backend API event class
    /// </summary>
    public class CameraAssembly: System.IDisposable
    {
        #region event handler

        /// <summary>
        /// ImageCaptureComplete is the only task code, and it is the only one the message handler
        /// ever raises.
        /// </summary>
        public enum CameraTaskCodes
        {
            ImageCaptureComplete    = 0,
        }


        /// <summary>
        /// Immutable event data. Its constructor is internal, so subscribers only receive instances
        /// built by CameraAssembly.
        /// </summary>
        public class CameraEventArgs : EventArgs
        {
            private readonly CameraTaskCodes m_TaskCode;

            internal CameraEventArgs(CameraTaskCodes TaskCode)
            {
                this.m_TaskCode = TaskCode;
            }
            public CameraTaskCodes TaskCode
            {
                get
                {
                    return this.m_TaskCode;
                }
            }
        }
        public delegate void CameraEventHandler(object sender, CameraEventArgs e);
        #endregion

        /// <summary>
        /// The message handler compares incoming message numbers with this value; no other message
        /// leads to CameraEvent.
        /// </summary>
        private const int WM_ASYNC_CAPTURE_COMPLETED = 0xA3F;
        private AsyncMessageWindow oAsyncMessageWindow;

        public CameraAssembly()
            : base()
        {
            try
            {
                // The message window is created only on Windows CE. On other platforms the field
                // stays null and no capture-complete event can be raised.
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    oAsyncMessageWindow = new AsyncMessageWindow();
                    oAsyncMessageWindow.MessageReceived += new AsyncMessageWindow.MessageReceivedEventHandler(oAsyncMessageWindow_MessageReceived);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Follows the standard dispose pattern. GC.SuppressFinalize runs after the managed cleanup
        /// so the finalizer does not repeat it.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            catch (Exception)
            {
                throw;
            }
        }
        ~CameraAssembly()
        {
            // Passes false so the finalizer thread never touches the managed message window, which
            // may already have been finalized.
            Dispose(false);
        }

        protected virtual void Dispose(bool Disposing)
        {
            try
            {
                // Only the message window is released here. camShutDown is not called, so the
                // native camera stays initialized until Disconnect is called.
                if (Disposing && oAsyncMessageWindow != null)
                {
                    oAsyncMessageWindow.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Runs from the message window's WndProc, so CameraEvent subscribers are invoked on the
        /// thread that created this object and pumps its messages.
        /// </summary>
        private void oAsyncMessageWindow_MessageReceived(object sender, AsyncMessageWindow.MessageReceivedEventArgs e)
        {
            try
            {
                Message receivedMessage = e.ReceivedMessage;
                // Messages with any other number are ignored here and still reach the base window
                // procedure in AsyncMessageWindow.
                if (receivedMessage.Msg == WM_ASYNC_CAPTURE_COMPLETED)
                {
                    // The latest event arguments are kept in CameraData and replaced on each
                    // capture-complete message.
                    this.CameraData = new CameraEventArgs(CameraTaskCodes.ImageCaptureComplete);
                    this.OnCameraEvent(this.CameraData);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Event handling
        /// <summary>
        /// Raised once for each capture-complete message that reaches the internal message window.
        /// </summary>
        public event CameraEventHandler CameraEvent;

        /// <summary>
        /// Raises the event in the appropriate thread
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCameraEvent(CameraEventArgs e)
        {
            // With no subscribers, the notification is dropped.
            if (this.CameraEvent != null)
            {
                this.CameraEvent(this, e);
            }
        }

        #endregion

        // FIELDS
        #region Private Fields

        private CameraEventArgs CameraData;
        // The registered callbacks, held so that they are not collected while the driver keeps their pointers.
        private PreviewCallback previewCallback;
        private StillImageCallback stillImageCallback;
        #endregion

        public class RGBColor
        {
            internal byte r;
            internal byte g;
            internal byte b;

            public RGBColor(byte red, byte green, byte blue)
            {
                this.r = red;
                this.g = green;
                this.b = blue;
            }
        }

        #region Methods

        /// <summary>
        /// camInit must succeed before the events window is set. On failure, the exception leaves
        /// before camSetEventsWindow runs.
        /// </summary>
        public void Connect(IntPtr handle, string file, string profile)
        {
            CameraAPIResult result = CameraOps.camInit(handle, file, profile);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
            // assert to call SetEventsWindow
            try
            {
                // Any exception from registering the events window is swallowed, so a successful
                // camInit is not reported as a failed Connect. That includes the case where no
                // message window exists because the platform is not Windows CE.
                CameraOps.camSetEventsWindow(this.oAsyncMessageWindow.Hwnd);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Shuts the native camera down. A non-success code throws, and the message window stays
        /// alive until Dispose.
        /// </summary>
        public void Disconnect()
        {
            CameraAPIResult result = CameraOps.camShutDown();
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }

        /// <summary>
        /// Like every wrapper below, this returns only on Success and otherwise throws a
        /// CameraException that carries the native code.
        /// </summary>
        public void StartPreview()
        {
            CameraAPIResult result = CameraOps.camStartPreview();
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }

        public void StopPreview()
        {
            CameraAPIResult result = CameraOps.camStopPreview();
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }

        public void GetCameraID(out long cameraID)
        {
            CameraAPIResult result = CameraOps.camGetCameraID(out cameraID);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }

        /// <summary>
        /// Blocks until the native call returns. A capture-complete notification, if one comes,
        /// arrives separately as CameraEvent.
        /// </summary>
        public void SnapPicture(string filename, JPGQuality level)
        {
            CameraAPIResult result = CameraOps.camSnapPicture(filename, (int)level);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }

        public void SnapPictureWithText(string filename, JPGQuality level, string caption, TextOverlayLocation location, System.Drawing.Color color, System.Drawing.Font font)
        {
            // Packs the colour as 0xAABBGGRR, with red in the low byte as in a Win32 COLORREF and
            // alpha on top. For example, opaque red (A=255, R=255, G=0, B=0) gives 0xFF0000FF,
            // which is -16776961 as an int. The TextOverlay colour enums are not used for this
            // value.
            int c = (color.A << 24) | (color.B << 16) | (color.G << 8) | color.R;
            // caption.Length counts UTF-16 chars. A null caption throws before the native call.
            // ToHfont produces the native font handle passed as font.
            CameraAPIResult result = CameraOps.camSnapPictureWithText(filename, (int)level, caption, caption.Length, location, c, font.ToHfont());
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }

        /// <summary>
        /// All five outputs come straight from the native call. When it fails, the exception is
        /// thrown after the outputs have been assigned, and callers never see them.
        /// </summary>
        public void GetPropertyRange(CameraProperty prop, out int min, out int max, out int step, out int def, out int flags)
        {
            CameraAPIResult result = CameraOps.camGetPropertyRange(prop, out min, out max, out step, out def, out flags);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }

        public void GetProperty(CameraProperty prop, out int val, out int flags)
        {
            CameraAPIResult result = CameraOps.camGetProperty(prop, out val, out flags);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }

        }

        /// <summary>
        /// The flags choose automatic or manual control of the property.
        /// </summary>
        public void SetProperty(CameraProperty prop, int val, PropertyMode flags)
        {
            CameraAPIResult result = CameraOps.camSetProperty(prop, val, flags);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }
        /// <summary>
        /// Reports the size for one resolution index. SetResolution takes an index of the same
        /// kind, but as uint.
        /// </summary>
        public void GetResolutionDimensions(out int height, out int width, int resolutionIndex)
        {
            CameraAPIResult result = CameraOps.camGetResolutionDimensions(out height, out width, resolutionIndex);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }
        public void SetResolution(uint resolutionIndex)
        {
            CameraAPIResult result = CameraOps.camSetResolution(resolutionIndex);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }

        /// <summary>
        /// count is a 64-bit long, matching the declaration of camGetResolutionCount.
        /// </summary>
        public void GetResolutionCount(out long count)
        {
            CameraAPIResult result = CameraOps.camGetResolutionCount(out count);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }
        /// <summary>
        /// Private, so the revision string is reachable only from inside this class.
        /// </summary>
        private void GetDLLRevision(out StringBuilder sRev)
        {
            CameraAPIResult result = CameraOps.camGetDllRevision(out sRev);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }

        /// <summary>
        /// The library invokes this through a raw function pointer. pData is an unmanaged pointer,
        /// so reading a frame needs Marshal.Copy or unsafe code guided by len, height, width and
        /// stride.
        /// </summary>
        public delegate void PreviewCallback(IntPtr pData, long len, int height, int width, int stride);
        
        /// <summary>
        /// Each call passes a new function pointer. The delegate is kept in a field for as long as
        /// this object lives, as noted on camRegisterPreviewCallback.
        /// </summary>
        public void RegisterPreviewCallback(PreviewCallback callback)
        {
            // The field is set before the pointer is handed out. A later registration overwrites
            // it, and the earlier delegate then stays alive only through other references.
            this.previewCallback = callback;
            // The returned pointer stays callable only while the delegate is reachable, which the
            // field assignment above ensures.
            IntPtr fnPtr = Marshal.GetFunctionPointerForDelegate(callback);

            CameraAPIResult result = CameraOps.camRegisterPreviewCallback(fnPtr);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }

        }

        /// <summary>
        /// Has the same shape as PreviewCallback. Its delegate is kept in stillImageCallback for
        /// the same reason.
        /// </summary>
        public delegate void StillImageCallback(IntPtr pData, long len, int height, int width, int stride);
        public void RegisterStillImageCallback(StillImageCallback callback)
        {
            // Held for the lifetime of this object, or until the next registration replaces it.
            this.stillImageCallback = callback;
            IntPtr fnPtr = Marshal.GetFunctionPointerForDelegate(callback);

            CameraAPIResult result = CameraOps.camRegisterStillImageCallback(fnPtr);
            if (result != CameraAPIResult.Success)
            {
                throw new CameraException(result);
            }
        }

        /// <summary>
        /// Connect already calls this with the internal message window's handle. CameraEvent fires
        /// only for capture-complete messages that reach that window.
        /// </summary>
        public void SetEventsWindow(IntPtr handle)
        {
            CameraOps.camSetEventsWindow(handle);
        }

        #endregion
    }
}

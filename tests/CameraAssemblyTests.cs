using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace MiveRix.Embedded.Camera.Tests
{
    /// <summary>
    /// Runs CameraAssembly against the driver's stand-in. The driver's state is process-wide, so these
    /// tests stay in one class and never run in parallel with each other.
    /// </summary>
    public class CameraAssemblyTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own random folder and
        /// its own CameraAssembly.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly CameraAssembly camera = new CameraAssembly();

        public CameraAssemblyTests()
        {
            Directory.CreateDirectory(folder);
            // The file holds only a Default section, so any other profile name, such as Night
            // below, has no section to load.
            File.WriteAllText(Path.Combine(folder, "camera.exm"), "[Default]\nZoom=100\n");
        }

        public void Dispose()
        {
            try
            {
                // A test may end already disconnected or never connected; a CameraException here
                // is swallowed so the camera is still disposed and the folder removed.
                camera.Disconnect();
            }
            catch (CameraException)
            {
            }
            camera.Dispose();
            Directory.Delete(folder, true);
        }

        private void Connect(string file = "camera.exm", string profile = "Default")
        {
            camera.Connect(IntPtr.Zero, Path.Combine(folder, file), profile);
        }

        /// <summary>
        /// Returns the exception so that callers can also check its Message text.
        /// </summary>
        private static CameraException AssertFails(CameraAPIResult code, Action action)
        {
            CameraException e = Assert.Throws<CameraException>(action);
            Assert.Equal(code, e.resultCode);
            return e;
        }

        [Fact]
        public void ConnectNeedsTheEXMFileAndProfileAndDisconnectEndsTheSession()
        {
            Connect();
            camera.Disconnect();
            // After Disconnect, calls need a new Connect and fail with ErrNotConnected.
            AssertFails(CameraAPIResult.ErrNotConnected, () => camera.GetCameraID(out _));

            Assert.Equal("Error loading EXM file",
                AssertFails(CameraAPIResult.ErrLoadEXMFile, () => Connect("missing.exm")).Message);
            Assert.Equal("Error processing specified EXM section",
                AssertFails(CameraAPIResult.ErrProfile, () => Connect(profile: "Night")).Message);
        }

        [Fact]
        public void PreviewNeedsAConnectionAndDeliversAFrameOfTheSelectedResolution()
        {
            Assert.Equal("Camera not initialized", AssertFails(CameraAPIResult.ErrNotConnected, camera.StartPreview).Message);

            Connect();
            long len = 0;
            int height = 0, width = 0, stride = 0;
            camera.RegisterPreviewCallback((data, l, h, w, s) => { len = l; height = h; width = w; stride = s; });
            // Forcing a collection between registering and starting checks that the callback still
            // fires after garbage collection has run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            camera.StartPreview();
            camera.StopPreview();

            // The default frame is 640x480, and its stride of 1280 is twice the width, so len =
            // 1280 * 480 = 614400 bytes.
            Assert.Equal(new long[] { 480, 640, 1280, 1280 * 480 }, new long[] { height, width, stride, len });
        }

        [Fact]
        public void SnapPictureWritesTheFileAndHandsTheFrameToTheStillImageCallback()
        {
            Connect();
            long len = 0;
            camera.RegisterStillImageCallback((data, l, h, w, s) => len = l);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            string file = Path.Combine(folder, "picture.jpg");
            camera.SnapPicture(file, JPGQuality.High);

            // JPGQuality.High reaches the driver as 2, as Medium reaches it as 1 in the next test.
            Assert.Equal("quality=2 size=640x480", File.ReadAllText(file).Trim());
            Assert.Equal(1280 * 480, len);
        }

        [Fact]
        public void SnapPictureWithTextPassesCaptionLocationAndPackedColor()
        {
            Connect();
            string file = Path.Combine(folder, "caption.jpg");
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                camera.SnapPictureWithText(file, JPGQuality.Medium, "Gate 3", TextOverlayLocation.CenterRight,
                    Color.FromArgb(255, 0x11, 0x22, 0x33), font);
            }

            // The caption length is 6, the characters in "Gate 3", and CenterRight arrives as 6.
            // ARGB (ff, 11, 22, 33) is expected packed as ff332211: alpha first, then blue, green
            // and red.
            Assert.Equal("quality=1 size=640x480 caption=Gate 3 length=6 location=6 color=ff332211",
                File.ReadAllText(file).Trim());
        }

        [Fact]
        public void SetPropertyKeepsValueAndModeWithinTheRange()
        {
            Connect();
            camera.GetPropertyRange(CameraProperty.Brightness, out int min, out int max, out int step, out int def, out int caps);
            // Brightness runs 0 to 255 in steps of 1 with a default of 128, and caps is 3.
            Assert.Equal(new[] { 0, 255, 1, 128, 3 }, new[] { min, max, step, def, caps });

            camera.SetProperty(CameraProperty.Brightness, 200, PropertyMode.Manual);
            camera.GetProperty(CameraProperty.Brightness, out int value, out int flags);
            Assert.Equal(new[] { 200, (int)PropertyMode.Manual }, new[] { value, flags });

            // 256 is one past the reported maximum of 255, so it is rejected.
            AssertFails(CameraAPIResult.ErrParameter, () => camera.SetProperty(CameraProperty.Brightness, 256, PropertyMode.Manual));
        }

        [Fact]
        public void SetResolutionChangesThePreviewFrameSize()
        {
            Connect();
            camera.GetResolutionCount(out long count);
            camera.GetResolutionDimensions(out int height, out int width, 1);
            // Of the four resolutions, index 1 is 1280 wide and 960 high.
            Assert.Equal(new long[] { 4, 960, 1280 }, new long[] { count, height, width });

            camera.SetResolution(1);
            int frameHeight = 0, frameWidth = 0;
            camera.RegisterPreviewCallback((data, l, h, w, s) => { frameHeight = h; frameWidth = w; });
            camera.StartPreview();
            Assert.Equal(new[] { 960, 1280 }, new[] { frameHeight, frameWidth });

            // Indices run from 0 to count-1, so passing count itself (4) is out of range.
            AssertFails(CameraAPIResult.ErrParameter, () => camera.SetResolution((uint)count));
        }

        [Fact]
        public void GetCameraIDGivesTheDevicesID()
        {
            Connect();
            camera.GetCameraID(out long id);
            Assert.Equal(4021109876L, id);
        }
    }
}

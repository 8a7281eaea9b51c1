/*
 * Walks through one camera session from start to end. It connects, prints the camera id and every
 * resolution, and raises brightness to its maximum and reads it back. It then runs a preview with
 * a printing callback, saves a captioned JPEG beside the program and disconnects. Any
 * CameraException on the way is printed and gives exit code 1.
 */
using System;
using System.Drawing;
using System.IO;
using MiveRix.Embedded.Camera;

namespace MiveRix.Embedded.Example
{
    /// <summary>
    /// Connects to the camera with the EXM file and profile given on the command line (by default
    /// camera.exm beside the program and its Default profile) and runs each job of CameraAssembly once.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // With no arguments, the EXM file is looked up in the program's base directory, not
            // the current working directory.
            string file = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "camera.exm");
            string profile = args.Length > 1 ? args[1] : "Default";

            using (CameraAssembly camera = new CameraAssembly())
            {
                try
                {
                    camera.Connect(IntPtr.Zero, file, profile);

                    long id;
                    camera.GetCameraID(out id);
                    Console.WriteLine("Camera id: {0}", id);

                    long count;
                    camera.GetResolutionCount(out count);
                    // count is a long but the index is an int; each index from 0 to count-1 is
                    // queried, and height comes back before width.
                    for (int i = 0; i < count; i++)
                    {
                        int height, width;
                        camera.GetResolutionDimensions(out height, out width, i);
                        Console.WriteLine("Resolution {0}: {1}x{2}", i, width, height);
                    }

                    int min, max, step, def, flags, value;
                    camera.GetPropertyRange(CameraProperty.Brightness, out min, out max, out step, out def, out flags);
                    Console.WriteLine("Brightness: {0} to {1}, step {2}, default {3}", min, max, step, def);
                    // Sets brightness to the top of the reported range in manual mode, then reads
                    // it back to show the value and mode that took effect.
                    camera.SetProperty(CameraProperty.Brightness, max, PropertyMode.Manual);
                    camera.GetProperty(CameraProperty.Brightness, out value, out flags);
                    Console.WriteLine("Brightness set to {0} ({1})", value, (PropertyMode)flags);

                    camera.RegisterPreviewCallback(delegate(IntPtr data, long len, int height, int width, int stride)
                    {
                        Console.WriteLine("Preview frame: {0}x{1}, stride {2}, {3} bytes", width, height, stride, len);
                    });
                    camera.StartPreview();
                    camera.StopPreview();

                    string picture = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "picture.jpg");
                    // The font is needed only while the caption is drawn, so it is disposed
                    // straight after the snap.
                    using (Font font = new Font(FontFamily.GenericSansSerif, 10))
                    {
                        camera.SnapPictureWithText(picture, JPGQuality.High, "Example", TextOverlayLocation.LowerRight, Color.Yellow, font);
                    }
                    Console.WriteLine("Picture saved to {0}", picture);

                    // Disconnect sits inside the try, so a failure here is reported like any
                    // other.
                    camera.Disconnect();
                }
                catch (CameraException e)
                {
                    Console.WriteLine(e.Message);
                    // Only CameraException is caught, and the using block still disposes the
                    // camera on this early return.
                    return 1;
                }
            }
            return 0;
        }
    }
}

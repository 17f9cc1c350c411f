/*
 * Setup and teardown mirror each other. Both APIs start first and exit last. The callback is
 * registered before the device search and removed after Disconnect. The image is popped only after
 * the algorithm has read it.
 */
using System;
using jaldalia;

/// <summary>
/// Uses the camera wrapper as a user does: finds the cameras, connects to one, sets and reads its
/// features, takes an image and runs an image processing algorithm on it.
/// </summary>
class Program : ICallbackEvent
{
    /// <summary>
    /// These three handlers only print; each receives the device that raised the event.
    /// </summary>
    public void OnConnect(IDevice device) => Console.WriteLine($"Found camera {device.GetSerialNumber()}");
    public void OnDisconnect(IDevice device) => Console.WriteLine($"Camera {device.GetSerialNumber()} disconnected");
    public void OnLog(IDevice device, EventMessage message) => Console.WriteLine($"Log: {message.messageString}");

    static void Main()
    {
        // Both APIs are started before GetCyviMexAPI and GetImageProcAPI hand them out.
        CyviMexSDK.InitCyviMexAPI();
        CyviMexSDK.InitImageProcAPI();
        var api = CyviMexSDK.GetCyviMexAPI();
        var events = new Program();
        // Registered before the search, so events raised during it reach this object.
        api.RegisterCallback(events);
        Console.WriteLine($"API {api.GetAPIVersion()}");

        api.FindAllDevices(1.0);
        foreach (var camera in api.GetAllDevices())
        {
            var ip = camera.GetAddress();
            // The address's low four bytes print as dotted octets, most significant byte first;
            // for example, 0xC0A80105 gives 192.168.1.5.
            Console.WriteLine($"{camera.GetManufacturerName()} {camera.GetModelName()} serial {camera.GetSerialNumber()} " +
                              $"at {ip >> 24}.{(ip >> 16) & 255}.{(ip >> 8) & 255}.{ip & 255}");
        }

        // Uses the first camera the search listed.
        var device = api.GetAllDevices()[0];
        device.Connect();
        device.SetIntegerNodeValue("Width", 320);
        device.SetIntegerNodeValue("Height", 240);
        device.SetStringNodeValue("PixelFormat", "Mono8");
        // These reads come after the writes, so the printed values are what the device holds now.
        device.GetIntegerNodeValue("Width", out long width);
        device.GetFloatNodeValue("ExposureTime", out double exposure);
        device.GetFloatNodeUnit("ExposureTime", out string unit);
        device.GetStringNodeValue("PixelFormat", out string pixelFormat);
        Console.WriteLine($"Width {width}, ExposureTime {exposure} {unit}, PixelFormat {pixelFormat}");

        // Acquisition starts before the wait, so an image can arrive within it; GetImageInfo then
        // fills image through ref.
        device.CommandNodeExecute("AcquisitionStart");
        device.WaitForImage(1.0);
        IImageInfo image = null;
        device.GetImageInfo(ref image);
        image.GetSize(out uint sizeX, out uint sizeY);
        Console.WriteLine($"Image {image.GetImageID()}: {sizeX} x {sizeY}");

        var processing = CyviMexSDK.GetImageProcAPI();
        var algorithm = processing.GetAlgorithmByName("Threshold");
        IImageBitmap output = null;
        IParams parameters = null;
        IResults results = null;
        // The output bitmap, params and results must exist before ExecuteAlgorithm, which takes
        // all three.
        processing.CreateBitmap(ref output);
        algorithm.CreateParams(ref parameters);
        algorithm.CreateResults(ref results);
        parameters.SetIntegerNodeValue("Threshold", 100);
        processing.ExecuteAlgorithm(algorithm, image, output, parameters, results);
        results.GetIntegerNodeValue("PixelsAbove", out long above);
        results.GetFloatNodeValue("MeanValue", out double mean);
        Console.WriteLine($"{algorithm.GetName()}: {above} pixels at or above 100, mean {mean:F1}");

        device.PopImage(image);
        device.Disconnect();
        api.UnregisterCallback(events);
        // The APIs exit in the reverse order of their Init calls.
        CyviMexSDK.ExitImageProcAPI();
        CyviMexSDK.ExitCyviMexAPI();
    }
}

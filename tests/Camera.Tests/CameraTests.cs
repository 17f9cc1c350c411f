/*
 * Drives the camera wrapper through xUnit, with a fresh API session for each test. xUnit builds a
 * new instance per test, so the constructor starts the camera API and then the image-processing
 * API, and Dispose exits them in reverse order. The class also serves as the callback target,
 * recording connect, disconnect and log events as strings in arrival order, so one assertion can
 * check a whole sequence. Most device tests follow the same path: search, look up by address,
 * connect, then act. ConnectedCamera bundles that path, and the other tests check the wrapper's
 * return values, out parameters and last-error codes against the simulated cameras.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaldalia;
using Xunit;

/// <summary>The wrapper's jobs, through the camera SDK stand-in. Each test starts the API anew.</summary>
public class CameraTests : IDisposable, ICallbackEvent
{
    /// <summary>
    /// Addresses of the two cameras the search reports. After a full search they are listed first,
    /// then second.
    /// </summary>
    const ulong FirstCamera = 0x7F00000B, SecondCamera = 0x7F00000C;
    /// <summary>
    /// Camera API object fetched after initialisation. It is only used between the constructor and
    /// Dispose.
    /// </summary>
    readonly ICyviMexAPI api;
    /// <summary>
    /// Filled only by the three callback methods below. It stays empty unless a test registers this
    /// instance.
    /// </summary>
    readonly List<string> events = new List<string>();

    public CameraTests()
    {
        // Both APIs are started for every test, so the processing tests can call GetImageProcAPI
        // directly without setup of their own.
        CyviMexSDK.InitCyviMexAPI();
        CyviMexSDK.InitImageProcAPI();
        api = CyviMexSDK.GetCyviMexAPI();
    }

    public void Dispose()
    {
        // Exits in the reverse order of start-up.
        CyviMexSDK.ExitImageProcAPI();
        CyviMexSDK.ExitCyviMexAPI();
    }

    /// <summary>
    /// Each entry is a word followed by a serial number or message text, which is the format
    /// ConnectionCallbacks compares against.
    /// </summary>
    void ICallbackEvent.OnConnect(IDevice device) => events.Add("connect " + device.GetSerialNumber());
    void ICallbackEvent.OnDisconnect(IDevice device) => events.Add("disconnect " + device.GetSerialNumber());
    void ICallbackEvent.OnLog(IDevice device, EventMessage message) => events.Add("log " + message.messageString);

    /// <summary>
    /// Shared setup: search all devices, take the first camera by address and connect it. The test
    /// fails at once if the connect is refused.
    /// </summary>
    IDevice ConnectedCamera()
    {
        api.FindAllDevices(0.1);
        // Index 0 assumes the lookup found the camera. An empty list would throw here instead of
        // failing an assertion.
        var device = api.GetDeviceByAddress(0, FirstCamera)[0];
        Assert.True(device.Connect());
        return device;
    }

    [Fact]
    public void ApiSettings()
    {
        Assert.Equal("1.0.0 (stand-in)", api.GetAPIVersion());
        api.SetHeartbeatTime(2.5);
        Assert.Equal(2.5, api.GetHeartbeatTime());
        api.SetGVCPPort(4000);
        Assert.Equal(4000, api.GetGVCPPort());
        api.SetGVSPPort(1, 30000);
        Assert.Equal(30000, api.GetGVSPPort(1));

        // No error has happened yet, so the first read is 0.
        Assert.Equal(0u, api.GetLastError());
        // Index 1 was accepted above, but index 9 is rejected. The call sets the last error rather
        // than throwing.
        api.SetGVSPPort(9, 30000);
        // Passing false leaves the error in place for the next read. Passing true reads it and
        // clears it, which is why the plain call after it returns 0 again.
        Assert.Equal((uint)GEV_STATUS.INVALID_PARAMETER, api.GetLastError(false));
        Assert.Equal((uint)GEV_STATUS.INVALID_PARAMETER, api.GetLastError(true));
        Assert.Equal(0u, api.GetLastError());

        var parameters = api.GetApiRootParametersNode();
        parameters.GetSubFeatures(out INode[] features);
        // The API root lists just these two parameters, in this order, and still holds the
        // heartbeat value set above. An unknown name gives an invalid node, not null.
        Assert.Equal(new[] { "HeartbeatTime", "GVCPPort" }, features.Select(f => f.GetName()));
        Assert.True(features[0].GetFloatNodeValue(out double heartbeat));
        Assert.Equal(2.5, heartbeat);
        Assert.False(api.GetApiParametersNode("NoSuchNode").IsValid());

        // No camera is connected yet, so there are no frame buffers. Connecting one camera adds
        // exactly one.
        Assert.Equal(0u, api.GetFrameBufferCount());
        ConnectedCamera();
        Assert.Equal(1u, api.GetFrameBufferCount());
    }

    [Fact]
    public void Discovery()
    {
        Assert.Empty(api.GetAllDevices());
        // FindDevice adds only the addressed camera. After FindAllDevices, the list reads first
        // then second rather than in discovery order, and the second camera appears only once.
        api.FindDevice(0, SecondCamera, 0.1);
        Assert.Equal(new[] { SecondCamera }, api.GetAllDevices().Select(d => d.GetAddress()));
        api.FindAllDevices(0.1);
        Assert.Equal(new[] { FirstCamera, SecondCamera }, api.GetAllDevices().Select(d => d.GetAddress()));
        Assert.Equal("SIM0001", api.GetDeviceByAddress(0, FirstCamera).Single().GetSerialNumber());
        // An address with no camera gives an empty list, not null or an exception.
        Assert.Empty(api.GetDeviceByAddress(0, 0x7F000063));
    }

    [Fact]
    public void ConnectionCallbacks()
    {
        // Registering before the search means the discovery events are also recorded.
        Assert.True(api.RegisterCallback(this));
        api.FindDevice(0, FirstCamera, 0.1);
        api.FindAllDevices(0.1);
        var device = api.GetDeviceByAddress(0, FirstCamera)[0];
        device.Connect();
        device.Disconnect();
        Assert.True(api.UnregisterCallback(this));
        // This connect comes after unregistering, so it must not add anything to the event list.
        api.GetDeviceByAddress(0, SecondCamera)[0].Connect();

        // OnConnect fires once per camera when the search finds it, even though the first camera
        // is found twice. Connect only logs, and Disconnect raises OnDisconnect and then a log.
        Assert.Equal(new[] { "connect SIM0001", "connect SIM0002", "log Device connected", "disconnect SIM0001", "log Device disconnected" }, events);
    }

    [Fact]
    public void CallbackRegistrationIsHeldByTheWrapper()
    {
        var other = new CameraTests();
        Assert.True(api.RegisterCallback(this));
        // Only one callback target is held at a time. A second registration is refused, and so is
        // unregistering a target that is not the holder. Unregistering the holder twice fails the
        // second time.
        Assert.False(api.RegisterCallback(other));
        Assert.False(api.UnregisterCallback(other));
        Assert.True(api.UnregisterCallback(this));
        Assert.False(api.UnregisterCallback(this));
    }

    [Fact]
    public void DeviceIdentityAndIpSettings()
    {
        api.FindAllDevices(0.1);
        // Index 1 is the second camera after a full search.
        var device = api.GetAllDevices()[1];
        Assert.Equal("Stand-in Cameras", device.GetManufacturerName());
        Assert.Equal("Simulated GigE camera", device.GetModelName());
        Assert.Equal(0x020000000002UL, device.GetMacAddress());
        Assert.Equal(GEV_CHARACTER_SET.CH_SET_UTF8, device.GetCharacterSet());

        Assert.True(device.SetUserDefinedName("left"));
        Assert.Equal("left", device.GetUserDefinedName());
        // A 26-character name is refused, and the previous name is kept.
        Assert.False(device.SetUserDefinedName("a name longer than sixteen"));
        Assert.Equal("left", device.GetUserDefinedName());

        Assert.True(device.SetIpConfiguration((byte)GEV_IP_CONFIG.CONFIG_DHCP));
        Assert.Equal((byte)GEV_IP_CONFIG.CONFIG_DHCP, device.GetEnabledIpConfiguration());
        // A value outside the accepted configurations is refused rather than stored.
        Assert.False(device.SetIpConfiguration(0x8));

        // Forcing an address takes effect at once: GetAddress and GetSubnetMask report the new
        // values.
        Assert.True(device.ForceIpAddress(0x7F000020, 0xFFFFFF00, 0x7F000001));
        Assert.Equal(0x7F000020UL, device.GetAddress());
        Assert.Equal(0xFFFFFF00u, device.GetSubnetMask());
        device.Connect();
        // Once connected, the camera denies a forced address. This overload returns the device
        // status through the out parameter.
        Assert.False(device.ForceIpAddress(0x7F000021, 0xFFFFFF00, 0x7F000001, out uint status, 0, GVCP_FLAGS.ACK_BIT));
        Assert.Equal((uint)GEV_STATUS.ACCESS_DENIED, status);
    }

    [Fact]
    public void ConnectAndDisconnect()
    {
        // A wrapper around a null handle returns false from Connect instead of throwing.
        var device = new IDevice(IntPtr.Zero);
        Assert.False(device.Connect());
        api.FindAllDevices(0.1);
        device = api.GetAllDevices()[0];
        Assert.True(device.IsConnectable());
        Assert.True(device.Connect());
        Assert.True(device.IsConnected());
        // A connected camera is no longer connectable, so a second Connect fails. After Disconnect
        // the camera remains on the network.
        Assert.False(device.IsConnectable());
        Assert.False(device.Connect());
        device.Disconnect();
        Assert.False(device.IsConnected());
        Assert.True(device.IsOnNetwork());
    }

    [Fact]
    public void RegistersAndMemory()
    {
        api.FindAllDevices(0.1);
        var device = api.GetAllDevices()[0];
        // Registers are stored big-endian. 0x12345678 reads back through GetMemory as bytes 12 34
        // 56 78, and bytes 00 00 01 02 written at 0x104 read back as the register value 0x102.
        Assert.True(device.SetRegister(0x100, 0x12345678));
        Assert.True(device.GetRegister(0x100, out uint value));
        Assert.Equal(0x12345678u, value);
        var bytes = new byte[4];
        Assert.True(device.GetMemory(0x100, 4, bytes));
        Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, bytes);
        Assert.True(device.SetMemory(0x104, 4, new byte[] { 0, 0, 1, 2 }));
        Assert.True(device.GetRegister(0x104, out value));
        Assert.Equal(0x102u, value);

        // 0x102 is not a multiple of four, so the write fails with BAD_ALIGNMENT. The 8-byte read
        // from 0x1FFC is refused with INVALID_ADDRESS.
        Assert.False(device.SetRegister(0x102, 1, out uint status, 0, GVCP_FLAGS.ACK_BIT));
        Assert.Equal((uint)GEV_STATUS.BAD_ALIGNMENT, status);
        Assert.False(device.GetMemory(0x1FFC, 8, new byte[8], out status, 0, GVCP_FLAGS.ACK_BIT));
        Assert.Equal((uint)GEV_STATUS.INVALID_ADDRESS, status);
    }

    [Fact]
    public void DeviceFeaturesByName()
    {
        api.FindAllDevices(0.1);
        var device = api.GetAllDevices()[0];
        // Named features are unavailable until the camera is connected.
        Assert.False(device.IsAvailable("Width"));
        Assert.False(device.GetIntegerNodeValue("Width", out long width));
        device.Connect();

        Assert.True(device.SetIntegerNodeValue("Width", 320));
        Assert.True(device.GetIntegerNodeValue("Width", out width));
        Assert.Equal(320, width);
        Assert.True(device.GetIntegerNodeIncrement("Width", out long increment));
        // Half an increment past 320 is off the step grid, and 4096 is above the maximum of 1280,
        // so both values are refused.
        Assert.False(device.SetIntegerNodeValue("Width", 320 + increment / 2));
        Assert.False(device.SetIntegerNodeValue("Width", 4096));
        Assert.True(device.SetFloatNodeValue("ExposureTime", 250.0));
        Assert.True(device.GetFloatNodeUnit("ExposureTime", out string unit));
        Assert.Equal("us", unit);
        Assert.True(device.SetStringNodeValue("PixelFormat", "Mono16"));
        Assert.True(device.GetEnumNodeValuesList("PixelFormat", out string[] formats));
        Assert.Equal(new[] { "Mono8", "Mono16", "RGB8Packed" }, formats);
        Assert.True(device.SetBooleanNodeValue("ReverseX", true));
        Assert.True(device.GetBooleanNodeValue("ReverseX", out bool reverse) && reverse);
        Assert.True(device.CommandNodeExecute("AcquisitionStart"));
        Assert.True(device.CommandNodeIsDone("AcquisitionStart", out bool done) && done);

        // Each kind of failure leaves its own last-error code: writing a read-only feature,
        // reading an integer feature as a float, and naming a missing feature.
        Assert.False(device.SetStringNodeValue("DeviceModelName", "other"));
        Assert.Equal((uint)GEV_STATUS.WRITE_PROTECT, api.GetLastError());
        Assert.False(device.GetFloatNodeValue("Width", out _));
        Assert.Equal((uint)GEV_STATUS.NOT_IMPLEMENTED, api.GetLastError());
        Assert.False(device.GetIntegerNodeValue("NoSuchFeature", out _));
        Assert.Equal((uint)GEV_STATUS.INVALID_PARAMETER, api.GetLastError());
    }

    [Fact]
    public void FeatureNodes()
    {
        var device = ConnectedCamera();
        var width = device.GetNode("Width");
        Assert.Equal(NODE_TYPES.IInteger, width.GetNodeType());
        Assert.True(width.IsWritable() && width.IsReadable());
        // With true, GetName returns the name including its namespace.
        Assert.Equal("Std::Width", width.GetName(true));
        Assert.True(width.SetIntegerNodeValue(512));
        Assert.True(width.GetIntegerNodeMax(out long max));
        Assert.Equal(1280, max);
        // Imposing read-only on the node blocks later writes, even though the feature reported
        // itself writable.
        width.ImposeAccessMode(ACCESS_MODE.RO);
        Assert.False(width.SetIntegerNodeValue(256));
        Assert.True(width.GetProperty("Description", out string description, out _));
        Assert.Equal("Width of the image in pixels", description);

        var scratch = device.GetNode("DeviceScratch");
        // Register-node bytes land at the node's address. Read as a register, they come back
        // big-endian as 0x01020304.
        Assert.True(scratch.SetRegisterNodeValue(new byte[] { 1, 2, 3, 4 }, 4));
        Assert.True(scratch.GetRegisterNodeAddress(out ulong address));
        Assert.True(device.GetRegister((uint)address, out uint register));
        Assert.Equal(0x01020304u, register);

        device.GetRootNode().GetSubFeatures(out INode[] features);
        Assert.Contains("AcquisitionStart", features.Select(f => f.GetName()));
        device.GetNode("PixelFormat").GetEnumNodeEntriesList(out INode[] entries);
        // The third entry is RGB8Packed, following the value list order shown in
        // DeviceFeaturesByName. Its integer value is its pixel-type code.
        Assert.True(entries[2].GetIntegerNodeValue(out long rgb));
        Assert.Equal((long)GVSP_PIXEL_TYPES.GVSP_PIX_RGB8_PACKED, rgb);
        Assert.False(device.GetNode("NoSuchFeature").IsValid());
    }

    [Fact]
    public void ListsAreNullOrEmptyOnFailureAsEachCallSays()
    {
        var device = ConnectedCamera();
        var width = device.GetNode("Width");
        // Failure outputs differ by call. Enum value lists come back null, while node lists come
        // back as empty arrays.
        Assert.False(width.GetEnumNodeValuesList(out string[] values));
        Assert.Null(values);
        Assert.False(width.GetEnumNodeEntriesList(out INode[] entries));
        Assert.Empty(entries);
        Assert.False(device.GetEnumNodeValuesList("Width", out values));
        Assert.Null(values);
        // An invalid node gives null property names, but a real node lists its properties.
        new INode(IntPtr.Zero).GetPropertyNames(out string[] names);
        Assert.Null(names);
        width.GetSubFeatures(out INode[] features);
        Assert.Empty(features);
        width.GetPropertyNames(out names);
        Assert.Contains("Description", names);
    }

    [Fact]
    public void ParamsAndResultsKeepTheirHandleApartFromTheTree()
    {
        var algorithm = CyviMexSDK.GetImageProcAPI().GetAlgorithmByName("Threshold");
        IParams parameters = null;
        IResults results = null;
        // The algorithm fills the ref arguments with new params and results objects.
        Assert.True(algorithm.CreateParams(ref parameters));
        Assert.True(algorithm.CreateResults(ref results));
        Assert.True(parameters.SetIntegerNodeValue("Threshold", 10));
        Assert.True(parameters.GetIntegerNodeValue("Threshold", out long threshold));
        Assert.Equal(10, threshold);
        Assert.Equal("Parameters", parameters.GetRootNode().GetName());
        // Params expose only the algorithm's own parameters. Results reject writes and hold typed
        // output nodes.
        Assert.False(parameters.IsAvailable("Invert"));
        Assert.False(results.SetIntegerNodeValue("PixelsAbove", 1));
        Assert.Equal(NODE_TYPES.IFloat, results.GetNode("MeanValue").GetNodeType());

        // GetHandle gives the params handle, from which a new wrapper finds the same tree again.
        Assert.True(new IParams(parameters.GetHandle()).GetIntegerNodeValue("Threshold", out threshold));
        Assert.Equal(10, threshold);
        // Both objects are released through the algorithm that created them.
        Assert.True(algorithm.DestroyParams(parameters));
        Assert.True(algorithm.DestroyResults(results));
    }

    [Fact]
    public void ImageAcquisitionAndImageInfo()
    {
        var device = ConnectedCamera();
        // Before acquisition starts, waiting for an image times out and returns false.
        Assert.False(device.WaitForImage(0.1));
        device.SetIntegerNodeValue("Width", 64);
        device.SetIntegerNodeValue("Height", 32);
        device.SetStringNodeValue("PixelFormat", "Mono16");
        // With two frames, two waits fill the buffer. The third wait finds it full, fails, and
        // counts one dropped image.
        Assert.True(device.SetImageBufferFrameCount(2));
        device.CommandNodeExecute("AcquisitionStart");
        Assert.True(device.IsBufferEmpty());
        Assert.True(device.WaitForImage(0.1));
        Assert.True(device.WaitForImage(0.1));
        Assert.True(device.IsBufferFull());
        Assert.False(device.WaitForImage(0.1));
        Assert.True(device.GetStatisticsNode("ImagesDropped").GetIntegerNodeValue(out long dropped));
        Assert.Equal(1, dropped);

        IImageInfo first = null, second = null;
        Assert.True(device.GetImageInfo(ref first));
        Assert.True(first.GetSize(out uint x, out uint y));
        Assert.Equal((64u, 32u), (x, y));
        Assert.True(first.GetPixelType(out uint pixelType));
        Assert.Equal((uint)GVSP_PIXEL_TYPES.GVSP_PIX_MONO16, pixelType);
        // Mono16 takes two bytes per pixel, so a 64-pixel line is 128 bytes and 32 lines are 4096
        // bytes. GetRawData takes a line index from 0 to 31 and returns a null pointer past the
        // last line.
        Assert.Equal(128u, first.GetLineSize());
        Assert.Equal(128u * 32, first.GetRawDataSize());
        Assert.NotEqual(IntPtr.Zero, first.GetRawData(31));
        Assert.Equal(IntPtr.Zero, first.GetRawData(32));

        // HoldImage keeps the first frame pending while GetImageInfo moves on to a newer one. Each
        // frame pops only once, and after both are popped no image remains.
        Assert.True(device.HoldImage(first));
        Assert.Equal(1u, device.GetPendingImagesCount());
        Assert.True(device.GetImageInfo(ref second));
        Assert.True(second.GetImageID() > first.GetImageID());
        Assert.True(second.GetTimestamp() >= first.GetTimestamp());
        Assert.True(device.PopImage(second));
        Assert.False(device.PopImage(second));
        Assert.True(device.PopImage(first));
        Assert.False(device.GetImageInfo(ref first));
    }

    [Fact]
    public void ImageProcessing()
    {
        var device = ConnectedCamera();
        // A 16 by 16 frame gives the 256 pixels the counts below rely on.
        device.SetIntegerNodeValue("Width", 16);
        device.SetIntegerNodeValue("Height", 16);
        device.CommandNodeExecute("AcquisitionStart");
        device.WaitForImage(0.1);
        IImageInfo image = null;
        device.GetImageInfo(ref image);

        var processing = CyviMexSDK.GetImageProcAPI();
        // Threshold is the only algorithm, so index 0 is the same algorithm as fetching it by
        // name.
        Assert.Equal(new[] { "Threshold" }, processing.GetAllAlgorithms().Select(a => a.GetName()));
        var algorithm = processing.GetAlgorithmByIndex(0);
        IImageBitmap output = null;
        IParams parameters = null;
        IResults results = null;
        processing.CreateBitmap(ref output);
        algorithm.CreateParams(ref parameters);
        algorithm.CreateResults(ref results);
        parameters.SetIntegerNodeValue("Threshold", 200);
        // Pixels at or above the threshold become 255 in the output and the rest become 0.
        // PixelsAbove counts the first group: 256 - 200 = 56.
        Assert.True(processing.ExecuteAlgorithm(algorithm, image, output, parameters, results));

        // The generated frame counts up by one a byte from the image ID, so 256 pixels take
        // every value once and 56 of them are at or above 200.
        Assert.True(results.GetIntegerNodeValue("PixelsAbove", out long above));
        Assert.Equal(56, above);
        Assert.True(output.GetSize(out uint x, out uint y));
        Assert.Equal((16u, 16u), (x, y));
        var pixels = new byte[256];
        System.Runtime.InteropServices.Marshal.Copy(output.GetRawData(0), pixels, 0, 256);
        Assert.Equal(56, pixels.Count(p => p == 255));
        Assert.Equal(200, pixels.Count(p => p == 0));

        var rgb = new IImageBitmap();
        processing.CreateBitmap(ref rgb);
        // Threshold refuses an RGB input and returns false.
        Assert.True(rgb.Resize((uint)GVSP_PIXEL_TYPES.GVSP_PIX_RGB8_PACKED, 4, 4, 0, 0));
        Assert.False(processing.ExecuteAlgorithm(algorithm, rgb, output, parameters, results));
        // Bitmaps from CreateBitmap are released with DestroyBitmap.
        processing.DestroyBitmap(rgb);
        processing.DestroyBitmap(output);
    }

    [Fact]
    public void PixelTypeHelpers()
    {
        // Three 8-bit channels give 24 bits per pixel.
        Assert.Equal(24u, CyviMexSDK.GvspGetBitsPerPixel(GVSP_PIXEL_TYPES.GVSP_PIX_RGB8_PACKED));
        Assert.True(CyviMexSDK.IsMonoPixelType((uint)GVSP_PIXEL_TYPES.GVSP_PIX_MONO8));
        Assert.True(CyviMexSDK.IsMonoPixelType((uint)GVSP_PIXEL_TYPES.GVSP_PIX_MONO16));
        Assert.False(CyviMexSDK.IsMonoPixelType((uint)GVSP_PIXEL_TYPES.GVSP_PIX_BAYGR8));
        // The check also takes raw codes, not only enum members.
        Assert.False(CyviMexSDK.IsMonoPixelType(0x01080000));
        Assert.True(CyviMexSDK.IsMonoPixelType(0xFFFF0001));

        Assert.Equal(8u, CyviMexSDK.GvspGetBitsDepth(GVSP_PIXEL_TYPES.GVSP_PIX_BGRA8_PACKED));
        Assert.Equal(10u, CyviMexSDK.GvspGetBitsDepth(GVSP_PIXEL_TYPES.GVSP_PIX_MONO10_PACKED));
        Assert.Equal(12u, CyviMexSDK.GvspGetBitsDepth(GVSP_PIXEL_TYPES.GVSP_PIX_RGB12_PLANAR));
        Assert.Equal(16u, CyviMexSDK.GvspGetBitsDepth(GVSP_PIXEL_TYPES.GVSP_PIX_MONO16));
        // A code of 0 reports a depth of 16 bits, not an error value.
        Assert.Equal(16u, CyviMexSDK.GvspGetBitsDepth((GVSP_PIXEL_TYPES)0));
    }
}

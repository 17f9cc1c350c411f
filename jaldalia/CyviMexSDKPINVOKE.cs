/*
 * Declares static extern methods bound to functions exported by the native CyviMexSDK library.
 * They are grouped by name prefix: the API start and stop functions, IAlgorithm, ICyviMexAPI,
 * IDevice, IImageBitmap, IImageInfo, IImageProcAPI, INode, INodeTree, IParams and IResults. Every
 * EntryPoint repeats its method name. No attribute sets CharSet or CallingConvention, so string
 * arguments go as ANSI copies, the platform default calling convention applies, and a bool result
 * or argument crosses as a 4-byte Win32 BOOL. Lists come back as a native pointer plus an element
 * count.
 */
using System;
using System.Runtime.InteropServices;

namespace jaldalia
{
    /// <summary>
    /// The wrapper's P/Invoke entry points into the native camera SDK, one for each function the
    /// wrapper classes call. Handles are IntPtr; strings out are native pointers that the callers
    /// copy with Marshal.PtrToStringAnsi.
    /// </summary>
    class CyviMexSDKPINVOKE
    {
        /// <summary>
        /// The library is resolved at the first call, not at load. The runtime adds the platform's
        /// library extension, such as .dll on Windows, when it searches for this name.
        /// </summary>
        const string Library = "CyviMexSDK";

        /// <summary>
        /// Takes no arguments and returns nothing; it pairs with jaldalia_ExitCyviMexAPI below.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_InitCyviMexAPI")]
        public static extern void jaldalia_InitCyviMexAPI();

        /// <summary>
        /// Counterpart of jaldalia_InitCyviMexAPI, also with no arguments and no result.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ExitCyviMexAPI")]
        public static extern void jaldalia_ExitCyviMexAPI();

        /// <summary>
        /// Returns a bare IntPtr with no arguments, in the same shape as jaldalia_GetImageProcAPI.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_GetCyviMexAPI")]
        public static extern IntPtr jaldalia_GetCyviMexAPI();

        /// <summary>
        /// Same shape as jaldalia_InitCyviMexAPI, for the image processing side.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_InitImageProcAPI")]
        public static extern void jaldalia_InitImageProcAPI();

        /// <summary>
        /// Counterpart of jaldalia_InitImageProcAPI, with no arguments and no result.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ExitImageProcAPI")]
        public static extern void jaldalia_ExitImageProcAPI();

        /// <summary>
        /// Returns a bare IntPtr with no arguments, like jaldalia_GetCyviMexAPI.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_GetImageProcAPI")]
        public static extern IntPtr jaldalia_GetImageProcAPI();

        /// <summary>
        /// The name comes back as an IntPtr rather than a string, so the runtime neither copies nor
        /// frees the native text.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IAlgorithm_GetName")]
        public static extern IntPtr jaldalia_IAlgorithm_GetName(IntPtr h);

        /// <summary>
        /// Same return shape as GetName: an IntPtr to native text.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IAlgorithm_GetDescription")]
        public static extern IntPtr jaldalia_IAlgorithm_GetDescription(IntPtr h);

        /// <summary>
        /// The class comes back as a plain uint; no enum type is declared for it here.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IAlgorithm_GetClass")]
        public static extern uint jaldalia_IAlgorithm_GetClass(IntPtr h);

        /// <summary>
        /// With ref IntPtr, the caller's handle variable goes in, and the native side can overwrite
        /// it with the new params handle.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IAlgorithm_CreateParams")]
        public static extern bool jaldalia_IAlgorithm_CreateParams(IntPtr h, ref IntPtr hParams);

        /// <summary>
        /// Takes by value the handle that CreateParams wrote, together with the same algorithm h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IAlgorithm_DestroyParams")]
        public static extern bool jaldalia_IAlgorithm_DestroyParams(IntPtr h, IntPtr paramsArg);

        /// <summary>
        /// Same ref IntPtr shape as CreateParams, here for a results handle.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IAlgorithm_CreateResults")]
        public static extern bool jaldalia_IAlgorithm_CreateResults(IntPtr h, ref IntPtr hResults);

        /// <summary>
        /// Pairs with CreateResults the way DestroyParams pairs with CreateParams.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IAlgorithm_DestroyResults")]
        public static extern bool jaldalia_IAlgorithm_DestroyResults(IntPtr h, IntPtr results);

        /// <summary>
        /// An algorithm-level query; IImageProcAPI has its own IsUsingSSE, with a setter beside it.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IAlgorithm_IsUsingSSE")]
        public static extern bool jaldalia_IAlgorithm_IsUsingSSE(IntPtr h);

        /// <summary>
        /// An algorithm-level query; IImageProcAPI adds IsCUDACapable and SetUsingCUDA.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IAlgorithm_IsUsingCUDA")]
        public static extern bool jaldalia_IAlgorithm_IsUsingCUDA(IntPtr h);

        /// <summary>
        /// Returns nothing. deviceClass and address are the same pair GetDeviceByAddress takes, and
        /// maxWaitTime is a double as in FindAllDevices.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_FindDevice")]
        public static extern void jaldalia_ICyviMexAPI_FindDevice(IntPtr h, uint deviceClass, ulong address, double maxWaitTime);

        /// <summary>
        /// maxWaitTime is a double; flags is a single byte, so only eight flag bits can be passed.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_FindAllDevices")]
        public static extern void jaldalia_ICyviMexAPI_FindAllDevices(IntPtr h, double maxWaitTime, byte flags);

        /// <summary>
        /// Both outputs are out parameters, so the caller gives them no initial value: list is a
        /// native array pointer and count its length.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_GetAllDevices")]
        public static extern void jaldalia_ICyviMexAPI_GetAllDevices(IntPtr h, out IntPtr list, out uint count);

        /// <summary>
        /// Takes the same class and address as FindDevice, but the result is a list plus a count,
        /// not a single handle.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_GetDeviceByAddress")]
        public static extern void jaldalia_ICyviMexAPI_GetDeviceByAddress(IntPtr h, uint deviceClass, ulong address, out IntPtr list, out uint count);

        /// <summary>
        /// The time is a double, the same type GetHeartbeatTime returns.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_SetHeartbeatTime")]
        public static extern void jaldalia_ICyviMexAPI_SetHeartbeatTime(IntPtr h, double time);

        /// <summary>
        /// Read counterpart of SetHeartbeatTime.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_GetHeartbeatTime")]
        public static extern double jaldalia_ICyviMexAPI_GetHeartbeatTime(IntPtr h);

        /// <summary>
        /// The runtime marshals the callback according to the ICallbackEvent_Function type;
        /// UnregisterCallback takes the same type.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_RegisterCallback")]
        public static extern bool jaldalia_ICyviMexAPI_RegisterCallback(IntPtr h, ICallbackEvent_Function callback);

        /// <summary>
        /// Takes the same callback type as RegisterCallback and returns a bool.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_UnregisterCallback")]
        public static extern bool jaldalia_ICyviMexAPI_UnregisterCallback(IntPtr h, ICallbackEvent_Function callback);

        /// <summary>
        /// A bool query that takes no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_IsUsingGEVKernelDriver")]
        public static extern bool jaldalia_ICyviMexAPI_IsUsingGEVKernelDriver(IntPtr h);

        /// <summary>
        /// clear goes as a 4-byte BOOL; the error code comes back as a plain uint.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_GetLastError")]
        public static extern uint jaldalia_ICyviMexAPI_GetLastError(IntPtr h, bool clear);

        /// <summary>
        /// The version comes back as an IntPtr to native text, not as a string.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_GetAPIVersion")]
        public static extern IntPtr jaldalia_ICyviMexAPI_GetAPIVersion(IntPtr h);

        /// <summary>
        /// A uint count that takes no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_GetFrameBufferCount")]
        public static extern uint jaldalia_ICyviMexAPI_GetFrameBufferCount(IntPtr h);

        /// <summary>
        /// Like GetAPIVersion, returns its text as an IntPtr.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_GetGEVDriverVersion")]
        public static extern IntPtr jaldalia_ICyviMexAPI_GetGEVDriverVersion(IntPtr h);

        /// <summary>
        /// nodeName goes as an ANSI copy, and the node comes back as an IntPtr.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_GetApiParametersNode")]
        public static extern IntPtr jaldalia_ICyviMexAPI_GetApiParametersNode(IntPtr h, string nodeName);

        /// <summary>
        /// Root counterpart of GetApiParametersNode, with no name argument.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_GetApiRootParametersNode")]
        public static extern IntPtr jaldalia_ICyviMexAPI_GetApiRootParametersNode(IntPtr h);

        /// <summary>
        /// The port is a ushort, so its value lies between 0 and 65535.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_GetGVCPPort")]
        public static extern ushort jaldalia_ICyviMexAPI_GetGVCPPort(IntPtr h);

        /// <summary>
        /// Takes the same ushort type that GetGVCPPort returns.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_SetGVCPPort")]
        public static extern void jaldalia_ICyviMexAPI_SetGVCPPort(IntPtr h, ushort gvcpPort);

        /// <summary>
        /// streamIndex is a byte, so it can name indexes 0 through 255.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_GetGVSPPort")]
        public static extern ushort jaldalia_ICyviMexAPI_GetGVSPPort(IntPtr h, byte streamIndex);

        /// <summary>
        /// Takes the same byte streamIndex as GetGVSPPort, followed by the ushort port.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_ICyviMexAPI_SetGVSPPort")]
        public static extern void jaldalia_ICyviMexAPI_SetGVSPPort(IntPtr h, byte streamIndex, ushort gvspPort);

        /// <summary>
        /// The address is a 64-bit ulong here, while GetSubnetMask and GetGateway return 32-bit
        /// uint values.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetAddress")]
        public static extern ulong jaldalia_IDevice_GetAddress(IntPtr h);

        /// <summary>
        /// A 32-bit uint, the same width as the newSubnetMask argument of ForceIpAddress.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetSubnetMask")]
        public static extern uint jaldalia_IDevice_GetSubnetMask(IntPtr h);

        /// <summary>
        /// A 32-bit uint, matching the newGateway argument of ForceIpAddress.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetGateway")]
        public static extern uint jaldalia_IDevice_GetGateway(IntPtr h);

        /// <summary>
        /// A 48-bit MAC address fits in this 64-bit ulong.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetMacAddress")]
        public static extern ulong jaldalia_IDevice_GetMacAddress(IntPtr h);

        /// <summary>
        /// Returns a plain uint, not text.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetVisionVersion")]
        public static extern uint jaldalia_IDevice_GetVisionVersion(IntPtr h);

        /// <summary>
        /// Returns text as an IntPtr, like the other version getters.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetDriverVersion")]
        public static extern IntPtr jaldalia_IDevice_GetDriverVersion(IntPtr h);

        /// <summary>
        /// A per-device bool query with no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_IsBigEndianDevice")]
        public static extern bool jaldalia_IDevice_IsBigEndianDevice(IntPtr h);

        /// <summary>
        /// Returns a uint; no enum type is declared for it here.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetCharacterSet")]
        public static extern uint jaldalia_IDevice_GetCharacterSet(IntPtr h);

        /// <summary>
        /// Returns a byte, the same type SetIpConfiguration takes.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetSupportedIpConfiguration")]
        public static extern byte jaldalia_IDevice_GetSupportedIpConfiguration(IntPtr h);

        /// <summary>
        /// Returns a byte, like GetSupportedIpConfiguration.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetEnabledIpConfiguration")]
        public static extern byte jaldalia_IDevice_GetEnabledIpConfiguration(IntPtr h);

        /// <summary>
        /// ipConfig is a byte, the type that both Get IpConfiguration entries return.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_SetIpConfiguration")]
        public static extern bool jaldalia_IDevice_SetIpConfiguration(IntPtr h, byte ipConfig);

        /// <summary>
        /// Returns text as an IntPtr, as do the next five entries.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetManufacturerName")]
        public static extern IntPtr jaldalia_IDevice_GetManufacturerName(IntPtr h);

        /// <summary>
        /// Returns text as an IntPtr, like GetManufacturerName.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetModelName")]
        public static extern IntPtr jaldalia_IDevice_GetModelName(IntPtr h);

        /// <summary>
        /// Returns text as an IntPtr; compare GetVisionVersion, which returns a uint.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetDeviceVersion")]
        public static extern IntPtr jaldalia_IDevice_GetDeviceVersion(IntPtr h);

        /// <summary>
        /// Returns text as an IntPtr, with no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetManufacturerSpecificInfo")]
        public static extern IntPtr jaldalia_IDevice_GetManufacturerSpecificInfo(IntPtr h);

        /// <summary>
        /// Returns text as an IntPtr; the runtime does not free the native text.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetSerialNumber")]
        public static extern IntPtr jaldalia_IDevice_GetSerialNumber(IntPtr h);

        /// <summary>
        /// Read counterpart of SetUserDefinedName, returning an IntPtr instead of a string.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetUserDefinedName")]
        public static extern IntPtr jaldalia_IDevice_GetUserDefinedName(IntPtr h);

        /// <summary>
        /// userName goes as an ANSI copy, so the native side never sees the .NET string itself.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_SetUserDefinedName")]
        public static extern bool jaldalia_IDevice_SetUserDefinedName(IntPtr h, string userName);

        /// <summary>
        /// The three addresses are 32-bit uint values. status comes back through out, and
        /// maxWaitTime and flags come last, as in SetRegister, GetRegister and the memory calls.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_ForceIpAddress")]
        public static extern bool jaldalia_IDevice_ForceIpAddress(IntPtr h, uint newIpAddress, uint newSubnetMask, uint newGateway, out uint status, double maxWaitTime, uint flags);

        /// <summary>
        /// Returns a bool; its pair, Disconnect, returns nothing.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_Connect")]
        public static extern bool jaldalia_IDevice_Connect(IntPtr h);

        /// <summary>
        /// Returns void, so this call reports nothing back.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_Disconnect")]
        public static extern void jaldalia_IDevice_Disconnect(IntPtr h);

        /// <summary>
        /// A bool query with no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_IsConnected")]
        public static extern bool jaldalia_IDevice_IsConnected(IntPtr h);

        /// <summary>
        /// A bool query, separate from IsConnected.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_IsConnectable")]
        public static extern bool jaldalia_IDevice_IsConnectable(IntPtr h);

        /// <summary>
        /// A bool query, like IsConnectable.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_IsOnNetwork")]
        public static extern bool jaldalia_IDevice_IsOnNetwork(IntPtr h);

        /// <summary>
        /// regAddress and regValue are both 32-bit; status comes back through out, alongside the
        /// bool result.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_SetRegister")]
        public static extern bool jaldalia_IDevice_SetRegister(IntPtr h, uint regAddress, uint regValue, out uint status, double maxWaitTime, uint flags);

        /// <summary>
        /// Both regValue and status come back through out parameters.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetRegister")]
        public static extern bool jaldalia_IDevice_GetRegister(IntPtr h, uint regAddress, out uint regValue, out uint status, double maxWaitTime, uint flags);

        /// <summary>
        /// length is a ushort, so one call covers at most 65535 bytes. byte is blittable, so buffer
        /// is pinned and passed directly, and the marshaler does not compare length with
        /// buffer.Length.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetMemory")]
        public static extern bool jaldalia_IDevice_GetMemory(IntPtr h, uint startRegAddress, ushort length, byte[] buffer, out uint status, double maxWaitTime, uint flags);

        /// <summary>
        /// Same shape as GetMemory, with the same pinned byte buffer and ushort length.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_SetMemory")]
        public static extern bool jaldalia_IDevice_SetMemory(IntPtr h, uint startRegAddress, ushort length, byte[] buffer, out uint status, double maxWaitTime, uint flags);

        /// <summary>
        /// Returns a bool, with the wait limit given as a double.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_WaitForImage")]
        public static extern bool jaldalia_IDevice_WaitForImage(IntPtr h, double maxWaitTime);

        /// <summary>
        /// Same ref IntPtr shape as CreateParams: the native side can write an image info handle
        /// into the caller's variable.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetImageInfo")]
        public static extern bool jaldalia_IDevice_GetImageInfo(IntPtr h, ref IntPtr hImageInfo);

        /// <summary>
        /// Takes by value the handle that GetImageInfo wrote.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_PopImage")]
        public static extern bool jaldalia_IDevice_PopImage(IntPtr h, IntPtr imageInfo);

        /// <summary>
        /// Takes the same handle shape as PopImage.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_HoldImage")]
        public static extern bool jaldalia_IDevice_HoldImage(IntPtr h, IntPtr imageInfo);

        /// <summary>
        /// Returns void and takes no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_ClearImageBuffer")]
        public static extern void jaldalia_IDevice_ClearImageBuffer(IntPtr h);

        /// <summary>
        /// A bool query on the device's image buffer.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_IsBufferEmpty")]
        public static extern bool jaldalia_IDevice_IsBufferEmpty(IntPtr h);

        /// <summary>
        /// A bool query, the partner of IsBufferEmpty.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_IsBufferFull")]
        public static extern bool jaldalia_IDevice_IsBufferFull(IntPtr h);

        /// <summary>
        /// framesCount is a uint, the type GetImageBufferFrameCount returns.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_SetImageBufferFrameCount")]
        public static extern bool jaldalia_IDevice_SetImageBufferFrameCount(IntPtr h, uint framesCount);

        /// <summary>
        /// Read counterpart of SetImageBufferFrameCount.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetImageBufferFrameCount")]
        public static extern uint jaldalia_IDevice_GetImageBufferFrameCount(IntPtr h);

        /// <summary>
        /// A uint count with no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetPendingImagesCount")]
        public static extern uint jaldalia_IDevice_GetPendingImagesCount(IntPtr h);

        /// <summary>
        /// nodeName goes as an ANSI copy, and the node comes back as an IntPtr, as from
        /// INodeTree_GetNode.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetNode")]
        public static extern IntPtr jaldalia_IDevice_GetNode(IntPtr h, string nodeName);

        /// <summary>
        /// Root counterpart of GetNode, with no name argument.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetRootNode")]
        public static extern IntPtr jaldalia_IDevice_GetRootNode(IntPtr h);

        /// <summary>
        /// Same name-based shape as INodeTree_IsImplemented.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_IsImplemented")]
        public static extern bool jaldalia_IDevice_IsImplemented(IntPtr h, string nodeName);

        /// <summary>
        /// Same shape as IsImplemented, and a separate query from it.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_IsAvailable")]
        public static extern bool jaldalia_IDevice_IsAvailable(IntPtr h, string nodeName);

        /// <summary>
        /// The device-level accessors name the node on each call, while the INode versions act on a
        /// node handle alone. The value comes back as a 64-bit long.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetIntegerNodeValue")]
        public static extern bool jaldalia_IDevice_GetIntegerNodeValue(IntPtr h, string nodeName, out long nodeValue);

        /// <summary>
        /// Takes a long, matching the out long of the getter.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_SetIntegerNodeValue")]
        public static extern bool jaldalia_IDevice_SetIntegerNodeValue(IntPtr h, string nodeName, long nodeValue);

        /// <summary>
        /// Same name and out long shape as GetIntegerNodeValue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetIntegerNodeMin")]
        public static extern bool jaldalia_IDevice_GetIntegerNodeMin(IntPtr h, string nodeName, out long nodeMinValue);

        /// <summary>
        /// Same shape as GetIntegerNodeMin.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetIntegerNodeMax")]
        public static extern bool jaldalia_IDevice_GetIntegerNodeMax(IntPtr h, string nodeName, out long nodeMaxValue);

        /// <summary>
        /// Same out long shape as Min and Max.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetIntegerNodeIncrement")]
        public static extern bool jaldalia_IDevice_GetIntegerNodeIncrement(IntPtr h, string nodeName, out long nodeIncrement);

        /// <summary>
        /// The representation comes back as a plain uint.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetIntegerNodeRepresentation")]
        public static extern bool jaldalia_IDevice_GetIntegerNodeRepresentation(IntPtr h, string nodeName, out uint representation);

        /// <summary>
        /// The float accessors use double where the integer ones use long.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetFloatNodeValue")]
        public static extern bool jaldalia_IDevice_GetFloatNodeValue(IntPtr h, string nodeName, out double nodeValue);

        /// <summary>
        /// Takes a double, matching the out double of the getter.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_SetFloatNodeValue")]
        public static extern bool jaldalia_IDevice_SetFloatNodeValue(IntPtr h, string nodeName, double nodeValue);

        /// <summary>
        /// Same shape as GetFloatNodeValue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetFloatNodeMin")]
        public static extern bool jaldalia_IDevice_GetFloatNodeMin(IntPtr h, string nodeName, out double nodeMinValue);

        /// <summary>
        /// Same shape as GetFloatNodeMin.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetFloatNodeMax")]
        public static extern bool jaldalia_IDevice_GetFloatNodeMax(IntPtr h, string nodeName, out double nodeMaxValue);

        /// <summary>
        /// Same out double shape as Min and Max.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetFloatNodeIncrement")]
        public static extern bool jaldalia_IDevice_GetFloatNodeIncrement(IntPtr h, string nodeName, out double nodeIncrement);

        /// <summary>
        /// The unit comes back as an out IntPtr to native text, not as a string.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetFloatNodeUnit")]
        public static extern bool jaldalia_IDevice_GetFloatNodeUnit(IntPtr h, string nodeName, out IntPtr nodeUnit);

        /// <summary>
        /// Returns a uint, like GetIntegerNodeRepresentation.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetFloatNodeRepresentation")]
        public static extern bool jaldalia_IDevice_GetFloatNodeRepresentation(IntPtr h, string nodeName, out uint representation);

        /// <summary>
        /// Returns a list plus a count, the same pair as GetAllDevices, along with a bool result.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetEnumNodeValuesList")]
        public static extern bool jaldalia_IDevice_GetEnumNodeValuesList(IntPtr h, string nodeName, out IntPtr list, out uint count);

        /// <summary>
        /// Same list and count shape as GetEnumNodeValuesList.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetEnumNodeEntriesList")]
        public static extern bool jaldalia_IDevice_GetEnumNodeEntriesList(IntPtr h, string nodeName, out IntPtr list, out uint count);

        /// <summary>
        /// The value comes back as an out IntPtr, while SetStringNodeValue takes a string.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetStringNodeValue")]
        public static extern bool jaldalia_IDevice_GetStringNodeValue(IntPtr h, string nodeName, out IntPtr nodeValue);

        /// <summary>
        /// Both strings go as ANSI copies.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_SetStringNodeValue")]
        public static extern bool jaldalia_IDevice_SetStringNodeValue(IntPtr h, string nodeName, string nodeValue);

        /// <summary>
        /// The maximum length comes back as a long.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetStringNodeMaxLength")]
        public static extern bool jaldalia_IDevice_GetStringNodeMaxLength(IntPtr h, string nodeName, out long maxLength);

        /// <summary>
        /// out bool reads the value as a 4-byte BOOL.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetBooleanNodeValue")]
        public static extern bool jaldalia_IDevice_GetBooleanNodeValue(IntPtr h, string nodeName, out bool nodeValue);

        /// <summary>
        /// nodeValue goes as a 4-byte BOOL.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_SetBooleanNodeValue")]
        public static extern bool jaldalia_IDevice_SetBooleanNodeValue(IntPtr h, string nodeName, bool nodeValue);

        /// <summary>
        /// Takes only the node name; there is no value to pass.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_CommandNodeExecute")]
        public static extern bool jaldalia_IDevice_CommandNodeExecute(IntPtr h, string nodeName);

        /// <summary>
        /// isDone comes back through out, separate from the bool result.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_CommandNodeIsDone")]
        public static extern bool jaldalia_IDevice_CommandNodeIsDone(IntPtr h, string nodeName, out bool isDone);

        /// <summary>
        /// Same name-based shape as GetNode, returning an IntPtr.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetStatisticsNode")]
        public static extern IntPtr jaldalia_IDevice_GetStatisticsNode(IntPtr h, string nodeName);

        /// <summary>
        /// Root counterpart of GetStatisticsNode.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetRootStatisticsNode")]
        public static extern IntPtr jaldalia_IDevice_GetRootStatisticsNode(IntPtr h);

        /// <summary>
        /// Returns void and takes no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_ResetImageQueue")]
        public static extern void jaldalia_IDevice_ResetImageQueue(IntPtr h);

        /// <summary>
        /// framesCount is a uint; the call returns a bool.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_InitKernelImageQueue")]
        public static extern bool jaldalia_IDevice_InitKernelImageQueue(IntPtr h, uint framesCount);

        /// <summary>
        /// Same shape as InitKernelImageQueue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_InitUserImageQueue")]
        public static extern bool jaldalia_IDevice_InitUserImageQueue(IntPtr h, uint framesCount);

        /// <summary>
        /// Returns the size as a uint, the same type as the bufferSize argument of
        /// AddToUserImageQueue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_GetMinUserImageSize")]
        public static extern uint jaldalia_IDevice_GetMinUserImageSize(IntPtr h);

        /// <summary>
        /// buffer is an IntPtr, not a byte[], so the marshaler neither pins nor copies anything.
        /// The memory behind it is the caller's to allocate and keep.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IDevice_AddToUserImageQueue")]
        public static extern bool jaldalia_IDevice_AddToUserImageQueue(IntPtr h, IntPtr buffer, uint bufferSize);

        /// <summary>
        /// Returns a ushort, with no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_GetRawDataType")]
        public static extern ushort jaldalia_IImageBitmap_GetRawDataType(IntPtr h);

        /// <summary>
        /// Returns a uint, the same type as the rawDataLoc argument of Resize.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_GetRawDataLoc")]
        public static extern uint jaldalia_IImageBitmap_GetRawDataLoc(IntPtr h);

        /// <summary>
        /// Returns the ID as a uint, read without changing it.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_GetRawDataID")]
        public static extern uint jaldalia_IImageBitmap_GetRawDataID(IntPtr h);

        /// <summary>
        /// lineIndex is a uint. The result is a raw pointer, so reading it takes Marshal.Copy or
        /// unsafe code.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_GetRawData")]
        public static extern IntPtr jaldalia_IImageBitmap_GetRawData(IntPtr h, uint lineIndex);

        /// <summary>
        /// Returns a size as a uint.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_GetRawDataSize")]
        public static extern uint jaldalia_IImageBitmap_GetRawDataSize(IntPtr h);

        /// <summary>
        /// Returns a size as a uint, separate from GetRawDataSize.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_GetRawBufferSize")]
        public static extern uint jaldalia_IImageBitmap_GetRawBufferSize(IntPtr h);

        /// <summary>
        /// Returns the line size as a uint.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_GetLineSize")]
        public static extern uint jaldalia_IImageBitmap_GetLineSize(IntPtr h);

        /// <summary>
        /// Both dimensions come back as out uint values.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_GetSize")]
        public static extern bool jaldalia_IImageBitmap_GetSize(IntPtr h, out uint countX, out uint sizeY);

        /// <summary>
        /// Same out pair shape as GetSize.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_GetPadding")]
        public static extern bool jaldalia_IImageBitmap_GetPadding(IntPtr h, out uint paddingX, out uint paddingY);

        /// <summary>
        /// The pixel type comes back as an out uint.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_GetPixelType")]
        public static extern bool jaldalia_IImageBitmap_GetPixelType(IntPtr h, out uint pixelType);

        /// <summary>
        /// All six arguments are uint, matching what GetPixelType, GetSize, GetPadding and
        /// GetRawDataLoc return.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_Resize")]
        public static extern bool jaldalia_IImageBitmap_Resize(IntPtr h, uint pixelType, uint sizeX, uint sizeY, uint paddingX, uint paddingY, uint rawDataLoc);

        /// <summary>
        /// Returns void and takes no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_Reset")]
        public static extern void jaldalia_IImageBitmap_Reset(IntPtr h);

        /// <summary>
        /// Returns void, the acting counterpart of GetRawDataID.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageBitmap_IncRawDataID")]
        public static extern void jaldalia_IImageBitmap_IncRawDataID(IntPtr h);

        /// <summary>
        /// The timestamp is a 64-bit ulong.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageInfo_GetTimestamp")]
        public static extern ulong jaldalia_IImageInfo_GetTimestamp(IntPtr h);

        /// <summary>
        /// A 64-bit ulong, separate from GetTimestamp.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageInfo_GetCameraTimestamp")]
        public static extern ulong jaldalia_IImageInfo_GetCameraTimestamp(IntPtr h);

        /// <summary>
        /// Both offsets come back as out uint values.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageInfo_GetOffset")]
        public static extern bool jaldalia_IImageInfo_GetOffset(IntPtr h, out uint offsetX, out uint offsetY);

        /// <summary>
        /// Returns the stream ID as a ushort.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageInfo_GetStreamID")]
        public static extern ushort jaldalia_IImageInfo_GetStreamID(IntPtr h);

        /// <summary>
        /// The image ID is a 64-bit ulong.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageInfo_GetImageID")]
        public static extern ulong jaldalia_IImageInfo_GetImageID(IntPtr h);

        /// <summary>
        /// Returns a uint count.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageInfo_GetMissingPackets")]
        public static extern uint jaldalia_IImageInfo_GetMissingPackets(IntPtr h);

        /// <summary>
        /// nodeName goes as an ANSI copy, and the result is an IntPtr.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageInfo_GetChunkNode")]
        public static extern IntPtr jaldalia_IImageInfo_GetChunkNode(IntPtr h, string nodeName);

        /// <summary>
        /// Root counterpart of GetChunkNode.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageInfo_GetChunkRootNode")]
        public static extern IntPtr jaldalia_IImageInfo_GetChunkRootNode(IntPtr h);

        /// <summary>
        /// A bool query that takes a node name.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageInfo_IsReadable")]
        public static extern bool jaldalia_IImageInfo_IsReadable(IntPtr h, string nodeName);

        /// <summary>
        /// Returns void, so its only output is the handle written through ref hBitmap.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_CreateBitmap")]
        public static extern void jaldalia_IImageProcAPI_CreateBitmap(IntPtr h, ref IntPtr hBitmap);

        /// <summary>
        /// Takes by value the handle that CreateBitmap wrote.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_DestroyBitmap")]
        public static extern void jaldalia_IImageProcAPI_DestroyBitmap(IntPtr h, IntPtr image);

        /// <summary>
        /// Returns a list plus a count, as in GetAllDevices.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_GetAllAlgorithms")]
        public static extern void jaldalia_IImageProcAPI_GetAllAlgorithms(IntPtr h, out IntPtr list, out uint count);

        /// <summary>
        /// Returns a uint count.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_GetAlgorithmCount")]
        public static extern uint jaldalia_IImageProcAPI_GetAlgorithmCount(IntPtr h);

        /// <summary>
        /// index is a uint, and the result is an IntPtr.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_GetAlgorithmByIndex")]
        public static extern IntPtr jaldalia_IImageProcAPI_GetAlgorithmByIndex(IntPtr h, uint index);

        /// <summary>
        /// algorithmName goes as an ANSI copy.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_GetAlgorithmByName")]
        public static extern IntPtr jaldalia_IImageProcAPI_GetAlgorithmByName(IntPtr h, string algorithmName);

        /// <summary>
        /// All five handles go by value, so this call cannot replace any of them; the bool is its
        /// only result.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_ExecuteAlgorithm")]
        public static extern bool jaldalia_IImageProcAPI_ExecuteAlgorithm(IntPtr h, IntPtr algorithm, IntPtr inputBitmap, IntPtr outputBitmap, IntPtr paramsArg, IntPtr results);

        /// <summary>
        /// Processing-wide query; its setter is SetUsingSSE.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_IsUsingSSE")]
        public static extern bool jaldalia_IImageProcAPI_IsUsingSSE(IntPtr h);

        /// <summary>
        /// isUsingSSE goes as a 4-byte BOOL.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_SetUsingSSE")]
        public static extern void jaldalia_IImageProcAPI_SetUsingSSE(IntPtr h, bool isUsingSSE);

        /// <summary>
        /// A bool query, separate from IsUsingCUDA.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_IsCUDACapable")]
        public static extern bool jaldalia_IImageProcAPI_IsCUDACapable(IntPtr h);

        /// <summary>
        /// Read counterpart of SetUsingCUDA.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_IsUsingCUDA")]
        public static extern bool jaldalia_IImageProcAPI_IsUsingCUDA(IntPtr h);

        /// <summary>
        /// isUsingCUDA goes as a 4-byte BOOL.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IImageProcAPI_SetUsingCUDA")]
        public static extern void jaldalia_IImageProcAPI_SetUsingCUDA(IntPtr h, bool isUsingCUDA);

        /// <summary>
        /// Returns a uint, the same type ImposeAccessMode takes.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetAccessMode")]
        public static extern uint jaldalia_INode_GetAccessMode(IntPtr h);

        /// <summary>
        /// fullQualified goes as a 4-byte BOOL, and the name comes back as an IntPtr.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetName")]
        public static extern IntPtr jaldalia_INode_GetName(IntPtr h, bool fullQualified);

        /// <summary>
        /// Returns a uint.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetNameSpace")]
        public static extern uint jaldalia_INode_GetNameSpace(IntPtr h);

        /// <summary>
        /// Returns a uint, the same type ImposeVisibility takes.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetVisibility")]
        public static extern uint jaldalia_INode_GetVisibility(IntPtr h);

        /// <summary>
        /// Returns void and takes no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_InvalidateNode")]
        public static extern void jaldalia_INode_InvalidateNode(IntPtr h);

        /// <summary>
        /// A bool query with no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_IsCachable")]
        public static extern bool jaldalia_INode_IsCachable(IntPtr h);

        /// <summary>
        /// Returns a uint.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetCachingMode")]
        public static extern uint jaldalia_INode_GetCachingMode(IntPtr h);

        /// <summary>
        /// The polling time is a signed 64-bit long.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetPollingTime")]
        public static extern long jaldalia_INode_GetPollingTime(IntPtr h);

        /// <summary>
        /// Returns text as an IntPtr.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetToolTip")]
        public static extern IntPtr jaldalia_INode_GetToolTip(IntPtr h);

        /// <summary>
        /// Returns text as an IntPtr, like GetToolTip.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetDescription")]
        public static extern IntPtr jaldalia_INode_GetDescription(IntPtr h);

        /// <summary>
        /// Returns an IntPtr, like GetDescription.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetDisplayName")]
        public static extern IntPtr jaldalia_INode_GetDisplayName(IntPtr h);

        /// <summary>
        /// Returns an IntPtr, like the three entries before it.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetEventID")]
        public static extern IntPtr jaldalia_INode_GetEventID(IntPtr h);

        /// <summary>
        /// A bool query with no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_IsStreamable")]
        public static extern bool jaldalia_INode_IsStreamable(IntPtr h);

        /// <summary>
        /// The names come back as a list plus a count.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetPropertyNames")]
        public static extern void jaldalia_INode_GetPropertyNames(IntPtr h, out IntPtr list, out uint count);

        /// <summary>
        /// value and attribute are two separate out pointers for one propertyName.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetProperty")]
        public static extern bool jaldalia_INode_GetProperty(IntPtr h, string propertyName, out IntPtr value, out IntPtr attribute);

        /// <summary>
        /// Takes the same uint type that GetAccessMode returns.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_ImposeAccessMode")]
        public static extern void jaldalia_INode_ImposeAccessMode(IntPtr h, uint imposedAccessMode);

        /// <summary>
        /// Takes the same uint type that GetVisibility returns.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_ImposeVisibility")]
        public static extern void jaldalia_INode_ImposeVisibility(IntPtr h, uint imposedVisibility);

        /// <summary>
        /// Returns an IntPtr with no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetAlias")]
        public static extern IntPtr jaldalia_INode_GetAlias(IntPtr h);

        /// <summary>
        /// Returns the node type as a uint.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetNodeType")]
        public static extern uint jaldalia_INode_GetNodeType(IntPtr h);

        /// <summary>
        /// Returns a list plus a count.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetSubFeatures")]
        public static extern void jaldalia_INode_GetSubFeatures(IntPtr h, out IntPtr list, out uint count);

        /// <summary>
        /// A bool query with no arguments beyond h.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_IsSelector")]
        public static extern bool jaldalia_INode_IsSelector(IntPtr h);

        /// <summary>
        /// Same list and count shape as GetSubFeatures.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetSelectedFeatures")]
        public static extern void jaldalia_INode_GetSelectedFeatures(IntPtr h, out IntPtr list, out uint count);

        /// <summary>
        /// Same shape as GetSelectedFeatures.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetSelectingFeatures")]
        public static extern void jaldalia_INode_GetSelectingFeatures(IntPtr h, out IntPtr list, out uint count);

        /// <summary>
        /// Handle-only form of IDevice_GetIntegerNodeValue: the node is h itself, so no name is
        /// passed.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetIntegerNodeValue")]
        public static extern bool jaldalia_INode_GetIntegerNodeValue(IntPtr h, out long nodeValue);

        /// <summary>
        /// Handle-only form of the integer setter.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_SetIntegerNodeValue")]
        public static extern bool jaldalia_INode_SetIntegerNodeValue(IntPtr h, long nodeValue);

        /// <summary>
        /// Handle-only form of GetIntegerNodeMin.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetIntegerNodeMin")]
        public static extern bool jaldalia_INode_GetIntegerNodeMin(IntPtr h, out long nodeMinValue);

        /// <summary>
        /// Handle-only form of GetIntegerNodeMax.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetIntegerNodeMax")]
        public static extern bool jaldalia_INode_GetIntegerNodeMax(IntPtr h, out long nodeMaxValue);

        /// <summary>
        /// Handle-only form of GetIntegerNodeIncrement.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetIntegerNodeIncrement")]
        public static extern bool jaldalia_INode_GetIntegerNodeIncrement(IntPtr h, out long nodeIncrement);

        /// <summary>
        /// Handle-only form of GetIntegerNodeRepresentation.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetIntegerNodeRepresentation")]
        public static extern bool jaldalia_INode_GetIntegerNodeRepresentation(IntPtr h, out uint representation);

        /// <summary>
        /// Handle-only form of GetFloatNodeValue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetFloatNodeValue")]
        public static extern bool jaldalia_INode_GetFloatNodeValue(IntPtr h, out double nodeValue);

        /// <summary>
        /// Handle-only form of the float setter.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_SetFloatNodeValue")]
        public static extern bool jaldalia_INode_SetFloatNodeValue(IntPtr h, double nodeValue);

        /// <summary>
        /// Handle-only form of GetFloatNodeMin.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetFloatNodeMin")]
        public static extern bool jaldalia_INode_GetFloatNodeMin(IntPtr h, out double nodeMinValue);

        /// <summary>
        /// Handle-only form of GetFloatNodeMax.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetFloatNodeMax")]
        public static extern bool jaldalia_INode_GetFloatNodeMax(IntPtr h, out double nodeMaxValue);

        /// <summary>
        /// Handle-only form of GetFloatNodeIncrement.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetFloatNodeIncrement")]
        public static extern bool jaldalia_INode_GetFloatNodeIncrement(IntPtr h, out double nodeIncrement);

        /// <summary>
        /// The unit comes back as an out IntPtr to native text.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetFloatNodeUnit")]
        public static extern bool jaldalia_INode_GetFloatNodeUnit(IntPtr h, out IntPtr text);

        /// <summary>
        /// Handle-only form of GetFloatNodeRepresentation.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetFloatNodeRepresentation")]
        public static extern bool jaldalia_INode_GetFloatNodeRepresentation(IntPtr h, out uint representation);

        /// <summary>
        /// Handle-only form, returning a list plus a count.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetEnumNodeValuesList")]
        public static extern bool jaldalia_INode_GetEnumNodeValuesList(IntPtr h, out IntPtr list, out uint count);

        /// <summary>
        /// Handle-only form of GetEnumNodeEntriesList.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetEnumNodeEntriesList")]
        public static extern bool jaldalia_INode_GetEnumNodeEntriesList(IntPtr h, out IntPtr list, out uint count);

        /// <summary>
        /// The text comes back as an out IntPtr, while the setter takes a string.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetStringNodeValue")]
        public static extern bool jaldalia_INode_GetStringNodeValue(IntPtr h, out IntPtr text);

        /// <summary>
        /// nodeValue goes as an ANSI copy.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_SetStringNodeValue")]
        public static extern bool jaldalia_INode_SetStringNodeValue(IntPtr h, string nodeValue);

        /// <summary>
        /// Handle-only form of GetStringNodeMaxLength.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetStringNodeMaxLength")]
        public static extern bool jaldalia_INode_GetStringNodeMaxLength(IntPtr h, out long maxLength);

        /// <summary>
        /// out bool reads the value as a 4-byte BOOL.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetBooleanNodeValue")]
        public static extern bool jaldalia_INode_GetBooleanNodeValue(IntPtr h, out bool nodeValue);

        /// <summary>
        /// Handle-only form of the boolean setter.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_SetBooleanNodeValue")]
        public static extern bool jaldalia_INode_SetBooleanNodeValue(IntPtr h, bool nodeValue);

        /// <summary>
        /// Takes nothing beyond the node handle.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_CommandNodeExecute")]
        public static extern bool jaldalia_INode_CommandNodeExecute(IntPtr h);

        /// <summary>
        /// isDone comes back through out, separate from the bool result.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_CommandNodeIsDone")]
        public static extern bool jaldalia_INode_CommandNodeIsDone(IntPtr h, out bool isDone);

        /// <summary>
        /// length is a ulong. byte[] is pinned and passed directly, and the marshaler does not
        /// check length against the array.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_SetRegisterNodeValue")]
        public static extern bool jaldalia_INode_SetRegisterNodeValue(IntPtr h, byte[] bufferPtr, ulong length);

        /// <summary>
        /// Same pinned byte[] and ulong length as SetRegisterNodeValue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetRegisterNodeValue")]
        public static extern bool jaldalia_INode_GetRegisterNodeValue(IntPtr h, byte[] bufferPtr, ulong length);

        /// <summary>
        /// Returns an out ulong, the same type the register value calls take as length.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetRegisterNodeLength")]
        public static extern bool jaldalia_INode_GetRegisterNodeLength(IntPtr h, out ulong regLength);

        /// <summary>
        /// The address comes back as an out ulong.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INode_GetRegisterNodeAddress")]
        public static extern bool jaldalia_INode_GetRegisterNodeAddress(IntPtr h, out ulong regAddress);

        /// <summary>
        /// Same signature as IDevice_GetNode; only the handle differs.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetNode")]
        public static extern IntPtr jaldalia_INodeTree_GetNode(IntPtr h, string nodeName);

        /// <summary>
        /// Same signature as IDevice_GetRootNode.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetRootNode")]
        public static extern IntPtr jaldalia_INodeTree_GetRootNode(IntPtr h);

        /// <summary>
        /// Same signature as IDevice_IsImplemented.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_IsImplemented")]
        public static extern bool jaldalia_INodeTree_IsImplemented(IntPtr h, string nodeName);

        /// <summary>
        /// Same signature as IDevice_IsAvailable.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_IsAvailable")]
        public static extern bool jaldalia_INodeTree_IsAvailable(IntPtr h, string nodeName);

        /// <summary>
        /// Same signature as IDevice_GetIntegerNodeValue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetIntegerNodeValue")]
        public static extern bool jaldalia_INodeTree_GetIntegerNodeValue(IntPtr h, string nodeName, out long nodeValue);

        /// <summary>
        /// Same signature as IDevice_SetIntegerNodeValue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_SetIntegerNodeValue")]
        public static extern bool jaldalia_INodeTree_SetIntegerNodeValue(IntPtr h, string nodeName, long nodeValue);

        /// <summary>
        /// Same signature as IDevice_GetIntegerNodeMin.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetIntegerNodeMin")]
        public static extern bool jaldalia_INodeTree_GetIntegerNodeMin(IntPtr h, string nodeName, out long nodeMinValue);

        /// <summary>
        /// Same signature as IDevice_GetIntegerNodeMax.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetIntegerNodeMax")]
        public static extern bool jaldalia_INodeTree_GetIntegerNodeMax(IntPtr h, string nodeName, out long nodeMaxValue);

        /// <summary>
        /// Same signature as IDevice_GetIntegerNodeIncrement.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetIntegerNodeIncrement")]
        public static extern bool jaldalia_INodeTree_GetIntegerNodeIncrement(IntPtr h, string nodeName, out long nodeIncrement);

        /// <summary>
        /// Same signature as IDevice_GetIntegerNodeRepresentation.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetIntegerNodeRepresentation")]
        public static extern bool jaldalia_INodeTree_GetIntegerNodeRepresentation(IntPtr h, string nodeName, out uint representation);

        /// <summary>
        /// Same signature as IDevice_GetFloatNodeValue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetFloatNodeValue")]
        public static extern bool jaldalia_INodeTree_GetFloatNodeValue(IntPtr h, string nodeName, out double nodeValue);

        /// <summary>
        /// Same signature as IDevice_SetFloatNodeValue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_SetFloatNodeValue")]
        public static extern bool jaldalia_INodeTree_SetFloatNodeValue(IntPtr h, string nodeName, double nodeValue);

        /// <summary>
        /// Same signature as IDevice_GetFloatNodeMin.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetFloatNodeMin")]
        public static extern bool jaldalia_INodeTree_GetFloatNodeMin(IntPtr h, string nodeName, out double nodeMinValue);

        /// <summary>
        /// Same signature as IDevice_GetFloatNodeMax.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetFloatNodeMax")]
        public static extern bool jaldalia_INodeTree_GetFloatNodeMax(IntPtr h, string nodeName, out double nodeMaxValue);

        /// <summary>
        /// Same signature as IDevice_GetFloatNodeIncrement.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetFloatNodeIncrement")]
        public static extern bool jaldalia_INodeTree_GetFloatNodeIncrement(IntPtr h, string nodeName, out double nodeIncrement);

        /// <summary>
        /// The unit comes back as an out IntPtr, as in the IDevice version.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetFloatNodeUnit")]
        public static extern bool jaldalia_INodeTree_GetFloatNodeUnit(IntPtr h, string nodeName, out IntPtr text);

        /// <summary>
        /// Same signature as IDevice_GetFloatNodeRepresentation.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetFloatNodeRepresentation")]
        public static extern bool jaldalia_INodeTree_GetFloatNodeRepresentation(IntPtr h, string nodeName, out uint representation);

        /// <summary>
        /// Same list and count shape as the IDevice version.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetEnumNodeValuesList")]
        public static extern bool jaldalia_INodeTree_GetEnumNodeValuesList(IntPtr h, string nodeName, out IntPtr list, out uint count);

        /// <summary>
        /// Same signature as IDevice_GetEnumNodeEntriesList.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetEnumNodeEntriesList")]
        public static extern bool jaldalia_INodeTree_GetEnumNodeEntriesList(IntPtr h, string nodeName, out IntPtr list, out uint count);

        /// <summary>
        /// The text comes back as an out IntPtr, as in the IDevice version.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetStringNodeValue")]
        public static extern bool jaldalia_INodeTree_GetStringNodeValue(IntPtr h, string nodeName, out IntPtr text);

        /// <summary>
        /// nodeName and nodeValue both go as ANSI copies.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_SetStringNodeValue")]
        public static extern bool jaldalia_INodeTree_SetStringNodeValue(IntPtr h, string nodeName, string nodeValue);

        /// <summary>
        /// Same signature as IDevice_GetStringNodeMaxLength.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetStringNodeMaxLength")]
        public static extern bool jaldalia_INodeTree_GetStringNodeMaxLength(IntPtr h, string nodeName, out long maxLength);

        /// <summary>
        /// Same signature as IDevice_GetBooleanNodeValue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_GetBooleanNodeValue")]
        public static extern bool jaldalia_INodeTree_GetBooleanNodeValue(IntPtr h, string nodeName, out bool nodeValue);

        /// <summary>
        /// Same signature as IDevice_SetBooleanNodeValue.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_SetBooleanNodeValue")]
        public static extern bool jaldalia_INodeTree_SetBooleanNodeValue(IntPtr h, string nodeName, bool nodeValue);

        /// <summary>
        /// Same signature as IDevice_CommandNodeExecute.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_CommandNodeExecute")]
        public static extern bool jaldalia_INodeTree_CommandNodeExecute(IntPtr h, string nodeName);

        /// <summary>
        /// Same signature as IDevice_CommandNodeIsDone.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_INodeTree_CommandNodeIsDone")]
        public static extern bool jaldalia_INodeTree_CommandNodeIsDone(IntPtr h, string nodeName, out bool isDone);

        /// <summary>
        /// Returns void, so its only output is what is written into hTree.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IParams_GetINodeTreeHandle")]
        public static extern void jaldalia_IParams_GetINodeTreeHandle(IntPtr h, ref IntPtr hTree);

        /// <summary>
        /// Same shape as IParams_GetINodeTreeHandle, for a results handle.
        /// </summary>
        [DllImport(Library, EntryPoint = "jaldalia_IResults_GetINodeTreeHandle")]
        public static extern void jaldalia_IResults_GetINodeTreeHandle(IntPtr h, ref IntPtr hTree);
    }
}

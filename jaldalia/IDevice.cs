/*
 * Wraps one native device handle and forwards each call, with m_h first, to an entry point on
 * CyviMexSDKPINVOKE, turning native pointers into strings, enums and wrapper objects. The calls
 * fall into groups: identity and network settings, connection state, raw register and memory
 * access, an image queue that is waited on, read and released, and named nodes read or written by
 * type. Most calls report success as a bool and hand values back through out parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace jaldalia {

public class IDevice: CHandleClassBase {
  public IDevice(IntPtr h) : base(h) {
  }

  public virtual ulong GetAddress() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetAddress(m_h);
  }

  public virtual uint GetSubnetMask() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetSubnetMask(m_h);
  }

  public virtual uint GetGateway() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetGateway(m_h);
  }

  public virtual ulong GetMacAddress() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetMacAddress(m_h);
  }

  public virtual uint GetVisionVersion() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetVisionVersion(m_h);
  }

  /// <summary>
  /// Marshal.PtrToStringAnsi copies the native text into a new managed string and returns null when
  /// the native pointer is zero, and the same holds for each string getter below.
  /// </summary>
  public virtual string GetDriverVersion() {
    return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_IDevice_GetDriverVersion(m_h));
  }

  public virtual bool IsBigEndianDevice() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_IsBigEndianDevice(m_h);
  }

  /// <summary>
  /// The native value arrives as a number and is cast to GEV_CHARACTER_SET; C# does not check enum
  /// casts, so a value with no named member still comes back unchanged.
  /// </summary>
  public virtual GEV_CHARACTER_SET GetCharacterSet() {
    return (GEV_CHARACTER_SET)CyviMexSDKPINVOKE.jaldalia_IDevice_GetCharacterSet(m_h);
  }

  /// <summary>
  /// Supported and enabled IP configuration come back as raw bytes, and SetIpConfiguration sends a
  /// byte of the same form, so the values pass through this wrapper without interpretation.
  /// </summary>
  public virtual byte GetSupportedIpConfiguration() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetSupportedIpConfiguration(m_h);
  }

  public virtual byte GetEnabledIpConfiguration() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetEnabledIpConfiguration(m_h);
  }

  public virtual bool SetIpConfiguration(byte ipConfig) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_SetIpConfiguration(m_h, ipConfig);
  }

  public virtual string GetManufacturerName() {
    return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_IDevice_GetManufacturerName(m_h));
  }

  public virtual string GetModelName() {
    return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_IDevice_GetModelName(m_h));
  }

  public virtual string GetDeviceVersion() {
    return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_IDevice_GetDeviceVersion(m_h));
  }

  public virtual string GetManufacturerSpecificInfo() {
    return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_IDevice_GetManufacturerSpecificInfo(m_h));
  }

  public virtual string GetSerialNumber() {
    return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_IDevice_GetSerialNumber(m_h));
  }

  public virtual string GetUserDefinedName() {
    return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_IDevice_GetUserDefinedName(m_h));
  }

  public virtual bool SetUserDefinedName(string userName) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_SetUserDefinedName(m_h, userName);
  }

  /// <summary>
  /// Short form of the overload below: it passes maxWaitTime 0 and GVCP_FLAGS.ACK_BIT and drops the
  /// status code, leaving only the bool; the long form sends flags as its uint value.
  /// </summary>
  public virtual bool ForceIpAddress(uint newIpAddress, uint newSubnetMask, uint newGateway) {
    uint status;
    return ForceIpAddress(newIpAddress, newSubnetMask, newGateway, out status, 0, GVCP_FLAGS.ACK_BIT);
  }

  public virtual bool ForceIpAddress(uint newIpAddress, uint newSubnetMask, uint newGateway, out uint status, double maxWaitTime, GVCP_FLAGS flags) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_ForceIpAddress(m_h, newIpAddress, newSubnetMask, newGateway, out status, maxWaitTime, (uint)flags);
  }

  /// <summary>
  /// Connect, Disconnect and the three Is queries forward only the handle; this wrapper keeps no
  /// connection state of its own, so each answer comes fresh from native code.
  /// </summary>
  public virtual bool Connect() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_Connect(m_h);
  }

  public virtual void Disconnect() {
    CyviMexSDKPINVOKE.jaldalia_IDevice_Disconnect(m_h);
  }

  public virtual bool IsConnected() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_IsConnected(m_h);
  }

  public virtual bool IsConnectable() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_IsConnectable(m_h);
  }

  public virtual bool IsOnNetwork() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_IsOnNetwork(m_h);
  }

  /// <summary>
  /// Like ForceIpAddress, each register and memory call has a short form that passes maxWaitTime 0
  /// and GVCP_FLAGS.ACK_BIT and discards status, while the long form exposes both.
  /// </summary>
  public virtual bool SetRegister(uint regAddress, uint regValue) {
    uint status;
    return SetRegister(regAddress, regValue, out status, 0, GVCP_FLAGS.ACK_BIT);
  }

  public virtual bool SetRegister(uint regAddress, uint regValue, out uint status, double maxWaitTime, GVCP_FLAGS flags) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_SetRegister(m_h, regAddress, regValue, out status, maxWaitTime, (uint)flags);
  }

  public virtual bool GetRegister(uint regAddress, out uint regValue) {
    uint status;
    return GetRegister(regAddress, out regValue, out status, 0, GVCP_FLAGS.ACK_BIT);
  }

  public virtual bool GetRegister(uint regAddress, out uint regValue, out uint status, double maxWaitTime, GVCP_FLAGS flags) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetRegister(m_h, regAddress, out regValue, out status, maxWaitTime, (uint)flags);
  }

  /// <summary>
  /// length is a ushort, so a single call names at most 65535 bytes, and nothing here compares it
  /// with buffer.Length before the array is handed to native code.
  /// </summary>
  public virtual bool GetMemory(uint startRegAddress, ushort length, byte[] buffer) {
    uint status;
    return GetMemory(startRegAddress, length, buffer, out status, 0, GVCP_FLAGS.ACK_BIT);
  }

  public virtual bool GetMemory(uint startRegAddress, ushort length, byte[] buffer, out uint status, double maxWaitTime, GVCP_FLAGS flags) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetMemory(m_h, startRegAddress, length, buffer, out status, maxWaitTime, (uint)flags);
  }

  public virtual bool SetMemory(uint startRegAddress, ushort length, byte[] buffer) {
    uint status;
    return SetMemory(startRegAddress, length, buffer, out status, 0, GVCP_FLAGS.ACK_BIT);
  }

  public virtual bool SetMemory(uint startRegAddress, ushort length, byte[] buffer, out uint status, double maxWaitTime, GVCP_FLAGS flags) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_SetMemory(m_h, startRegAddress, length, buffer, out status, maxWaitTime, (uint)flags);
  }

  public virtual bool WaitForImage(double maxWaitTime) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_WaitForImage(m_h, maxWaitTime);
  }

  /// <summary>
  /// hImageInfo starts at zero and is written by the native call. A null imageInfo gets a new
  /// wrapper and an existing one is re-pointed, even when ret is false, so the wrapper then holds
  /// whatever the call left, which is zero if nothing was written.
  /// </summary>
  public virtual bool GetImageInfo(ref IImageInfo imageInfo) {
    IntPtr hImageInfo = new IntPtr();
    bool ret = CyviMexSDKPINVOKE.jaldalia_IDevice_GetImageInfo(m_h, ref hImageInfo);
    if (imageInfo == null) imageInfo = new IImageInfo(IntPtr.Zero);
    imageInfo.SetHandle(hImageInfo);
    return ret;
  }

  /// <summary>
  /// PopImage and HoldImage pass the wrapper's current handle back, and a wrapper filled by
  /// GetImageInfo carries the handle it received. A null argument throws NullReferenceException
  /// before any native call.
  /// </summary>
  public virtual bool PopImage(IImageInfo imageInfo) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_PopImage(m_h, imageInfo.GetHandle());
  }

  public virtual bool HoldImage(IImageInfo imageInfo) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_HoldImage(m_h, imageInfo.GetHandle());
  }

  public virtual void ClearImageBuffer() {
    CyviMexSDKPINVOKE.jaldalia_IDevice_ClearImageBuffer(m_h);
  }

  public virtual bool IsBufferEmpty() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_IsBufferEmpty(m_h);
  }

  public virtual bool IsBufferFull() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_IsBufferFull(m_h);
  }

  /// <summary>
  /// The frame counts set and read here are plain uint values passed straight through to the native
  /// buffer.
  /// </summary>
  public virtual bool SetImageBufferFrameCount(uint framesCount) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_SetImageBufferFrameCount(m_h, framesCount);
  }

  public virtual uint GetImageBufferFrameCount() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetImageBufferFrameCount(m_h);
  }

  public virtual uint GetPendingImagesCount() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetPendingImagesCount(m_h);
  }

  /// <summary>
  /// The result is never null: a new INode wraps whatever pointer the native lookup returns,
  /// including zero, so callers cannot test for a missing node by comparing with null.
  /// </summary>
  public virtual INode GetNode(string nodeName) {
    return new INode(CyviMexSDKPINVOKE.jaldalia_IDevice_GetNode(m_h, nodeName));
  }

  public virtual INode GetRootNode() {
    return new INode(CyviMexSDKPINVOKE.jaldalia_IDevice_GetRootNode(m_h));
  }

  public virtual bool IsImplemented(string nodeName) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_IsImplemented(m_h, nodeName);
  }

  public virtual bool IsAvailable(string nodeName) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_IsAvailable(m_h, nodeName);
  }

  /// <summary>
  /// Each typed node accessor passes the name and the out variable straight to native code and
  /// returns its bool. Integer and float nodes each offer value, minimum, maximum, increment and
  /// representation.
  /// </summary>
  public virtual bool GetIntegerNodeValue(string nodeName, out long nodeValue) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetIntegerNodeValue(m_h, nodeName, out nodeValue);
  }

  public virtual bool SetIntegerNodeValue(string nodeName, long nodeValue) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_SetIntegerNodeValue(m_h, nodeName, nodeValue);
  }

  public virtual bool GetIntegerNodeMin(string nodeName, out long nodeMinValue) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetIntegerNodeMin(m_h, nodeName, out nodeMinValue);
  }

  public virtual bool GetIntegerNodeMax(string nodeName, out long nodeMaxValue) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetIntegerNodeMax(m_h, nodeName, out nodeMaxValue);
  }

  public virtual bool GetIntegerNodeIncrement(string nodeName, out long nodeIncrement) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetIntegerNodeIncrement(m_h, nodeName, out nodeIncrement);
  }

  /// <summary>
  /// The representation arrives as a uint and is cast to REPRESENTATION after the call, so
  /// nodeRepresentation is assigned even when ret is false.
  /// </summary>
  public virtual bool GetIntegerNodeRepresentation(string nodeName, out REPRESENTATION nodeRepresentation) {
    uint rep;
    bool ret = CyviMexSDKPINVOKE.jaldalia_IDevice_GetIntegerNodeRepresentation(m_h, nodeName, out rep);
    nodeRepresentation = (REPRESENTATION)rep;
    return ret;
  }

  public virtual bool GetFloatNodeValue(string nodeName, out double nodeValue) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetFloatNodeValue(m_h, nodeName, out nodeValue);
  }

  public virtual bool SetFloatNodeValue(string nodeName, double nodeValue) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_SetFloatNodeValue(m_h, nodeName, nodeValue);
  }

  public virtual bool GetFloatNodeMin(string nodeName, out double nodeMinValue) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetFloatNodeMin(m_h, nodeName, out nodeMinValue);
  }

  public virtual bool GetFloatNodeMax(string nodeName, out double nodeMaxValue) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetFloatNodeMax(m_h, nodeName, out nodeMaxValue);
  }

  public virtual bool GetFloatNodeIncrement(string nodeName, out double nodeIncrement) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetFloatNodeIncrement(m_h, nodeName, out nodeIncrement);
  }

  /// <summary>
  /// nodeUnit is converted from the returned pointer whether or not ret is true; a zero pointer
  /// gives a null string.
  /// </summary>
  public virtual bool GetFloatNodeUnit(string nodeName, out string nodeUnit) {
    IntPtr nodeUnit_ptr;
    bool ret = CyviMexSDKPINVOKE.jaldalia_IDevice_GetFloatNodeUnit(m_h, nodeName, out nodeUnit_ptr);
    nodeUnit = Marshal.PtrToStringAnsi(nodeUnit_ptr);
    return ret;
  }

  public virtual bool GetFloatNodeRepresentation(string nodeName, out REPRESENTATION nodeRepresentation) {
    uint rep;
    bool ret = CyviMexSDKPINVOKE.jaldalia_IDevice_GetFloatNodeRepresentation(m_h, nodeName, out rep);
    nodeRepresentation = (REPRESENTATION)rep;
    return ret;
  }

  /// <summary>
  /// The native call returns a pointer to an array of size string pointers. Element i is read at
  /// byte offset i*IntPtr.Size, so with 8-byte pointers entry 3 starts at byte 24, and each pointer
  /// is copied into a managed string. On failure the list is null rather than empty.
  /// </summary>
  public virtual bool GetEnumNodeValuesList(string nodeName, out string[] nodeValuesList) {
    IntPtr strPtrArray_h;
    uint size;
    bool ret = CyviMexSDKPINVOKE.jaldalia_IDevice_GetEnumNodeValuesList(m_h, nodeName, out strPtrArray_h, out size);
    if (ret) {
      nodeValuesList = new string[size];
      for (int i=0; i<size; i++) {
        IntPtr strPtr = Marshal.ReadIntPtr(strPtrArray_h, i*IntPtr.Size);
        nodeValuesList[i] = Marshal.PtrToStringAnsi(strPtr);
      }
    } else {
      nodeValuesList = null;
    }
    return ret;
  }

  /// <summary>
  /// Same pointer-array walk as GetEnumNodeValuesList, but each entry pointer is wrapped in a new
  /// INode, and the array is built from size without looking at ret, so a failed call still yields
  /// a non-null array of size entries.
  /// </summary>
  public virtual bool GetEnumNodeEntriesList(string nodeName, out INode[] entriesList) {
    IntPtr entryPtrArray_h;
    uint size;
    bool ret = CyviMexSDKPINVOKE.jaldalia_IDevice_GetEnumNodeEntriesList(m_h, nodeName, out entryPtrArray_h, out size);
    entriesList = new INode[size];
    for (int i=0; i<size; i++) {
      IntPtr entryPtr = Marshal.ReadIntPtr(entryPtrArray_h, i*IntPtr.Size);
      entriesList[i] = new INode(entryPtr);
    }
    return ret;
  }

  /// <summary>
  /// As with GetFloatNodeUnit, the string is converted whether or not ret is true.
  /// </summary>
  public virtual bool GetStringNodeValue(string nodeName, out string nodeValue) {
    IntPtr nodeValue_ptr;
    bool ret = CyviMexSDKPINVOKE.jaldalia_IDevice_GetStringNodeValue(m_h, nodeName, out nodeValue_ptr);
    nodeValue = Marshal.PtrToStringAnsi(nodeValue_ptr);
    return ret;
  }

  public virtual bool SetStringNodeValue(string nodeName, string nodeValue) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_SetStringNodeValue(m_h, nodeName, nodeValue);
  }

  public virtual bool GetStringNodeMaxLength(string nodeName, out long maxLength) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetStringNodeMaxLength(m_h, nodeName, out maxLength);
  }

  public virtual bool GetBooleanNodeValue(string nodeName, out bool nodeValue) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetBooleanNodeValue(m_h, nodeName, out nodeValue);
  }

  public virtual bool SetBooleanNodeValue(string nodeName, bool nodeValue) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_SetBooleanNodeValue(m_h, nodeName, nodeValue);
  }

  /// <summary>
  /// Completion is reported separately by CommandNodeIsDone through isDone, which is distinct from
  /// the bool telling whether the query itself succeeded.
  /// </summary>
  public virtual bool CommandNodeExecute(string nodeName) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_CommandNodeExecute(m_h, nodeName);
  }

  public virtual bool CommandNodeIsDone(string nodeName, out bool isDone) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_CommandNodeIsDone(m_h, nodeName, out isDone);
  }

  /// <summary>
  /// Statistics nodes have their own lookup and root, separate from GetNode and GetRootNode, and
  /// are likewise always wrapped in a new INode.
  /// </summary>
  public virtual INode GetStatisticsNode(string nodeName) {
    return new INode(CyviMexSDKPINVOKE.jaldalia_IDevice_GetStatisticsNode(m_h, nodeName));
  }

  public virtual INode GetRootStatisticsNode() {
    return new INode(CyviMexSDKPINVOKE.jaldalia_IDevice_GetRootStatisticsNode(m_h));
  }

  public virtual void ResetImageQueue() {
    CyviMexSDKPINVOKE.jaldalia_IDevice_ResetImageQueue(m_h);
  }

  /// <summary>
  /// Kernel and user image queues are set up by separate calls, each taking its own frame count.
  /// </summary>
  public virtual bool InitKernelImageQueue(uint framesCount) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_InitKernelImageQueue(m_h, framesCount);
  }

  public virtual bool InitUserImageQueue(uint framesCount) {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_InitUserImageQueue(m_h, framesCount);
  }

  public virtual uint GetMinUserImageSize() {
    return CyviMexSDKPINVOKE.jaldalia_IDevice_GetMinUserImageSize(m_h);
  }

  /// <summary>
  /// The caller's raw buffer pointer and size go to native code as they are; nothing here copies or
  /// pins the memory behind buffer.
  /// </summary>
  public virtual bool AddToUserImageQueue(IntPtr buffer, uint bufferSize) {
      return CyviMexSDKPINVOKE.jaldalia_IDevice_AddToUserImageQueue(GetHandle(), buffer, bufferSize);
  }
}

}

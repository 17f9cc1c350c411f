/*
 * Wraps a native bitmap handle, forwarding each call with m_h to CyviMexSDKPINVOKE. It reports raw
 * data location, sizes, dimensions, padding and pixel type, hands out pointers into the raw data,
 * and lets the bitmap be resized, reset or have its raw data ID advanced. The parameterless
 * constructor starts from a zero handle that IImageProcAPI.CreateBitmap later fills through
 * SetHandle.
 */
using System;

namespace jaldalia {
public class IImageBitmap : CHandleClassBase {
  public IImageBitmap() : this(IntPtr.Zero) {
  }

  public IImageBitmap(IntPtr h) : base(h) {
  }

  public virtual ushort GetRawDataType() {
    return CyviMexSDKPINVOKE.jaldalia_IImageBitmap_GetRawDataType(m_h);
  }

  public virtual MEM_TYPE GetRawDataLoc() {
    return (MEM_TYPE)CyviMexSDKPINVOKE.jaldalia_IImageBitmap_GetRawDataLoc(m_h);
  }

  public virtual uint GetRawDataID() {
    return CyviMexSDKPINVOKE.jaldalia_IImageBitmap_GetRawDataID(m_h);
  }

  /// <summary>
  /// Returns the native pointer for lineIndex with no range check here; reading through it takes
  /// Marshal calls or unsafe code.
  /// </summary>
  public virtual IntPtr GetRawData(uint lineIndex) {
    return CyviMexSDKPINVOKE.jaldalia_IImageBitmap_GetRawData(m_h, lineIndex);
  }

  public virtual uint GetRawDataSize() {
    return CyviMexSDKPINVOKE.jaldalia_IImageBitmap_GetRawDataSize(m_h);
  }

  public virtual uint GetRawBufferSize() {
    return CyviMexSDKPINVOKE.jaldalia_IImageBitmap_GetRawBufferSize(m_h);
  }

  public virtual uint GetLineSize() {
    return CyviMexSDKPINVOKE.jaldalia_IImageBitmap_GetLineSize(m_h);
  }

  public virtual bool GetSize(out uint sizeX, out uint sizeY) {
    return CyviMexSDKPINVOKE.jaldalia_IImageBitmap_GetSize(m_h, out sizeX, out sizeY);
  }

  public virtual bool GetPadding(out uint paddingX, out uint paddingY) {
    return CyviMexSDKPINVOKE.jaldalia_IImageBitmap_GetPadding(m_h, out paddingX, out paddingY);
  }

  public virtual bool GetPixelType(out uint pixelType) {
    return CyviMexSDKPINVOKE.jaldalia_IImageBitmap_GetPixelType(m_h, out pixelType);
  }

  /// <summary>
  /// rawDataLoc defaults to MEM_TYPE.MEM_CPU and is sent as its uint value, while the other
  /// arguments pass through unchanged.
  /// </summary>
  public virtual bool Resize(uint pixelType, uint sizeX, uint sizeY, uint paddingX, uint paddingY, MEM_TYPE rawDataLoc=MEM_TYPE.MEM_CPU) {
    return CyviMexSDKPINVOKE.jaldalia_IImageBitmap_Resize(m_h, pixelType, sizeX, sizeY, paddingX, paddingY, (uint)rawDataLoc);
  }

  public virtual void Reset() {
    CyviMexSDKPINVOKE.jaldalia_IImageBitmap_Reset(m_h);
  }

  public virtual void IncRawDataID() {
    CyviMexSDKPINVOKE.jaldalia_IImageBitmap_IncRawDataID(m_h);
  }

}

}

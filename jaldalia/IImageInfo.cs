using System;

namespace jaldalia {
/// <summary>
/// Adds acquisition metadata to the bitmap; it inherits the handle so bitmap accessors work on
/// received images.
/// </summary>
public class IImageInfo : IImageBitmap {
  public IImageInfo() : this(IntPtr.Zero) {
  }

  public IImageInfo(IntPtr h) : base(h) {
  }

  /// <summary>
  /// Two timestamps are exposed: GetTimestamp and GetCameraTimestamp are separate native values and
  /// should not be mixed in arithmetic.
  /// </summary>
  public virtual ulong GetTimestamp() {
    ulong ret = CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetTimestamp(m_h);
    return ret;
  }

  public virtual ulong GetCameraTimestamp() {
    ulong ret = CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetCameraTimestamp(m_h);
    return ret;
  }

  public virtual bool GetOffset(out uint offsetX, out uint offsetY) {
    bool ret = CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetOffset(m_h, out offsetX, out offsetY);
    return ret;
  }

  public virtual ushort GetStreamID() {
    ushort ret = CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetStreamID(m_h);
    return ret;
  }

  public virtual ulong GetImageID() {
    ulong ret = CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetImageID(m_h);
    return ret;
  }

  public virtual uint GetMissingPackets() {
    uint ret = CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetMissingPackets(m_h);
    return ret;
  }

  /// <summary>
  /// Like IDevice.GetNode, this always wraps the result, so a missing chunk node comes back as a
  /// wrapper around a zero handle.
  /// </summary>
  public virtual INode GetChunkNode(string nodeName) {
    INode ret = new INode(CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetChunkNode(m_h, nodeName));
    return ret;
  }

  public virtual INode GetChunkRootNode() {
    INode ret = new INode(CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetChunkRootNode(m_h));
    return ret;
  }

  public virtual bool IsReadable(string nodeName) {
    bool ret = CyviMexSDKPINVOKE.jaldalia_IImageInfo_IsReadable(m_h, nodeName);
    return ret;
  }

}

}

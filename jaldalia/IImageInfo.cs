/*
 * Extends the bitmap wrapper with per-image metadata. One handle serves both the bitmap calls
 * inherited from IImageBitmap and the timestamp, offset, ID, missing-packet and chunk-node calls
 * here.
 */
using System;

namespace jaldalia {
public class IImageInfo : IImageBitmap {
  public IImageInfo() : this(IntPtr.Zero) {
  }

  public IImageInfo(IntPtr h) : base(h) {
  }

  public virtual ulong GetTimestamp() {
    return CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetTimestamp(m_h);
  }

  public virtual ulong GetCameraTimestamp() {
    return CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetCameraTimestamp(m_h);
  }

  public virtual bool GetOffset(out uint offsetX, out uint offsetY) {
    return CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetOffset(m_h, out offsetX, out offsetY);
  }

  public virtual ushort GetStreamID() {
    return CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetStreamID(m_h);
  }

  public virtual ulong GetImageID() {
    return CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetImageID(m_h);
  }

  public virtual uint GetMissingPackets() {
    return CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetMissingPackets(m_h);
  }

  /// <summary>
  /// Chunk nodes are looked up on this image rather than on the device, and each lookup returns a
  /// new INode even when the native pointer is zero.
  /// </summary>
  public virtual INode GetChunkNode(string nodeName) {
    return new INode(CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetChunkNode(m_h, nodeName));
  }

  public virtual INode GetChunkRootNode() {
    return new INode(CyviMexSDKPINVOKE.jaldalia_IImageInfo_GetChunkRootNode(m_h));
  }

  public virtual bool IsReadable(string nodeName) {
    return CyviMexSDKPINVOKE.jaldalia_IImageInfo_IsReadable(m_h, nodeName);
  }

}

}

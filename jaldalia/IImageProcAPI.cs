/*
 * Wraps the native image-processing handle. It creates and destroys bitmaps, enumerates algorithms
 * by index, by name or as a whole array, and runs one algorithm on an input and output bitmap with
 * params and results objects, all passed down as raw handles. SSE and CUDA use can also be queried
 * and switched here.
 */
using System;
using System.Runtime.InteropServices;

namespace jaldalia {

public class IImageProcAPI : CHandleClassBase {
  public IImageProcAPI(IntPtr h) : base(h) {
  }

  /// <summary>
  /// A null image gets a new wrapper with a zero handle, and the handle written by the native call
  /// is then stored in it; a passed-in wrapper is re-pointed instead.
  /// </summary>
  public virtual void CreateBitmap(ref IImageBitmap image) {
    IntPtr hImage = new IntPtr();
    CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_CreateBitmap(m_h, ref hImage);
    if (image == null) image = new IImageBitmap();
    image.SetHandle(hImage);
  }

  public virtual void DestroyBitmap(IImageBitmap image) {
    CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_DestroyBitmap(m_h, image.GetHandle());
  }

  public virtual IAlgorithm[] GetAllAlgorithms() {
    IntPtr algorithmPtrArray;
    uint algorithmCount;
    CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_GetAllAlgorithms(m_h, out algorithmPtrArray, out algorithmCount);
    // Convert.ToInt32 throws OverflowException if the native count exceeds int.MaxValue. Otherwise
    // entry i is read at byte offset i*IntPtr.Size and wrapped in a new IAlgorithm.
    IAlgorithm[] resArr = new IAlgorithm[Convert.ToInt32(algorithmCount)];
    for (int i=0; i<algorithmCount; i++) {
      IntPtr obj = Marshal.ReadIntPtr(algorithmPtrArray, i*IntPtr.Size);
      resArr[i] = new IAlgorithm(obj);
    }
    return resArr;
  }

  public virtual uint GetAlgorithmCount() {
    return CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_GetAlgorithmCount(m_h);
  }

  public virtual IAlgorithm GetAlgorithmByIndex(uint index) {
    return new IAlgorithm(CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_GetAlgorithmByIndex(m_h, index));
  }

  public virtual IAlgorithm GetAlgorithmByName(string algorithmName) {
    return new IAlgorithm(CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_GetAlgorithmByName(m_h, algorithmName));
  }

  /// <summary>
  /// GetHandle() is called on each argument, so any null argument throws NullReferenceException
  /// before the native call.
  /// </summary>
  public virtual bool ExecuteAlgorithm(IAlgorithm algorithm, IImageBitmap inputBitmap, IImageBitmap outputBitmap, IParams paramsArg, IResults results) {
    return CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_ExecuteAlgorithm(m_h, algorithm.GetHandle(), inputBitmap.GetHandle(), outputBitmap.GetHandle(), paramsArg.GetHandle(), results.GetHandle());
  }

  public virtual bool IsUsingSSE() {
    return CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_IsUsingSSE(m_h);
  }

  public virtual void SetUsingSSE(bool isUsingSSE) {
    CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_SetUsingSSE(m_h, isUsingSSE);
  }

  public virtual bool IsCUDACapable() {
    return CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_IsCUDACapable(m_h);
  }

  public virtual bool IsUsingCUDA() {
    return CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_IsUsingCUDA(m_h);
  }

  public virtual void SetUsingCUDA(bool isUsingCUDA) {
    CyviMexSDKPINVOKE.jaldalia_IImageProcAPI_SetUsingCUDA(m_h, isUsingCUDA);
  }
}

}

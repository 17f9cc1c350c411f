/*
 * Wraps a native algorithm handle held in the inherited m_h and forwards each call with it to a
 * matching entry point on CyviMexSDKPINVOKE. Params and results objects are created as handles
 * written back by the native side, and are later passed back by handle to DestroyParams and
 * DestroyResults.
 */
using System;
using System.Runtime.InteropServices;

namespace jaldalia {

public class IAlgorithm: CHandleClassBase {
  public IAlgorithm(IntPtr h) : base(h) {
  }

  public IAlgorithm() : this(IntPtr.Zero) {
  }

  public virtual string GetName() {
    return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_IAlgorithm_GetName(m_h));
  }

  public virtual string GetDescription() {
    return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_IAlgorithm_GetDescription(m_h));
  }

  public virtual uint GetClass() {
    return CyviMexSDKPINVOKE.jaldalia_IAlgorithm_GetClass(m_h);
  }

  /// <summary>
  /// hParams starts at zero and is written by the native call. A null paramsArg gets a new wrapper
  /// and an existing one is re-pointed. Either way the handle is stored even when ret is false.
  /// CreateResults follows the same steps.
  /// </summary>
  public virtual bool CreateParams(ref IParams paramsArg) {
    IntPtr hParams = new IntPtr();
    bool ret = CyviMexSDKPINVOKE.jaldalia_IAlgorithm_CreateParams(m_h, ref hParams);
    if (paramsArg == null) paramsArg = new IParams(IntPtr.Zero);
    paramsArg.SetHandle(hParams);
    return ret;
  }

  public virtual bool DestroyParams(IParams paramsArg) {
    return CyviMexSDKPINVOKE.jaldalia_IAlgorithm_DestroyParams(m_h, paramsArg.GetHandle());
  }

  public virtual bool CreateResults(ref IResults results) {
    IntPtr hResults = new IntPtr();
    bool ret = CyviMexSDKPINVOKE.jaldalia_IAlgorithm_CreateResults(m_h, ref hResults);
    if (results == null) results = new IResults(IntPtr.Zero);
    results.SetHandle(hResults);
    return ret;
  }

  public virtual bool DestroyResults(IResults results) {
    return CyviMexSDKPINVOKE.jaldalia_IAlgorithm_DestroyResults(m_h, results.GetHandle());
  }

  public virtual bool IsUsingSSE() {
    return CyviMexSDKPINVOKE.jaldalia_IAlgorithm_IsUsingSSE(m_h);
  }

  public virtual bool IsUsingCUDA() {
    return CyviMexSDKPINVOKE.jaldalia_IAlgorithm_IsUsingCUDA(m_h);
  }

}

}

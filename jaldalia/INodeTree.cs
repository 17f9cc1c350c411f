/*
 * Gives name-based access to a native feature node tree held by the handle m_h. Each method passes
 * the handle and a feature name to one native entry point and returns that call's bool success
 * flag, with any read value in an out parameter. Native pointer results are turned into managed
 * values here. Single strings are copied as ANSI text. Lists arrive as a base pointer plus a count
 * and are walked pointer by pointer. Node handles are wrapped in new INode objects.
 */
using System;

using System.Runtime.InteropServices;

namespace jaldalia
{
    /// <summary>
    /// Subclasses such as IParams and IResults replace the handle in SetHandle, so m_h here is the
    /// tree handle the native calls expect, which can differ from what GetHandle returns.
    /// </summary>
    public class INodeTree : CHandleClassBase
    {
        public INodeTree(IntPtr h) : base(h) { }

        
        /*
        Returns the INode object with nodeName.
        If no node with this name exists, the returned node is not valid (see IsValid()).
        */
        public virtual INode GetNode(string nodeName)
        {
            // The native result is wrapped without any check; a zero handle gives an INode whose
            // IsValid() is false.
            return new INode(CyviMexSDKPINVOKE.jaldalia_INodeTree_GetNode(m_h, nodeName));
        }


        /*
        Returns the root node.  
        */
        public virtual INode GetRootNode()
        {
            // As with GetNode, the wrapper is created even for a zero handle, so IsValid() is how
            // a missing root shows up.
            return new INode(CyviMexSDKPINVOKE.jaldalia_INodeTree_GetRootNode(m_h));
        }

        /*
        Returns if feature NodeName is implemented, equivalent to:
        InodeTree::GetNode(NodeName)::IsImplemented
        */
        public virtual bool IsImplemented(string nodeName)
        {
            // Asks the native side by name in one call, without building an INode wrapper as
            // GetNode(nodeName).IsImplemented() would.
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_IsImplemented(m_h, nodeName);
        }

        /*
        Returns if feature NodeName is available, equivalent to:
        InodeTree::GetNode(NodeName)::IsAvailable
        */
        public virtual bool IsAvailable(string nodeName)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_IsAvailable(m_h, nodeName);
        }

        /*
        The following functions GetXXXXXNodeValue are equivalent to :
        InodeTree::GetNode(NodeName) = reinterpret_cast<IXXXXXNode*>(Node)->GetXXXXXNodeValue();

        Example:
        To get the Integer node's (ICam.DeviceParameters.Width) value , one gets the INodeTree handle 
        for params using function GetApiRootParametersNode. The call
        bool ret = GetIntegerNodeValue( pParams, "Width" ,&Value). 
       
        The GetXXXXNodeValue behaves in the same way like using GetNode to access a node 
        and reinterpret cast the INode object to the corresponding IXXXXXNode type. 
        */

        public virtual bool GetIntegerNodeValue(string nodeName, out Int64 nodeValue)
        {
            // Success is reported only through the returned bool; nodeValue carries no separate
            // failure marker, so read the flag first.
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_GetIntegerNodeValue(m_h, nodeName, out nodeValue);
        }
        public virtual bool SetIntegerNodeValue(string nodeName, Int64 nodeValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_SetIntegerNodeValue(m_h, nodeName, nodeValue);
        }
        public virtual bool GetIntegerNodeMin(string nodeName, out Int64 nodeMinValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_GetIntegerNodeMin(m_h, nodeName, out nodeMinValue);
        }
        public virtual bool GetIntegerNodeMax(string nodeName, out Int64 nodeMaxValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_GetIntegerNodeMax(m_h, nodeName, out nodeMaxValue);
        }
        public virtual bool GetIntegerNodeIncrement(string nodeName, out Int64 nodeIncrement)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_GetIntegerNodeIncrement(m_h, nodeName, out nodeIncrement);
        }
        public virtual bool GetIntegerNodeRepresentation(string nodeName, out REPRESENTATION nodeRepresentation)
        {
            // The native side reports the representation as a raw UInt32, and the enum cast below
            // does not validate it, so a code with no named REPRESENTATION member passes through
            // unchanged.
            UInt32 rep;
            bool ret = CyviMexSDKPINVOKE.jaldalia_INodeTree_GetIntegerNodeRepresentation(m_h, nodeName, out rep);
            nodeRepresentation = (REPRESENTATION)rep;
            return ret;
        }

        //====================================
        //IFloat Functions
        //------------------------------------
        public virtual bool GetFloatNodeValue(string nodeName, out double nodeValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_GetFloatNodeValue(m_h, nodeName, out nodeValue);
        }
        public virtual bool SetFloatNodeValue(string nodeName, double nodeValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_SetFloatNodeValue(m_h, nodeName, nodeValue);
        }
        public virtual bool GetFloatNodeMin(string nodeName, out double nodeMinValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_GetFloatNodeMin(m_h, nodeName, out nodeMinValue);
        }
        public virtual bool GetFloatNodeMax(string nodeName, out double nodeMaxValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_GetFloatNodeMax(m_h, nodeName, out nodeMaxValue);
        }
        public virtual bool GetFloatNodeIncrement(string nodeName, out double nodeIncrement)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_GetFloatNodeIncrement(m_h, nodeName, out nodeIncrement);
        }
        public virtual bool GetFloatNodeUnit(string nodeName, out string nodeUnit)
        {
            IntPtr p;
            // Marshal.PtrToStringAnsi copies up to the first zero byte and returns null for a zero
            // pointer, so nodeUnit can be null when no unit string comes back.
            bool ret =  CyviMexSDKPINVOKE.jaldalia_INodeTree_GetFloatNodeUnit(m_h, nodeName, out p);
            nodeUnit = Marshal.PtrToStringAnsi(p);
            return ret;
        }
        public virtual bool GetFloatNodeRepresentation(string nodeName, out REPRESENTATION nodeRepresentation)
        {
            UInt32 rep;
            bool ret = CyviMexSDKPINVOKE.jaldalia_INodeTree_GetFloatNodeRepresentation(m_h, nodeName, out rep);
            nodeRepresentation = (REPRESENTATION)rep;
            return ret;
        }


        //====================================
        //IEnumeration Functions
        //------------------------------------
        public virtual bool GetEnumNodeValuesList(string nodeName, out string[] nodeValuesList)
        {
            IntPtr p;
            uint s;
            // p points to s consecutive native string pointers; nothing is read when the call
            // fails, and the out list is then null.
            bool t = CyviMexSDKPINVOKE.jaldalia_INodeTree_GetEnumNodeValuesList(m_h, nodeName, out p, out s);
            if( t )
            {
                nodeValuesList = new string[s];
                for (int i = 0; i < s; i++)
                {
                    // Element i sits at byte offset i * IntPtr.Size, so in a 64-bit process the
                    // third entry (i = 2) is read at offset 16; each string is copied into managed
                    // memory straight away.
                    IntPtr h = Marshal.ReadIntPtr(p, i * IntPtr.Size);
                    nodeValuesList[i] = Marshal.PtrToStringAnsi(h);
                }
            }
            else
                nodeValuesList = null;

            return t;
        }
        public virtual bool GetEnumNodeEntriesList(string nodeName, out INode[] entriesList)
        {          
            IntPtr p;
            uint s;
            bool t = CyviMexSDKPINVOKE.jaldalia_INodeTree_GetEnumNodeEntriesList(m_h, nodeName, out p, out s);
            // Unlike the values list, this array is sized from s whatever the returned flag says,
            // so it is empty rather than null when s is 0.
            entriesList = new INode[s];
            for (int i = 0; i < s; i++)
            {
                IntPtr h = Marshal.ReadIntPtr(p, i*IntPtr.Size);
                // Each entry handle gets its own INode wrapper, so entries can be queried through
                // the same per-node methods as any other feature.
                entriesList[i] = new INode(h);
            }

            return t;
        }

        //====================================
        //IString Functions
        //------------------------------------
        public virtual bool GetStringNodeValue(string nodeName, out string nodeValue)
        {
            IntPtr p;
            // As with GetFloatNodeUnit, nodeValue is a managed copy of the native text and is null
            // if the native pointer is zero.
            bool ret =  CyviMexSDKPINVOKE.jaldalia_INodeTree_GetStringNodeValue(m_h, nodeName, out p);
            nodeValue = Marshal.PtrToStringAnsi(p);
            return ret;
        }
        public virtual bool SetStringNodeValue(string nodeName, string nodeValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_SetStringNodeValue(m_h, nodeName, nodeValue);
        }
        public virtual bool GetStringNodeMaxLength(string nodeName, out long maxLength)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_GetStringNodeMaxLength(m_h, nodeName, out maxLength);
        }

        //====================================
        //Boolean Functions
        //------------------------------------
        public virtual bool GetBooleanNodeValue(string nodeName, out bool nodeValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_GetBooleanNodeValue(m_h, nodeName, out nodeValue);
        }
        public virtual bool SetBooleanNodeValue(string nodeName, bool nodeValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_SetBooleanNodeValue(m_h, nodeName, nodeValue);
        }

        //====================================
        //ICommand Functions
        //------------------------------------
        public virtual bool CommandNodeExecute(string nodeName)
        {
            // Starts the command by name; CommandNodeIsDone then gives the call's bool result and
            // the completion state in isDone as two separate values.
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_CommandNodeExecute(m_h, nodeName);
        }

        public virtual bool CommandNodeIsDone(string nodeName, out bool isDone)
        {
            return CyviMexSDKPINVOKE.jaldalia_INodeTree_CommandNodeIsDone(m_h, nodeName, out isDone);
        }

    }
}

using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;
using jaldalia;

namespace jaldalia
{
    /// <summary>
    /// Wraps one native feature node handle. Every call passes m_h straight to the native library,
    /// so a node built from a zero handle is not valid and its calls have nothing to act on.
    /// </summary>
    public class INode : CHandleClassBase
    {
        public INode(IntPtr h) : base(h) { }

        /*
        Returns the Access mode of the featurel e.g., if a device supports reading a
        value of this feature and if the device is currently connected. It can have the
        following values:
        NA: Not available – Device is available but neither readable nor writable (e.g.
        because the device is not connected)
        NI: Not implemented – Device does not implement the feature, will never become
        readable/writable
        RO: Read Only – The feature is implemented by the device and readable, but not
        writable
        WO: Write Only – The feature is implemented by the device and writable, but not
        readable
        RW: Read Write - The feature is implemented by the device and readable and
        writable
        */
        public virtual ACCESS_MODE GetAccessMode()
        {
            // The native value is cast to ACCESS_MODE unchecked, so a number outside the enum
            // still comes back as an ACCESS_MODE value.
            return (ACCESS_MODE)CyviMexSDKPINVOKE.jaldalia_INode_GetAccessMode(m_h);
        }

        /*
        Returns if feature is available AND Writable.
        */
        public virtual bool IsWritable()
        {
            // Each of these predicates queries the device again, so two calls in a row can
            // disagree if the connection changes in between.
            ACCESS_MODE access = GetAccessMode();
            return (ACCESS_MODE.WO == access || ACCESS_MODE.RW == access);
        }

        /*
        Returns if feature is available AND Readable.
        */
        public virtual bool IsReadable()
        {
            ACCESS_MODE access = GetAccessMode();
            return (ACCESS_MODE.RO == access || ACCESS_MODE.RW == access);
        }

        /*
        Returns if feature is implemented by underling camera.
        */
        public virtual bool IsImplemented()
        {
            ACCESS_MODE access = GetAccessMode();
            // NA still counts as implemented here, so a disconnected device reports implemented
            // but not available.
            return (ACCESS_MODE.NI != access);
        }

        /*
        Returns if feature is available (connected).
        */
        public virtual bool IsAvailable()
        {
            ACCESS_MODE access = GetAccessMode();
            // Both NA and NI have to be excluded; RO, WO and RW all count as available.
            return ((ACCESS_MODE.NA != access) && (ACCESS_MODE.NI != access));
        }

        /*
        Returns the internal name of the feature (often just FeatureName).
        */
        public virtual string GetName()
        {
            return GetName(false);
        }

        /*
        Returns the internal name of the feature (often just FeatureName).
        If parameter is true returns the fully qualified name which includes the namespace
        separate by a colon ':'.
        */
        public virtual string GetName(bool fullQualified)
        {
            // The native string is copied into a managed string, and a null pointer gives a null
            // string.
            return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_INode_GetName(m_h, fullQualified));
        }


        /*
        Returns the namespace of this feature.
        Valid values:
        CUSTOM
        STANDARD
        */
        public virtual NAMESPACE GetNameSpace()
        {
            return (NAMESPACE)CyviMexSDKPINVOKE.jaldalia_INode_GetNameSpace(m_h);
        }

        /*
        Returns the visibility of this feature.
        */
        public virtual VISIBILITY GetVisibility()
        {
            return (VISIBILITY)CyviMexSDKPINVOKE.jaldalia_INode_GetVisibility(m_h);
        }

        /*
        Will invalidate all nodes that have cachingMode==WO and cachingMode==RO.
        */
        public virtual void InvalidateNode()
        {
            CyviMexSDKPINVOKE.jaldalia_INode_InvalidateNode(m_h);
        }

        /*
        Returns if this feature can be cached. 
        Communication with camera is save to perform if feature is HasCache().
        */
        public virtual bool IsCachable()
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_IsCachable(m_h);
        }

        /*
        Only valid if IsCachable() and IsAvailable() are true.
        Returns the caching mode of this feature.
        */
        public virtual CACHING_MODE GetCachingMode()
        {
            return (CACHING_MODE)CyviMexSDKPINVOKE.jaldalia_INode_GetCachingMode(m_h);
        }

        /*
        Only valid if IsCachable() and IsAvailable() are true.
        Returns if this node has polling time.
        */
        public virtual long GetPollingTime()
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetPollingTime(m_h);
        }

        /*
        Returns the tool tip that can be shown in a GUI.
        */
        public virtual string GetToolTip()
        {
            return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_INode_GetToolTip(m_h));
        }

        /*
        Returns the description that can be shown in a GUI.
        */
        public virtual string GetDescription()
        {
            return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_INode_GetDescription(m_h));
        }

        /*
        Returns the display name that can be displayed in a GUI instead of GetName().
        */
        public virtual string GetDisplayName()
        {
            return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_INode_GetDisplayName(m_h));
        }

        /*
        Returns the event ids of this features.
        */
        public virtual string GetEventID()
        {
            return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_INode_GetEventID(m_h));
        }

        /*
        Returns if this feature can be streamed.
        */
        public virtual bool IsStreamable()
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_IsStreamable(m_h);
        }

        /*
        Geth the list of binary property names.
        List is 0 terminated, binary properties are set by :
        SetRegisterAbilityNodeValue(const INode *pNode, unsigned long long PropertyDataLength, const unsigned char *pBuffer);
        GetRegisterAbilityNodeValue(const INode *pNode, unsigned long long *pPropertyDataLength, unsigned char *pBuffer);
        */
        public virtual void GetPropertyNames(out string[] propertyNames)
        {
            // The native side fills in a pointer to an array of string pointers plus a count, and
            // this method reads them one pointer-sized slot at a time.
            IntPtr p;
            uint s;
            CyviMexSDKPINVOKE.jaldalia_INode_GetPropertyNames(m_h, out p, out s);
            // A count of zero gives a null array, not an empty one, so callers have to check for
            // null.
            if (s != 0)
            {
                propertyNames = new string[s];
                for (int i = 0; i < s; i++)
                {
                    // The offset steps by IntPtr.Size, so slot 2 is at byte 8 in a 32-bit process
                    // and at byte 16 in a 64-bit one.
                    IntPtr h = Marshal.ReadIntPtr(p, i * IntPtr.Size);            // fetch the i-th ptr of array
                    propertyNames[i] = Marshal.PtrToStringAnsi(h);    // convert to string (ANSI) and save in C#-array
                }
            }
            else
            {
                propertyNames = null;
            }
        }

        /*
        Returns if a property with 'propertyName' is availalbe.
        propertyValue contains a value if somes requested using SetRegisterAbilityNodeValue. Otherwise propertyValue is empty */
        public virtual bool GetProperty(string propertyName, out string valueStr, out string attributeStr)
        {
            IntPtr p, p1;
            // Both out strings are converted whatever the result is, so on failure they hold
            // whatever the native side left there, which may be null.
            bool ret = CyviMexSDKPINVOKE.jaldalia_INode_GetProperty(m_h, propertyName, out p, out p1);
            valueStr = Marshal.PtrToStringAnsi(p);
            attributeStr = Marshal.PtrToStringAnsi(p1);
            return ret;
        }

        /*
        Imposes access mode to false if an invalid access mode is imposed, the imposed access mode is set to ACCESS_MODE_NA (Not available).
        The methodimposes the access mode set by the device in the common description file. This mehtod can be used to impose the access mode to read-
        only mode.
        If a valid access mode is imposed, this method always sets the node cache invalid.
        */
        public virtual void ImposeAccessMode(ACCESS_MODE imposedAccessMode)
        {
            // The enum is passed as its raw unsigned value, so every enum member has to match the
            // native numbering.
            CyviMexSDKPINVOKE.jaldalia_INode_ImposeAccessMode(m_h, (UInt32)imposedAccessMode);
        }

        /*
        Imposes visibility, setting the imposed visibility to BEGINNER will also expose all other features that are of imposedVisibilty of visbility lower than BEGINNER, e.g, GURU.
        This method also sets the node cache invalid.
        */
        public virtual void ImposeVisibility(VISIBILITY imposedVisibility)
        {
            CyviMexSDKPINVOKE.jaldalia_INode_ImposeVisibility(m_h, (UInt32)imposedVisibility);
        }


        /* -------------------------
        Function relevant for all nodes when not beeing already cast to a sub node with {SpecificType}Node::CastFrom  
        */

        /*
        Returns the node this node is an alias to. If this node is not a alias the 
        returned node is not valid (see IsValid()).
        */
        public virtual INode GetAlias()
        {
            // The result is always wrapped, even when there is no alias; check IsValid() on the
            // returned node.
            return new INode(CyviMexSDKPINVOKE.jaldalia_INode_GetAlias(m_h));
        }

        /*
        Returns the type of the node. See NODE_TYPES.
        */
        public virtual NODE_TYPES GetNodeType()
        {
            return (NODE_TYPES)CyviMexSDKPINVOKE.jaldalia_INode_GetNodeType(m_h);
        }

        /*
        Returns an array of all legal CHandleStructBase to sub features of this feature.
        Legal sub features are features that are currently available
        (Access mode is not NIand access mode is not NA).
        Features that are e.g., NI due to locked access mode of a camera implementing DCAM are
        not returned by this function.
        Example: If on gets all sub features of an IFloat an IFloatNode* is stored in the dynamically
        allocated buffer.
        */
        public virtual void GetSubFeatures(out INode[] featureList)
        {
            IntPtr p;
            uint s;
            CyviMexSDKPINVOKE.jaldalia_INode_GetSubFeatures(m_h, out p, out s);
            // Unlike GetPropertyNames, an empty result here gives an empty array and never null.
            featureList = new INode[s];
            for (int i = 0; i < s; i++)
            {
                IntPtr h = Marshal.ReadIntPtr(p, i * IntPtr.Size);
                // Each element wraps a raw native handle, and nothing shown here frees it.
                featureList[i] = new INode(h);
            }
        }


        /*
        Returns if feature is a selector, means a legal selecting feature has legally selected features
        */
        public virtual bool IsSelector()
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_IsSelector(m_h);
        }

        /*
        Returns an array of all legally selected features of a selector.
        *Example: If Width is selected by Selector on gets all selected features of Selector an IIntegerNode*
        Gainis stored in the dynamically allocated buffer.
        */
        public virtual void GetSelectedFeatures(out INode[] featureList)
        {
            IntPtr p;
            uint s;
            CyviMexSDKPINVOKE.jaldalia_INode_GetSelectedFeatures(m_h, out p, out s);
            // Built the same way as GetSubFeatures, and with zero selected features the array is
            // empty.
            featureList = new INode[s];
            for (int i = 0; i < s; i++)
            {
                IntPtr h = Marshal.ReadIntPtr(p, i * IntPtr.Size);
                featureList[i] = new INode(h);
            }
        }

        /*
        Returns an array of all legally selecting features of a selected feature.
        Example: If Width is selected by Selector on gets all selecting features of FancyWidth Selector an INode* is
        returned which points to Selector.
        */
        public virtual void GetSelectingFeatures(out INode[] featureList)
        {
            IntPtr p;
            uint s;
            CyviMexSDKPINVOKE.jaldalia_INode_GetSelectingFeatures(m_h, out p, out s);
            featureList = new INode[s];
            for (int i = 0; i < s; i++)
            {
                IntPtr h = Marshal.ReadIntPtr(p, i * IntPtr.Size);
                featureList[i] = new INode(h);
            }
        }







        //====================================
        //IInteger Functions
        //------------------------------------

        /*
        The value of the integer value.
        */
        public virtual bool GetIntegerNodeValue(out Int64 nodeValue)
        {
            // A false return means the native call failed; the out value should then not be relied
            // on.
            return CyviMexSDKPINVOKE.jaldalia_INode_GetIntegerNodeValue(m_h, out nodeValue);
        }
        public virtual bool SetIntegerNodeValue(Int64 nodeValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_SetIntegerNodeValue(m_h, nodeValue);
        }
        public virtual bool GetIntegerNodeMin(out Int64 nodeMinValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetIntegerNodeMin(m_h, out nodeMinValue);
        }
        public virtual bool GetIntegerNodeMax(out Int64 nodeMaxValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetIntegerNodeMax(m_h, out nodeMaxValue);
        }
        public virtual bool GetIntegerNodeIncrement(out Int64 nodeIncrement)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetIntegerNodeIncrement(m_h, out nodeIncrement);
        }
        public virtual bool GetIntegerNodeRepresentation(out REPRESENTATION nodeRepresentation)
        {
            UInt32 rep;
            // The representation is returned as a raw number and cast without checking.
            bool ret =  CyviMexSDKPINVOKE.jaldalia_INode_GetIntegerNodeRepresentation(m_h, out rep);
            nodeRepresentation = (REPRESENTATION)rep;
            return ret;
        }

        //====================================
        //IFloat Functions
        //------------------------------------

        /*
        The value of the double value.
        */
        public virtual bool GetFloatNodeValue(out double nodeValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetFloatNodeValue(m_h, out nodeValue);
        }
        public virtual bool SetFloatNodeValue(double nodeValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_SetFloatNodeValue(m_h, nodeValue);
        }
        public virtual bool GetFloatNodeMin(out double nodeMinValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetFloatNodeMin(m_h, out nodeMinValue);
        }
        public virtual bool GetFloatNodeMax(out double nodeMaxValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetFloatNodeMax(m_h, out nodeMaxValue);
        }
        public virtual bool GetFloatNodeIncrement(out double nodeIncrement)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetFloatNodeIncrement(m_h, out nodeIncrement);
        }
        public virtual bool GetFloatNodeUnit(out string nodeUnit)
        {
            IntPtr p;
            bool ret = CyviMexSDKPINVOKE.jaldalia_INode_GetFloatNodeUnit(m_h, out p);
            nodeUnit = Marshal.PtrToStringAnsi(p);
            return ret;
        }
        public virtual bool GetFloatNodeRepresentation(out REPRESENTATION nodeRepresentation)
        {
            UInt32 rep;
            bool ret = CyviMexSDKPINVOKE.jaldalia_INode_GetFloatNodeRepresentation(m_h, out rep);
            nodeRepresentation = (REPRESENTATION)rep;
            return ret;
        }

        //====================================
        //IEnumeration Functions
        //------------------------------------

        /*
        Returns all of the entries of the enumeration.
        The possible values are documented in the enumeration entry docuementation.
        Example: For PixelFormat the list is:
        Mono8
        Mono10
        Mono12
        Mono16
        Bayg8
        */
        public virtual bool GetEnumNodeValuesList(out string[] nodeValuesList)
        {
            IntPtr p;
            uint s;
            bool t = CyviMexSDKPINVOKE.jaldalia_INode_GetEnumNodeValuesList(m_h, out p, out s);
            // The array is built only on success; on failure it is null even if a count was
            // returned.
            if (t)
            {
                nodeValuesList = new string[s];
                for (int i = 0; i < s; i++)
                {
                    IntPtr h = Marshal.ReadIntPtr(p, i * IntPtr.Size);
                    nodeValuesList[i] = Marshal.PtrToStringAnsi(h);
                }
            }
            else
                nodeValuesList = null;

            return t;
        }

        /*
        Returns all of the entries of the enumeration.
        List as GetEnumNodeValuesList, but returns the entries nodes.
        */
        public virtual bool GetEnumNodeEntriesList(out INode[] entriesList)
        {
            IntPtr p;
            uint s;
            bool t = CyviMexSDKPINVOKE.jaldalia_INode_GetEnumNodeEntriesList(m_h, out p, out s);
            // The count is used whether or not the call succeeded, so on failure the array may be
            // empty or may hold stale handles.
            entriesList = new INode[s];
            for (int i = 0; i < s; i++)
            {
                IntPtr h = Marshal.ReadIntPtr(p, i * IntPtr.Size);
                entriesList[i] = new INode(h);
            }

            return t;
        }


        //====================================
        //IString Functions
        //------------------------------------

        /*
        The value of the std::string value.
        */
        public virtual bool GetStringNodeValue(out string nodeValue)
        {
            IntPtr p;
            bool t = CyviMexSDKPINVOKE.jaldalia_INode_GetStringNodeValue(m_h, out p);
            // A null native pointer comes back as a null string.
            nodeValue = Marshal.PtrToStringAnsi(p);
            return t;
        }
        public virtual bool SetStringNodeValue(string nodeValue)
        {
            // The string is marshalled by the platform invoke declaration of the native function.
            return CyviMexSDKPINVOKE.jaldalia_INode_SetStringNodeValue(m_h, nodeValue);
        }
        public virtual bool GetStringNodeMaxLength(out long maxLength)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetStringNodeMaxLength(m_h, out maxLength);
        }

        //====================================
        //Boolean Functions
        //------------------------------------

        /*
        The value of the boolean value.
        */
        public virtual bool GetBooleanNodeValue(out bool nodeValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetBooleanNodeValue(m_h, out nodeValue);
        }
        public virtual bool SetBooleanNodeValue(bool nodeValue)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_SetBooleanNodeValue(m_h, nodeValue);
        }


        //====================================
        //ICommand Functions
        //------------------------------------

        public virtual bool CommandNodeExecute()
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_CommandNodeExecute(m_h);
        }

        public virtual bool CommandNodeIsDone(out bool isDone)
        {
            // The return value says whether the query worked, and isDone says whether the command
            // has finished; both have to be checked.
            return CyviMexSDKPINVOKE.jaldalia_INode_CommandNodeIsDone(m_h, out isDone);
        }

        //====================================
        //IRegister Functions
        //------------------------------------

        /*
        Writes length bytes to the register node.
        If length < GetLength() only the first length bytes are written.
        */
        public virtual bool SetRegisterNodeValue(Byte[] bufferPtr, UInt64 length)
        {
            // The byte count is passed separately from the array, so it must not be larger than
            // bufferPtr.Length, or native code reads past the managed buffer.
            return CyviMexSDKPINVOKE.jaldalia_INode_SetRegisterNodeValue(m_h, bufferPtr, length);
        }
        public virtual bool GetRegisterNodeValue(Byte[] bufferPtr, UInt64 length)
        {
            // The caller allocates the buffer; GetRegisterNodeLength gives the size it needs.
            return CyviMexSDKPINVOKE.jaldalia_INode_GetRegisterNodeValue(m_h, bufferPtr, length);
        }
        public virtual bool GetRegisterNodeLength(out UInt64 regLength)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetRegisterNodeLength(m_h, out regLength);
        }
        public virtual bool GetRegisterNodeAddress(out UInt64 regAddress)
        {
            return CyviMexSDKPINVOKE.jaldalia_INode_GetRegisterNodeAddress(m_h, out regAddress);
        }

    }
}

using System;
using jaldalia;
using System.Runtime.InteropServices;

namespace jaldalia
{
    /// <summary>
    /// A managed copy of a native log record, filled in for the OnLog callback.
    /// </summary>
    public class EventMessage
    {
        public EM_PRIORITY priority;
        public Int64 timestamp;
        public EM_TYPE messageType;
        public uint messageCode;
        public string messageString;
    }


    public class DevicesList
    {
        /// <summary>
        /// The size argument is ignored and the object holds no data.
        /// </summary>
        public DevicesList(uint size) { }
    }

    public class ICyviMexAPI : CHandleClassBase
    {
        /// <summary>
        /// At most one handler can be registered at a time; RegisterCallback refuses a second one.
        /// </summary>
        private ICallbackEvent m_callbackHandler;
        /// <summary>
        /// This delegate is created once and kept in a field, so the same instance is registered
        /// and unregistered and it is not garbage collected while native code holds it.
        /// </summary>
        private ICallbackEvent_Function m_callbackFunction;

        public ICyviMexAPI(IntPtr h) : base(h)
        {
            m_callbackFunction = new ICallbackEvent_Function(CallbackFunction);
        }

        /*
          Call one time to update the devices available on thze network.
        */
        public virtual void FindDevice(UInt32 deviceClass, UInt64 address, double maxWaitTime)
        {
            CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_FindDevice(m_h, deviceClass, address, maxWaitTime);
        }

        /*
          Call one time to update the devices available on thze network.
        */
        public virtual void FindAllDevices(double maxWaitTime)
        {
            // This overload passes a fixed default value for the flags.
            FindAllDevices(maxWaitTime, (byte)(GVCP_FLAGS.ACK_BIT | GVCP_FLAGS.DISCOVERY_ALLOW_BROADCAST));
        }

        /*
          Call one time to update the devices available on thze network.
        */
        public virtual void FindAllDevices(double maxWaitTime, byte flags)
        {
            CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_FindAllDevices(m_h, maxWaitTime, flags);
        }

        /*
        Returns an array of all devices when an update was made in a previous call to ICyviMexAPI::FindAllDevices(...).
        */
        public virtual IDevice[] GetAllDevices()
        {
            IntPtr p;
            UInt32 s;
            CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_GetAllDevices(m_h, out p, out s);
            // The result has one wrapper for each native handle; with a count of zero it is an
            // empty array.
            IDevice[] result = new IDevice[s];
            for (int i = 0; i < s; i++)
            {
                IntPtr h = Marshal.ReadIntPtr(p, i * IntPtr.Size);
                result[i] = new IDevice(h);
            }
            return result;
        }

        /*
          Returns an array of all devices which match the given hardware address supplied by the 'address' parameter. 
        */
        public virtual IDevice[] GetDeviceByAddress(UInt32 deviceClass, UInt64 address)
        {
            IntPtr p;
            UInt32 s;
            CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_GetDeviceByAddress(m_h, deviceClass, address, out p, out s);
            IDevice[] result = new IDevice[s];
            for (int i = 0; i < s; i++)
            {
                IntPtr h = Marshal.ReadIntPtr(p, i * IntPtr.Size);
                result[i] = new IDevice(h);
            }

            return result;
        }

        /*
        Sets the frequency of the heartbeat signal for connected devices. This is
        a time in seconds where the PC sends a heartbeat signal to check all devices are in contact
        with the PC. If no signal is detected when the devices do to a scheduled heartbeat, the
        connection will be stopped. It also checks if any new devices have connected on the network. The default is 0.5 s.
        */
        public virtual void SetHeartbeatTime(double time)
        {
            CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_SetHeartbeatTime(m_h, time);
        }

        /*
        Returns the push heartbeat time in seconds. If a camera does not receive a heartbeat in a certain amount of time it automatically goes to statemachine state "state disconnected" see IDevice::GetDeviceState()
        */
        public virtual double GetHeartbeatTime()
        {
            return CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_GetHeartbeatTime(m_h);
        }


        /*
        Registers a callback that informs about events. 
        Callbacks are passing through when ICyviMexAPI::FindAllDevices(...) is called and new devices find on the network or they disconnect.

        Callback to following funcions of the class ICallbackEvent can be raised:
        OnConnect: When a device connects, this callback will tell which device connected.
        OnDisconnect : When a device disconnects, this callback will tell which device disconnected.
        OnLog : VML callbacks will be reported through this callback.
        The pointers can be used in calls to the store or the device.
        This class has to live until the callback function is unregistered in the ICyviMexAPI.
        */
        public virtual bool RegisterCallback(ICallbackEvent callbackHandler)
        {
            // Registering while a handler is already set returns false and leaves the existing
            // handler in place.
            if (m_callbackHandler == null)
            {
                m_callbackHandler = callbackHandler;
                // A failed native registration clears the handler again, so a later call can retry.
                if (CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_RegisterCallback(m_h, m_callbackFunction))
                {
                    return true;
                }
                m_callbackHandler = null;
            }
            return false;
        }

        /*
        Unregisters a callback that informs about events. 
        If the device was unregistered by the user, it was NOT unregistered in the ICyviMexAPI singleton and it must live until UnregisterCallback in the ICyviMexAPI has been called.
        */
        public virtual bool UnregisterCallback(ICallbackEvent callbackHandler)
        {
            // Compared by reference, so only the exact object that was registered can unregister.
            if (m_callbackHandler == callbackHandler)
            {
                m_callbackHandler = null;
                return CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_UnregisterCallback(m_h, m_callbackFunction);
            }
            return false;
        }

        /*
        This is the internal callback funcion that gets registered in the ICyviMexAPI singleton.
        All the device related callbacks are routed through this funcion. Calls to the callabck object are forwared with the right signature.
        */
        public void CallbackFunction(IntPtr hApi, IntPtr hDevice, UInt32 type, ref CallbackInfo info)
        {
            // The handler is read once, so UnregisterCallback on another thread in the middle of a
            // call cannot leave it null here.
            ICallbackEvent callbackHandler = m_callbackHandler;
            if (callbackHandler != null)
            {
                // Callback types that are not listed are ignored.
                switch ((CALLBACK_TYPES)type)
                {
                    case CALLBACK_TYPES.CONNECT:
                        {
                           // Every callback makes a new IDevice wrapper, so handlers should not
                           // compare devices by wrapper reference.
                           callbackHandler.OnConnect(new IDevice(hDevice));
                           break;
                        }

                    case CALLBACK_TYPES.DISCONNECT:
                        {
                            callbackHandler.OnDisconnect(new IDevice(hDevice));
                            break;
                        }

                    case CALLBACK_TYPES.LOG:
                        {
                            EventMessage eventMsg = new EventMessage();
                            eventMsg.priority = (EM_PRIORITY)info.priority;
                            eventMsg.timestamp = info.timestamp;
                            eventMsg.messageType = (EM_TYPE)info.messageType;
                            eventMsg.messageCode = info.messageCode;
                            // The message text is copied during the callback, because the native
                            // pointer in info is only read here.
                            eventMsg.messageString = Marshal.PtrToStringAnsi(info.messageString);

                            callbackHandler.OnLog(new IDevice(hDevice), eventMsg);
                        }
                        break;
                }
            }
        }


        /*
         Returrns if the GEV Kernel Driver is used.
        */
        public virtual bool IsUsingGEVKernelDriver()
        {
            return CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_IsUsingGEVKernelDriver(m_h);
        }

        /*
        Calling this function returns the last error code and clears the stored error code including additional information of the last thrown exception (IException). 
        If clear is true, GetLastError clears the error code and the additional exception info.
        */
        public virtual uint GetLastError()
        {
            // The no-argument overload always clears the stored error.
            return GetLastError(true);
        }

        /*
        Calling this function returns the last error code including additional information of the last thrown exception (IException). 
        If clear is true, GetLastError clears the error code and the additional exception info.
        */
        public virtual uint GetLastError(bool clear)
        {
            return CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_GetLastError(m_h, clear);
        }

        /*
        Returns API version string.
        */
        public virtual string GetAPIVersion()
        {
            return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_GetAPIVersion(m_h));
        }

        /*
        Call this function to get the number of WINDOW STOREs that have been opened between API initialization and de-initialization with ICyviMexAPI::InitCyviMexAPI() and ICyviMexAPI::ReleaseCyviMexAPI().
        You can use this function to generate unique sstorenames or you use the total number of currently open device handles for e.g., naming the windows in a GUI.
        You need to do proper bookkeeping to map VML ID to a GUI device window but this is easily and best done by using user input or callback events.
        */
        public virtual uint GetFrameBufferCount()
        {
            return CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_GetFrameBufferCount(m_h);
        }

        /*
        Returns the GEV Driver version.
        */
        public virtual string GetGEVDriverVersion()
        {
            return Marshal.PtrToStringAnsi(CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_GetGEVDriverVersion(m_h));
        }

        /*
        Call this function to return an API parameters node. Supply the optional name for the params node in order to get a node other than the default "ApiParameters". 
        If no node exists with this name, the returned node is not valid (see IsValid()).
        */
        public virtual INode GetApiParametersNode(string nodeName)
        {
            // The returned node may be invalid if the name is unknown; check IsValid().
            return new INode(CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_GetApiParametersNode(m_h, nodeName));
        }

        /*
        Call this function to return an API node for the root parameters.
        */
        public virtual INode GetApiRootParametersNode()
        {
            return new INode(CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_GetApiRootParametersNode(m_h));
        }

        /*
        Returns the base GigE GVCP port.
        */
        public virtual UInt16 GetGVCPPort()
        {
            return CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_GetGVCPPort(m_h);
        }

        /*
        Set the GigE GVCP port.
        */
        public virtual void SetGVCPPort(UInt16 gvcpPort)
        {
            CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_SetGVCPPort(m_h, gvcpPort);
        }

        /*
        Get the GigE GVSP port.
        */
        public virtual UInt16 GetGVSPPort(Byte streamIndex)
        {
            return CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_GetGVSPPort(m_h, streamIndex);
        }

        /*
        Set the GigE GVSP port.
        */
        public virtual void SetGVSPPort(Byte streamIndex, UInt16 gvspPort)
        {
            CyviMexSDKPINVOKE.jaldalia_ICyviMexAPI_SetGVSPPort(m_h, streamIndex,gvspPort);
        }
    }
}

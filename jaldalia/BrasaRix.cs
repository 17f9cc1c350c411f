using System;
using System.Runtime.InteropServices;
using System.Security;

namespace jaldalia
{
	public enum GEV_STATUS : uint
	{
		SUCCESS = 0,
		NOT_IMPLEMENTED = 0x8001,
		INVALID_PARAMETER = 0x8002,
		INVALID_ADDRESS = 0x8003,
		WRITE_PROTECT = 0x8004,
		BAD_ALIGNMENT = 0x8005,
		ACCESS_DENIED = 0x8006,
		BUSY = 0x8007,
		LOCAL_PROBLEM = 0x8008,
		MSG_MISMATCH = 0x8009,
		INVALID_PROTOCOL = 0x800A,
		NO_MSG = 0x800B,
		PACKET_UNAVAILABLE = 0x800C,
		DATA_OVERRUN = 0x800D,
		INVALID_HEADER = 0x800E,
		ERROR = 0xFFFF
	}

	public enum GEV_IP_CONFIG: uint
	{
		/// <summary>
		/// Each mode has its own bit, so several modes can be ORed into one value.
		/// </summary>
		CONFIG_PERSISTENT_IP = 0x1,
		CONFIG_DHCP = 0x2,
		CONFIG_LLA = 0x4
	}

	public enum GEV_CHARACTER_SET: uint
	{
		CH_SET_RESERVED = 0,
		CH_SET_UTF8 = 1
	}

	public enum GEV_ENDIANESS : uint
	{
		LITTLE_ENDIAN = 0x0,
		/// <summary>
		/// Stored as a single high bit, so it can be tested by masking a 32-bit register value.
		/// </summary>
		BIG_ENDIAN = 0x80000000
	}

	public enum GVSP_PAYLOAD_TYPE : ushort
	{
		GVSP_PAYLOAD_IMAGE = 0x0001,
		GVSP_PAYLOAD_RAW = 0x0002,
		GVSP_PAYLOAD_FILE = 0x0003,
		GVSP_PAYLOAD_CHUNK = 0x0004,
		GVSP_PAYLOAD_EXTCHUNK = 0x0005,
		GVSP_PAYLOAD_JPEG = 0x0006,
		GVSP_PAYLOAD_JPEG2K = 0x0007,
		GVSP_PAYLOAD_H264 = 0x0008,
		GVSP_PAYLOAD_MULTI_IMAGE = 0x0009,
		/// <summary>
		/// Lies outside the 0x0001-0x0009 run, so it combines with a base payload type as a flag
		/// bit.
		/// </summary>
		GVSP_PAYLOAD_EXT_CHUNK = 0x4000,
		GVSP_PAYLOAD_DEV_SPECIFIC = 0x8000
	}
	/// <summary>
	/// Its numbering differs from GEV_ENDIANESS (here BIG_ENDIAN is 0), so values must never be
	/// cast between the two enums.
	/// </summary>
	public enum ENDIANESS: uint
	{
		BIG_ENDIAN,
		LITTLE_ENDIAN,
		UNDEF = 2
	}


	// GVSP Pixel Type Definitions. GVSP 1.2 and above
	public enum GVSP_PIXEL_TYPES_DEFS : uint
	{
		/// <summary>
		/// Pixel type values are built from three fields: the top byte is the colour class, bits
		/// 16-23 are bits per pixel, and the low 16 bits are an id.
		/// </summary>
		GVSP_PIX_MONO = 0x01000000, // (GEV | PSFNC_MONO)
		GVSP_PIX_RGB = 0x02000000,  // (GEV | PSFNC_RGB)
		GVSP_PIX_CUSTOM = 0x80000000, // (GEV | PSFNC_CUSTOM)

		/// <summary>
		/// AND a pixel type with this to get its colour class, e.g. 0x02180014 &amp; 0xFF000000 =
		/// 0x02000000, which is GVSP_PIX_RGB.
		/// </summary>
		GVSP_PIX_COLOR_MASK = 0xFF000000, // (GEV | MASK(8))

		GVSP_PIX_OCCUPY8BIT = 0x00080000,    // (OCCUPY8BIT)
		GVSP_PIX_OCCUPY12BIT = 0x000C0000,   // (OCCUPY12BIT)
		GVSP_PIX_OCCUPY16BIT = 0x00100000,   // (OCCUPY16BIT)
		GVSP_PIX_OCCUPY24BIT = 0x00180000,   // (OCCUPY24BIT)
		GVSP_PIX_OCCUPY32BIT = 0x00200000,   // (OCCUPY32BIT)
		GVSP_PIX_OCCUPY36BIT = 0x00240000,   // (OCCUPY36BIT)
		GVSP_PIX_OCCUPY48BIT = 0x00300000,   // (OCCUPY48BIT)

		/// <summary>
		/// Shift the masked bits right by GVSP_PIX_EFFECTIVE_PIXEL_SIZE_SHIFT to get bits per
		/// pixel, e.g. (0x010C0004 &amp; 0x00FF0000) &gt;&gt; 16 = 12.
		/// </summary>
		GVSP_PIX_EFFECTIVE_PIXEL_SIZE_MASK = 0x00FF0000, // (MASK(8))
		/// <summary>
		/// This is a shift count stored beside the masks; it is not a flag and must not be ORed
		/// into a pixel type.
		/// </summary>
		GVSP_PIX_EFFECTIVE_PIXEL_SIZE_SHIFT = 16,        // (16)

		/// <summary>
		/// The id alone tells the formats apart; MONO10 and MONO12 share the prefix 0x0110 and
		/// differ only here (0003 vs 0005).
		/// </summary>
		GVSP_PIX_ID_MASK = 0x0000FFFF, // (MASK(16))
	}

	// Pixel Type Definition for GVSP 1.2 and above
	public enum GVSP_PIXEL_TYPES : uint
	{
		// Mono Buffer Formats (From Spec Table 8-2, page 75)
		GVSP_PIX_MONO8               = 0x01080001,
		GVSP_PIX_MONO8_SIGNED        = 0x01080002,
		/// <summary>
		/// Occupies 16 bits although it carries 10 significant bits; only the packed variant at
		/// 0x010C0004 uses 12.
		/// </summary>
		GVSP_PIX_MONO10              = 0x01100003,
		GVSP_PIX_MONO10_PACKED       = 0x010C0004,
		GVSP_PIX_MONO12              = 0x01100005,
		GVSP_PIX_MONO12_PACKED       = 0x010C0006,
		GVSP_PIX_MONO16              = 0x01100007,

		// Bayer Formats (From Spec Table 8-3. Colour Mosaic Formats, page 78)
		GVSP_PIX_BAYGR8              = 0x01080008,
		GVSP_PIX_BAYRG8              = 0x01080009,
		GVSP_PIX_BAYGB8              = 0x0108000A,
		GVSP_PIX_BAYBG8              = 0x0108000B,
		
		GVSP_PIX_BAYGR10             = 0x0110000C,
		GVSP_PIX_BAYRG10             = 0x0110000D,
		GVSP_PIX_BAYGB10             = 0x0110000E,
		GVSP_PIX_BAYBG10             = 0x0110000F,
		
		GVSP_PIX_BAYGR12             = 0x01100010,
		GVSP_PIX_BAYRG12             = 0x01100011,
		GVSP_PIX_BAYGB12             = 0x01100012,
		GVSP_PIX_BAYBG12             = 0x01100013,
		
		GVSP_PIX_BAYGR16             = 0x0110002E,
		GVSP_PIX_BAYRG16             = 0x0110002F,
		GVSP_PIX_BAYGB16             = 0x01100030,
		GVSP_PIX_BAYBG16             = 0x01100031,
		
		// RGB Formats (From Spec Table 8-4. Colour Formats, page 81)
		GVSP_PIX_RGB8_PACKED         = 0x02180014,
		GVSP_PIX_BGR8_PACKED         = 0x02180015,
		GVSP_PIX_RGBA8_PACKED        = 0x02200016,
		GVSP_PIX_BGRA8_PACKED        = 0x02200017,
		
		GVSP_PIX_RGB10_PACKED        = 0x02300018,
		GVSP_PIX_BGR10_PACKED        = 0x02300019,
		
		GVSP_PIX_RGB12_PACKED        = 0x0230001A,
		GVSP_PIX_BGR12_PACKED        = 0x0230001B,
		
		GVSP_PIX_RGB16               = 0x02300033,
		
		GVSP_PIX_RGB10V1_PACKED      = 0x0220001C,
		GVSP_PIX_RGB10V2_PACKED      = 0x0220001D,
		
		GVSP_PIX_YUV411_PACKED       = 0x020C001E,
		GVSP_PIX_YUV422_PACKED       = 0x0210001F,
		GVSP_PIX_YUV444_PACKED       = 0x02180020,
		
		// RGB Planar (From Spec Table 8-5. Planar Formats, page 84-85)
		GVSP_PIX_RGB8_PLANAR         = 0x02180021,
		GVSP_PIX_RGB10_PLANAR        = 0x02300022,
		GVSP_PIX_RGB12_PLANAR        = 0x02300023,
		GVSP_PIX_RGB16_PLANAR        = 0x02300024
	}

	// Standard nomenclature
	public enum NAMESPACE : uint
	{
		CUSTOM = 0x00, /// < Namespace is not a GenICam standardized Namespace.
		STANDARD = 0x01, /// < Namespace is a GenICam standardized Namespace.
		UNDEF  = 0x2 /// < undefined Namespace
	}

	// Standard Namespaces
	public enum STANDARD_NAMESPACE : uint
	{
		NONE = 0x0, /// < No standard Namespace
		GEV = 0x1, /// < GigE Vision
		IIDC = 0x2, /// < 1394 Instrument Industrial Digital Camera
		CL = 0x3, /// < Camera Link
		UNDEF = 0x4  /// < undefined standard namespace
	}

	public enum NODE_TYPES : uint
	{
		UnknowNodeType = 0x0,
		INode = 0x1, //!< INode
		ICategory = 0x2, //!< ICategory
		IInteger = 0x3, //!< IInteger
		IEnumeration = 0x4, //!< IEnumeration
		IEnumEntry = 0x5, //!< IEnumEntry
		IMaskedIntReg = 0x6, //!< IMaskedIntReg
		IRegister = 0x7, //!< IRegister
		IIntReg = 0x8, //!< IIntReg
		IFloat = 0x9, //!< IFloat
		IFloatReg = 0xA, //!< IFloatReg
		ISwissKnife = 0xB, //!< ISwissKnife
		IIntSwissKnife = 0xC, //!< IIntSwissKnife
		IIntKey = 0xD, //!< IIntKey
		ITextDesc = 0xE, //!< ITextDesc
		IPort = 0xF, //!< IPort
		IConfRom = 0x10, //!< IConfRom
		IAdvFeatureLock = 0x11, //!< IAdvFeatureLock
		ISmartFeature = 0x12, //!< ISmartFeature
		IStringReg = 0x13, //!< IStringReg
		IBoolean = 0x14, //!< IBoolean
		ICommand = 0x15, //!< ICommand
		IConverter = 0x16, //!< IConverter: Converts a value
		IIntConverter = 0x17, //!< IConverter:Converts a value type int.
		IChunkPort = 0x18, //!< IChunkPort
		INodeMap = 0x19, //!< An INodeMap
		INodeMapDyn = 0x1A, //!< Dynamically populatable INodeMap.
		IDeviceInfo = 0x1B, //!< An IDeviceInfo
		ISelector = 0x1C, //!< An ISelector
		IPortConstruct = 0x1D, //!< An IPortConstruct
		IString = 0x1E //!< An IString
	}

	public enum VISIBILITY: uint
	{
		BEGINNER = 0, /// <  Always visible to the user
		EXPERT = 1, /// <  Visible only to Experts or Gurus
		GURU = 2,  /// <  Visible only to Gurus
		INVISIBLE = 3, /// <  Not Visible to user
		UNDEF = 99 /// < undefined
	}

	public enum ACCESS_MODE: uint
	{
		NI = 0, /// <  Not implemented feature
		NA = 1, /// <  Not available feature
		WO = 2, /// <  Write Only feature
		RO = 3, /// <  Read Only feature
		RW = 4,  /// <  Read-Write feature
		UNDEF = 5 /// < undefined
	}

	public enum CACHING_MODE: uint
	{
		NO_CACHE = 0, /// <  Feature value are not cached by the Node
		WRITE_THROUGH = 1, /// <  Feature value changes (write) are cached
		WRITE_AROUND = 2, /// <  Feature value change (write) flush the cache
		UNDEF = 3 /// < undefined
	}

	public enum REPRESENTATION: uint
	{
		LINEAR = 0, /// <  Linear representation from a min to a max value
		LOGARITHMIC = 1, /// <  Logarithmic representation from a min to a max value
		BOOLEAN = 2, /// <  Boolean
		PURENUMBER = 3, /// <  Using of the value not depend on the unit or Scale
		HEX_NUMBER = 4, /// <  Representation as hexa number
		UNDEF = 5 /// < undefined
	}

	public enum MEM_TYPE: uint
	{
		MEM_CPU,
		MEM_GPU
	}


	// IMAGE_PROC_BORDER_TYPE
	public enum IMAGE_PROC_BORDER_TYPE : long
	{
		jaldalia_IPBT_BILINEAR_BORDER = 0,
		jaldalia_IPBT_BLACK_BORDER = 1,
		jaldalia_IPBT_CROP_BORDER = 2,
		jaldalia_IPBT_COLORIZED_BORDER = 3
	}

	/// <summary>
	/// GVCP message flags.
	/// </summary>
	[FlagsAttribute]
	public enum GVCP_FLAGS : uint
	{
		/// <summary>
		/// The values are separate bits and may be combined, as FlagsAttribute declares.
		/// </summary>
		ACK_BIT = 0x1,
		DISCOVERY_ALLOW_BROADCAST = 0x10
	}

	/// <summary>
	/// The different priority levels.
	/// </summary>
	public enum EM_PRIORITY : uint
	{
		LOW,
		NORMAL,
		HIGH
	}


	/// <summary>
	/// The different message types.
	/// </summary>
	public enum EM_TYPE : uint
	{
		INFO,
		WARNING,
		ERROR
	}

	/// <summary>
	/// Standard callback types.
	/// </summary>
	public enum CALLBACK_TYPES : uint
	{
		OTHER,
		CONNECT,
		DISCONNECT,
		LOG
	}

	/// <summary>
	/// Standard callback information.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=8)]
	public struct CallbackInfo
	{
		public UInt32 priority;
		public Int64 timestamp;
		public UInt32 messageType;
		public UInt32 messageCode;
		/// <summary>
		/// Points to native memory; it has to be read by marshalling while the callback runs and is
		/// not a managed string.
		/// </summary>
		public IntPtr messageString;
	}
	
	/// <summary>
	/// Function pointer prototype for callbacks.
	/// </summary>
	public delegate void ICallbackEvent_Function(IntPtr hApi, IntPtr hDevice, UInt32 type, ref CallbackInfo info);

	/// <summary>
	/// Managed counterpart to the connect, disconnect and log values of CALLBACK_TYPES.
	/// </summary>
	public interface ICallbackEvent
	{
		void OnConnect(IDevice device);
		void OnDisconnect(IDevice device);

		void OnLog(IDevice device, EventMessage message);
	}
}

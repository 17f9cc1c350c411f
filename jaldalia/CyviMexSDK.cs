namespace jaldalia
{
    /// <summary>
    /// Static entry points; the Init calls come before any other API call, and the matching Exit
    /// calls come at shutdown.
    /// </summary>
    public class CyviMexSDK
    {


        /*  The following functions need to be called for global initialization of the API before any API function is called. */

        /*
        Call this function to init the CyviMexSDK API library (cyvimexdll) for the LOCAL camera library (localcam) or the network camera device facade library (gigecamdll).
        */
        public static void InitCyviMexAPI()
        {
            CyviMexSDKPINVOKE.jaldalia_InitCyviMexAPI();
        }

        /*
        Call this function to release the CyviMexSDK API library (cyvimexdll) for the LOCAL camera library (localcam) or the network camera device facade library (gigecamdll).
        */
        public static void ExitCyviMexAPI()
        {
            CyviMexSDKPINVOKE.jaldalia_ExitCyviMexAPI();
        }

        /*
        Call this function to get the ICyviMexAPI handle
        */
        public static ICyviMexAPI GetCyviMexAPI()
        {
            // Every call wraps the handle in a new ICyviMexAPI object, and each one has its own
            // callback handler state.
            return new ICyviMexAPI(CyviMexSDKPINVOKE.jaldalia_GetCyviMexAPI());
        }


        /* Initialization of optional ImageProcAPI */

        /*
        Call this function to init the libveyeImageProc OPTIONAL, which is needed to use image functions e.g. format conversion, not need for simple frame buffer storage.
        */
        public static void InitImageProcAPI()
        {
            CyviMexSDKPINVOKE.jaldalia_InitImageProcAPI();
        }

        /*
        Call this function to release the libveyeImageProc OPTIONAL, which is needed to use image functions e.g. format conversion.
        */
        public static void ExitImageProcAPI()
        {
            CyviMexSDKPINVOKE.jaldalia_ExitImageProcAPI();
        }

        /*
        Call this function to get the IImageProcAPI singleton handle.
        */
        public static IImageProcAPI GetImageProcAPI()
        {
            return new IImageProcAPI(CyviMexSDKPINVOKE.jaldalia_GetImageProcAPI());
        }


        /*
            Get the number of bits per data pixel based on a pixel type.
        (3 bytres per pixel for RGB, 2 bytes for 16 Bit images etc)
        */
        public static uint GvspGetBitsPerPixel(GVSP_PIXEL_TYPES pixelType)
        {
            // The bit count is taken from bits 16 to 23 of the pixel type; for example 0x01080001
            // gives 8.
            return (((uint)pixelType & (uint)GVSP_PIXEL_TYPES_DEFS.GVSP_PIX_EFFECTIVE_PIXEL_SIZE_MASK) >> (int)GVSP_PIXEL_TYPES_DEFS.GVSP_PIX_EFFECTIVE_PIXEL_SIZE_SHIFT);
        }

        /*
        Check if a pixel type is monochrome.
        */
        public static bool IsMonoPixelType(uint pixelType)
        {
            // Only the low 16 bits are tested, so any value whose low word is between 1 and 7
            // counts as mono, whatever its upper bits are.
            return ((((uint)GVSP_PIXEL_TYPES_DEFS.GVSP_PIX_ID_MASK & pixelType) >= 0x00000001) && (((uint)GVSP_PIXEL_TYPES_DEFS.GVSP_PIX_ID_MASK & pixelType) <= 0x00000007));
        }

        /*
        Get the bit depth based on pixel type.
        (24 bit depth for RGB 8 bit, 48 bit for RGB 16 bit, 16 bits for 16 bit monochrom, etc.)
        */
        public static uint GvspGetBitsDepth(GVSP_PIXEL_TYPES pixelType)
        {
            switch (pixelType)
            {
                case GVSP_PIXEL_TYPES.GVSP_PIX_MONO8: return 8;
                case GVSP_PIXEL_TYPES.GVSP_PIX_MONO8_SIGNED: return 8;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYGR8: return 8;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYRG8: return 8;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYGB8: return 8;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYBG8: return 8;
                case GVSP_PIXEL_TYPES.GVSP_PIX_RGB8_PACKED: return 8;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BGR8_PACKED: return 8;
                case GVSP_PIXEL_TYPES.GVSP_PIX_RGB8_PLANAR: return 8;
                case GVSP_PIXEL_TYPES.GVSP_PIX_RGBA8_PACKED: return 8;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BGRA8_PACKED: return 8;
                case GVSP_PIXEL_TYPES.GVSP_PIX_MONO10_PACKED: return 10;
                case GVSP_PIXEL_TYPES.GVSP_PIX_MONO10: return 10;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYGR10: return 10;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYRG10: return 10;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYGB10: return 10;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYBG10: return 10;
                case GVSP_PIXEL_TYPES.GVSP_PIX_RGB10V1_PACKED: return 10;
                case GVSP_PIXEL_TYPES.GVSP_PIX_RGB10V2_PACKED: return 10;
                case GVSP_PIXEL_TYPES.GVSP_PIX_RGB10_PACKED: return 10;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BGR10_PACKED: return 10;
                case GVSP_PIXEL_TYPES.GVSP_PIX_RGB10_PLANAR: return 10;
                case GVSP_PIXEL_TYPES.GVSP_PIX_MONO12_PACKED: return 12;
                case GVSP_PIXEL_TYPES.GVSP_PIX_MONO12: return 12;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYGR12: return 12;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYRG12: return 12;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYGB12: return 12;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BAYBG12: return 12;
                case GVSP_PIXEL_TYPES.GVSP_PIX_RGB12_PACKED: return 12;
                case GVSP_PIXEL_TYPES.GVSP_PIX_BGR12_PACKED: return 12;
                case GVSP_PIXEL_TYPES.GVSP_PIX_RGB12_PLANAR: return 12;
                // Any type that is not listed, including unknown values, is reported as 16 bits
                // deep.
                default: return 16;
            }
        }
    }
}

/*
 * Collects the Win32 structures, P/Invoke signatures from user32, setupapi and kernel32, and
 * message constants this library uses for device notifications. Only two helpers have bodies:
 * RegisterForUsbEvents fills a DeviceBroadcastInterface naming one interface class and passes it
 * with a window handle to RegisterDeviceNotification, and UnregisterForUsbEvents releases the
 * handle that call returned. CAriaUsbPort takes VOLUMEGuid as that class and checks incoming
 * messages against WM_DEVICECHANGE, DEVICE_ARRIVAL and DEVICE_REMOVECOMPLETE.
 */
using System;
using System.Runtime.InteropServices; 
using System.Text;

namespace AriaUSBLibrary
{
	/// <summary>
	/// Win32 functions exposed to .NET for dealing with USB devices, read 
	/// DBT (device broadcast messages) from Windows and work with disk drives
	/// </summary>
	internal class CWin32Usb
	{                   
		#region Structures
		
		/// <summary>
		/// Sequential with Pack=1 keeps the declared field order with no padding; ParseMessages
		/// marshals a message's lParam into this layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
		internal struct DEV_BROADCAST_VOLUME
		{
			private int dbcv_size;
			private int dbcv_devicetype;
			private int dbcv_reserve;
			internal int dbcv_unitmask;
			private ushort dbcv_flags;
		}

		
		/// <summary>
		/// Filter passed to RegisterDeviceNotification; Name is an inline 256-character buffer, and
		/// under Unicode each character takes two bytes of the marshaled size.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
		internal struct DeviceBroadcastInterface
		{
			  public int            Size;
			  public int            DeviceType;
			  public int            Reserved;
			  public Guid           ClassGuid;
			  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)] public string Name;
		} 


		/// <summary>
		/// In Win32, Size must be set to the structure's size before SetupDiEnumDeviceInterfaces
		/// fills it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		protected struct DeviceInterfaceData
		{
			  public int Size;     
			  public Guid InterfaceClassGuid;
			  public int Flags;
			  public int Reserved;
		} 

		/// <summary>
		/// No CharSet is given, so DevicePath marshals with the default Ansi setting as a fixed
		/// 256-character inline buffer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct DeviceInterfaceDetailData
		{
			  public int Size;
			  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)] public string DevicePath;
		}

		#endregion
		#region Win32 Methods

		//http://msdn.microsoft.com/en-us/library/aa363244.aspx
		[DllImport("user32.dll", SetLastError=true)]
		protected static extern IntPtr     RegisterDeviceNotification(IntPtr hwnd, ref DeviceBroadcastInterface oInterface, UInt32 nFlags);
		
		//http://msdn.microsoft.com/en-us/library/aa363431.aspx
		[DllImport("user32.dll", SetLastError=true)]
		protected static extern bool       UnregisterDeviceNotification(IntPtr hHandle);

		//http://msdn.microsoft.com/en-us/library/cc645460.aspx
		[DllImport("setupapi.dll", SetLastError=true)]
		protected static extern IntPtr     SetupDiGetClassDevs(
			ref Guid gClass, 
			[MarshalAs(UnmanagedType.LPStr)] string strEnumerator, 
			IntPtr hParent,
			UInt32 nFlags);
        
		//http://msdn.microsoft.com/en-us/library/cc645966.aspx
		[DllImport("setupapi.dll", SetLastError=true)]
		protected static extern bool SetupDiEnumDeviceInterfaces(
		   IntPtr                   lpDeviceInfoSet,
		   UInt32                   nDeviceInfoData,
		   ref Guid                gClass,
		   UInt32                   nIndex,
		   ref DeviceInterfaceData  oInterfaceData);

		//http://msdn.microsoft.com/en-us/library/cc645422.aspx
		[DllImport("setupapi.dll", SetLastError=true)]
		protected static extern int SetupDiDestroyDeviceInfoList(IntPtr lpInfoSet);

		//http://msdn.microsoft.com/en-us/library/cc645891.aspx
		[DllImport("setupapi.dll", SetLastError=true)]
		protected static extern bool SetupDiGetDeviceInterfaceDetail( 
		   /* IN HDEVINFO lpDeviceInfoSet */    IntPtr lpDeviceInfoSet, 
		   /* IN PSP_DEVINFO_DATA lpDeviceInfoData */ ref DeviceInterfaceData oInterfaceData,
		   /* OUT PSP_DEVICE_INTERFACE_DETAIL_DATA lpDeviceInterfaceDetailData */  IntPtr lpDeviceInterfaceDetailData, 
		   /* IN DWORD nDeviceInterfaceDetailDataSize */      UInt32 nDeviceInterfaceDetailDataSize, 
		   /* OUT PDWORD lpRequiredSize */    ref UInt32 nRequiredSize, 
		   /* OUT PSP_DEVINFO_DATA lpDeviceInfoData */       IntPtr lpDeviceInfoData); 

		/// <summary>
		/// This overload writes straight into the struct; the IntPtr overload allows IntPtr.Zero
		/// with a size of 0 so a first call can return only the required size.
		/// </summary>
		[DllImport("setupapi.dll", SetLastError=true)]
		protected static extern bool SetupDiGetDeviceInterfaceDetail( 
		   /* IN HDEVINFO lpDeviceInfoSet */    IntPtr lpDeviceInfoSet, 
		   /* IN PSP_DEVINFO_DATA lpDeviceInfoData */ ref DeviceInterfaceData oInterfaceData,
		   /* OUT PSP_DEVICE_INTERFACE_DETAIL_DATA lpDeviceInterfaceDetailData */  ref DeviceInterfaceDetailData oDetailData, 
		   /* IN DWORD nDeviceInterfaceDetailDataSize */      UInt32 nDeviceInterfaceDetailDataSize, 
		   /* OUT PDWORD lpRequiredSize */    ref UInt32 nRequiredSize, 
		   /* OUT PSP_DEVINFO_DATA lpDeviceInfoData */       IntPtr lpDeviceInfoData);  
		                 
		//http://msdn.microsoft.com/en-us/library/aa364994.aspx
		[DllImport("kernel32.dll", SetLastError=true)]
		protected static extern bool GetVolumeNameForVolumeMountPoint
			(string lpszVolumeMountPoint, 
			[Out] StringBuilder lpszVolumeName, UInt32 cchBufferLength);                                              
		#endregion
		

		#region Constants

		/// <summary>
		/// Only ever read by VOLUMEGuid, which parses it into a Guid.
		/// </summary>
		internal const string GUID_DEVINTERFACE_VOLUME = "53F5630D-B6BF-11D0-94F2-00A0C91EFB8B";
		/// <summary>
		/// Message and wParam codes that ParseMessages compares against.
		/// </summary>
		public const int WM_DEVICECHANGE = 0x0219;
		public const int DEVICE_ARRIVAL = 0x8000;
		public const int DEVICE_REMOVECOMPLETE = 0x8004;
		public const int DEVNODES_CHANGED = 0x0007;
		
		/// <summary>
		/// Marks the filter as a device-interface filter, so Windows matches notifications on
		/// ClassGuid.
		/// </summary>
		internal const int DBT_DEVTYP_DEVICEINTERFACE = 5;
		/// <summary>
		/// Tells RegisterDeviceNotification that the handle is a window, so notifications arrive as
		/// window messages.
		/// </summary>
		internal const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;

		/// <summary>
		/// SetupDiGetClassDevs flags; combined, they list only present devices that expose the
		/// interface class.
		/// </summary>
		protected const int DIGCF_DEVICEINTERFACE = 0x10;
		protected const int DIGCF_PRESENT = 0x0002;
		#endregion
		#region Methods



		//Routines to make our C# life easier

		//Register for device/hardware events
		internal static IntPtr RegisterForUsbEvents(IntPtr hWnd, Guid gClass)
		{
			DeviceBroadcastInterface oInterface = new DeviceBroadcastInterface();
			// Marshal.SizeOf gives the unmanaged size: with Pack=1 it is 4+4+4+16 bytes plus 256
			// Unicode characters at 2 bytes each, 540 bytes in all.
			oInterface.Size = Marshal.SizeOf(oInterface);
			oInterface.ClassGuid = gClass;
			oInterface.DeviceType = DBT_DEVTYP_DEVICEINTERFACE;
			oInterface.Reserved = 0;
			// Returns IntPtr.Zero on failure; SetLastError=true lets Marshal.GetLastWin32Error
			// report the reason.
			return RegisterDeviceNotification(hWnd, ref oInterface, DEVICE_NOTIFY_WINDOW_HANDLE); 
		}

		//Deregister for device/hardware events
		internal static Boolean UnregisterForUsbEvents(IntPtr hHandle)
		{
			return UnregisterDeviceNotification(hHandle);
		}

		#endregion
		/// <summary>
		/// Returns a freshly parsed Guid on each read, so callers never share one instance.
		/// </summary>
		public static Guid VOLUMEGuid { get { return new Guid(GUID_DEVINTERFACE_VOLUME); } }
	}
}

using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using System.Security.Permissions;

namespace AriaUSBLibrary
{
    internal abstract class CRemovableVolume : CWin32Usb, IDisposable
    {
        #region Event -- OnVolumeRemoved
        public event EventHandler OnVolumeRemoved;
        #endregion

        #region Internal Properties
        internal string DriveLetter
        {
            get { return str_drive_letter; }
        }
        #endregion

        #region IDisposable methods
        public void Dispose()
        {
            Dispose(true);
            // Since we have called Dispose explicitly, tell the GC not to bother
            // calling our finaliser.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Protected Abstracts and Virtuals
        protected virtual void Dispose(bool bDisposing)
        {
        }

        protected virtual void HandleVolumeRemoved()
        {
        }
        #endregion

        #region Private Methods
        private static string GetDevicePath(IntPtr hInfoSet, ref DeviceInterfaceData oInterface)
        {
            // Determine the required buffer-size for the device interface details.
            uint uiSize = 0;
            // First call will always fail because we're passing a NULL pointer and 
            // a zero buffer size.
            if (!SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, IntPtr.Zero, 0, ref uiSize, IntPtr.Zero))
            {
                DeviceInterfaceDetailData oDetailData = new DeviceInterfaceDetailData();
                oDetailData.Size = 5;

                // This time we pass the buffer size and data object we've just created. 
                // If everything is okay the call will return true and we can use the
                // DevicePath field for the path to the device.
                if (SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, ref oDetailData, uiSize, ref uiSize, IntPtr.Zero))
                {
                    return oDetailData.DevicePath;
                }
            }
            // Returned when either detail call fails, and the caller skips that interface.
            return null;
        }

        internal static CRemovableVolume FindVolume(string str_aria_key, Type volume_type)
        {
            Guid guid = VOLUMEGuid;
            IntPtr dev_info = SetupDiGetClassDevs( 
                ref guid, 
                /* We could specify a Device Instance ID (i.e. a string containg the serial number) here, 
                 * but we want to check all the removable drives, and then look for our ARIA Key. 
                 */
                null,						
                IntPtr.Zero, 
                DIGCF_DEVICEINTERFACE | DIGCF_PRESENT
                );
                
            try
            {
                // we want to access device interface information
                DeviceInterfaceData device_interface = new DeviceInterfaceData();

                // we need to tell the structure how big it is.
                device_interface.Size = Marshal.SizeOf(device_interface);
           
                int i;

                // Loop over all the devices, so keep going until we run out.
                for (i = 0; SetupDiEnumDeviceInterfaces(dev_info, 0, ref guid, (uint)i, ref device_interface); i++)
                {
                    string str_device_path = GetDevicePath(dev_info, ref device_interface);

                    if (str_device_path == null)
                    {
                        continue;
                    }

                    // The path is matched against lowercase substrings, so the match is
                    // case-sensitive. Only the first matching interface is used.
                    if (str_device_path.IndexOf(@"storage#removablemedia") >= 0
                        || str_device_path.IndexOf(@"volume#_??_usbstor") >= 0)
                    {
                        // volume_type must derive from CRemovableVolume and have a public
                        // parameterless constructor, or this throws. The info list is still freed
                        // in the finally block.
                        CRemovableVolume volume = (CRemovableVolume)Activator.CreateInstance(volume_type);
                        volume.Initialise(str_device_path);
                        return volume;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // free the list of USB devices
                SetupDiDestroyDeviceInfoList(dev_info);
            }
            // No removable or USB storage volume interface was found.
            return null;
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Stays empty when no logical drive maps to the device path.
        /// </summary>
        private string str_drive_letter = string.Empty;

        [RegistryPermission(SecurityAction.Demand, Unrestricted=true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, UnmanagedCode = true)]
        private void Initialise(string strDevicePath)
        {
            // This messes around with converting the device path into the windows drive path, because windows
            // doesn't give us a simple way to do this!
            string str_volume_name_string = strDevicePath.Replace(@"\\?", @"\??").ToLower();
            
            try
            {
                StringBuilder str_volume_name = new StringBuilder(100);
                string[] logical_drives = Directory.GetLogicalDrives();
                byte[] binReadBuf = null;
                string strValueString = null;
                string strFormattedValue = null;
                string strFormattedVolumeName = null;

                foreach (string logical_drive in logical_drives)
                {
                    // Convert C:\ into \\?\Volume{...}}
                    if (GetVolumeNameForVolumeMountPoint(logical_drive, str_volume_name, 100))
                    {
                        try
                        {
                            // The registry value name is the volume name with "\\?" turned into
                            // "\??" and the trailing backslash removed. The Replace also rewrites
                            // the StringBuilder itself, which the next mount-point call
                            // overwrites.
                            binReadBuf = (byte[])Registry.GetValue(
                                @"HKEY_LOCAL_MACHINE\SYSTEM\MountedDevices\",
                                str_volume_name.Replace(@"\\?", @"\??").ToString().TrimEnd('\\'),
                                new byte[0]);

                            // Convert to string / lowercase
                            strValueString = Encoding.Unicode.GetString(binReadBuf).ToLower();

                            // \DosDevices\Volume{...} ;We only need the GUID bit ... 
                            strFormattedValue = new string(strValueString.ToCharArray(), strValueString.IndexOf('{')+1, 36);
                            // Same thing with the guid from the device - just get the guid.
                            strFormattedVolumeName = new string(str_volume_name_string.ToCharArray(), str_volume_name_string.IndexOf('{')+1, 36);

                            // A drive matches when the 36-character GUID in its MountedDevices
                            // value equals the GUID in the device path. The first match wins and
                            // stops the search.
                            if (strFormattedValue.Equals(strFormattedVolumeName))
                            {
                                str_drive_letter = logical_drive;
                                return;
                            }
                        }
                        catch (System.Security.SecurityException se)
                        {
                            throw se;
                        }
                        catch (IOException ie)
                        {
                            throw ie;
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                        }
                    }
                }
            }
            catch (IOException ioe)
            {
                throw ioe;
            }
            catch (UnauthorizedAccessException uae)
            {
                throw uae;
            }
        }
        #endregion
    }
}

/*
 * Turns Windows device-change messages for volumes into .NET events on a Windows Forms component.
 * RegisterHandle asks Windows, through CWin32Usb, to send notifications for the volume interface
 * class to a given window, and it keeps the notification handle that comes back. The owning form
 * then passes each message from its WndProc to ParseMessages, which raises OnVolumeArrived or
 * OnVolumeRemoved according to the message's wParam. UnregisterHandle gives the notification
 * handle back to Windows, and Dispose also calls it.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AriaUSBLibrary 
{
    [ToolboxBitmap(typeof(CAriaUsbPort), "AriaUsbBmp.bmp")]
    public class CAriaUsbPort : System.ComponentModel.Component
    {
        /// <summary>
        /// Interface class used when registering; VOLUMEGuid builds a new Guid from the constant
        /// string each time it is read.
        /// </summary>
        Guid mguid_device_class = CWin32Usb.VOLUMEGuid;
        /// <summary>
        /// Handle from RegisterDeviceNotification; it stays IntPtr.Zero until RegisterHandle runs
        /// and is the value UnregisterHandle passes back.
        /// </summary>
        IntPtr miptr_usb_event_handle = IntPtr.Zero;
        /// <summary>
        /// Window handle given to RegisterHandle, kept alongside the notification handle.
        /// </summary>
        IntPtr miptr_handle = IntPtr.Zero;
        private string str_drive_letter = String.Empty;  

        /// <summary>
        /// Created by InitializeComponent and released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CAriaUsbPort()
        {
            // This call is required by the Component designer.
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the designer container lets the container dispose this component
        /// together with its owner.
        /// </summary>
        public CAriaUsbPort(System.ComponentModel.IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);
            InitializeComponent();
        }


        #region EVENTS
        //ON VOLUMEARRIVED
        private EventHandler onVolumeArrived;
        [Category("Embedded Event"), Description("The event that occurs when a removable storage volume is found on the bus"), DisplayName("OnVolumeArrived")]
        public event System.EventHandler OnVolumeArrived 
        { 
            // Synchronized locks the instance during add and remove, so concurrent subscribers
            // cannot lose each other's delegate while it is combined.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { onVolumeArrived += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { onVolumeArrived -= value; }
        }
        //ON VOLUMEREMOVED
        private EventHandler onVolumeRemoved;
        [Category("Embedded Event"), Description("The event that occurs when a removable storage volume is removed from the bus"), DisplayName("OnVolumeRemoved")]
        public event System.EventHandler OnVolumeRemoved 
        { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { onVolumeRemoved += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { onVolumeRemoved -= value; }
        }
        #endregion
        #region PROPERTIES
        //Properties
        [Category("Embedded Details"), Description("The Drive Letter of the Volume"), DefaultValue("(none)")] 
        public string DriveLetter
        {
            get { return str_drive_letter; }
            set { str_drive_letter = value; }
        }
        #endregion
        //Methods

        public void RegisterHandle(IntPtr Handle)
        {
            // After this call Windows posts WM_DEVICECHANGE to Handle, so ParseMessages only sees
            // events once it has run; a failed registration leaves IntPtr.Zero here.
            miptr_usb_event_handle = CWin32Usb.RegisterForUsbEvents(Handle, mguid_device_class);
            miptr_handle = Handle;
        }

        public bool UnregisterHandle()
        {
            // Returns the Win32 result unchanged, so false means Windows refused to release the
            // handle.
            return CWin32Usb.UnregisterForUsbEvents(miptr_usb_event_handle);
        }
        
        //Handles Messages from the Hardware of the System and In Turn Calls either Volume Arrived or Volume Removed
        //Depending on which message was received
        //This "Software interrupt Handler" needs to be called from within the EventProcedure of the parent form of "WndProc"
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
        public void ParseMessages(System.Windows.Forms.Message m)
        {
            // Any other message is ignored, so the form can forward every message it receives
            // without filtering.
            if(m.Msg == CWin32Usb.WM_DEVICECHANGE)
            {
                if (m.LParam != IntPtr.Zero)
                {
                    try
                    {
                        CWin32Usb.DEV_BROADCAST_VOLUME broadcastVolume =
                            (CWin32Usb.DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam,
                            typeof(CWin32Usb.DEV_BROADCAST_VOLUME));
                    }
                    catch (Exception)
                    {
                    }
                }
                // wParam holds the event type: DEVICE_ARRIVAL (0x8000) raises OnVolumeArrived,
                // DEVICE_REMOVECOMPLETE (0x8004) raises OnVolumeRemoved, and values such as
                // DEVNODES_CHANGED raise nothing.
                switch(m.WParam.ToInt32())
                {
                    case CWin32Usb.DEVICE_ARRIVAL:
                        // With no subscribers the delegate is null, hence the check; the empty
                        // EventArgs carry no drive details.
                        if(onVolumeArrived != null)
                        {
                            onVolumeArrived(this, new EventArgs());
                        }
                        break;
                    case CWin32Usb.DEVICE_REMOVECOMPLETE:
                        if(onVolumeRemoved != null)
                        {
                            onVolumeRemoved(this, new EventArgs());
                        }
                        break;
                }
            }
        }

        
        /// <summary>
        /// Unregisters on both the disposing and the finalizer path, before the container is
        /// released and the base class runs.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            UnregisterHandle();
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}

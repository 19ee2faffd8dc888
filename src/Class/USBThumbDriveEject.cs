using System;
using System.Runtime.InteropServices;

namespace AMP1_8_M.Class
{
	/// <summary>
	/// Opens a volume as \\.\X:, locks it, dismounts it and can then eject the media. Every method
	/// returns false instead of throwing.
	/// </summary>
	public class USBThumbDriveEject
	{
		#region "constant values"
			const int INVALID_HANDLE_VALUE = -1;
			const int GENERIC_READ = unchecked((int)0x80000000);
			const int GENERIC_WRITE = unchecked((int)0x40000000);
			const int FILE_SHARE_READ = 1;
			const int FILE_SHARE_WRITE = 2;
			const int OPEN_EXISTING = 3;
			const int FSCTL_LOCK_VOLUME = 0x00090018;
			const int FSCTL_DISMOUNT_VOLUME = 0x00090020;
			const int IOCTL_STORAGE_EJECT_MEDIA = 0x002d4808;
			const int IOCTL_STORAGE_MEDIA_REMOVAL = 0x002d4804;
		#endregion

		#region "external methods"
			[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
			static extern IntPtr CreateFile(
				string lpFileName,
				int dwDesiredAccess,
				int dwShareMode,
				IntPtr lpSecurityAttributes,
				int dwCreationDisposition,
				int dwFlagsAndAttributes,
				IntPtr hTemplateFile
			);

			[DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
			static extern bool CloseHandle(IntPtr handle);

			[DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
			static extern bool DeviceIoControl(
				IntPtr hDevice,
				int dwIoControlCode,
				byte[] lpInBuffer,
				int nInBufferSize,
				byte[] lpOutBuffer,
				int nOutBufferSize,
				out int lpBytesReturned,
				IntPtr lpOverlapped
			);
		#endregion
		
		#region "methods"
			/// <summary>
			/// Dismounts the volume, dereferencing it from the Drive letter drive
			/// </summary>
			public bool Dismount(string driveLetter)
			{
				try
				{
					//parameter check and prebuild
					if ( driveLetter.Contains("\\") )
					{
						// An input like "E:\" becomes "E:". The \\.\E:\ form names the root
						// directory rather than the volume device.
						driveLetter = driveLetter.Substring(0, driveLetter.IndexOf("\\"));
					}
					//get a handle to the drive
					IntPtr ptrHandle = DoDisMount( driveLetter );
					if (ptrHandle != IntPtr.Zero)
					{
						//close this handle off
						CloseHandle(ptrHandle);
						// The handle from DoDisMount still holds the volume lock. Closing it
						// releases the lock, and the volume stays dismounted.
						return true;
					}
					else
					{
						//not allowed
						return false;
					}
				}
				catch
				{
					//exit gracefully
					return false;
				}
			}

			/// <summary>
			/// Dismounts and issues and eject media request to the Drive letter drive
			/// </summary>
			public bool Eject(string driveLetter)
			{
				try
				{
					int intReturn;
					
					//parameter check and prebuild
					if ( driveLetter.Contains("\\") )
					{
						driveLetter = driveLetter.Substring(0, driveLetter.IndexOf("\\"));
					}
					//get a handle to the drive
					IntPtr ptrHandle = DoDisMount( driveLetter );					
					// The eject request is sent only through the handle that still holds the lock
					// from DoDisMount.
					if (ptrHandle != IntPtr.Zero)
					{
						//now eject the media
						if (DeviceIoControl(ptrHandle, IOCTL_STORAGE_EJECT_MEDIA, null, 0, null, 0, out intReturn, IntPtr.Zero))
						{
							CloseHandle(ptrHandle);
							return true;
						}
					}
					//not allowed
					CloseHandle( ptrHandle );
					return false;
				}
				catch
				{
					//exit gracefully
					return false;
				}
			}

			/// <summary>
			/// Performs the first part in dismounting the drive.
			/// This is used by both dismount and eject
			/// </summary>
			private static IntPtr DoDisMount( string drive )
			{
				try
				{
					bool blnReturn = false;
					int intReturn;
					// Read access, with shared read and write, lets the open succeed while other
					// processes use the drive. The lock below is what shuts them out.
					IntPtr ptrHandle = CreateFile(@"\\.\" + drive, GENERIC_READ, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
					//exit out if failed
					if (ptrHandle.ToInt32() == INVALID_HANDLE_VALUE)
					{
						//could not get a handle
						return IntPtr.Zero;
					}
				
					// lock the volume.
					for (int i = 0; i < 10; i++)
					{
						// The lock fails while other handles have files open. It is tried up to 10
						// times, 100 ms apart, about one second in all.
						intReturn = 0;
						//request a lock
						blnReturn = DeviceIoControl(ptrHandle, FSCTL_LOCK_VOLUME, null, 0, null, 0, out intReturn, IntPtr.Zero);
						//exit loop if success
						if (blnReturn)
						{
							//device has been locked
							break;
						}
						else
						{
							//wait and try again
							System.Threading.Thread.Sleep(100);
						}
					}

					// dismount the volume.
					if (blnReturn)
					{
						// The dismount runs only after the lock succeeded. On any failure the
						// handle is closed, so callers get either a locked, dismounted handle or
						// IntPtr.Zero.
						intReturn = 0;
						//dismount this volume
						blnReturn = DeviceIoControl(ptrHandle, FSCTL_DISMOUNT_VOLUME, null, 0, null, 0, out intReturn, IntPtr.Zero);
						//if success
						if (blnReturn)
						{
							// the device has been dismounted
							return ptrHandle;
						}
					}
					//close off the handle
					CloseHandle(ptrHandle);
					return IntPtr.Zero;
				}
				catch
				{
					//exit gracefully
					return IntPtr.Zero;
				}
			}
		#endregion
	}
}

/*
 * Lists USB disks that carry a mounted volume by walking WMI associations: each USB
 * Win32_DiskDrive leads to its first partition, then to that partition's first logical disk, and
 * then to that disk's free space, size and volume name. First returns the first result of a query,
 * or null when there is none or the query throws, and each null makes GetAvailableDisks skip that
 * drive. Only the first partition and logical disk of a drive are examined. The drives property
 * builds a fresh collection on every read.
 */
using System;
using System.Management;

namespace AMP1_8_M
{
    namespace Class
    {
        internal class USBThumbDrive
        {
            private USBManagement USB_Mgmt;

			public enum UsbStateChange
			{
				Added,
				Removing,
				Removed
			}

            public USBThumbDrive()
            {
                USB_Mgmt = new USBManagement();
            }

            /// <summary>
            /// Every read re-runs all the WMI queries, so two reads can return different
            /// collections, and each read costs several queries per drive.
            /// </summary>
            public USBManagement.UsbDiskCollection drives
            {
                get
                {
                    return USB_Mgmt.GetAvailableDisks();
                }
            }

            public class USBManagement
            {

                public USBManagement.UsbDiskCollection GetAvailableDisks()
                {
                    USBManagement.UsbDiskCollection disks = new UsbDiskCollection();
					
					foreach (ManagementObject drive in new ManagementObjectSearcher("select DeviceID, Model from Win32_DiskDrive where InterfaceType='USB'").Get())
					{
						// The doubled braces in the format string become the literal braces around
						// the WMI object path in the associators query.
						ManagementObject partition = First(new ManagementObjectSearcher(
															string.Format(
															"associators of {{Win32_DiskDrive.DeviceID='{0}'}} where AssocClass = Win32_DiskDriveToDiskPartition",drive["DeviceID"])));
						// A drive with no partition, no logical disk or no volume row, such as an
						// unformatted stick, is skipped.
						if (partition != null)
						{
							ManagementObject logical = First(
													new ManagementObjectSearcher(
													string.Format(
													"associators of {{Win32_DiskPartition.DeviceID='{0}'}} where AssocClass= Win32_LogicalDiskToPartition", partition["DeviceID"])));
							if (logical != null)
							{
								ManagementObject volume = First(new ManagementObjectSearcher(
														string.Format("select FreeSpace, Size, VolumeName from Win32_LogicalDisk where Name='{0}'", logical["Name"])));
								// A logical disk with no matching Win32_LogicalDisk row moves on
								// to the next drive rather than adding a partly filled entry.
								if (volume == null)
									continue;
								// The Name of a Win32_LogicalDisk is its drive letter with a
								// colon, such as "E:", and UsbDisk.Name keeps that form.
								UsbDisk disk = new UsbDisk(logical["Name"].ToString());
								disk.Model = drive["Model"].ToString();
								disk.Volume = volume["VolumeName"].ToString();
								// FreeSpace and Size are uint64 properties in WMI, so the boxed
								// values unbox directly to ulong.
								disk.FreeSpace = (ulong)volume["FreeSpace"];
								disk.Size = (ulong)volume["Size"];
								disks.Add(disk);
							}
						}
					}
					return disks;
                }

                /// <summary>
                /// The empty catch swallows any exception from running or enumerating the query, so
                /// a bad query yields null just as an empty result does.
                /// </summary>
                public static ManagementObject First(ManagementObjectSearcher searcher)
                {
                    ManagementObject ReturnObject = null;
                    try
                    {
                        foreach (ManagementObject mo in searcher.Get())
                        {
                            ReturnObject = mo;
                            break;
                        }
					}
                    catch { }
                    return ReturnObject;
                }
                public delegate void UsbStateChangedEventHandler(UsbStateChangedEventArgs e);

                /// <summary>
                /// Being an ObservableCollection, it raises CollectionChanged on each Add made in
                /// GetAvailableDisks.
                /// </summary>
                public class UsbDiskCollection : System.Collections.ObjectModel.ObservableCollection<USBThumbDrive.USBManagement.UsbDisk>
                {
                }

                public class UsbDisk
                {
                    public UsbDisk(string name)
                    {
                        this.Name = name;
                    }

                    public ulong FreeSpace { get; set; }
                    public string Model { get; set; }
                    public string Name { get; set; }
                    public ulong Size { get; set; }
                    public string Volume { get; set; }
                }

                public class UsbStateChangedEventArgs : EventArgs
                {
                }


            }

        }
    }
}

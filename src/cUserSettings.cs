/*
 * Keeps a device's user settings as one marshalled structure and converts it to and from its raw
 * byte image. Callers load a full image with SetStructFromBytes, or only the NvRam block with
 * SetNvRamFromBytes. They then read or edit fields through the accessors and take a fresh image
 * from GetBytes. Presets hold copies of the two SDI data slots in NvRam: SavePreset copies the
 * live slots into a preset, and RecallPreset copies them back. A preset counts as valid only while
 * its status byte equals its index plus one.
 */
using System;

namespace AMP1_8_M
{
	public class cUserSettings
	{
		/// <summary>
		/// Live settings that every accessor reads and writes.
		/// </summary>
		tsUserSettings		UserSettingsStruct;
		/// <summary>
		/// Last byte image; GetBytes rebuilds it from UserSettingsStruct, so it is not kept in step
		/// by the setters.
		/// </summary>
		byte []				UserSettingsBytes;

		public cUserSettings()
		{
			int Size;

			// The initial struct is unmarshalled from a zero-filled buffer of exactly the
			// marshalled size, so the length check in SetStructFromBytes always passes here.
			Size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsUserSettings));
			this.UserSettingsBytes = new byte[Size];

			this.SetStructFromBytes();
		}

		private void InvalidatePresets()
		{
			byte Pst;

			for (Pst = 0; Pst < Constants.NumPresets; Pst++)
			{
				// Status 0 fails PresetIsValid for every preset, because validity needs status
				// equal to index plus one.
				this.UserSettingsStruct.Preset[Pst].PresetStatus = 0;
			}
		}

		private void SetBytesFromStruct()
		{
			int Size;
			System.Runtime.InteropServices.GCHandle gch;

			Size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsUserSettings));
			// A new array is allocated on each call, so an array returned earlier by GetBytes is
			// not overwritten.
			this.UserSettingsBytes = new byte[Size];

			// Pinning lets StructureToPtr write straight into the managed array; the handle is
			// freed right after so the array can move again.
			gch = System.Runtime.InteropServices.GCHandle.Alloc(this.UserSettingsBytes, System.Runtime.InteropServices.GCHandleType.Pinned);
			System.Runtime.InteropServices.Marshal.StructureToPtr(this.UserSettingsStruct, gch.AddrOfPinnedObject(), false);
			gch.Free();
		}

		private void SetStructFromBytes()
		{
			this.SetStructFromBytes(this.UserSettingsBytes);
		}

		public void SetVersionToCurrent()
		{
			this.UserSettingsStruct.NvRam.NvRamVersionLsb = Constants.NvRamVersionLsb;
			this.UserSettingsStruct.NvRam.NvRamVersionMsb = Constants.NvRamVersionMsb;
			// The setting number restarts at 0 whenever the version is stamped.
			this.UserSettingsStruct.NvRam.SettingNumberLsb = 0;
			this.UserSettingsStruct.NvRam.SettingNumberMsb = 0;
		}

		public void SetStructFromBytes(byte[] Bytes)
		{
			int Size;

			Size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsUserSettings));

			// A buffer of any other length is ignored silently and the current struct is kept.
			if (Bytes.Length == Size)
			{
				// The bytes are copied to unmanaged memory first because PtrToStructure reads from
				// a pointer.
				System.IntPtr p = System.Runtime.InteropServices.Marshal.AllocHGlobal(Bytes.Length);
				System.Runtime.InteropServices.Marshal.Copy(Bytes, 0, p, Bytes.Length);
				this.UserSettingsStruct = (tsUserSettings)System.Runtime.InteropServices.Marshal.PtrToStructure(p, typeof(tsUserSettings));
				System.Runtime.InteropServices.Marshal.FreeHGlobal(p);
			}
		}

		#region External Methods

		public tsUserSettings GetStruct()
		{
			return this.UserSettingsStruct;
		}

		public byte[] GetBytes()
		{
			this.SetBytesFromStruct();


			return this.UserSettingsBytes;
		}

		public void SetNvRamFromBytes(byte [] Bytes)
		{
			int Size;

			Size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsNvRam));

			// As in SetStructFromBytes, a wrong length leaves everything unchanged, including the
			// presets.
			if (Bytes.Length == Size)
			{
				IntPtr p = System.Runtime.InteropServices.Marshal.AllocHGlobal(Bytes.Length);
				System.Runtime.InteropServices.Marshal.Copy(Bytes, 0, p, Bytes.Length);
				this.UserSettingsStruct.NvRam = (tsNvRam)System.Runtime.InteropServices.Marshal.PtrToStructure(p, typeof(tsNvRam));
				System.Runtime.InteropServices.Marshal.FreeHGlobal(p);

				// Presets are marked invalid only when an NvRam was loaded.
				this.InvalidatePresets();
			}
		}

		public tsNvRam GetNvRam()
		{
			return this.UserSettingsStruct.NvRam;
		}

		public bool PresetIsValid(byte PresetIndex)
		{
			bool retVal = true;
			byte Status;

			if (PresetIndex >= Constants.NumPresets)
			{
				retVal = false;
			}
			else
			{
				Status = this.UserSettingsStruct.Preset[PresetIndex].PresetStatus;

				// Index 2 is valid only when its status is 3. A preset written by SavePreset
				// passes, while one cleared to 0 by InvalidatePresets fails.
				if ((((PresetIndex + 1) & 0xFF) != Status))
				{
					retVal = false;
				}
			}

			return retVal;
		}

		public string GetPresetName(byte PresetIndex)
		{
			if (PresetIndex >= Constants.NumPresets)
			{
				return "";
			}

			return new string(this.UserSettingsStruct.Preset[PresetIndex].PresetName);
		}

		public bool Sdi1SelectedOnRecall(byte PresetIndex)
		{
			if (PresetIndex >= Constants.NumPresets)
			{
				// An out-of-range index reports SDI 1, the same answer as for any stored value
				// other than SDI_INPUT_2.
				return true;
			}

			if (teSdiInputs.SDI_INPUT_2 == this.UserSettingsStruct.Preset[PresetIndex].SdiInputOnRecall)
			{
				return false;
			}

			return true;
		}

		public void SavePreset(byte PresetIndex, string Name, bool SelectSdi1OnRecall)
		{
			if (PresetIndex >= Constants.NumPresets)
			{
				return;
			}

			// The preset captures the live NvRam SDI slots as they are at the moment of saving.
			this.UserSettingsStruct.Preset[PresetIndex].SdiData[0] = this.UserSettingsStruct.NvRam.SdiData[0];
			this.UserSettingsStruct.Preset[PresetIndex].SdiData[1] = this.UserSettingsStruct.NvRam.SdiData[1];

			this.UserSettingsStruct.Preset[PresetIndex].PresetName = cUtils.CopyStringToCString(Name, Constants.PresetNameNumBytes);

			if (SelectSdi1OnRecall == true)
			{
				this.UserSettingsStruct.Preset[PresetIndex].SdiInputOnRecall = teSdiInputs.SDI_INPUT_1;
			}
			else
			{
				this.UserSettingsStruct.Preset[PresetIndex].SdiInputOnRecall = teSdiInputs.SDI_INPUT_2;
			}

			// The status is written last, so the preset only becomes valid after its data, name
			// and recall input are filled in.
			this.UserSettingsStruct.Preset[PresetIndex].PresetStatus = (byte)(PresetIndex + 1);
		}

		public void RecallPreset(byte PresetIndex)
		{
			if (PresetIndex >= Constants.NumPresets)
			{
				return;
			}

			// Recalling an unsaved or invalidated preset leaves the live SDI data unchanged.
			if (!this.PresetIsValid(PresetIndex))
			{
				return;
			}

			this.UserSettingsStruct.NvRam.SdiData[0] = this.UserSettingsStruct.Preset[PresetIndex].SdiData[0];
			this.UserSettingsStruct.NvRam.SdiData[1] = this.UserSettingsStruct.Preset[PresetIndex].SdiData[1];
		}

		public void SetSdiData(teSdiInputs SdiInput, tsSdiInputRelatedData Data)
		{
			// Every value other than SDI_INPUT_1 selects slot 1, the second SDI input.
			if (SdiInput == teSdiInputs.SDI_INPUT_1)
			{
				this.UserSettingsStruct.NvRam.SdiData[0].DeepCopy(ref Data);
			}
			else
			{
				this.UserSettingsStruct.NvRam.SdiData[1].DeepCopy(ref Data);
			}
		}

		public tsSdiInputRelatedData GetSdiData(teSdiInputs SdiInput)
		{
			// The caller gets a separate struct filled by DeepCopy, not the stored slot itself.
			tsSdiInputRelatedData RetVal = new tsSdiInputRelatedData();

			if (SdiInput == teSdiInputs.SDI_INPUT_1)
			{
				RetVal.DeepCopy(ref this.UserSettingsStruct.NvRam.SdiData[0]);
			}
			else
			{
				RetVal.DeepCopy(ref this.UserSettingsStruct.NvRam.SdiData[1]);
			}

			return RetVal;
		}

		private tsMainScreenData GetDefaultMainScreenData()
		{
			tsMainScreenData RetVal = new tsMainScreenData();

			byte PairIndex;
			byte FirstNumberInPair;
			byte SpeakerNum;
			string PairString;
			string NumString;
			int FirstCharInByteArray;
			int SecondCharInByteArray;

			RetVal.Reserved = new byte[31];
			RetVal.SpeakerIconAssigns = new byte[4];
			for (SpeakerNum = 0; SpeakerNum <= 3; SpeakerNum++)
			{
				// 0x99 puts 9 in both nibbles of the byte.
				RetVal.SpeakerIconAssigns[SpeakerNum] = Constants.DefaultSpeakerAssignmentByte;
			}
			RetVal.PhaseLedsDisplayed = Constants.DefaultPhaseLedsDisplayed;
			RetVal.PairName = new byte[128];

			PairString = "Pair";
			FirstNumberInPair = 1;

			for (PairIndex = 0; PairIndex < Constants.NumPairs; PairIndex++)
			{
				NumString = FirstNumberInPair.ToString();
				// Each pair takes PairNameNumLines lines of PairNameNumBytesPerLine bytes. For
				// pair index 2, "Pair" starts at 2 * lines * bytesPerLine, and "3" starts one line
				// further on.
				FirstCharInByteArray = PairIndex * Constants.PairNameNumLines * Constants.PairNameNumBytesPerLine;
				SecondCharInByteArray = FirstCharInByteArray + Constants.PairNameNumBytesPerLine;
				cUtils.CopyStringIntoByteArray(RetVal.PairName, PairString, FirstCharInByteArray, Constants.PairNameNumBytesPerLine);
				cUtils.CopyStringIntoByteArray(RetVal.PairName, NumString, SecondCharInByteArray, Constants.PairNameNumBytesPerLine);
				// Pair numbers are 1-based, so pair index 0 is labelled "1".
				FirstNumberInPair++;
			}

			return RetVal;
		}

		private tsSdiInputRelatedData GetDefaultSdiData()
		{
			byte Channel;

			tsSdiInputRelatedData RetVal = new tsSdiInputRelatedData();
			RetVal.TrimLevel = new sbyte[Constants.NumChannels];
			RetVal.Reserved = new byte[16];

			for (Channel = 0; Channel < Constants.NumChannels; Channel++)
				RetVal.TrimLevel[Channel] = Constants.DefaultTrimLevel;

			// Both SDI slots get the same default main-screen layout, built fresh on each call.
			RetVal.MainScreenData = this.GetDefaultMainScreenData();

			return RetVal;
		}

		public void SetSdiDataToDefault()
		{
			this.UserSettingsStruct.NvRam.SdiData[0] = this.GetDefaultSdiData();
			this.UserSettingsStruct.NvRam.SdiData[1] = this.GetDefaultSdiData();
		}

		public bool SdiTabDataIsSavedInAPreset()
		{
			byte i;
			tsSdiInputRelatedData Default = this.GetDefaultSdiData();

			bool retVal = false;

			// Live data that still equals the defaults counts as saved, even when no preset holds
			// it.
			if (
					Default.Equals(this.UserSettingsStruct.NvRam.SdiData[0])
				&&
					Default.Equals(this.UserSettingsStruct.NvRam.SdiData[1])
				)
			{
				retVal = true;
			}

			// The loop stops at the first valid preset whose two SDI slots both match the live
			// slots.
			for (i = 0; i < Constants.NumPresets && !retVal; i++)
			{
				if (
						this.PresetIsValid(i)
					&& 
						this.UserSettingsStruct.NvRam.SdiData[0].Equals(this.UserSettingsStruct.Preset[i].SdiData[0])
					&&
						this.UserSettingsStruct.NvRam.SdiData[1].Equals(this.UserSettingsStruct.Preset[i].SdiData[1])
				)
				{
					retVal = true;
				}
			}

			return retVal;
		}

		public void SetUnitName(string NewName)
		{
			// A fresh buffer replaces the old one, so no bytes of a longer previous name remain.
			this.UserSettingsStruct.NvRam.UnitName = new byte[Constants.UNIT_NAME_NUM_BYTES];
			cUtils.CopyStringIntoByteArray(this.UserSettingsStruct.NvRam.UnitName, NewName, 0, Constants.UNIT_NAME_NUM_BYTES);
		}

		public void SetUserOptions(tsUserOptions NewOptions, bool MenuLock)
		{
			this.UserSettingsStruct.NvRam.UserOptions = NewOptions;

			if (true == MenuLock)
			{
				// MiscFlags is overwritten as a whole, which clears any other bits; GetMenuLocked
				// reads only bit 0.
				this.UserSettingsStruct.NvRam.MiscFlags = 1;
			}
			else
			{
				this.UserSettingsStruct.NvRam.MiscFlags = 0;
			}


			// Whatever Reserved array the caller passed in is replaced after assignment with a new
			// 2-byte array.
			this.UserSettingsStruct.NvRam.UserOptions.Reserved = new byte[2];
		}

		public tsUserOptions GetUserOptions()
		{
			return this.UserSettingsStruct.NvRam.UserOptions;
		}

		public byte GetMenuLocked()
		{
			return (byte)(this.UserSettingsStruct.NvRam.MiscFlags & 0x01);
		}

		public tsMeterInfo GetMeterData()
		{
			return this.UserSettingsStruct.NvRam.MeterInfo;
		}

		public void SetMeterOptions(tsMeterInfo NewMeterInfo)
		{
			this.UserSettingsStruct.NvRam.MeterInfo = NewMeterInfo;
		}

		public void CheckIp()
		{
			// Missing IP address and mask arrays get 4-byte buffers, and existing arrays are kept
			// as they are.
			if (null == this.UserSettingsStruct.NvRam.IPAddress)
			{
				this.UserSettingsStruct.NvRam.IPAddress = new byte[4];
			}
			if (null == this.UserSettingsStruct.NvRam.IPMask)
			{
				this.UserSettingsStruct.NvRam.IPMask = new byte[4];
			}
		}

		#endregion
	}
}

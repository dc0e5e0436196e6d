// Stand-in for OpenNETCF's RegistryKey (the device's registry), which is not served. It hands each
// call on to Microsoft.Win32's registry; Mono keeps that in files under MONO_REGISTRY_PATH.
using System;
using Microsoft.Win32;

namespace OpenNETCF.Win32
{
	public class RegistryKey : IDisposable
	{
		private Microsoft.Win32.RegistryKey key;

		/// <summary>
		/// A root key; its handle is the hive's number.
		/// </summary>
		public RegistryKey(uint handle, string name, bool writable, bool isRoot)
		{
			key = Microsoft.Win32.RegistryKey.OpenBaseKey((RegistryHive)(int)handle, RegistryView.Default);
		}

		private RegistryKey(Microsoft.Win32.RegistryKey key)
		{
			this.key = key;
		}

		/// <summary>
		/// @"\" opens the key itself again. Returns null where the sub key is missing.
		/// </summary>
		public RegistryKey OpenSubKey(string name, bool writable)
		{
			Microsoft.Win32.RegistryKey k = key.OpenSubKey(name == @"\" ? "" : name, writable);
			return k == null ? null : new RegistryKey(k);
		}

		public RegistryKey CreateSubKey(string name)
		{
			return new RegistryKey(key.CreateSubKey(name));
		}

		public void SetValue(string name, object value)
		{
			key.SetValue(name, value);
		}

		public void DeleteSubKeyTree(string name)
		{
			key.DeleteSubKeyTree(name);
		}

		public void Close()
		{
			key.Close();
		}

		public void Dispose()
		{
			Close();
		}
	}
}

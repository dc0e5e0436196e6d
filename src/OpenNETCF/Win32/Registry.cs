namespace OpenNETCF.Win32 
{
	/// <summary>
	/// Responsible for manipulating the native Windows Registry.
	/// </summary>
	/// <remarks>
	/// The Registry class exposes the following keys: LocalMachine, CurrentUser, ClassesRoot, and Users.
	/// </remarks>
	public sealed class Registry
	{
		
		#region Constructors

		/// <summary>
		/// All members are static, so an instance carries no state.
		/// </summary>
		public Registry()
		{
		}

		#endregion

		#region Public Instancce Fields

		/// <summary>
		/// Defines the HKEY_LOCAL_MACHINE key.
		/// </summary>
		public static readonly RegistryKey LocalMachine = new RegistryKey ( unchecked ( ( uint ) 0x80000002 ), "HKEY_LOCAL_MACHINE", true, true );
		/// <summary>
		/// Defines the HKEY_CURRENT_USER key.
		/// </summary>
		public static readonly RegistryKey CurrentUser = new RegistryKey ( unchecked ( ( uint ) 0x80000001 ), "HKEY_CURRENT_USER", true, true );
		/// <summary>
		/// Defines the HKEY_CLASSES_ROOT key.
		/// </summary>
		public static readonly RegistryKey ClassesRoot = new RegistryKey ( unchecked ( ( uint ) 0x80000000 ), "HKEY_CLASSES_ROOT", true, true );
		/// <summary>
		/// Defines the HKEY_USERS key.
		/// </summary>
		public static readonly RegistryKey Users = new RegistryKey ( unchecked ( ( uint ) 0x80000003 ), "HKEY_USERS", true, true );

		#endregion
		
	}
}

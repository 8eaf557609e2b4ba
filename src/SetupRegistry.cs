/*
 * Loads, edits and saves five setup settings (LM version, cache mode, address type, server
 * address, network class) held in public static fields and backed by values under
 * HKEY_LOCAL_MACHINE. LoadConfiguration fills the fields through one loader per setting, and each
 * loader reads the primary key. Four of the loaders also fall back to a second key, and all of
 * them swallow registry errors. The string Set methods parse text into the fields, and the Get
 * methods turn the fields back into text for the two Save methods. IsProductInstalled checks
 * registry keys and files and, only when all are present, writes the network class into an ini
 * file.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Net;

public static class SetupRegistry
{
	/// <summary>
	/// Static readonly fields start in declaration order, so this must stay above the two paths
	/// that append to it. Otherwise they would concatenate null, which C# treats as empty, leaving
	/// only their suffix.
	/// </summary>
	private static readonly string BaseKeyPath = LiteralProvider.b("Ṭʙ\u02daͣϔḼΧͫǜẢВͣΔʦΘʘη\u0378Գϫ͂ó͜ϏϘͰ˶ɬ˙ζ", 3);

	private static readonly string PrimaryKeyPath = BaseKeyPath + LiteralProvider.b("ʡζΘűऒয়ವॉ۱ೂคन\u09d0֤И\u08fbਛৌۢටञॱҤυͥǝݱݮ1ʞƚᠲ؏ࠍגူʙᢓ૵ࠪਛ֪ȧנᡧۊԇց", 3);

	private static readonly string FallbackKeyPath = BaseKeyPath + LiteralProvider.b("ɵȣᴼ૫౾\u0c3dഹ૾ᨳᝳ꧸ߍ᠙ꑰ྿ߞൡႲձॵ\uecf4ᝠ䂠ᆰꊮ௼߉႓^㹐ք؅࣏", 3);

	/// <summary>
	/// These fields are the shared state: loaders and setters overwrite them, and the Save methods
	/// read them.
	/// </summary>
	public static CacheMode CacheMode;

	public static SetupTool.eLMVersion LmVersion;

	public static SetupTool.eSpecifiedType SpecifiedAddressType;

	public static IPAddress ServerAddress;

	public static SetupTool.eNetworkClass NetworkClass;

	/// <summary>
	/// Set to true only when LoadLmVersion accepts a caller-supplied version; nothing here resets
	/// it to false.
	/// </summary>
	public static bool IsVersionGiven;

	public static void SetCacheMode(string value)
	{
		CacheMode = CacheModeConverter.ParseMode(value);
	}
	public static string GetCacheMode()
	{
		return CacheModeConverter.ModeToString(CacheMode);
	}
	public static void SetLmVersion(string value)
	{
		try
		{
			// Enum.Parse is case-insensitive and also accepts numeric text, so "99" would yield an
			// undefined value; IsDefined rejects that and control falls to None. Null or unknown
			// text throws and is also caught.
			SetupTool.eLMVersion version = (SetupTool.eLMVersion)Enum.Parse(typeof(SetupTool.eLMVersion), value, true);
			if (Enum.IsDefined(typeof(SetupTool.eLMVersion), version))
			{
				LmVersion = version;
				return;
			}
		}
		catch
		{
		}
		LmVersion = SetupTool.eLMVersion.None;
	}
	public static string GetLmVersion()
	{
		return LmVersion.ToString();
	}
	public static void SetSpecifiedAddressType(string value)
	{
		try
		{
			SetupTool.eSpecifiedType type = (SetupTool.eSpecifiedType)Enum.Parse(typeof(SetupTool.eSpecifiedType), value, true);
			if (Enum.IsDefined(typeof(SetupTool.eSpecifiedType), type))
			{
				SpecifiedAddressType = type;
				return;
			}
		}
		catch
		{
		}
		SpecifiedAddressType = SetupTool.eSpecifiedType.None;
	}
	public static string GetSpecifiedAddressType()
	{
		return SpecifiedAddressType.ToString();
	}
	public static void SetServerAddress(string value)
	{
		try
		{
			// Invalid or null text throws and is replaced by the IPAddress.None instance itself,
			// which LoadServerAddress detects by reference.
			ServerAddress = IPAddress.Parse(value);
		}
		catch
		{
			ServerAddress = IPAddress.None;
		}
	}
	public static string GetServerAddress()
	{
		// Throws while ServerAddress is still null, that is, before any Set or Load call.
		return ServerAddress.ToString();
	}
	public static void SetNetworkClass(string value)
	{
		NetworkClass = NetworkClassConverter.ParseClass(value);
	}
	public static string GetNetworkClass()
	{
		return NetworkClassConverter.ClassToString(NetworkClass);
	}
	/// <summary>
	/// Each loader is independent; the LM version goes first only because it alone takes a caller
	/// argument.
	/// </summary>
	public static void LoadConfiguration(string lmVersion)
	{
		LoadLmVersion(lmVersion);
		LoadCacheMode();
		LoadSpecifiedAddressType();
		LoadServerAddress();
		LoadNetworkClass();
	}
	private static void LoadLmVersion(string lmVersion)
	{
		// A non-blank caller value wins over the registry, but only if it trims and parses to
		// something other than None; otherwise the registry is consulted.
		if (!string.IsNullOrEmpty(lmVersion))
		{
			lmVersion = lmVersion.Trim();
			SetLmVersion(lmVersion);
			if (LmVersion != SetupTool.eLMVersion.None)
			{
				IsVersionGiven = true;
				return;
			}
		}
		RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey key = null;
		string valueName = LiteralProvider.b("", 8);
		try
		{
			key = localMachine.OpenSubKey(PrimaryKeyPath);
			if (key != null)
			{
				// A value stored as a non-string type makes this cast throw; the catch then leads
				// to None at the end. A present string is final even if it parses to None.
				string value = (string)key.GetValue(valueName);
				if (!string.IsNullOrEmpty(value))
				{
					SetLmVersion(value);
					return;
				}
			}
		}
		catch
		{
		}
		finally
		{
			key?.Close();
		}
		LmVersion = SetupTool.eLMVersion.None;
	}
	private static void LoadCacheMode()
	{
		RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey key = null;
		string valueName = LiteralProvider.b("", 4);
		// Reset first so a stale mode is not kept when neither key holds a usable value.
		CacheMode = CacheMode.None;
		try
		{
			key = localMachine.OpenSubKey(PrimaryKeyPath);
			if (key != null)
			{
				string value = (string)key.GetValue(valueName);
				if (!string.IsNullOrEmpty(value))
				{
					SetCacheMode(value);
					// A primary value that converts to None drops through to the fallback key
					// instead of being accepted.
					if (CacheMode != CacheMode.None)
					{
						return;
					}
				}
			}
		}
		catch
		{
		}
		finally
		{
			key?.Close();
		}
		try
		{
			// Reuses key after the first finally has closed it; a failed open here leaves the
			// field at the None set above.
			key = localMachine.OpenSubKey(FallbackKeyPath);
			if (key == null)
			{
				return;
			}
			string value = (string)key.GetValue(valueName);
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			SetCacheMode(value);
		}
		catch
		{
		}
		finally
		{
			key?.Close();
		}
	}
	private static void LoadSpecifiedAddressType()
	{
		RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey key = null;
		string valueName = LiteralProvider.b("", 6);
		SpecifiedAddressType = SetupTool.eSpecifiedType.None;
		try
		{
			key = localMachine.OpenSubKey(PrimaryKeyPath);
			if (key != null)
			{
				string value = (string)key.GetValue(valueName);
				if (!string.IsNullOrEmpty(value))
				{
					SetSpecifiedAddressType(value);
					if (SpecifiedAddressType != SetupTool.eSpecifiedType.None)
					{
						return;
					}
				}
			}
		}
		catch
		{
		}
		finally
		{
			key?.Close();
		}
		try
		{
			key = localMachine.OpenSubKey(FallbackKeyPath);
			if (key == null)
			{
				return;
			}
			string value = (string)key.GetValue(valueName);
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			SetSpecifiedAddressType(value);
		}
		catch
		{
		}
		finally
		{
			key?.Close();
		}
	}
	private static void LoadServerAddress()
	{
		RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey key = null;
		string valueName = LiteralProvider.b("", 1);
		// IPAddress.None marks "no address" for both failure paths below.
		ServerAddress = IPAddress.None;
		try
		{
			key = localMachine.OpenSubKey(PrimaryKeyPath);
			if (key != null)
			{
				string value = (string)key.GetValue(valueName);
				if (!string.IsNullOrEmpty(value))
				{
					SetServerAddress(value);
					if (ServerAddress != IPAddress.None)
					{
						return;
					}
				}
			}
		}
		catch
		{
		}
		finally
		{
			key?.Close();
		}
		try
		{
			key = localMachine.OpenSubKey(FallbackKeyPath);
			if (key == null)
			{
				return;
			}
			string value = (string)key.GetValue(valueName);
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			SetServerAddress(value);
		}
		catch
		{
		}
		finally
		{
			key?.Close();
		}
	}
	private static void LoadNetworkClass()
	{
		RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey key = null;
		string valueName = LiteralProvider.b("", 4);
		// Unlike the other loaders, there is no reset here: if neither key holds a value,
		// NetworkClass keeps whatever it had. A non-empty primary value is final whatever it
		// converts to.
		try
		{
			key = localMachine.OpenSubKey(PrimaryKeyPath);
			if (key != null)
			{
				string value = (string)key.GetValue(valueName);
				if (!string.IsNullOrEmpty(value))
				{
					SetNetworkClass(value);
					return;
				}
			}
		}
		catch
		{
		}
		finally
		{
			key?.Close();
		}
		try
		{
			key = localMachine.OpenSubKey(FallbackKeyPath);
			if (key == null)
			{
				return;
			}
			string value = (string)key.GetValue(valueName);
			if (!string.IsNullOrEmpty(value))
			{
				SetNetworkClass(value);
			}
		}
		catch
		{
		}
		finally
		{
			key?.Close();
		}
	}
	/// <summary>
	/// CreateSubKey opens or creates the primary key, and every field is written as text that the
	/// matching Set method parses on the next load. Any failure propagates to the caller after the
	/// key is closed.
	/// </summary>
	public static void SaveSettings()
	{
		RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey key = null;
		try
		{
			key = localMachine.CreateSubKey(PrimaryKeyPath);
			string valueName = LiteralProvider.b("", 14);
			key.SetValue(valueName, GetLmVersion());
			valueName = LiteralProvider.b("", 14);
			key.SetValue(valueName, CacheModeConverter.ModeToString(CacheMode));
			valueName = LiteralProvider.b("", 14);
			key.SetValue(valueName, GetSpecifiedAddressType());
			valueName = LiteralProvider.b("", 14);
			key.SetValue(valueName, GetServerAddress());
			valueName = LiteralProvider.b("", 14);
			key.SetValue(valueName, NetworkClassConverter.ClassToString(NetworkClass));
		}
		catch
		{
			throw;
		}
		finally
		{
			key?.Close();
		}
	}
	/// <summary>
	/// Writes three values to a separate key, where one value slot holds either the server address
	/// or the address type.
	/// </summary>
	public static void SaveLegacySettings()
	{
		RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey key = null;
		string keyPath = LiteralProvider.b("", 18);
		try
		{
			key = localMachine.CreateSubKey(keyPath);
			string valueName = LiteralProvider.b("", 18);
			key.SetValue(valueName, CacheModeConverter.ModeToString(CacheMode));
			valueName = LiteralProvider.b("", 18);
			// With SpecifiedIP the IP text is stored; for any other type the type name goes in the
			// same value.
			if (SpecifiedAddressType == SetupTool.eSpecifiedType.SpecifiedIP)
			{
				key.SetValue(valueName, GetServerAddress());
			}
			else
			{
				key.SetValue(valueName, GetSpecifiedAddressType());
			}
			valueName = LiteralProvider.b("", 18);
			key.SetValue(valueName, NetworkClassConverter.ClassToString(NetworkClass));
		}
		catch
		{
			throw;
		}
		finally
		{
			key?.Close();
		}
	}
	/// <summary>
	/// Returns true only when both keys exist, the second key names an existing file and the ini
	/// file exists. That path also writes to the ini file; any exception yields false.
	/// </summary>
	public static bool IsProductInstalled()
	{
		RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
		string keyPath = LiteralProvider.b("", 16);
		string secondKeyPath = LiteralProvider.b("", 16);
		string valueName = LiteralProvider.b("", 16);
		string filePath = null;
		try
		{
			using RegistryKey key = localMachine.OpenSubKey(keyPath);
			if (key == null)
			{
				return false;
			}
			using RegistryKey secondKey = localMachine.OpenSubKey(secondKeyPath);
			if (secondKey == null)
			{
				return false;
			}
			filePath = (string)secondKey.GetValue(valueName);
			if (string.IsNullOrEmpty(filePath))
			{
				return false;
			}
			if (!File.Exists(filePath))
			{
				return false;
			}
			// SpecialFolder.ProgramFiles follows process bitness, so a 32-bit process resolves the
			// x86 Program Files folder.
			string iniPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), LiteralProvider.b("", 16));
			if (!File.Exists(iniPath))
			{
				return false;
			}
			IniFile iniFile = new IniFile(iniPath);
			// Passes the current network class text to IniFile.WriteValue, so call a loader or
			// setter first.
			iniFile.WriteValue(LiteralProvider.b("", 16), LiteralProvider.b("", 16), GetNetworkClass());
			return true;
		}
		catch
		{
			return false;
		}
	}
}

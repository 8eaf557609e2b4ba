using Microsoft.Win32;
using System;
using System.IO;
using System.Net;

public static class SetupRegistry
{
	private static readonly string BaseKeyPath = LiteralProvider.b("Ṭʙ\u02daͣϔḼΧͫǜẢВͣΔʦΘʘη\u0378Գϫ͂ó͜ϏϘͰ˶ɬ˙ζ", 3);

	private static readonly string PrimaryKeyPath = BaseKeyPath + LiteralProvider.b("ʡζΘűऒয়ವॉ۱ೂคन\u09d0֤И\u08fbਛৌۢටञॱҤυͥǝݱݮ1ʞƚᠲ؏ࠍגူʙᢓ૵ࠪਛ֪ȧנᡧۊԇց", 3);

	private static readonly string FallbackKeyPath = BaseKeyPath + LiteralProvider.b("ɵȣᴼ૫౾\u0c3dഹ૾ᨳᝳ꧸ߍ᠙ꑰ྿ߞൡႲձॵ\uecf4ᝠ䂠ᆰꊮ௼߉႓^㹐ք؅࣏", 3);

	public static CacheMode Edition;

	public static SetupTool.eLMVersion LmVersion;

	public static SetupTool.eSpecifiedType SpecifiedAddressType;

	public static IPAddress ServerAddress;

	public static SetupTool.eNetworkClass NetworkClass;

	public static bool IsConfigured;

	public static void SetEdition(string value)
	{
		Edition = LiteralProvider.a(value);
	}
	public static string GetEdition()
	{
		return LiteralProvider.a(Edition);
	}
	public static void SetLmVersion(string value)
	{
		try
		{
			SetupTool.eLMVersion eLMVersion = (SetupTool.eLMVersion)Enum.Parse(typeof(SetupTool.eLMVersion), value, true);
			if (Enum.IsDefined(typeof(SetupTool.eLMVersion), eLMVersion))
			{
				LmVersion = eLMVersion;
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
			SetupTool.eSpecifiedType eSpecifiedType = (SetupTool.eSpecifiedType)Enum.Parse(typeof(SetupTool.eSpecifiedType), value, true);
			if (Enum.IsDefined(typeof(SetupTool.eSpecifiedType), eSpecifiedType))
			{
				SpecifiedAddressType = eSpecifiedType;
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
			ServerAddress = IPAddress.Parse(value);
		}
		catch
		{
			ServerAddress = IPAddress.None;
		}
	}
	public static string GetServerAddress()
	{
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
	public static void LoadConfiguration(string lmVersion)
	{
		LoadLmVersion(lmVersion);
		LoadEdition();
		LoadSpecifiedAddressType();
		LoadServerAddress();
		LoadNetworkClass();
	}
	private static void LoadLmVersion(string lmVersion)
	{
		if (!string.IsNullOrEmpty(lmVersion))
		{
			lmVersion = lmVersion.Trim();
			SetLmVersion(lmVersion);
			if (LmVersion != SetupTool.eLMVersion.None)
			{
				IsConfigured = true;
				return;
			}
		}
		RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey registryKey2 = null;
		string name = PrimaryKeyPath;
		string text = LiteralProvider.b("", 8);
		try
		{
			registryKey2 = registryKey.OpenSubKey(name);
			if (registryKey2 != null)
			{
				string str = (string)registryKey2.GetValue(text);
				if (!string.IsNullOrEmpty(str))
				{
					SetLmVersion(str);
					return;
				}
			}
		}
		catch
		{
		}
		finally
		{
			registryKey2?.Close();
		}
		LmVersion = SetupTool.eLMVersion.None;
	}
	private static void LoadEdition()
	{
		RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey registryKey2 = null;
		string text = PrimaryKeyPath;
		string name = LiteralProvider.b("", 4);
		Edition = CacheMode.None;
		try
		{
			registryKey2 = registryKey.OpenSubKey(text);
			if (registryKey2 != null)
			{
				string text2 = (string)registryKey2.GetValue(name);
				if (!string.IsNullOrEmpty(text2))
				{
					SetEdition(text2);
					if (Edition != CacheMode.None)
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
			registryKey2?.Close();
		}
		string text3 = FallbackKeyPath;
		try
		{
			registryKey2 = registryKey.OpenSubKey(text3);
			if (registryKey2 == null)
			{
				return;
			}
			string text4 = (string)registryKey2.GetValue(name);
			if (string.IsNullOrEmpty(text4))
			{
				return;
			}
			SetEdition(text4);
		}
		catch
		{
		}
		finally
		{
			registryKey2?.Close();
		}
	}
	private static void LoadSpecifiedAddressType()
	{
		RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey registryKey2 = null;
		string name = PrimaryKeyPath;
		string text = LiteralProvider.b("", 6);
		SpecifiedAddressType = SetupTool.eSpecifiedType.None;
		try
		{
			registryKey2 = registryKey.OpenSubKey(name);
			if (registryKey2 != null)
			{
				string text2 = (string)registryKey2.GetValue(text);
				if (!string.IsNullOrEmpty(text2))
				{
					SetSpecifiedAddressType(text2);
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
			registryKey2?.Close();
		}
		try
		{
			registryKey2 = registryKey.OpenSubKey(FallbackKeyPath);
			if (registryKey2 == null)
			{
				return;
			}
			string text3 = (string)registryKey2.GetValue(text);
			if (string.IsNullOrEmpty(text3))
			{
				return;
			}
			SetSpecifiedAddressType(text3);
		}
		catch
		{
		}
		finally
		{
			registryKey2?.Close();
		}
	}
	private static void LoadServerAddress()
	{
		RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey registryKey2 = null;
		string name = PrimaryKeyPath;
		string text = LiteralProvider.b("", 1);
		ServerAddress = IPAddress.None;
		try
		{
			registryKey2 = registryKey.OpenSubKey(name);
			if (registryKey2 != null)
			{
				string text2 = (string)registryKey2.GetValue(text);
				if (!string.IsNullOrEmpty(text2))
				{
					SetServerAddress(text2);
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
			registryKey2?.Close();
		}
		string text3 = FallbackKeyPath;
		try
		{
			registryKey2 = registryKey.OpenSubKey(text3);
			if (registryKey2 == null)
			{
				return;
			}
			string text4 = (string)registryKey2.GetValue(text);
			if (string.IsNullOrEmpty(text4))
			{
				return;
			}
			SetServerAddress(text4);
		}
		catch
		{
		}
		finally
		{
			registryKey2?.Close();
		}
	}
	private static void LoadNetworkClass()
	{
		RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey registryKey2 = null;
		string name = PrimaryKeyPath;
		string name2 = LiteralProvider.b("", 4);
		try
		{
			registryKey2 = registryKey.OpenSubKey(name);
			if (registryKey2 != null)
			{
				string text = (string)registryKey2.GetValue(name2);
				if (!string.IsNullOrEmpty(text))
				{
					SetNetworkClass(text);
					return;
				}
			}
		}
		catch
		{
		}
		finally
		{
			registryKey2?.Close();
		}
		string name3 = FallbackKeyPath;
		try
		{
			registryKey2 = registryKey.OpenSubKey(name3);
			if (registryKey2 == null)
			{
				return;
			}
			string text2 = (string)registryKey2.GetValue(name2);
			if (!string.IsNullOrEmpty(text2))
			{
				SetNetworkClass(text2);
			}
		}
		catch
		{
		}
		finally
		{
			registryKey2?.Close();
		}
	}
	public static void SaveSettings()
	{
		RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey registryKey2 = null;
		string name = PrimaryKeyPath;
		try
		{
			registryKey2 = registryKey.CreateSubKey(name);
			string name2 = LiteralProvider.b("", 14);
			registryKey2.SetValue(name2, GetLmVersion());
			name2 = LiteralProvider.b("", 14);
			registryKey2.SetValue(name2, LiteralProvider.a(Edition));
			name2 = LiteralProvider.b("", 14);
			registryKey2.SetValue(name2, GetSpecifiedAddressType());
			name2 = LiteralProvider.b("", 14);
			registryKey2.SetValue(name2, GetServerAddress());
			name2 = LiteralProvider.b("", 14);
			registryKey2.SetValue(name2, NetworkClassConverter.ClassToString(NetworkClass));
		}
		catch
		{
			throw;
		}
		finally
		{
			registryKey2?.Close();
		}
	}
	public static void SaveLegacySettings()
	{
		RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine;
		RegistryKey registryKey2 = null;
		string name = LiteralProvider.b("", 18);
		try
		{
			registryKey2 = registryKey.CreateSubKey(name);
			string name2 = LiteralProvider.b("", 18);
			registryKey2.SetValue(name2, LiteralProvider.a(Edition));
			name2 = LiteralProvider.b("", 18);
			if (SpecifiedAddressType == SetupTool.eSpecifiedType.SpecifiedIP)
			{
				registryKey2.SetValue(name2, GetServerAddress());
			}
			else
			{
				registryKey2.SetValue(name2, GetSpecifiedAddressType());
			}
			name2 = LiteralProvider.b("", 18);
			registryKey2.SetValue(name2, NetworkClassConverter.ClassToString(NetworkClass));
		}
		catch
		{
			throw;
		}
		finally
		{
			registryKey2?.Close();
		}
	}
	public static bool IsProductInstalled()
	{
		RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine;
		string name = LiteralProvider.b("", 16);
		string name2 = LiteralProvider.b("", 16);
		string name3 = LiteralProvider.b("", 16);
		string text = null;
		try
		{
			using RegistryKey registryKey2 = registryKey.OpenSubKey(name);
			if (registryKey2 == null)
			{
				return false;
			}
			using RegistryKey registryKey3 = registryKey.OpenSubKey(name2);
			if (registryKey3 == null)
			{
				return false;
			}
			text = (string)registryKey3.GetValue(name3);
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			if (!File.Exists(text))
			{
				return false;
			}
			string text2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), LiteralProvider.b("", 16));
			if (!File.Exists(text2))
			{
				return false;
			}
			IniFile iniFile = new IniFile(text2);
			iniFile.WriteValue(LiteralProvider.b("", 16), LiteralProvider.b("", 16), GetNetworkClass());
			return true;
		}
		catch
		{
			return false;
		}
	}
}

using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using SetupTool;
using Xunit;

/// <summary>
/// The rules and error paths that the jobs rest on.
/// </summary>
public class RuleTests : FormTest
{
    [Theory]
    [InlineData(126, eNetworkClass.A)]
    [InlineData(127, eNetworkClass.D)]
    [InlineData(128, eNetworkClass.B)]
    [InlineData(191, eNetworkClass.B)]
    [InlineData(192, eNetworkClass.C)]
    [InlineData(223, eNetworkClass.C)]
    [InlineData(224, eNetworkClass.D)]
    public void AddressClassFollowsTheFirstOctet(byte firstOctet, eNetworkClass expected)
    {
        Assert.Equal(expected, NetworkClassConverter.ClassifyAddress(new IPAddress(new byte[] { firstOctet, 1, 2, 3 })));
    }

    [Fact]
    public void PrefixLengthAndClassConvertBothWays()
    {
        foreach (eNetworkClass networkClass in new[] { eNetworkClass.A, eNetworkClass.B, eNetworkClass.C, eNetworkClass.D })
        {
            Assert.Equal(networkClass, NetworkClassConverter.FromPrefixLength(NetworkClassConverter.GetPrefixLength(networkClass)));
        }
        Assert.Equal(eNetworkClass.D, NetworkClassConverter.FromPrefixLength(24));
        Assert.Equal(eNetworkClass.None, NetworkClassConverter.ParseClass("Q"));
        Assert.Equal("Z", NetworkClassConverter.ClassToString(eNetworkClass.None));
    }

    [Theory]
    [InlineData("1.2.3.4.5", "IP address contains too many fields")]
    [InlineData("0.1.2.3", "Invalid first octet")]
    [InlineData("256.1.2.3", "Invalid first octet")]
    [InlineData("1..2.3", "Invalid second octet")]
    [InlineData("10.1.2.3", "")]
    public void GridAddressCheckNamesTheFault(string address, string error)
    {
        Assert.Equal(error, Type(ShowGrid(), 0, 1, address).ErrorText ?? "");
    }

    /// <summary>Mono raises no RowValidating, so the test raises it as the grid would on leaving a row.</summary>
    [Fact]
    public void RowCheckPassesAnEmptyRowAndMarksABadName()
    {
        DataGridView grid = ShowGrid();
        grid.Rows.Add();
        grid.Rows[0].Cells[2].Value = "24";
        grid.Rows[1].Cells[0].Value = "a<b";
        MethodInfo leaveRow = typeof(MainForm).GetMethod("OnRowValidating", Hidden);
        leaveRow.Invoke(Form, new object[] { grid, new DataGridViewCellCancelEventArgs(0, 0) });
        leaveRow.Invoke(Form, new object[] { grid, new DataGridViewCellCancelEventArgs(0, 1) });
        Assert.Equal("", grid.Rows[0].ErrorText ?? "");
        Assert.Equal("Port A.B.C.D slot E MAC already exists.", grid.Rows[1].ErrorText);
    }

    [Fact]
    public void RegistrySettersFallBackOnBadInput()
    {
        SetupRegistry.SetLmVersion("LM999");
        Assert.Equal(eLMVersion.None, SetupRegistry.LmVersion);
        SetupRegistry.SetLmVersion("7");
        Assert.Equal(eLMVersion.None, SetupRegistry.LmVersion);
        SetupRegistry.SetSpecifiedAddressType("Nowhere");
        Assert.Equal(eSpecifiedType.None, SetupRegistry.SpecifiedAddressType);
        SetupRegistry.SetServerAddress("not an address");
        Assert.Equal(IPAddress.None, SetupRegistry.ServerAddress);
    }

    [Fact]
    public void ServiceRestartWithoutAKnownServiceStopsEarly()
    {
        Assert.Equal(ServiceHelper.ServiceResult.Succeeded, ServiceHelper.ControlService("", "", true));
        Assert.Equal(ServiceHelper.ServiceResult.Stopped, ServiceHelper.ControlService("NoSuchService" + Guid.NewGuid().ToString("N"), "", true));
    }

    [Fact]
    public void CachedFoldersWinOnlyForTheirKinds()
    {
        Assert.Equal(TempFolder, PathResolver.ResolveFolder(PathResolver.FolderKind.CommonDocuments));
        SetStatic(typeof(PathResolver), "_programs", TempFolder);
        try
        {
            Assert.Equal(TempFolder, PathResolver.ResolveFolder(PathResolver.FolderKind.Programs));
            Assert.NotEqual(TempFolder, PathResolver.ResolveFolder(PathResolver.FolderKind.Desktop));
        }
        finally
        {
            SetStatic(typeof(PathResolver), "_programs", null);
        }
        SetStatic(typeof(PathResolver), "_commonDocuments", "");
        Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), PathResolver.ResolveFolder(PathResolver.FolderKind.CommonDocuments));
    }
}

/*
 * Keeps the network-class part of the setup form in step with the stored settings.
 * RefreshNetworkState reads the address mode, server address and saved class from SetupRegistry,
 * fills the class and address labels, limits classSelector's range and writes the corrected class
 * back. The selector holds a prefix length rather than a class, so every read and write goes
 * through NetworkClassConverter. FormatAddress renders the leading octets of the server address
 * that a class keeps; both the refresh and the selector's change handler use it for
 * firstAddressLabel, and isIpFieldsEnabled, set by the refresh, decides whether that handler
 * updates and logs anything.
 */
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using SetupTool;

/// <summary>
/// Network setting component.
/// </summary>
public partial class MainForm : Form
{
    #region メソッド
    // *** 取得 ***
    /// <summary>
    /// ネットワーク設定を反映
    /// </summary>
    private void RefreshNetworkState()
    {
        eNetworkClass eClass_current;
        eNetworkClass eClass_min;
        eNetworkClass eClass_saved;
        eNetworkClass eClass_select;
        eNetworkClass eClass = eNetworkClass.B;
        try
        {
            // IPアドレス指定の場合
            if (SetupRegistry.SpecifiedAddressType == eSpecifiedType.SpecifiedIP)
            {
                // IPアドレスからクラス・ネットワークアドレスを取得
                eClass = NetworkClassConverter.ClassifyAddress(SetupRegistry.ServerAddress);
                classLabel.Text = NetworkClassConverter.ClassToString(eClass);
                lastAddressLabel.Text = FormatAddress(eClass, SetupRegistry.ServerAddress);
                lastAddressLabel.Enabled = true;
                firstAddressLabel.Text = FormatAddress(eClass, SetupRegistry.ServerAddress);
                firstAddressLabel.Enabled = true;
                // isIpFieldsEnabled lets HandleNetworkClassChanged recompute the network address
                // only in this mode.
                isIpFieldsEnabled = true;
            }
            // プリセット設定でない場合
            else if (SetupRegistry.SpecifiedAddressType != eSpecifiedType.Default)
            {
                eClass = eNetworkClass.B;
                classLabel.Text = NetworkClassConverter.ClassToString(eClass) + LiteralProvider.b("", 12);
                lastAddressLabel.Text = LiteralProvider.b("", 12) + SetupRegistry.SpecifiedAddressType.ToString() + LiteralProvider.b("", 12);
                lastAddressLabel.Enabled = false;
                firstAddressLabel.Text = LiteralProvider.b("", 12) + SetupRegistry.SpecifiedAddressType.ToString() + LiteralProvider.b("", 12);
                firstAddressLabel.Enabled = false;
                isIpFieldsEnabled = false;
            }
            // プリセット設定の場合
            else
            {
                eClass = eNetworkClass.B;
                classLabel.Text = NetworkClassConverter.ClassToString(eClass) + LiteralProvider.b("", 12);
                lastAddressLabel.Text = LiteralProvider.b("", 12);
                lastAddressLabel.Enabled = false;
                firstAddressLabel.Text = LiteralProvider.b("", 12);
                firstAddressLabel.Enabled = false;
                isIpFieldsEnabled = false;
            }

            // 選択可能な最小クラスを決定
            eClass_current = eClass;
            // With enableCheckBox checked, a B or C address also allows the class one step below
            // it in enum order; for example, current C gives a minimum of C - 1. Any other class,
            // or an unchecked box, keeps the minimum equal to the current class.
            if (enableCheckBox.Checked && (eClass_current == eNetworkClass.B || eClass_current == eNetworkClass.C))
                eClass_min = eClass_current - 1;
            else
                eClass_min = eClass_current;

            // Minimum and Maximum are prefix lengths, so the selector's range runs from eClass_min
            // to D as converted by GetPrefixLength.
            classSelector.Minimum = NetworkClassConverter.GetPrefixLength(eClass_min);
            classSelector.Maximum = NetworkClassConverter.GetPrefixLength(eNetworkClass.D);

            // 保持しているクラスを範囲内に補正
            eClass_saved = SetupRegistry.NetworkClass;
            // None and Z fall back to the current class; otherwise the saved class is clamped to
            // eClass_min..D. Example: box unchecked, current C, saved B gives B < C, so C is
            // selected; a saved class past D becomes D.
            if (eClass_saved == eNetworkClass.None || eClass_saved == eNetworkClass.Z)
                eClass_select = eClass;
            else if (eClass_saved < eClass_min)
                eClass_select = eClass_min;
            else if (eClass_saved <= eNetworkClass.D)
                eClass_select = eClass_saved;
            else
                eClass_select = eNetworkClass.D;

            // Runs in every mode and replaces the firstAddressLabel text set in the branch above
            // with the server address cut to the selected class.
            SetFirstAddressText(eClass_select, SetupRegistry.ServerAddress);
            SetNetworkClassValue(eClass_select);
            // Writing the clamped class back keeps the stored value inside the range the selector
            // now accepts.
            SetupRegistry.NetworkClass = eClass_select;
        }
        catch
        {
        }
    }

    // *** イベント ***
    /// <summary>
    /// クラス変更イベント
    /// </summary>
    private void HandleNetworkClassChanged(object sender, EventArgs e)
    {
        eNetworkClass _Class;
        int literalKey = 6;
        if (sender == null) return;
        // The sender is cast to NumericUpDown, so this handler only suits that control; its Value
        // is a prefix length turned back into a class.
        _Class = NetworkClassConverter.FromPrefixLength((int)((NumericUpDown)sender).Value);
        // Outside IP mode the selection changes nothing here and nothing is logged.
        if (isIpFieldsEnabled)
        {
            // Networkアドレスを更新
            SetFirstAddressText(_Class, SetupRegistry.ServerAddress);
            // 結果をログに出力
            LogMessage(Prefix + LiteralProvider.b("", literalKey) + _Class.ToString() + LiteralProvider.b("", literalKey) + firstAddressLabel.Text);
        }
    }
    #endregion

    /// <summary>
    /// 初期化
    /// </summary>
    private void InitializeForm()
    {
        this.LoadAddresses();
        this.ShowAddresses();
        // RefreshNetworkState runs last, after the address loading and display calls, and reads
        // its inputs from SetupRegistry.
        RefreshNetworkState();
    }

    #region メソッド
    /// <summary>
    /// 状態をメッセージで表示
    /// </summary>
    private void ShowReport()
    {
        StringBuilder _Out;
        try
        {
            _Out = new StringBuilder();
            // Each block is added when the version is unsupported, so an unsupported version gets
            // all three blocks; otherwise only the blocks matching the selected version are added.
            if (!IsSupportedVersion() || IsLm130OrEarlierSelected())
            {
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
            }
            if (!IsSupportedVersion() || IsLm130OrLm142Selected())
            {
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
            }
            if (!IsSupportedVersion() || IsLm142Selected())
            {
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
            }
            // These closing lines are added in every case, whatever blocks came before.
            _Out.AppendLine(LiteralProvider.b("", 18));
            _Out.AppendLine(LiteralProvider.b("", 18));
            MessageBox.Show(_Out.ToString(), LiteralProvider.b("", 18), MessageBoxButtons.OK);
        }
        catch (Exception ex)
        {
            // Any failure while building or showing the message is logged instead of reaching the
            // user.
            LogError(null, ex.Message);
        }
    }

    /// <summary>
    /// ネットワークのクラスを取得
    /// </summary>
    /// <returns>ネットワークのクラス</returns>
    private eNetworkClass GetNetworkClass()
    {
        // Reverses SetNetworkClassValue: reads the selector's prefix length and converts it back
        // to a class.
        return NetworkClassConverter.FromPrefixLength((int)classSelector.Value);
    }

    /// <summary>
    /// ネットワークのクラスを設定
    /// </summary>
    /// <param name="networkClass">ネットワークのクラス</param>
    private void SetNetworkClassValue(eNetworkClass networkClass)
    {
        // NumericUpDown throws when Value falls outside Minimum..Maximum, which is why
        // RefreshNetworkState clamps the class before calling this.
        classSelector.Value = NetworkClassConverter.GetPrefixLength(networkClass);
    }

    /// <summary>
    /// ネットワークアドレスのテキストを設定
    /// </summary>
    /// <param name="networkClass">ネットワークのクラス</param>
    /// <param name="address">IPアドレス</param>
    private void SetFirstAddressText(eNetworkClass networkClass, IPAddress address)
    {
        firstAddressLabel.Text = FormatAddress(networkClass, address);
    }

    /// <summary>
    /// ネットワークアドレスのテキストを取得
    /// </summary>
    /// <param name="networkClass">ネットワークのクラス</param>
    /// <param name="address">IPアドレス</param>
    /// <returns>ネットワークアドレスのテキスト</returns>
    private string FormatAddress(eNetworkClass networkClass, IPAddress address)
    {
        string _Out = null;
        // Starts as four zero bytes, so an address with fewer bytes leaves the trailing octets at
        // 0, and for an IPv6 address only the first four bytes are copied.
        byte[] _Mask = new byte[4];
        byte[] _Host;
        int literalKey = 6;
        _Host = address.GetAddressBytes();
        if (_Host != null)
        {
            for (int i = 0; i < _Host.Length && i < 4; i++)
            {
                _Mask[i] = _Host[i];
            }
        }
        // The class decides how many leading octets are printed: A one, B two, C three, each
        // followed by the literal; any other class prints all four, without the literal after the
        // last.
        switch (networkClass)
        {
            case eNetworkClass.A:
                _Out = _Mask[0].ToString(LiteralProvider.b("", literalKey)) + LiteralProvider.b("", literalKey);
                break;
            case eNetworkClass.B:
                _Out = _Mask[0].ToString(LiteralProvider.b("", literalKey)) + LiteralProvider.b("", literalKey) + _Mask[1].ToString(LiteralProvider.b("", literalKey)) + LiteralProvider.b("", literalKey);
                break;
            case eNetworkClass.C:
                _Out = _Mask[0].ToString(LiteralProvider.b("", literalKey)) + LiteralProvider.b("", literalKey) + _Mask[1].ToString(LiteralProvider.b("", literalKey)) + LiteralProvider.b("", literalKey) + _Mask[2].ToString(LiteralProvider.b("", literalKey)) + LiteralProvider.b("", literalKey);
                break;
            default:
                _Out = _Mask[0].ToString(LiteralProvider.b("", literalKey)) + LiteralProvider.b("", literalKey) + _Mask[1].ToString(LiteralProvider.b("", literalKey)) + LiteralProvider.b("", literalKey) + _Mask[2].ToString(LiteralProvider.b("", literalKey)) + LiteralProvider.b("", literalKey) + _Mask[3].ToString(LiteralProvider.b("", literalKey));
                break;
        }
        return _Out;
    }

    // *** 設定 ***
    /// <summary>
    /// RadioButtonのテキストを設定
    /// </summary>
    private void LocalizeRadioButtons()
    {
        localhostRadio.Text = LiteralProvider.b("", 15);
        expandedRadio.Text = LiteralProvider.b("", 15);
        allRadio.Text = LiteralProvider.b("", 15);
        // Tooltips and the stored cache mode are applied only after the three radio texts are set.
        SetCacheModeToolTips();
        this.LoadCacheMode();
    }
    #endregion
}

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
            if (enableCheckBox.Checked && (eClass_current == eNetworkClass.B || eClass_current == eNetworkClass.C))
                eClass_min = eClass_current - 1;
            else
                eClass_min = eClass_current;

            classSelector.Minimum = NetworkClassConverter.GetPrefixLength(eClass_min);
            classSelector.Maximum = NetworkClassConverter.GetPrefixLength(eNetworkClass.D);

            // 保持しているクラスを範囲内に補正
            eClass_saved = SetupRegistry.NetworkClass;
            if (eClass_saved == 0 || eClass_saved == eNetworkClass.Z)
                eClass_select = eClass;
            else if (eClass_saved < eClass_min)
                eClass_select = eClass_min;
            else if ((int)eClass_saved <= 4)
                eClass_select = eClass_saved;
            else
                eClass_select = eNetworkClass.D;

            SetFirstAddressText(eClass_select, SetupRegistry.ServerAddress);
            SetNetworkClassValue(eClass_select);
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
    private void HandleNetworkClassChanged(object A_0, EventArgs A_1)
    {
        eNetworkClass _Class;
        int num = 6;
        if (A_0 == null) return;
        _Class = NetworkClassConverter.FromPrefixLength((int)((NumericUpDown)A_0).Value);
        if (isIpFieldsEnabled)
        {
            // Networkアドレスを更新
            SetFirstAddressText(_Class, SetupRegistry.ServerAddress);
            // 結果をログに出力
            LogMessage(Prefix + LiteralProvider.b("", num) + _Class.ToString() + LiteralProvider.b("", num) + firstAddressLabel.Text);
        }
    }
    #endregion

    /// <summary>
    /// 初期化
    /// </summary>
    private void InitializeForm()
    {
        this.LoadPages();
        this.ApplyPages();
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
            if (!IsSupportedVersion() || IsOptionEnabled())
            {
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
            }
            if (!IsSupportedVersion() || IsPrimaryMode())
            {
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
            }
            if (!IsSupportedVersion() || IsSixNotSelected())
            {
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
                _Out.AppendLine(LiteralProvider.b("", 18));
                _Out.AppendLine("");
            }
            _Out.AppendLine(LiteralProvider.b("", 18));
            _Out.AppendLine(LiteralProvider.b("", 18));
            MessageBox.Show(_Out.ToString(), LiteralProvider.b("", 18), MessageBoxButtons.OK);
        }
        catch (Exception ex)
        {
            LogEntry(null, ex.Message);
        }
    }

    /// <summary>
    /// ネットワークのクラスを取得
    /// </summary>
    /// <returns>ネットワークのクラス</returns>
    private eNetworkClass GetNetworkClass()
    {
        return NetworkClassConverter.FromPrefixLength((int)classSelector.Value);
    }

    /// <summary>
    /// ネットワークのクラスを設定
    /// </summary>
    /// <param name="A_0">ネットワークのクラス</param>
    private void SetNetworkClassValue(eNetworkClass A_0)
    {
        classSelector.Value = NetworkClassConverter.GetPrefixLength(A_0);
    }

    /// <summary>
    /// ネットワークアドレスのテキストを設定
    /// </summary>
    /// <param name="A_0">ネットワークのクラス</param>
    /// <param name="A_1">IPアドレス</param>
    private void SetFirstAddressText(eNetworkClass A_0, IPAddress A_1)
    {
        firstAddressLabel.Text = FormatAddress(A_0, A_1);
    }

    /// <summary>
    /// ネットワークアドレスのテキストを取得
    /// </summary>
    /// <param name="A_0">ネットワークのクラス</param>
    /// <param name="A_1">IPアドレス</param>
    /// <returns>ネットワークアドレスのテキスト</returns>
    private string FormatAddress(eNetworkClass A_0, IPAddress A_1)
    {
        string _Out = null;
        byte[] _Mask = new byte[4];
        byte[] _Host;
        int num = 6;
        _Host = A_1.GetAddressBytes();
        if (_Host != null)
        {
            for (int i = 0; i < _Host.Length && i < 4; i++)
            {
                _Mask[i] = _Host[i];
            }
        }
        switch (A_0)
        {
            case eNetworkClass.A:
                _Out = _Mask[0].ToString(LiteralProvider.b("", num)) + LiteralProvider.b("", num);
                break;
            case eNetworkClass.B:
                _Out = _Mask[0].ToString(LiteralProvider.b("", num)) + LiteralProvider.b("", num) + _Mask[1].ToString(LiteralProvider.b("", num)) + LiteralProvider.b("", num);
                break;
            case eNetworkClass.C:
                _Out = _Mask[0].ToString(LiteralProvider.b("", num)) + LiteralProvider.b("", num) + _Mask[1].ToString(LiteralProvider.b("", num)) + LiteralProvider.b("", num) + _Mask[2].ToString(LiteralProvider.b("", num)) + LiteralProvider.b("", num);
                break;
            default:
                _Out = _Mask[0].ToString(LiteralProvider.b("", num)) + LiteralProvider.b("", num) + _Mask[1].ToString(LiteralProvider.b("", num)) + LiteralProvider.b("", num) + _Mask[2].ToString(LiteralProvider.b("", num)) + LiteralProvider.b("", num) + _Mask[3].ToString(LiteralProvider.b("", num));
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
        SetTooltips();
        this.LoadCacheMode();
    }
    #endregion
}

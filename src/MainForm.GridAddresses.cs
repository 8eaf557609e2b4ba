/*
 * Validates the form's address grid and supplies string and IPv4 helpers for it. ValidateGrid
 * reads the radio buttons to decide whether the grid must be checked at all. If so, it counts rows
 * through CountValidRows and CountInvalidRows, which pass each row's cells to ValidateRow,
 * ValidateAddressParts and HasRequiredValues. It stops with a message box when nothing passes or
 * when any row fails. Separate static helpers count a character, append a provider literal
 * depending on the dot count, replace invalid name characters, and mask an IPv4 address into its
 * network or broadcast address.
 */
using System;
using System.Net;
using System.Windows.Forms;

public partial class MainForm : Form
{
    #region "函數區"

    //找出字串子集出現次數
    private static int CountChar(char c_subStr, string _SourceString)
    {
        int _count = 0;
        try
        {
            // Null or empty input skips the loop, so the result is 0; for example, CountChar('.',
            // "10.0.1") returns 2.
            if (!String.IsNullOrEmpty(_SourceString))
            {
                int _lens = _SourceString.Length;
                for (int i=0; i < _lens;i++ )
                {
                    if (_SourceString[i] == c_subStr)
                    {
                        _count++; 
                    }
                }
            }
        }
        catch
        {

        }
        return _count;
    }

    private static string AppendSuffixIfMissing(string _Ip)
    {
        // Null or empty input is returned as is, before CountChar or EndsWith can run on it.
        if (string.IsNullOrEmpty(_Ip))
        {
            return _Ip;
        }

        // The dot count picks the branch. With 0 dots the literal is appended only when the string
        // does not already end with it. With 1 or 2 dots it is always appended. With 3 dots it is
        // appended only when the string already ends with it. With 4 or more dots the string is
        // unchanged.
        int _dotCount = CountChar('.', _Ip);
        bool _endsWithSuffix = _Ip.EndsWith(LiteralProvider.Get("", 18));

        if (_dotCount == 0)
        {
            if (!_endsWithSuffix)
            {
                _Ip += LiteralProvider.Get("", 18);
            }
        }
        else if (_dotCount == 1)
        {
            if (_endsWithSuffix)
            {
                _Ip += LiteralProvider.Get("", 18);
            }
            else
            {
                _Ip += LiteralProvider.Get("", 18);
            }
        }
        else if (_dotCount == 2)
        {
            if (_endsWithSuffix)
            {
                _Ip += LiteralProvider.Get("", 18);
            }
            else
            {
                _Ip += LiteralProvider.Get("", 18);
            }
        }
        else if (_dotCount == 3)
        {
            if (_endsWithSuffix)
            {
                _Ip += LiteralProvider.Get("", 18);
            }
        }

        return _Ip;
    }

    private static bool IsValidAddress(string _Ip)
    {
        return true;
    }

    private static string SanitizeName(string _Name)
    {
        if (!string.IsNullOrEmpty(_Name))
        {
            // Each character in invalidChars is replaced by '_' in turn, so every occurrence of
            // any of them is replaced; null or empty names come back unchanged.
            char[] _chars = invalidChars;
            for (int i = 0; i < _chars.Length; i++)
            {
                _Name = _Name.Replace(_chars[i], '_');
            }
        }
        return _Name;
    }

    #region "IPv4轉換副函數區"
    private static string GetNetworkAddress(string _Ip, int _cidr)
    {
        string _neIpSubnet = "";
        try
        {
            // A null or empty address, a prefix outside 8 to 32, or a parse exception swallowed by
            // the catch all yield an empty string.
            if (!string.IsNullOrEmpty(_Ip) && (_cidr <= 32) && (_cidr >= 8))
            {
                byte[] _SubIpByte = System.Net.IPAddress.Parse(_Ip).GetAddressBytes();

                byte[] _CidrArray = CidrConverter.ToMaskBytes(_cidr);

                // An IPv6 address parses to 16 bytes and fails this length check, so only IPv4
                // addresses reach the masking.
                if (ByteArrayHelper.GetLength(_SubIpByte) == 4 && ByteArrayHelper.GetLength(_CidrArray) == 4)
                {
                    byte[] _TEMP = new byte[4];

                    for (int i = 0; i < 4; i++)
                    {
                        _TEMP[i] = (byte)(_SubIpByte[i] & _CidrArray[i]);
                    }

                    System.Net.IPAddress _tempip = new System.Net.IPAddress(_TEMP);
                    _neIpSubnet = _tempip.ToString();
                }
            }
        }
        catch { }
        return _neIpSubnet;
    }

    private static string GetBroadcastAddress(string _Ip, int _cidr)
    {
        string _neIpSubnet = "";
        try
        {
            if (!string.IsNullOrEmpty(_Ip) && (_cidr <= 32) && (_cidr >= 8))
            {
                byte[] _SubIpByte = System.Net.IPAddress.Parse(_Ip).GetAddressBytes();

                byte[] _CidrArray = CidrConverter.ToMaskBytes(_cidr);

                if (ByteArrayHelper.GetLength(_SubIpByte) == 4 && ByteArrayHelper.GetLength(_CidrArray) == 4)
                {
                    byte[] _TEMP = new byte[4];

                    int i = 0;


                    for (i = 0; i < 4; i++)
                    {
                        // 這裡設計概念是將所有byte 取出後 轉成
                        _TEMP[i] = (byte)(_SubIpByte[i] | ~_CidrArray[i]);
                    }

                    System.Net.IPAddress _tempip = new System.Net.IPAddress(_TEMP);
                    _neIpSubnet = _tempip.ToString();
                }
            }
        }
        catch { }
        return _neIpSubnet;
    }

    #endregion 

    private bool ValidateGrid()
    {
        bool _usesGrid = false;
        string _MessageString = "";

        // The grid is checked only when radioLm130 is checked, or when radioLm142 and
        // expandedRadio are both checked; otherwise validation passes at once.
        if (radioLm130.Checked == true)
        {
            _usesGrid = true;
            _MessageString = LiteralProvider.Get("", 8);
        }

        if (radioLm142.Checked == true && expandedRadio.Checked == true)
        {
            _usesGrid = true;
            _MessageString = LiteralProvider.Get("", 8);
        }

        if (_usesGrid == false)
        {
            return true;
        }

        // A grid where no row passes both checks fails with a message before any invalid rows are
        // counted.
        if (CountValidRows(addressGrid) == 0)
        {
            MessageBox.Show(_MessageString + LiteralProvider.Get("", 8), LiteralProvider.Get("", 8));
            return false;
        }

        int _failCount = CountInvalidRows(addressGrid);
        if (_failCount <= 0)
        {
            return true;
        }

        string _unit;
        // Exactly one failing row selects one unit literal and any larger count selects the other;
        // the count itself is placed into the message text.
        if (_failCount == 1)
        {
            _unit = LiteralProvider.Get("", 8);
        }
        else
        {
            _unit = LiteralProvider.Get("", 8);
        }

        MessageBox.Show(_MessageString + LiteralProvider.Get("", 8) + _failCount.ToString() + LiteralProvider.Get("", 8) + _unit + LiteralProvider.Get("", 8), LiteralProvider.Get("", 8));
        return false;
    }


    //取出DataGrid內容
    private static int CountInvalidRows(System.Windows.Forms.DataGridView grid)
    {
        int re_count = 0;

        if (grid != null && grid.Rows != null && grid.Rows.Count > 0)
        {
            // Each row adds one when ValidateRow rejects it; a null grid or a grid with no rows
            // gives 0.
            for (int i = 0; i < grid.Rows.Count; ++i)
            {
                System.Windows.Forms.DataGridViewRow _temprw = grid.Rows[i];

                if (!ValidateRow(_temprw))
                {
                    re_count = re_count + 1;
                }
            }

        }
        return re_count;
    }


    private static int CountValidRows(System.Windows.Forms.DataGridView grid)
    {
        //計算總共有效執行次數
        int re_count = 0;
        if (grid != null && grid.Rows != null && grid.Rows.Count > 0)
        {
            System.Windows.Forms.DataGridViewCellCollection _rwcell;
            for (int i = 0; i < grid.Rows.Count; ++i)
            {
                //逐行執行
                _rwcell = grid.Rows[i].Cells;

                if (_rwcell != null)
                {
                    if (_rwcell.Count >= 2)
                    {
                        string _name = (string)_rwcell[0].Value;
                        string _ip = (string)_rwcell[1].Value;
                        string _prefix = (string)_rwcell[2].Value;

                        // A row counts only when both ValidateAddressParts and HasRequiredValues
                        // accept its first three cell values. These values are cast to string, so
                        // null cells pass through as null.
                        if (ValidateAddressParts(_name, _ip, _prefix) && HasRequiredValues(_ip, _prefix))
                        {
                            re_count = re_count + 1;
                        }
                       
                    }



                }
            }
    

        }

        return re_count;

    }

    #endregion


}

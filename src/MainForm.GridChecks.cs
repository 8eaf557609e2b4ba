/*
 * Validates the rows and cells of an address grid and sets up balloon tooltips for three form
 * controls. ValidateRow reads a row's name, value and type cells, clears the error on rows with no
 * name and no value, and otherwise runs the name check and then the address check, setting the
 * row's ErrorText. SetCellError checks a single cell by column index through the same string
 * validators and writes any message to that cell. The string validators return null for valid
 * input and an error message otherwise, and the bool wrappers turn that into true or false. Empty
 * or whitespace input counts as valid at the name and address level.
 */
using System;
using System.Windows.Forms;


	public partial class MainForm : Form
	{
        /// <summary>
        /// Returns true and clears ErrorText when the row is empty or passes both checks, and false
        /// with a message otherwise; a null row is left alone and counts as valid.
        /// </summary>
        static bool ValidateRow(DataGridViewRow row)
        {
            string l_name,
                   l_value,
                   l_type;

            // Starts as valid so that only a failed check or an exception changes the result.
            bool result = true;
            try
            {
                if (row != null)
                {
                    l_name = ReadNameCell(row);
                    l_value = ReadValueCell(row);
                    l_type = ReadTypeCell(row);

                    // An empty row clears any earlier error instead of being reported as invalid.
                    if (IsRowEmpty(l_name, l_value, l_type))
                    {
                        row.ErrorText = null;
                    }
                    else if (!ValidateAddressParts(l_name, l_value, l_type))
                    {
                        row.ErrorText = "Port A.B.C.D slot E MAC already exists.";
                        result = false;
                    }
                    else
                    {
                        row.ErrorText = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from reading or checking the cells is shown as the row's error and
                // makes the row invalid.
                row.ErrorText = ex.Message;
                result = false;
            }

            return result;
        }


        /// <summary>
        /// True only when both the first and second values are null or empty; whitespace does not
        /// count as empty here.
        /// </summary>
        static bool IsRowEmpty(string first, string second, string third)
        {
            if (string.IsNullOrEmpty(first) &&
                string.IsNullOrEmpty(second))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Checks the name first and returns at the first failure, so the address is checked only
        /// when the name is valid.
        /// </summary>
        static bool ValidateAddressParts(string name, string address, string type)
        {
            if (!IsValidName(name))
            {
                return false;
            }
            else if (!IsWellFormedAddress(address))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// True only when both values hold some non-whitespace text.
        /// </summary>
        static bool HasRequiredValues(string first, string second)
        {
            if ((string.IsNullOrWhiteSpace(first)) ||
                (string.IsNullOrWhiteSpace(second)))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Column 0 is checked for bad characters and column 1 as an address; any other column gets
        /// a null error, which clears its error mark and returns true.
        /// </summary>
        bool SetCellError(int rowIndex, int columnIndex, string text)
        {
            string l_error = null;

            switch (columnIndex)
            {
                case 0:
                    l_error = ValidateCharacters(text);
                    break;
                case 1:
                    l_error = ValidateAddress(text);   // IP check
                    break;
                default:
                    break;
            }

            // Writing null here also removes an error left by an earlier failed check.
            addressGrid.Rows[rowIndex].Cells[columnIndex].ErrorText = l_error;

            if (l_error != null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Empty or whitespace-only names count as valid; other text is valid only when
        /// ValidateCharacters returns no message.
        /// </summary>
        static bool IsValidName(string text)
        {
            bool result = true;

            if (string.IsNullOrEmpty(text))
            {
                return result;
            }
            else if (string.IsNullOrWhiteSpace(text))
            {
                return result;
            }
            else if (MainForm.ValidateCharacters(text) == null)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        
        /// <summary>
        /// Returns null when the text is empty or has none of the characters in invalidChars, and
        /// the bad-character message otherwise.
        /// </summary>
        static string ValidateCharacters(string text)
        {
            // return value
            string result = null;
            string l_errBadChar = "Bad character in entry fields";

            // IndexOfAny returns -1 when none of the characters occur, so the next test is true
            // only when at least one is found.
            if (String.IsNullOrEmpty(text))
            {
                return result;
            }
            else if (0 <= text.IndexOfAny(invalidChars))
            {
                return l_errBadChar;
            }

            return result;
        }


        /// <summary>
        /// Mirrors IsValidName: empty or whitespace counts as valid, and other text is valid only
        /// when ValidateAddress returns null.
        /// </summary>
        static bool IsWellFormedAddress(string text)
        {
            bool result = true;

            if (string.IsNullOrEmpty(text))
            {
                return result;
            }
            else if (string.IsNullOrWhiteSpace(text))
            {
                return result;
            }
            else if (MainForm.ValidateAddress(text) == null)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }


        static string ValidateAddress(string address)
        {
            // return value
            string result = null;

            string[] l_maskedWords;
            int l_octet = 0;
            string l_maskedWord;

            if (string.IsNullOrEmpty(address))
            {
                return result;
            }

            l_maskedWord = "";
            try
            {
                if (!address.Contains(""))
                {
                    result = "";
                }
                else if (null != (l_maskedWords = address.Split('.')))
                {
                    // The field count is checked first, so "1.2.3.4.5" reports too many fields
                    // before any octet is checked.
                    if (4 > l_maskedWords.Length)
                    {
                        result = "IP address is incomplete" + l_maskedWord;
                    }
                    else if (4 < l_maskedWords.Length)
                    {
                        result = "IP address contains too many fields" + l_maskedWord;
                    }
                    else if (string.IsNullOrEmpty(l_maskedWords[0]))
                    {
                        result = "Invalid first octet" + l_maskedWord;
                    }
                    else if ((1 > (l_octet = int.Parse(l_maskedWords[0]))) || (255 < l_octet))
                    {
                        // Only the first octet's range, 1 to 255, is checked here; the other
                        // octets are only checked for being present before the final parse.
                        result = "Invalid first octet" + l_maskedWord;
                    }
                    else if (string.IsNullOrEmpty(l_maskedWords[1]))
                    {
                        result = "Invalid second octet" + l_maskedWord;
                    }
                    else if (string.IsNullOrEmpty(l_maskedWords[2]))
                    {
                        result = "Invalid third octet" + l_maskedWord;
                    }
                    else if (string.IsNullOrEmpty(l_maskedWords[3]))
                    {
                        result = "Invalid fourth octet" + l_maskedWord;
                    }
                    else
                    {
                        address = address.Trim();
                        System.Net.IPAddress.Parse(address);
                        result = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Turns any parse exception into the error message, so callers never see an
                // exception from this method.
                result = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Init tooltips.
        /// </summary>
        private void InitializeToolTips()
        {
            InitializeScreenToolTips();
        }

        /// <summary>
        /// Init tooltips for the screen.
        /// </summary>
        private void InitializeScreenToolTips()
        {
            // Init all tool tips.
            string tooltip1 = "Select check box to enable MGMT port.";
            string tooltip2 = "Select check box to autoconfig management port.";
            string tooltip3 = "Click F,A,C Part and edit with chassis-based configuration.";

            // All three tooltips get the same settings, with only the target control and text
            // changing.
            classSelectorToolTip = new ToolTip();
            // The tip stays up for 5000 ms, appears after 500 ms of hovering, and reappears after
            // 100 ms when the pointer moves to another control.
            classSelectorToolTip.AutoPopDelay = 5000;
            classSelectorToolTip.InitialDelay = 500;
            classSelectorToolTip.ReshowDelay = 100;
            // With ShowAlways false, the tip only shows while the form is active.
            classSelectorToolTip.ShowAlways = false;
            classSelectorToolTip.IsBalloon = true;
            classSelectorToolTip.SetToolTip(this.classSelector, tooltip1);

            cancelButtonToolTip = new ToolTip();
            cancelButtonToolTip.AutoPopDelay = 5000;
            cancelButtonToolTip.InitialDelay = 500;
            cancelButtonToolTip.ReshowDelay = 100;
            cancelButtonToolTip.ShowAlways = false;
            cancelButtonToolTip.IsBalloon = true;
            cancelButtonToolTip.SetToolTip(this.cancelButton, tooltip2);

            okButtonToolTip = new ToolTip();
            okButtonToolTip.AutoPopDelay = 5000;
            okButtonToolTip.InitialDelay = 500;
            okButtonToolTip.ReshowDelay = 100;
            okButtonToolTip.ShowAlways = false;
            okButtonToolTip.IsBalloon = true;
            okButtonToolTip.SetToolTip(this.okButton, tooltip3);

        }
	}

/*
 * Lets the user choose among five LM versions with radio buttons and builds the info and about
 * message boxes. SyncRadioButtonsFromVersion copies SetupRegistry.LmVersion onto the buttons.
 * BindVersionEvents routes every button's CheckedChanged to OnVersionChecked, which calls
 * ApplyTabState. Each message line is produced by LiteralProvider.b from an encoded literal and
 * the method's integer key. Any exception while a message is being built or shown is passed to
 * LogError rather than rethrown.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SetupTool;

public partial class MainForm : Form
{
	/// <summary>
	/// The three condition blocks are independent, so one call can append more than one group of
	/// lines. When IsSupportedVersion returns false, all three groups are appended.
	/// </summary>
	private void ShowInfoMessage()
	{
		StringBuilder stringBuilder = new StringBuilder();
		// Every LiteralProvider.b call in this method, including the caption, is decoded with this
		// key. Changing the key changes every line together.
		int literalKey = 18;
		try
		{
			if (!this.IsSupportedVersion() || this.IsLm130OrEarlierSelected())
			{
				stringBuilder.AppendLine(LiteralProvider.b("\u0005\u0006\u001c\u0013|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				// Each entry is followed by an empty line, so entries are separated by blank lines
				// in the box.
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine(LiteralProvider.b("\u000b\u001e\n\u000f|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine(LiteralProvider.b("\u0004\u000f\u0006\b|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine(LiteralProvider.b("\u0000\u0013\u0012\u0010|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine(LiteralProvider.b("\f\u001c\u0019\u0010|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine(LiteralProvider.b("\u0017\u000b\f\u0013|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine(LiteralProvider.b("\u0004\u000f\r\u0014\t|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine(LiteralProvider.b("\u0007\u001d\u001c\f|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine(LiteralProvider.b("\r\u0003\u0007\u001b|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
			}
			if (!this.IsSupportedVersion() || this.IsLm130OrLm142Selected())
			{
				stringBuilder.AppendLine(LiteralProvider.b("\u0004\u000f\r\u0014\t|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine(LiteralProvider.b("\u000f\u0011\u001a\u001a\t|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
			}
			if (!this.IsSupportedVersion() || this.IsLm142Selected())
			{
				stringBuilder.AppendLine(LiteralProvider.b("\u000f\u0011\u001a\u001a\t|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine(LiteralProvider.b("\u0011\u0019\u0016\f\t|\u001d\b\u0015\r๣\u200b༧ა๭》\u0017\u001d\u000e\u0019ǲ\u001d\u0015།๋ᄣИ\u0013\u001c༆࿬छΖͤ୹̹࿾\u0004\u0014\u001a", literalKey));
				stringBuilder.AppendLine("");
			}
			MessageBox.Show(stringBuilder.ToString(), LiteralProvider.b("\u0004\u000f\u0005\u001b\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey), MessageBoxButtons.OK);
		}
		catch (Exception ex)
		{
			// If an exception occurs, no message box appears. Only the exception message reaches
			// LogError, with null as the first argument.
			LogError(null, ex.Message);
		}
	}

	/// <summary>
	/// Reloads the buttons from the stored version. Because setting Checked raises CheckedChanged,
	/// this also reaches ApplyTabState if BindVersionEvents has already run.
	/// </summary>
	private void RefreshVersionSelection()
	{
		this.SyncRadioButtonsFromVersion();
	}

	/// <summary>
	/// All five buttons share one handler. Calling this twice would attach it twice, and
	/// ApplyTabState would then run twice per change.
	/// </summary>
	private void BindVersionEvents()
	{
		this.radioLm125.CheckedChanged += new EventHandler(this.OnVersionChecked);
		this.radioLm127.CheckedChanged += new EventHandler(this.OnVersionChecked);
		this.radioLm128.CheckedChanged += new EventHandler(this.OnVersionChecked);
		this.radioLm130.CheckedChanged += new EventHandler(this.OnVersionChecked);
		this.radioLm142.CheckedChanged += new EventHandler(this.OnVersionChecked);
	}

	/// <summary>
	/// Returns true as soon as any of the five buttons is checked. It returns false only when none
	/// is checked, for example after SyncRadioButtonsFromVersion runs with a LmVersion that matches
	/// none of the five values.
	/// </summary>
	private bool CanProceedWithSelection()
	{
		if (this.radioLm125.Checked)
		{
			return true;
		}
		if (this.radioLm127.Checked)
		{
			return true;
		}
		if (this.radioLm128.Checked)
		{
			return true;
		}
		if (this.radioLm130.Checked)
		{
			return true;
		}
		if (this.radioLm142.Checked)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Switching from one button to another raises CheckedChanged on both of them. The Checked test
	/// lets only the newly checked button call ApplyTabState, so it runs once per switch.
	/// </summary>
	private void OnVersionChecked(object sender, EventArgs e)
	{
		RadioButton radioButton = (RadioButton)sender;
		// A null sender passes the cast and returns here without changing any state.
		if (radioButton == null)
		{
			return;
		}
		if (!radioButton.Checked)
		{
			return;
		}
		this.ApplyTabState();
	}

	private void ShowAboutMessage()
	{
		// Uses a different key from ShowInfoMessage, although the caption literal passed at the
		// MessageBox call is the same.
		int literalKey = 5;
		try
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.AppendLine(LiteralProvider.b("\f\u0005\u0012\u001c\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey));
			// Blank lines split the about text into three groups: the first two entries stand
			// alone, then a block of three lines, then a block of five lines.
			stringBuilder.AppendLine("");
			stringBuilder.AppendLine(LiteralProvider.b("\u000f\u0011\u001a\u001a\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey));
			stringBuilder.AppendLine("");
			stringBuilder.AppendLine(LiteralProvider.b("\u0005\u0006\u0005\t\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey));
			stringBuilder.AppendLine(LiteralProvider.b("\u0016\u0019\t\u0004\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey));
			stringBuilder.AppendLine(LiteralProvider.b("\u0014\u0012\n\u0007\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey));
			stringBuilder.AppendLine("");
			stringBuilder.AppendLine(LiteralProvider.b("\u000b\u001a\u0017\u001c\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey));
			stringBuilder.AppendLine(LiteralProvider.b("\b\u0019\u0006\u0015\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey));
			stringBuilder.AppendLine(LiteralProvider.b("\u000e\u0011\u0016\u000e\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey));
			stringBuilder.AppendLine(LiteralProvider.b("\u0007\u0011\u0004\u000f\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey));
			stringBuilder.AppendLine(LiteralProvider.b("\u0004\u0003\f\u0010\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey));
			MessageBox.Show(stringBuilder.ToString(), LiteralProvider.b("\u0004\u000f\u0005\u001b\u000f\n\u0006\u0003㶲਄ಗි\u0ad9ଔ", literalKey), MessageBoxButtons.OK);
		}
		catch (Exception ex)
		{
			LogError(null, ex.Message);
		}
	}

	/// <summary>
	/// Hands the current choice to ApplyVersionSelection. No state of its own is kept here.
	/// </summary>
	private void StoreVersionSelection()
	{
		this.ApplyVersionSelection();
	}

	/// <summary>
	/// Each button is set by its own equality test, so at most one ends up checked. If LmVersion
	/// matches none of the five values, all five are cleared.
	/// </summary>
	private void SyncRadioButtonsFromVersion()
	{
		this.radioLm125.Checked = (SetupRegistry.LmVersion == eLMVersion.LM125);
		this.radioLm127.Checked = (SetupRegistry.LmVersion == eLMVersion.LM127);
		this.radioLm128.Checked = (SetupRegistry.LmVersion == eLMVersion.LM128);
		this.radioLm130.Checked = (SetupRegistry.LmVersion == eLMVersion.LM130);
		this.radioLm142.Checked = (SetupRegistry.LmVersion == eLMVersion.LM142);
	}

	/// <summary>
	/// Only Enabled is changed, so the checked button keeps its state and CanProceedWithSelection
	/// still reports it.
	/// </summary>
	private void DisableVersionOptions()
	{
		this.radioLm125.Enabled = false;
		this.radioLm127.Enabled = false;
		this.radioLm128.Enabled = false;
		this.radioLm130.Enabled = false;
		this.radioLm142.Enabled = false;
	}
}

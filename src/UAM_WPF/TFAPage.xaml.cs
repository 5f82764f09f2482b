/*
 * Runs a two-factor verification page for a TFAModel passed in on navigation. On arrival it binds
 * to itself, subscribes to the model's option-change event and installs ShowPageException as the
 * model's error callback; on leaving it undoes these and clears the key and state. When the code
 * input reports it is filled, the key goes to the model's submit delegate, and failures come back
 * through the callback. A footer link and a popup switch between the current method and the
 * model's alternatives, and backup codes need a confirmation dialog first. Email codes are resent
 * with a timed cooldown on the resend button.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using UAM_WPF.Controls;
using UAM_WPF.Helpers;
using UAM_WPF.Models;

namespace UAM_WPF
{
	public partial class TFAPage : NavigationContent
	{
		public TFAModel Model { get; set; }

		public TFAPage()
		{
			this.InitializeComponent();
		}

		internal override void OnNavigatedTo(object param)
		{
			base.OnNavigatedTo(param);
			// If param is not a TFAModel, DataContext is not set and Model keeps its previous
			// value.
			if (!(param is TFAModel))
			{
				return;
			}
			this.DataContext = this;
			this.Model = param as TFAModel;
			this.Model.OptionIsActiveChanged += this.Model_OptionIsActiveChanged;
			this.Model.Shared.ShowPageExceptionCallback = this.ShowPageException;
			// Starting on Mail clears the flag, so switching back to Mail later in this visit does
			// not send a code automatically.
			if (this.Model.TFATypeItem.TFAType == TFAType.Mail)
			{
				this.firstTimeMailOptionChosen = false;
			}
			base.BackInfo = this.Model.BackInfo;
		}

		internal override void OnNavigatedFrom(object param = null)
		{
			base.OnNavigatedFrom(param);
			// Re-arms the automatic email send for the next visit.
			this.firstTimeMailOptionChosen = true;
			this.ErrorTextBlock.Text = "";
			this.ErrorTextBlock.Visibility = Visibility.Collapsed;
			if (this.Model == null)
			{
				return;
			}
			this.Model.TFAKey = "";
			this.Model.TFAPageState = TFAPageState.Normal;
			this.Model.OptionIsActiveChanged -= this.Model_OptionIsActiveChanged;
			this.Model.Shared.ShowPageExceptionCallback = null;
		}

		private void SelfPage_Loaded(object sender, RoutedEventArgs e)
		{
			this.DefineFooterHyperLinkContent(false);
			// The input control is looked up by name only on the first Loaded, so handlers are
			// attached once even if the page loads again.
			if (this.codeSingleInputControl == null)
			{
				this.codeSingleInputControl = VisualHelper.FindVisualChild<SingleInputControl>(sender as DependencyObject, "VerificationSingleInput");
				this.codeSingleInputControl.Filled += this.TFAKeyFilled;
				this.codeSingleInputControl.InputStateChangedToValid += this.CodeSingleInputControl_InputStateChangedToValid;
			}
		}

		private void FirstPopupOption_Click(object sender, RoutedEventArgs e)
		{
			// Option 0 is used directly, while the backup option below is confirmed first.
			this.ChangeTFATypeToOption(0);
		}

		private async void BackupCodeOption_Click(object sender, RoutedEventArgs e)
		{
			BackupCodeTFAConfiramtionDialog confirmBackupCodeDialog = new BackupCodeTFAConfiramtionDialog();
			await confirmBackupCodeDialog.ShowAsync();
			if (confirmBackupCodeDialog.ResultObject)
			{
				this.ChangeTFATypeToOption(1);
			}
		}

		/// <summary>
		/// Picks the footer label from the alternatives: no current method or no alternatives gives
		/// contact support, two or more gives the popup prompt, and a single alternative shows its
		/// own text unless its type is None, which shows the backup code label.
		/// </summary>
		private void DefineFooterHyperLinkContent(bool isMethodBackupCode = false)
		{
			if (this.Model.TFATypeItem.TFAType == TFAType.None ||
				this.Model.TryTFATypeOptions.Count == 0)
			{
				(this.FooterHyperLink.Inlines.FirstInline as Run).Text = StringExtensions.GetUAMLocalizedString("S_EMA_CONTACT_SUPPORT");
			}
			else if (this.Model.TryTFATypeOptions.Count > 1)
			{
				(this.FooterHyperLink.Inlines.FirstInline as Run).Text = StringExtensions.GetUAMLocalizedString("S_EMA_OR_TRY_OTHER_METHOD");
			}
			else if (this.Model.TryTFATypeOptions[0].TFAType != TFAType.None)
			{
				(this.FooterHyperLink.Inlines.FirstInline as Run).Text = this.Model.TryTFATypeOptions[0].Text;
			}
			else
			{
				(this.FooterHyperLink.Inlines.FirstInline as Run).Text = StringExtensions.GetUAMLocalizedString("S_EMA_USE_A_BACKUP_CODE");
			}
		}

		private async void TFAKeyFilled()
		{
			this.ErrorTextBlock.Visibility = Visibility.Collapsed;
			Func<string, Task> submitTFAKey = this.Model.SubmitTFAKeyFunc;
			if (submitTFAKey == null)
			{
				return;
			}
			await submitTFAKey(this.Model.TFAKey);
		}

		private void CodeSingleInputControl_InputStateChangedToValid()
		{
			this.ErrorTextBlock.Text = "";
			this.ErrorTextBlock.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Swaps the current item with the chosen option. With active current A, options [B, C] and
		/// option 1, current becomes C and options become [B, A]. If A is inactive, C is removed,
		/// leaving [B], and A goes to NotActiveTFATypeOptions. Callers do not await this method, so
		/// its delay never blocks them.
		/// </summary>
		private async void ChangeTFATypeToOption(int option)
		{
			TFATypeItem currentItemToChange = this.Model.TFATypeItem;
			this.Model.TFATypeItem = this.Model.TryTFATypeOptions[option];
			if (currentItemToChange.IsActive)
			{
				this.Model.TryTFATypeOptions[option] = currentItemToChange;
			}
			else
			{
				this.Model.TryTFATypeOptions.Remove(this.Model.TFATypeItem);
				this.Model.NotActiveTFATypeOptions.Add(currentItemToChange);
			}
			this.codeSingleInputControl.ResetInputsState();
			this.DefineFooterHyperLinkContent(false);
			if (this.Model.TFATypeItem.IsActive)
			{
				this.Model.TFAPageState = TFAPageState.Normal;
			}
			this.ErrorTextBlock.Visibility = Visibility.Collapsed;
			// Sends a mail code automatically only when switching to Mail with resend allowed,
			// mails left, no block, and the flag still set.
			if (this.Model.TFATypeItem.TFAType == TFAType.Mail && this.Model.IsResendMailEnabled && this.Model.IsResendMailsLeft && this.Model.TFAPageState != TFAPageState.Blocked && this.firstTimeMailOptionChosen)
			{
				this.Model.IsResendMailEnabled = false;
				Func<Task> resendTFAEmailCode = this.Model.ResendTFAEmailCodeFunc;
				if (resendTFAEmailCode != null)
				{
					await resendTFAEmailCode();
				}
				// The button stays disabled for 15 seconds while the flag is true and 30 seconds
				// otherwise.
				await Task.Delay(this.firstTimeMailOptionChosen ? 15000 : 30000);
				this.Model.IsResendMailEnabled = true;
				this.firstTimeMailOptionChosen = false;
			}
		}

		private void ShowPageException(string message, bool clearInput = false)
		{
			// While only the mail resend is blocked, errors are dropped unless the caller asks to
			// clear the input.
			if (this.Model.SecondsInResendMailBlock > 0 && this.Model.TFATypeItem.SecondsInBlock <= 0 && !clearInput)
			{
				return;
			}
			// A positive SecondsInBlock on the current method means Blocked; otherwise the result
			// is BadResult.
			if (this.Model.TFATypeItem.SecondsInBlock <= 0)
			{
				this.Model.TFAPageState = TFAPageState.BadResult;
			}
			else
			{
				this.Model.TFAPageState = TFAPageState.Blocked;
			}
			this.ErrorTextBlock.Text = message;
			this.ErrorTextBlock.Visibility = Visibility.Visible;
			// The callback can run before Loaded has found the control, so it may still be null.
			this.codeSingleInputControl?.ChangeInputsStateToInvalid();
		}

		private async void FooterHyperLink_Click(object sender, RoutedEventArgs e)
		{
			// The branches match DefineFooterHyperLinkContent, so each action fits its label.
			if (this.Model.TFATypeItem.TFAType == TFAType.None ||
				this.Model.TryTFATypeOptions.Count == 0)
			{
				Func<Task> createSupportMail = this.Model.Shared.CreateSupportMailFunc;
				if (createSupportMail != null)
				{
					await createSupportMail();
				}
			}
			else if (this.Model.TryTFATypeOptions.Count > 1)
			{
				this.TryAnotherPopup.IsOpen = true;
			}
			else if (this.Model.TryTFATypeOptions[0].TFAType == TFAType.None)
			{
				BackupCodeTFAConfiramtionDialog confirmBackupCodeDialog = new BackupCodeTFAConfiramtionDialog();
				await confirmBackupCodeDialog.ShowAsync();
				if (confirmBackupCodeDialog.ResultObject)
				{
					this.ChangeTFATypeToOption(0);
				}
			}
			else
			{
				this.ChangeTFATypeToOption(0);
			}
		}

		private async void ResendButton_Click(object sender, RoutedEventArgs e)
		{
			this.Model.IsResendMailEnabled = false;
			Func<Task> resendTFAEmailCode = this.Model.ResendTFAEmailCodeFunc;
			if (resendTFAEmailCode != null)
			{
				await resendTFAEmailCode();
			}
			// Fixed 30 second cooldown before another resend is allowed.
			await Task.Delay(30000);
			this.Model.IsResendMailEnabled = true;
		}

		private async void PopupOptionButton_Click(object sender, RoutedEventArgs e)
		{
			// Index 1 in the popup is the backup code entry and is confirmed first; any other
			// index, including not found, switches to option 0.
			if (this.Model.TryTFATypeOptions.IndexOf((sender as Button).DataContext as TFATypeItem) == 1)
			{
				BackupCodeTFAConfiramtionDialog confirmBackupCodeDialog = new BackupCodeTFAConfiramtionDialog();
				await confirmBackupCodeDialog.ShowAsync();
				if (confirmBackupCodeDialog.ResultObject)
				{
					this.ChangeTFATypeToOption(1);
				}
			}
			else
			{
				this.ChangeTFATypeToOption(0);
			}
			this.TryAnotherPopup.IsOpen = false;
		}

		private void Model_OptionIsActiveChanged(TFATypeItem option)
		{
			// A change to another option only affects the footer label; a change to the current
			// one hides the error.
			if (option != this.Model.TFATypeItem)
			{
				this.DefineFooterHyperLinkContent(false);
				return;
			}
			this.ErrorTextBlock.Visibility = Visibility.Collapsed;
		}

		private async void Hyperlink_Click(object sender, RoutedEventArgs args)
		{
			Func<Task> createSupportMail = this.Model.Shared.CreateSupportMailFunc;
			if (createSupportMail != null)
			{
				await createSupportMail();
			}
		}

		/// <summary>
		/// Set on the first Loaded and reused by the option switch and the error display.
		/// </summary>
		private SingleInputControl codeSingleInputControl;

		/// <summary>
		/// True until Mail is chosen once in a visit; OnNavigatedFrom sets it back to true.
		/// </summary>
		private bool firstTimeMailOptionChosen = true;
	}
}

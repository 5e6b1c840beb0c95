/*
 * Fetches annual and casual vacation balances as soon as the view model is built, because the
 * constructor executes its own command, and exposes both as text for binding. A failed fetch only
 * clears IsBusy and shows no message.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace pelbeVo
{
	public class VacationBalanceViewModel : ObservableObject
	{
		#region Variables & Commands

		private bool _isBusy;
		private string _annualBalance;
		private string _casualBalance;

		public ICommand OnGetBalanceCommand { get; private set; }

		public VacationBalanceViewModel() : base(true)
		{
			OnGetBalanceCommand = new Command(async () => await GetEmployeeBalance());
			// Execute returns once the async lambda reaches its first await, so construction does
			// not wait for the balances.
			OnGetBalanceCommand.Execute(null);
		}

		public bool IsBusy
		{
			get => _isBusy;
			set => SetProperty(ref _isBusy, value);
		}

		public string AnnualBalance
		{
			get => _annualBalance;
			set => SetProperty(ref _annualBalance, value);
		}

		public string CasualBalance
		{
			get => _casualBalance;
			set => SetProperty(ref _casualBalance, value);
		}

		#endregion

		public async Task GetEmployeeBalance()
		{
			try
			{
				IsBusy = true;
				//Get Balance
                var balanceResult = await HrManger.DefaultManager.GetVacationReplacementTypesBalanceAsync();
				//Update UI
				AnnualBalance = balanceResult?.AnnualBalance != null ? balanceResult.AnnualBalance.ToString() : "N/A";
				CasualBalance = balanceResult?.CasualBalance != null ? balanceResult.CasualBalance.ToString() : "N/A";
				IsBusy = false;
			}
			catch
			{
				IsBusy = false;
			}
		}
	}
}

using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCrossLib.Helper;
using DorroTra.Core.Helpers;

namespace DorroTra.Core.ViewModels
{
	/*
	 * Base class to extend all pages/viewmodel.
	 */
	public class BaseViewModel : MvxViewModel, IMvxViewModel<NavigationParams, NavigationBackParams>
	{
		public readonly IMvxNavigationService _navigationService;

		public BaseViewModel(IMvxNavigationService navigationService)
		{
			_navigationService = navigationService;
		}

		public BaseViewModel()
		{

		}
		private bool _isLoading;
		public bool IsLoading
		{
			get => _isLoading;
			set => SetProperty(ref _isLoading, value);
		}

		private CancellationTokenSource _tokenSource2;
		private Task _setLoadingTask;
		/// <summary>
		/// Shows the loading flag only when work lasts longer than 250 ms; passing false cancels a
		/// pending show and clears the flag at once.
		/// </summary>
		public void SetLoadingDelayed(bool isLoading = true)
		{
			if (!isLoading)
			{
				_tokenSource2?.Cancel();
				IsLoading = false;
				return;
			}

			// A new source replaces the previous one without cancelling it, so only the latest
			// request can be stopped by a later false.
			_tokenSource2 = new CancellationTokenSource();
			// StartNew with an async lambda returns the outer task, which completes at the first
			// await, so the Wait below does not wait for the 250 ms delay.
			_setLoadingTask = Task.Factory.StartNew(async () =>
			{

				// Were we already canceled?
				_tokenSource2.Token.ThrowIfCancellationRequested();

				await Task.Delay(250);

				if (_tokenSource2.Token.IsCancellationRequested)
				{
					_tokenSource2.Token.ThrowIfCancellationRequested();
				}

				IsLoading = true;
				// A false call that came between the check above and the line before has already
				// cleared the flag, so it is cleared again here.
				if (_tokenSource2.Token.IsCancellationRequested)
					IsLoading = false;

			}, _tokenSource2.Token);

			try
			{
				// Blocks the calling thread; cancellation surfaces as AggregateException, which is
				// swallowed here.
				_setLoadingTask.Wait();
			}
			catch (AggregateException)
			{
			}
		}

		/// <summary>
		/// async void, so callers cannot await the navigation and its exceptions are not returned
		/// to them; nothing happens without a navigation service.
		/// </summary>
		public async void ShowViewModel<T, TParam>(TParam param) where T : IMvxViewModel<TParam> where TParam : class
		{
			if (_navigationService != null)
				await _navigationService.Navigate<T, TParam>(param);
		}

		public async void ShowViewModel<T>() where T : MvxViewModel
		{
			if (_navigationService != null)
				await _navigationService.Navigate<T>();
		}

		public async void Close<T>(T model) where T : IMvxViewModel
		{
			if (_navigationService != null)
				await _navigationService.Close(model);
		}

		/// <summary>
		/// Treats every manufacturer other than "Apple" as Android, including when the device
		/// helper or its info is missing.
		/// </summary>
		public static bool IsAndroid()
		{
			var deviceHelper = Mvx.IoCProvider?.Resolve<IDeviceHelper>();
			var deviceInfo = deviceHelper?.GetDeviceInfo();
			var manufacturer = deviceInfo?.Manufacturer;

			return (manufacturer != "Apple");
		}

		public virtual void Prepare(NavigationParams parameter)
		{
		}

		public virtual TaskCompletionSource<object> CloseCompletionSource { get; set; }
		/// <summary>
		/// Gets the language resources.
		/// this[key] can be used instead of Resources.Strings.ResourceManager.GetString(key)
		/// </summary>
		/// <value>
		/// The localized string.
		/// </value>
		public string this[string index] => index == null
			? string.Empty
			: Resources.Strings.ResourceManager?.GetString(index);
	}

	/// <summary>
	/// Parameterised variant built on the library base class rather than on BaseViewModel above, so
	/// it lacks the delayed loading and navigation helpers defined there.
	/// </summary>
	public abstract class BaseViewModel<TParameter> : MvvmCrossLib.ViewModel.BaseViewModel, IMvxViewModel<TParameter>
		where TParameter : class
	{
		protected BaseViewModel(IMvxNavigationService navigationService) : base(navigationService)
		{
		}

		public TaskCompletionSource<object> CloseCompletionSource { get; set; }


		public virtual void Prepare(TParameter parameter)
		{
		}
		/// <summary>
		/// Gets the language resources.
		/// this[key] can be used instead of Resources.Strings.ResourceManager.GetString(key)
		/// </summary>
		/// <value>
		/// The localized string.
		/// </value>
		public string this[string index] => index == null
			? string.Empty
			: Resources.Strings.ResourceManager?.GetString(index);
	}
}

// Stand-in for MvvmCross (core): navigation service and the view presenter it hands requests to. Written from this repository's callers; not the real library.
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Exceptions;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    /// <summary>Implemented by the platform and registered in the container; shows and closes the view of a view model.</summary>
    public interface IMvxViewPresenter
    {
        /// <summary>
        /// MvxNavigationService builds the view model through the container, runs Prepare and then
        /// any Prepare(param), asks a registered presenter to show it, and awaits Initialize. The
        /// forms that return a result first store a TaskCompletionSource on the view model, then
        /// wait on it until Close completes it. Close(viewModel) gives the default value.
        /// </summary>
        Task<bool> Show(MvxViewModelRequest request);
        Task<bool> Close(IMvxViewModel viewModel);
    }
}

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        Task Navigate<TViewModel>() where TViewModel : IMvxViewModel;
        Task Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>;
        Task<TResult> Navigate<TViewModel, TResult>() where TViewModel : IMvxViewModelResult<TResult>;
        Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param) where TViewModel : IMvxViewModel<TParameter, TResult>;
        Task<bool> Close(IMvxViewModel viewModel);
        Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result);
    }

    /// <summary>
    /// Navigate builds the view model through Mvx.IoCProvider, calls Prepare() and Prepare(param),
    /// asks the registered IMvxViewPresenter (if any) to show it, then awaits Initialize(). The
    /// forms with a result then wait until Close hands the result back.
    /// </summary>
    public class MvxNavigationService : IMvxNavigationService
    {
        public Task Navigate<TViewModel>() where TViewModel : IMvxViewModel
        {
            return Show(typeof(TViewModel), null);
        }

        public Task Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>
        {
            return Show(typeof(TViewModel), vm => ((IMvxViewModel<TParameter>)vm).Prepare(param));
        }

        public async Task<TResult> Navigate<TViewModel, TResult>() where TViewModel : IMvxViewModelResult<TResult>
        {
            var completion = NewCompletionSource();
            await Show(typeof(TViewModel), vm => ((IMvxViewModelResult<TResult>)vm).CloseCompletionSource = completion);
            return ToResult<TResult>(await completion.Task);
        }

        public async Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param) where TViewModel : IMvxViewModel<TParameter, TResult>
        {
            var completion = NewCompletionSource();
            await Show(typeof(TViewModel), vm =>
            {
                ((IMvxViewModelResult<TResult>)vm).CloseCompletionSource = completion;
                ((IMvxViewModel<TParameter>)vm).Prepare(param);
            });
            return ToResult<TResult>(await completion.Task);
        }

        /// <summary>Closes the view; a waiting Navigate with a result gets the default value.</summary>
        public async Task<bool> Close(IMvxViewModel viewModel)
        {
            var closed = await ClosePresented(viewModel);
            var resultInterface = viewModel.GetType().GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxViewModelResult<>));
            var completion = resultInterface?.GetProperty(nameof(IMvxViewModelResult<object>.CloseCompletionSource))
                .GetValue(viewModel) as TaskCompletionSource<object>;
            completion?.TrySetResult(null);
            return closed;
        }

        public async Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result)
        {
            var closed = await ClosePresented(viewModel);
            viewModel.CloseCompletionSource?.TrySetResult(result);
            return closed;
        }

        private static TaskCompletionSource<object> NewCompletionSource()
        {
            return new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        private static TResult ToResult<TResult>(object result)
        {
            return result is TResult typed ? typed : default;
        }

        private static IMvxViewPresenter Presenter()
        {
            IMvxViewPresenter presenter = null;
            Mvx.IoCProvider?.TryResolve(out presenter);
            return presenter;
        }

        private static async Task<bool> ClosePresented(IMvxViewModel viewModel)
        {
            var presenter = Presenter();
            return presenter == null || await presenter.Close(viewModel);
        }

        private static async Task Show(Type viewModelType, Action<IMvxViewModel> prepare)
        {
            var ioc = Mvx.IoCProvider ?? throw new MvxException("Navigation needs Mvx.IoCProvider; call MvxIoCProvider.Initialize() first");
            var viewModel = (IMvxViewModel)ioc.IoCConstruct(viewModelType);
            viewModel.Prepare();
            prepare?.Invoke(viewModel);
            var presenter = Presenter();
            if (presenter != null)
                await presenter.Show(new MvxViewModelRequest(viewModelType, viewModel));
            await viewModel.Initialize();
        }
    }
}

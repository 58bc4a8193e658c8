/*
 * Adds nothing to BaseFragment; it only narrows TViewModel to MvxViewModel.
 */
namespace DorroTra.Android.Views
{
    using MvvmCross.ViewModels;

    public abstract class CustomerBaseFragment<TViewModel> : BaseFragment<TViewModel> where TViewModel : MvxViewModel
    {
    }
}

using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using DorroTra.Core.Interfaces;
using DorroTra.Core.ViewModels;

namespace DorroTra.Android.Views.Dialogues
{
    /// <summary>
    /// Adds or edits one shipping address.
    /// </summary>
    [MvxDialogFragmentPresentation]
    [Register("DorroTra.Android.views.CustomerShippingDialogFragment")]
    public class CustomerShippingDialogFragment : MvxDialogFragment<CustomerShippingViewModel>, IRequestCompletedListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Leaving goes through the cancel button, which asks before discarding changes.
            Cancelable = false;
            var view = this.BindingInflate(Resource.Layout.dialog_fragment_customer_shipping, null);
            ViewModel?.InitShipping(this);
            return view;
        }

        // The fields follow the loaded address through their bindings.
        public void OnRequestCompleted()
        {
        }
    }
}

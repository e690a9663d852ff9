/*
 * Base for page view models: it keeps the owning Page and resolves IMetrics lazily, retrying while
 * DependencyService returns null.
 */
using MvvmHelpers;

using Xamarin.Forms;

using Upsight;

namespace Player
{
    public class ViewModelBase : BaseViewModel
    {
        public Page Page { get; }
        IMetrics metrics;
        public IMetrics Metrics => metrics ?? (metrics = DependencyService.Get<IMetrics> ());

        public ViewModelBase (Page page)
        {
            Page = page;
        }
    }
}

/*
 * Tests library rules that need no Android setup: style inheritance in Theme, how
 * BaseSignInViewModel turns period names into day counts and back, when BaseViewModel subscribes
 * and releases its events over the view lifecycle, and whether the Timer fires once, repeatedly or
 * not at all. The view-model tests reset the IoC container and register a log provider before they
 * create the model.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCrossLib.Theme;
using MvvmCrossLib.ViewModel;
using Xunit;
using LibTimer = MvvmCrossLib.Timer.Timer;

namespace DorroTra.Tests
{
    public class ThemeTests
    {
        [Fact]
        public void StyleInheritsUnsetValuesThroughItsParents()
        {
            var font = new FontTheme();
            // Three levels: Primary's parent is Button, and Button's parent is Base. A value left
            // unset on a style is taken from the nearest parent that sets it.
            var theme = new Theme(new Dictionary<string, Style>
            {
                ["Base"] = new Style { BackgroundColor = "#FFFFFF", TextColor = "#000000", BorderSize = 1, Font = font },
                ["Button"] = new Style { Parent = "Base", BackgroundColor = "#C1272C", CornerRadius = 4 },
                ["Primary"] = new Style { Parent = "Button", TextColor = "#FFFFFF" },
            });

            // Resolved Primary takes its background from Button, keeps its own text colour, and
            // gets the border size and the same FontTheme instance from Base. Parent stays
            // "Button" rather than following the chain, and an unknown name gives null.
            Style style = theme.GetStyleByName("Primary");

            Assert.Equal("#C1272C", style.BackgroundColor);
            Assert.Equal("#FFFFFF", style.TextColor);
            Assert.Equal(1, style.BorderSize);
            Assert.Equal(4, style.CornerRadius);
            Assert.Same(font, style.Font);
            Assert.Equal("Button", style.Parent);
            Assert.Null(theme.GetStyleByName("Missing"));
        }
    }

    public class SignInPeriodTests
    {
        /// <summary>
        /// A subclass only to reach the protected SelectedPeriodItem, GetPeriod and GetPeriodText.
        /// </summary>
        private class SignInViewModel : BaseSignInViewModel
        {
            public SignInViewModel() : base(null)
            {
            }

            public int Period(string item)
            {
                SelectedPeriodItem = item;
                return GetPeriod();
            }

            public string Text(int period) => GetPeriodText(period);
        }

        private static SignInViewModel Create()
        {
            MvxIoCProvider.Initialize().RegisterSingleton<IMvxLogProvider>(new MvxLogProvider());
            return new SignInViewModel();
        }

        [Theory]
        [InlineData("day", 1)]
        [InlineData("week", 7)]
        [InlineData("two week", 14)]
        [InlineData("month", 30)]
        [InlineData("year", 365)]
        public void PeriodMapsBothWays(string item, int days)
        {
            var viewModel = Create();

            // Each name maps to its day count, and the count maps back to the same name; for
            // example, "two week" gives 14 and 14 gives "two week".
            Assert.Equal(days, viewModel.Period(item));
            Assert.Equal(item, viewModel.Text(days));
        }

        [Fact]
        public void UnknownValuesFallBack()
        {
            var viewModel = Create();

            // An unknown name and null both fall back to 365, the same as "year". A day count with
            // no name gives an empty string.
            Assert.Equal(365, viewModel.Period("fortnight"));
            Assert.Equal(365, viewModel.Period(null));
            Assert.Equal("", viewModel.Text(2));
        }
    }

    public class ScreenEventsTests
    {
        private class Screen : BaseViewModel
        {
            public int Subscribed, Released;

            public Screen() : base(null)
            {
            }

            protected override void SubscribeEvents() => Subscribed++;

            protected override void UnSubscribeEvents() => Released++;
        }

        [Fact]
        public void EventsAreSubscribedOnceUntilTheViewIsDestroyed()
        {
            MvxIoCProvider.Initialize().RegisterSingleton<IMvxLogProvider>(new MvxLogProvider());
            var screen = new Screen();

            // A disappear between two appearances does not release the events, so the second
            // appearance does not subscribe again. Only ViewDestroy releases them; after it,
            // appearing subscribes anew, which gives 2 and 1.
            screen.ViewAppearing();
            screen.ViewDisappeared();
            screen.ViewAppearing();
            Assert.Equal((1, 0), (screen.Subscribed, screen.Released));

            screen.ViewDestroy();
            screen.ViewAppearing();
            Assert.Equal((2, 1), (screen.Subscribed, screen.Released));
        }
    }

    public class TimerTests
    {
        [Fact]
        public async Task WithoutPeriodFiresOnce()
        {
            int calls = 0;
            // Callback, state, 10 ms before the first call and no period, so the timer should fire
            // once.
            var timer = new LibTimer(p => Interlocked.Increment(ref calls), null, 10);

            timer.Start();
            // Waits up to 250 × 20 ms = 5 s for the first call, then 200 ms more to catch any
            // repeat.
            for (int i = 0; i < 250 && calls == 0; i++)
                await Task.Delay(20);
            await Task.Delay(200);

            Assert.Equal(1, calls);
            // After its single firing the timer reports cancellation requested.
            Assert.True(timer.IsCancellationRequested);
        }

        [Fact]
        public async Task PeriodicFiresUntilStopped()
        {
            int calls = 0;
            object seen = null;
            // The state object "param" is passed to each callback.
            var timer = new LibTimer(p => { seen = p; Interlocked.Increment(ref calls); }, "param", 10, 20);

            timer.Start();
            for (int i = 0; i < 250 && calls < 3; i++)
                await Task.Delay(20);
            timer.Stop();
            // A call already running at Stop may still land, so the count is read 100 ms later and
            // must not change over the next 150 ms.
            await Task.Delay(100);
            int afterStop = calls;
            await Task.Delay(150);

            Assert.True(afterStop >= 3);
            Assert.Equal(afterStop, calls);
            Assert.Equal("param", seen);
        }

        [Fact]
        public async Task StoppedBeforeDueNeverFires()
        {
            int calls = 0;
            var timer = new LibTimer(p => Interlocked.Increment(ref calls), null, 100, 20);

            timer.Start();
            // Stop right after Start, well before the 100 ms due time, keeps the first call from
            // ever happening.
            timer.Stop();
            await Task.Delay(300);

            Assert.Equal(0, calls);
        }
    }
}

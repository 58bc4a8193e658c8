using System;
using System.IO;
using DorroTra.Core.Helpers;
using DorroTra.Core.Resources;
using DorroTra.Core.ViewModels;
using Xunit;

namespace DorroTra.Tests
{
    public class TmpH1bCheck
    {
        [Fact]
        public void Check()
        {
            Assert.Equal("Cancel", Strings.Cancel);
            Assert.Equal("Order #5", string.Format(Strings.OrderDetailTitle, 5));
            Settings.Token = "abc"; Settings.RememberMe = true;
            Assert.Equal("abc", Settings.Token); Assert.True(Settings.RememberMe); Assert.False(Settings.PushTokenNeedToBeUpdated);
            Console.WriteLine(File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("DORROTRA_DATA_DIR"), "settings.json")));
            var vm = new CountryViewModel(null);
            Assert.Equal(222, vm.CountryList.Count);
            Assert.Equal("United States", vm.CountryList.Find(c => c.Id == 211).Name);
            vm.Filter = "kin";
            Console.WriteLine(string.Join(",", vm.CountryResults.Count));
            Settings.Token = null;
            Assert.Null(Settings.Token);
        }
    }
}

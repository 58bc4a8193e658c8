// Text shell over the stand-in phone (AndroidHost.Phone): launches the app and prints the screen after each command.
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidHost;

namespace Device
{
    public static class Program
    {
        private const string Help = "commands: show | tap <id|text|positive|negative> | tap notification [id] | type <id> <text> | scroll <id> | back | push key=value ... | token <value> | quit";

        public static void Main()
        {
            // The app's log (its Console output, as logcat) goes to stderr; stdout has the screens.
            var screen = Console.Out;
            Console.SetOut(Console.Error);
            screen.WriteLine(Help);
            Phone.Launch(typeof(DorroTra.Android.Setup).Assembly);
            screen.Write(Phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                try
                {
                    switch (words[0])
                    {
                        case "quit":
                            return;
                        case "show":
                            Phone.WaitIdle();
                            break;
                        case "tap" when words.Length > 1 && words[1] == "notification":
                            Phone.TapNotification(words.Length > 2 ? int.Parse(words[2]) : -1);
                            break;
                        case "tap" when words.Length > 1:
                            Phone.Tap(line.Trim().Substring(4).Trim());
                            break;
                        case "type" when words.Length > 1:
                            Phone.Type(words[1], words.Length > 2 ? words[2] : "");
                            break;
                        case "scroll" when words.Length > 1:
                            Phone.ScrollToEnd(words[1]);
                            break;
                        case "back":
                            Phone.Back();
                            break;
                        case "push":
                            Phone.Push(PushData(line));
                            break;
                        case "token" when words.Length > 1:
                            Phone.Token(words[1]);
                            break;
                        default:
                            screen.WriteLine(Help);
                            continue;
                    }
                }
                catch (Exception e) when (e is InvalidOperationException || e is FormatException)
                {
                    screen.WriteLine("! " + e.Message);
                }
                screen.Write(Phone.Screen());
            }
        }

        /// <summary>"push title=Sale body=Half price" gives title "Sale" and body "Half price".</summary>
        private static Dictionary<string, string> PushData(string line)
        {
            var data = new Dictionary<string, string>();
            string key = null;
            foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1))
            {
                var pair = word.Split('=', 2);
                if (pair.Length == 2)
                    data[key = pair[0]] = pair[1];
                else if (key != null)
                    data[key] += " " + word;
            }
            return data;
        }
    }
}

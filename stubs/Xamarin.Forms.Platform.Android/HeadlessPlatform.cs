// Stand-in for Xamarin.Forms.Platform.Android (Forms' Android platform is the host): shows pages (appearing, disappearing), modals, alerts and back, with nothing drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    // An alert, action sheet or prompt the app showed.
    public class Alert
    {
        readonly Func<string, bool> _answer;

        internal Alert(string title, string message, string cancel, IEnumerable<string> buttons, Func<string, bool> answer)
        {
            Title = title;
            Message = message;
            Cancel = cancel;
            Buttons = buttons.Where(b => b != null).ToArray();
            _answer = answer;
        }

        public string Title { get; }

        public string Message { get; }

        public string Cancel { get; }

        public IReadOnlyList<string> Buttons { get; }

        // The button chosen (for a prompt, the text entered), null while the alert is open.
        public string Answer { get; private set; }

        internal bool TryAnswer(string answer)
        {
            if (answer == null || !_answer(answer))
                return false;
            Answer = answer;
            return true;
        }

        public override string ToString() => $"{Title}{(Message == null ? "" : ": " + Message)} [{string.Join(" | ", Buttons)}]";
    }

    public static class HeadlessPlatform
    {
        static readonly object Subscriber = new object();
        static readonly List<Alert> AlertList = new List<Alert>();
        static readonly List<Alert> Open = new List<Alert>();
        static readonly Queue<string> Answers = new Queue<string>();
        static readonly List<Page> Shown = new List<Page>();
        static Application _app;
        static bool _showing, _refreshing, _again;

        // With no answer queued, an alert is answered with its cancel button instead of waiting.
        public static bool CancelWhenNoAnswer { get; set; }

        public static IReadOnlyList<Alert> Alerts
        {
            get
            {
                lock (AlertList)
                    return AlertList.ToArray();
            }
        }

        // The page showing: MainPage, then a flyout's Detail, a navigation or tabbed page's CurrentPage; the top modal page if any.
        public static Page CurrentPage => Visible().LastOrDefault(v => v.Role != "flyout").Page;

        internal static void Init()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (page, a) =>
                Add(new Alert(a.Title, a.Message, a.Cancel, new[] { a.Accept, a.Cancel }, s => (s == a.Accept || s == a.Cancel) && a.Result.TrySetResult(s == a.Accept))));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, (page, a) =>
            {
                var buttons = new[] { a.Destruction }.Concat(a.Buttons ?? new string[0]).Append(a.Cancel).Where(b => b != null).ToArray();
                Add(new Alert(a.Title, null, a.Cancel, buttons, s => buttons.Contains(s) && a.Result.TrySetResult(s)));
            });
            // Answering a prompt with its accept button gives the initial value (or empty text if
            // there is none), as if it were accepted unedited. Any other text except cancel is
            // taken as typed and accepted. Cancel gives null, as it does in Forms.
            MessagingCenter.Subscribe<Page, PromptArguments>(Subscriber, Page.PromptSignalName, (page, a) =>
                Add(new Alert(a.Title, a.Message, a.Cancel, new[] { a.Accept, a.Cancel }, s => a.Result.TrySetResult(s == a.Cancel ? null : s == a.Accept ? a.InitialValue ?? "" : s))));
        }

        internal static void Load(Application app)
        {
            if (_app != null)
            {
                _app.PropertyChanged -= OnChanged;
                _app.ModalPushed -= OnModal;
                _app.ModalPopped -= OnModal;
            }
            _app = app;
            _showing = false;
            Shown.Clear();
            Open.Clear();
            Answers.Clear();
            lock (AlertList)
                AlertList.Clear();
            app.PropertyChanged += OnChanged;
            app.ModalPushed += OnModal;
            app.ModalPopped += OnModal;
        }

        // The activity is in front: its pages appear, and change as the app navigates.
        internal static void Show()
        {
            _showing = true;
            Refresh();
        }

        // Answers the open alert (the newest), or the next one to open. Call on the main thread.
        public static void Answer(string answer)
        {
            var alert = Open.LastOrDefault();
            if (alert == null)
                Answers.Enqueue(answer);
            else if (!Close(alert, answer))
                Console.WriteLine($"No button \"{answer}\" on alert {alert}");
        }

        // Back goes to an open alert (cancel), else to the top modal page (popped if it does not handle it), else to MainPage.
        internal static bool SendBackButtonPressed()
        {
            var alert = Open.LastOrDefault();
            if (alert != null)
            {
                Close(alert, alert.Cancel);
                return true;
            }
            var modals = _app?.MainPage?.Navigation.ModalStack;
            if (modals?.Count > 0)
            {
                if (!modals[modals.Count - 1].SendBackButtonPressed())
                    _app.MainPage.Navigation.PopModalAsync();
                return true;
            }
            return _app?.MainPage?.SendBackButtonPressed() == true;
        }

        static void Add(Alert alert)
        {
            lock (AlertList)
                AlertList.Add(alert);
            Open.Add(alert);
            Console.WriteLine("Alert: " + alert);
            if (Answers.Count > 0)
                Answer(Answers.Dequeue());
            else if (CancelWhenNoAnswer)
                Close(alert, alert.Cancel);
        }

        static bool Close(Alert alert, string answer)
        {
            Open.Remove(alert);
            if (alert.TryAnswer(answer))
                return true;
            Open.Add(alert);
            return false;
        }

        static void OnModal(object sender, EventArgs e) => Refresh();

        static void OnChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MainPage" || e.PropertyName == "Detail" || e.PropertyName == "Flyout" || e.PropertyName == "CurrentPage")
            {
                if (Device.IsInvokeRequired)
                    Device.BeginInvokeOnMainThread(Refresh);
                else
                    Refresh();
            }
        }

        static List<(Page Page, string Role)> Visible()
        {
            var list = new List<(Page, string)>();
            var modals = _app?.MainPage?.Navigation.ModalStack;
            if (modals?.Count > 0)
                AddVisible(list, modals[modals.Count - 1], "modal");
            else if (_app?.MainPage != null)
                AddVisible(list, _app.MainPage, null);
            return list;
        }

        static void AddVisible(List<(Page, string)> list, Page page, string role)
        {
            list.Add((page, role));
            if (page is FlyoutPage flyoutPage)
            {
                if (flyoutPage.Flyout != null)
                    AddVisible(list, flyoutPage.Flyout, "flyout");
                if (flyoutPage.Detail != null)
                    AddVisible(list, flyoutPage.Detail, role);
            }
            else if (page is IPageContainer<Page> container && container.CurrentPage != null)
                AddVisible(list, container.CurrentPage, role);
        }

        // Pages no longer visible disappear, newly visible ones appear; repeated while appearing changes what is visible.
        static void Refresh()
        {
            if (!_showing)
                return;
            if (_refreshing)
            {
                _again = true;
                return;
            }
            _refreshing = true;
            try
            {
                do
                {
                    _again = false;
                    var visible = Visible();
                    foreach (var page in Enumerable.Reverse(Shown).Where(p => !visible.Any(v => v.Page == p)).ToList())
                    {
                        Shown.Remove(page);
                        page.SendDisappearing();
                    }
                    foreach (var (page, role) in visible)
                    {
                        page.PropertyChanged -= OnChanged;
                        page.PropertyChanged += OnChanged;
                        if (Shown.Contains(page))
                            continue;
                        Shown.Add(page);
                        page.IsPlatformEnabled = true;
                        if (!(page is FlyoutPage || page is IPageContainer<Page>))
                            Console.WriteLine($"Showing: {page.GetType().Name}{(role == null ? "" : $" ({role})")}");
                        page.SendAppearing();
                        if (_again)
                            break;
                    }
                }
                while (_again);
            }
            finally
            {
                _refreshing = false;
            }
        }
    }
}

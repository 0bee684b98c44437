// Plays the phone the app runs on (what the Android system and the Forms renderer do on a real
// phone): starts MainActivity, runs the UI loop, sends Appearing/Disappearing when the visible page
// changes, shows the screen as text and takes taps, typing, back and the photo picker's answer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;
using Button = Xamarin.Forms.Button;
using Switch = Xamarin.Forms.Switch;
using View = Xamarin.Forms.View;

namespace StandIn
{
    public class Phone
    {
        private static readonly TimeSpan RunTimeout = TimeSpan.FromSeconds(30);

        /// <summary>A numbered element of the last screen: what it shows, and what a tap or typing does.</summary>
        private class Item
        {
            public string Text;
            public Action Tap;
            public Action<string> Type;
        }

        private readonly List<Item> _items = new List<Item>();
        private readonly HashSet<Page> _hooked = new HashSet<Page>();
        private readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> _itemViews =
            new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        private List<Page> _visible = new List<Page>();
        private bool _covered;

        /// <param name="dataFolder">The phone's storage (LocalApplicationData). Default: the setting
        /// CAT_PHONE_DATA, else the folder cat-phone in this user's LocalApplicationData, which
        /// survives restarts.</param>
        public Phone(string dataFolder = null)
        {
            DataFolder = Path.GetFullPath(dataFolder ?? Environment.GetEnvironmentVariable("CAT_PHONE_DATA") ??
                                          Path.Combine(Environment.GetFolderPath(
                                              Environment.SpecialFolder.LocalApplicationData), "cat-phone"));
        }

        public string DataFolder { get; }

        /// <summary>What was numbered on the last screen: entry N-1 is element N.</summary>
        public IReadOnlyList<string> Numbered { get; private set; } = new string[0];

        /// <summary>Sets up the storage, starts the UI loop and launches MainActivity on it. Once a process.</summary>
        public void Start()
        {
            Directory.CreateDirectory(DataFolder);
            // LocalApplicationData is $XDG_DATA_HOME on Linux.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            new Thread(Handset.RunLoop) {IsBackground = true, Name = "UI"}.Start();
            Run(() =>
            {
                Handset.Launch(typeof(Cat.Droid.MainActivity));
                Application.Current.PropertyChanged += OnPageChanged;
                Handset.Post(ShowVisiblePages);
            });
        }

        #region UI loop

        /// <summary>Runs the action on the UI loop and waits for it; rethrows what it throws.</summary>
        public void Run(Action action) => Run(() =>
        {
            action();
            return true;
        });

        public T Run<T>(Func<T> func)
        {
            if (Handset.IsUiThread) return func();
            TaskCompletionSource<T> done = new TaskCompletionSource<T>();
            Handset.Post(() =>
            {
                try
                {
                    done.SetResult(func());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            if (!done.Task.Wait(RunTimeout)) throw new TimeoutException("the UI loop is busy");
            return done.Task.GetAwaiter().GetResult();
        }

        /// <summary>Waits until the condition (checked on the UI loop) holds.</summary>
        public void WaitFor(Func<bool> condition, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            while (!Run(condition))
            {
                if (DateTime.UtcNow > end) throw new TimeoutException("not reached; screen:\n" + Screen());
                Thread.Sleep(50);
            }
        }

        /// <summary>Waits until the screen shows the text.</summary>
        public void WaitFor(string text, TimeSpan timeout) => WaitFor(() => Render().Contains(text), timeout);

        #endregion

        #region commands

        /// <summary>The screen as text: browser, picker, dialogs, then the visible page.</summary>
        public string Screen() => Run(Render);

        public void Tap(int number) => Run(() => Find(number).Tap());

        /// <summary>Taps the first numbered element showing exactly this text (a button shows as
        /// "&lt;text&gt;"), else the first whose text contains it.</summary>
        public void Tap(string text) => Run(() => Find(text, i => i.Tap != null).Tap());

        public void Type(int number, string text) => Run(() =>
            (Find(number).Type ?? throw new InvalidOperationException(number + " takes no typing"))(text));

        /// <summary>Types into the entry showing this placeholder or text.</summary>
        public void Type(string entry, string text) => Run(() => Find(entry, i => i.Type != null).Type(text));

        /// <summary>The back key: closes the browser, else goes back in the app.</summary>
        public void Back() => Run(() =>
        {
            if (Handset.BrowserUrl != null)
            {
                Handset.BrowserUrl = null;
                return;
            }

            // Open dialogs are not cancelable.
            if (Handset.Dialogs.Count == 0) Application.Current.MainPage?.SendBackButtonPressed();
        });

        /// <summary>Answers the photo picker with the file (null: cancelled), later on the UI loop.</summary>
        public void Pick(string file)
        {
            Intent data = file == null
                ? null
                : new Intent().SetData(Android.Net.Uri.Parse(new Uri(Path.GetFullPath(file)).AbsoluteUri));
            if (Handset.PendingRequest == null) throw new InvalidOperationException("no picker is open");
            // The picker is another activity: the app's pages disappear while it shows, and appear
            // again on return, after its result is delivered and before what the result starts.
            Run(() =>
            {
                for (int i = _visible.Count - 1; i >= 0; i--) ((IPageController) _visible[i]).SendDisappearing();
            });
            Handset.AnswerRequest(file == null ? Result.Canceled : Result.Ok, data);
            Handset.Post(() =>
            {
                foreach (Page page in _visible) ((IPageController) page).SendAppearing();
            });
        }

        private Item Find(int number)
        {
            Render();
            if (number < 1 || number > _items.Count) throw new ArgumentException("no element " + number);
            return _items[number - 1];
        }

        private Item Find(string text, Func<Item, bool> can)
        {
            Render();
            return _items.Where(can).FirstOrDefault(i => i.Text == text) ??
                   _items.Where(can).FirstOrDefault(i => i.Text != null && i.Text.Contains(text)) ??
                   throw new ArgumentException("nothing to use shows \"" + text + "\"");
        }

        #endregion

        #region Appearing and Disappearing

        private void OnPageChanged(object sender, PropertyChangedEventArgs e)
        {
            // As a renderer, later on the UI loop.
            if (e.PropertyName == "MainPage" || e.PropertyName == "CurrentPage") Handset.Post(ShowVisiblePages);
        }

        /// <summary>The pages on the screen, outermost first: MainPage, its current page, its current tab...</summary>
        private static IEnumerable<Page> VisiblePages()
        {
            // The chain follows only a NavigationPage's or TabbedPage's CurrentPage, so a page
            // pushed modally never counts as visible here and gets no Appearing or Disappearing,
            // unlike Xamarin.Forms on Android, which shows a modal page over MainPage and sends it
            // both.
            Page page = Application.Current?.MainPage;
            while (page != null)
            {
                yield return page;
                page = page is NavigationPage navigationPage ? navigationPage.CurrentPage
                    : page is TabbedPage tabbedPage ? tabbedPage.CurrentPage
                    : null;
            }
        }

        private void ShowVisiblePages()
        {
            List<Page> now = VisiblePages().ToList();
            foreach (Page page in now.Where(p => _hooked.Add(p))) page.PropertyChanged += OnPageChanged;
            for (int i = _visible.Count - 1; i >= 0; i--)
            {
                if (!now.Contains(_visible[i])) ((IPageController) _visible[i]).SendDisappearing();
            }

            List<Page> before = _visible;
            _visible = now;
            foreach (Page page in now.Where(p => !before.Contains(p))) ((IPageController) page).SendAppearing();
        }

        #endregion

        #region screen

        private string Render()
        {
            _items.Clear();
            StringBuilder screen = new StringBuilder();
            if (Handset.BrowserUrl != null)
            {
                // The browser covers the app until back.
                screen.AppendLine("browser: " + Handset.BrowserUrl);
                Numbered = new string[0];
                return screen.ToString();
            }

            // Whatever is on top takes the taps: the picker, then the dialogs, then the page.
            _covered = Handset.PendingRequest != null;
            if (_covered) screen.AppendLine("picker: " + Handset.PendingRequest + " (pick FILE)");
            foreach (Dialog dialog in Handset.Dialogs)
            {
                screen.AppendLine("[dialog]");
                foreach (Android.Views.View view in Handset.Views(dialog))
                {
                    if (view is Android.Widget.Button button)
                        screen.AppendLine("  " + Number("<" + button.Text + ">", () => button.PerformClick()) + "<" + button.Text + ">");
                    else if (view is TextView textView) screen.AppendLine("  " + textView.Text);
                }

                _covered = true;
            }

            List<Page> pages = VisiblePages().ToList();
            if (pages.Count > 0)
            {
                Page page = pages.Last();
                screen.AppendLine("[" + page.GetType().Name + "]");
                NavigationPage navigationPage = pages.OfType<NavigationPage>().LastOrDefault();
                if (navigationPage != null && NavigationPage.GetHasNavigationBar(navigationPage.CurrentPage))
                {
                    screen.AppendLine("== " + (navigationPage.Navigation.NavigationStack.Count > 1 ? "< " : "") +
                                      navigationPage.CurrentPage.Title + " ==");
                }

                if (page is ContentPage contentPage) Walk(contentPage.Content, "", screen);
                foreach (TabbedPage tabbedPage in pages.OfType<TabbedPage>())
                {
                    screen.AppendLine(string.Join(" | ", tabbedPage.Children.Select(tab =>
                        Number(tab.Title, () => tabbedPage.CurrentPage = tab) + tab.Title +
                        (tab == tabbedPage.CurrentPage ? "*" : ""))));
                }
            }

            Numbered = _items.Select(i => i.Text).ToArray();
            return screen.ToString();
        }

        /// <summary>"[N] " for what can be tapped or typed into, unless something covers it.</summary>
        private string Number(string text, Action tap, Action<string> type = null)
        {
            if (_covered) return "";
            _items.Add(new Item {Text = text, Tap = tap, Type = type});
            return "[" + _items.Count + "] ";
        }

        private static void Line(StringBuilder screen, string indent, string text) => screen.AppendLine(indent + text);

        /// <summary>One element and what it holds, in tree order.</summary>
        private void Walk(Element element, string indent, StringBuilder screen)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible) return;
            switch (element)
            {
                case Label label:
                    string text = label.FormattedText == null
                        ? label.Text
                        : string.Concat(label.FormattedText.Spans.Select(span =>
                            (Taps(span) ? Number(span.Text, () => Tap(span, label)) : "") + span.Text));
                    if (!string.IsNullOrEmpty(text) || Taps(label))
                        Line(screen, indent, (Taps(label) ? Number(label.Text ?? text, () => Tap(label, label)) : "") + text);
                    return;
                case Button button:
                    Line(screen, indent, Number("<" + button.Text + ">", () =>
                    {
                        if (Enabled(button)) ((IButtonController) button).SendClicked();
                    }) + "<" + button.Text + ">" + (Enabled(button) ? "" : " (disabled)"));
                    return;
                case ImageButton imageButton:
                    Line(screen, indent, Number("<image: " + SourceName(imageButton.Source) + ">", () =>
                    {
                        if (Enabled(imageButton)) ((IButtonController) imageButton).SendClicked();
                    }) + "<image: " + SourceName(imageButton.Source) + ">");
                    return;
                case InputView input:
                    string shown = string.IsNullOrEmpty(input.Text) ? "(" + input.Placeholder + ")"
                        : input is Entry entry && entry.IsPassword ? new string('*', input.Text.Length)
                        : input.Text;
                    // Typing sets Text directly without the Enabled check the buttons use, so a
                    // disabled entry takes text here, unlike on Android, where a disabled entry
                    // takes no input.
                    Line(screen, indent, Number(input.Placeholder ?? input.Text, null, t => input.Text = t) +
                                         "entry: " + shown);
                    return;
                case Xamarin.Forms.Image image:
                    Line(screen, indent, (Taps(image) ? Number(SourceName(image.Source), () => Tap(image, image)) : "") +
                                         "image: " + SourceName(image.Source));
                    return;
                case Switch toggle:
                    // The tap flips IsToggled without the Enabled check the buttons use, so a
                    // disabled switch still changes here, unlike on Android, where a disabled
                    // switch ignores taps.
                    Line(screen, indent, Number("switch", () => toggle.IsToggled = !toggle.IsToggled) + "switch: " +
                                         (toggle.IsToggled ? "on" : "off"));
                    return;
                case CheckBox checkBox:
                    // As with the switch, a disabled checkbox still changes here, unlike on
                    // Android, where a disabled checkbox ignores taps.
                    Line(screen, indent, Number("checkbox", () => checkBox.IsChecked = !checkBox.IsChecked) +
                                         "checkbox: " + (checkBox.IsChecked ? "[x]" : "[ ]"));
                    return;
                case ListView list:
                    WalkHeader(list.Header, indent, screen);
                    ITemplatedItemsList<Cell> cells = ((ITemplatedItemsView<Cell>) list).TemplatedItems;
                    for (int i = 0; i < cells.Count; i++)
                    {
                        Cell cell = cells[i];
                        int index = i;
                        Line(screen, indent, Number(TextOf(cell), () =>
                        {
                            if (cell.IsEnabled && Enabled(list)) list.NotifyRowTapped(index, cell);
                        }) + "item:");
                        if (cell is ViewCell viewCell) Walk(viewCell.View, indent + "  ", screen);
                        else if (cell is TextCell textCell) Line(screen, indent + "  ", textCell.Text + " " + textCell.Detail);
                    }

                    WalkHeader(list.Footer, indent, screen);
                    return;
                case ItemsView items:
                    WalkItems(items, indent, screen);
                    return;
            }

            if (element is View view && Taps(view))
            {
                Line(screen, indent, Number(TextOf(view), () => Tap(view, view)) + "tap:");
                indent += "  ";
            }

            foreach (Element child in ((IElementController) element).LogicalChildren) Walk(child, indent, screen);
        }

        private void WalkHeader(object header, string indent, StringBuilder screen)
        {
            if (header is View view) Walk(view, indent, screen);
            else if (header != null) Line(screen, indent, header.ToString());
        }

        /// <summary>A CollectionView's items, made from its template once per item and kept while shown.</summary>
        private void WalkItems(ItemsView items, string indent, StringBuilder screen)
        {
            WalkHeader((items as StructuredItemsView)?.Header, indent, screen);
            Dictionary<object, View> views = _itemViews.GetOrCreateValue(items);
            Dictionary<object, View> shown = new Dictionary<object, View>(ReferenceEqualityComparer.Instance);
            foreach (object item in items.ItemsSource ?? new object[0])
            {
                if (shown.ContainsKey(item)) continue;
                if (!views.TryGetValue(item, out View view))
                {
                    DataTemplate template = items.ItemTemplate is DataTemplateSelector selector
                        ? selector.SelectTemplate(item, items)
                        : items.ItemTemplate;
                    view = template?.CreateContent() as View ?? new Label {Text = item?.ToString()};
                    view.BindingContext = item;
                    items.AddLogicalChild(view);
                }

                shown[item] = view;
                if (items is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
                    Line(screen, indent, Number(TextOf(view), () => selectable.SelectedItem = item) + "item:");
                Walk(view, indent + "  ", screen);
            }

            foreach (KeyValuePair<object, View> gone in views.Where(v => !shown.ContainsKey(v.Key)).ToList())
                items.RemoveLogicalChild(gone.Value);
            views.Clear();
            foreach (KeyValuePair<object, View> pair in shown) views.Add(pair.Key, pair.Value);
            if (shown.Count == 0) WalkHeader(items.EmptyView, indent, screen);
            WalkHeader((items as StructuredItemsView)?.Footer, indent, screen);
        }

        private static bool Taps(GestureElement element) =>
            element.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        private static bool Taps(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        private static void Tap(GestureElement element, View sender)
        {
            if (!Enabled(sender)) return;
            foreach (TapGestureRecognizer tap in element.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                tap.SendTapped(sender);
        }

        private static void Tap(View view, View sender)
        {
            if (!Enabled(view)) return;
            foreach (TapGestureRecognizer tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                tap.SendTapped(sender);
        }

        /// <summary>False when the element or a parent is disabled: as on Android, whose renderer of a
        /// disabled element intercepts its children's touches.</summary>
        private static bool Enabled(Element element) =>
            element == null || (!(element is VisualElement visual) || visual.IsEnabled) && Enabled(element.Parent);

        private static string SourceName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file: return file.File;
                case UriImageSource uri: return uri.Uri?.ToString();
                case null: return "(none)";
                default: return "(" + source.GetType().Name + ")";
            }
        }

        /// <summary>The texts shown inside an element, to find it by text.</summary>
        private static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label: return label.FormattedText?.ToString() ?? label.Text;
                case Button button: return button.Text;
                case ViewCell cell: return TextOf(cell.View);
                case TextCell cell: return cell.Text;
                case null: return "";
            }

            return string.Join(" ", ((IElementController) element).LogicalChildren.Select(TextOf)
                .Where(t => !string.IsNullOrEmpty(t)));
        }

        #endregion
    }
}

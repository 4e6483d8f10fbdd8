// Stand-in for the Android host: starts Xamarin.Forms and the app, draws the screen as text and hands
// a user's taps, typing, the date dialog and the back key to the app's own pages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DailyNumerologyPrediction;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AndroidHost
{
    public static class Host
    {
        public static readonly HostPlatform Platform = new HostPlatform();
        static readonly HashSet<VisualElement> watched = new HashSet<VisualElement>();
        static VisualElement focused;
        static DatePicker dateDialog;

        public static App App { get; private set; }

        public static void Init()
        {
            Device.PlatformServices = Platform;
            Device.Info = new HostDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
        }

        /// <summary>
        /// Starts the app as a new process of it: no popup open, the data folder in place.
        /// </summary>
        public static App Start()
        {
            while (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync();
            Global.SQLiteConnection?.Close();
            Platform.Closed = false;
            focused = dateDialog = null;
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return App = new App();
        }

        /// <summary>
        /// Runs the work handed to the main thread so far.
        /// </summary>
        public static void RunPending()
        {
            while (Platform.MainQueue.TryTake(out var action))
                action();
        }

        /// <summary>
        /// The open popup on top, else the side menu when it is shown, else the page the user sees.
        /// </summary>
        public static Page Current
        {
            get
            {
                var popups = PopupNavigation.Instance.PopupStack;
                if (popups.Count > 0)
                    return popups[popups.Count - 1];
                var page = App.MainPage;
                while (true)
                {
                    if (page is NavigationPage navigation)
                        page = navigation.CurrentPage;
                    else if (page is FlyoutPage side)
                        page = side.IsPresented ? side.Flyout : side.Detail;
                    else
                        return page;
                }
            }
        }

        public static string Screen()
        {
            var page = Current;
            var lines = new List<string> { $"=== {(string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title)} ===" };
            Show(page, lines);
            if (dateDialog != null)
                lines.Add("(date dialog open: date <day month year>)");
            return string.Join(Environment.NewLine, lines);
        }

        static void Show(Element element, List<string> lines)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case Label label:
                    if (!string.IsNullOrEmpty(label.Text))
                        lines.Add(label.Text);
                    return;
                case InputView input:
                    var text = string.IsNullOrEmpty(input.Text) ? $"({input.Placeholder})" : $"\"{input.Text}\"";
                    lines.Add($"[{(input is Editor ? "editor" : "entry")} {NameOf(input)}: {text}]");
                    return;
                case Button button:
                    lines.Add($"[{button.Text}]");
                    return;
                case ImageButton image:
                    lines.Add($"[{SourceName(image)}]");
                    return;
                case ListView list:
                    var row = 0;
                    foreach (ViewCell cell in list.TemplatedItems)
                    {
                        var texts = new List<string>();
                        Show(cell.View, texts);
                        lines.Add($"{++row}. {string.Join(" ", texts)}");
                    }
                    return;
                case Grid grid when grid.Children.All(child => child is Label):
                    foreach (var cells in grid.Children.GroupBy(Grid.GetRow).OrderBy(cells => cells.Key))
                        lines.Add(string.Join(" ", cells.OrderBy(Grid.GetColumn).Select(cell => ((Label)cell).Text)));
                    return;
            }
            foreach (var child in element.LogicalChildren)
                Show(child, lines);
        }

        /// <summary>
        /// The x:Name the element has in the page or popup that holds it.
        /// </summary>
        static string NameOf(Element element)
        {
            for (var owner = element; owner != null; owner = owner.Parent)
                foreach (var field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (ReferenceEquals(field.GetValue(owner), element))
                        return field.Name;
            return null;
        }

        static string SourceName(ImageButton image) =>
            Path.GetFileNameWithoutExtension((image.Source as FileImageSource)?.File);

        static IEnumerable<Element> All(Element element, bool visibleOnly)
        {
            if (visibleOnly && element is VisualElement visual && !visual.IsVisible)
                yield break;
            yield return element;
            foreach (var child in element.LogicalChildren.SelectMany(child => All(child, visibleOnly)))
                yield return child;
        }

        /// <summary>
        /// Does one line of the user's: type NAME TEXT, tap NAME|TEXT|ROW, date DATE, menu, back, quit.
        /// </summary>
        public static void Command(string line)
        {
            var words = line.Trim().Split(' ', 2);
            var argument = words.Length > 1 ? words[1].Trim() : "";
            var page = Current;
            foreach (var visual in All(page, false).OfType<VisualElement>())
                if (watched.Add(visual))
                    visual.FocusChangeRequested += FocusRequested;
            switch (words[0].ToLowerInvariant())
            {
                case "type":
                    // The text is set without focusing the entry, so no Focused or Unfocused event
                    // fires, and MaxLength is not applied; on Android the user must focus the
                    // entry to type, and the renderer cuts the text at MaxLength.
                    var parts = argument.Split(' ', 2);
                    var input = All(page, true).OfType<InputView>().FirstOrDefault(view => Same(NameOf(view), parts[0]));
                    if (input == null)
                        Console.WriteLine($"No entry named {parts[0]} here.");
                    else
                        input.Text = parts.Length > 1 ? parts[1] : "";
                    break;
                case "tap":
                    Tap(page, argument);
                    break;
                case "date":
                    if (dateDialog == null)
                        Console.WriteLine("No date dialog is open.");
                    else if (!DateTime.TryParse(argument, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                        Console.WriteLine($"Not a date: {argument}");
                    else
                    {
                        var picker = dateDialog;
                        dateDialog = null;
                        picker.Date = date;
                        SetFocus(picker, false);
                    }
                    break;
                case "menu":
                    ((FlyoutPage)((NavigationPage)App.MainPage).CurrentPage).IsPresented = true;
                    break;
                case "back":
                    Back();
                    break;
                case "quit":
                    Platform.QuitApplication();
                    break;
                default:
                    Console.WriteLine("Commands: type NAME TEXT, tap NAME|TEXT|ROW, date DATE, menu, back, quit");
                    break;
            }
        }

        static void Tap(Page page, string target)
        {
            foreach (var element in All(page, true))
            {
                switch (element)
                {
                    // Buttons and image buttons are clicked here even when IsEnabled is false or
                    // InputTransparent is set, while on Android a disabled view takes no tap.
                    case Button button when Same(button.Text, target) || Same(NameOf(button), target):
                        button.SendClicked();
                        return;
                    case ImageButton image when Same(SourceName(image), target) || Same(NameOf(image), target):
                        image.SendClicked();
                        return;
                    case InputView input when Same(NameOf(input), target):
                        SetFocus(input, true);
                        return;
                    case ListView list:
                        var rows = list.TemplatedItems.Cast<ViewCell>().ToList();
                        var row = int.TryParse(target, out var number) ? number - 1
                            : rows.FindIndex(cell => All(cell.View, true).OfType<Label>().Any(label => Same(label.Text?.Trim(), target)));
                        if (row >= 0 && row < rows.Count)
                        {
                            list.NotifyRowTapped(row, rows[row]);
                            return;
                        }
                        break;
                }
            }
            Console.WriteLine($"Nothing to tap named {target} here.");
        }

        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The back key goes to the open popup, else to the app; one that nothing handles closes the app.
        /// </summary>
        static void Back()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
            {
                if (!popups[popups.Count - 1].SendBackButtonPressed())
                    PopupNavigation.Instance.PopAsync();
            }
            else if (!App.MainPage.SendBackButtonPressed())
                Platform.QuitApplication();
        }

        /// <summary>
        /// As a renderer does when the app asks to focus a view; the date picker opens its dialog.
        /// </summary>
        static void FocusRequested(object sender, VisualElement.FocusRequestArgs args)
        {
            SetFocus((VisualElement)sender, args.Focus);
            // Android's DatePickerRenderer shows its dialog as soon as the picker is focused. Here
            // the dialog is only recorded until a date command arrives, and the back key does not
            // cancel it, unlike an Android dialog.
            if (args.Focus && sender is DatePicker picker)
                dateDialog = picker;
            args.Result = true;
        }

        static void SetFocus(VisualElement element, bool focus)
        {
            if (focus && focused != null && focused != element)
                focused.SetValue(VisualElement.IsFocusedPropertyKey, false);
            focused = focus ? element : null;
            element.SetValue(VisualElement.IsFocusedPropertyKey, focus);
        }
    }
}

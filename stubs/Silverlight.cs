// Stand-in for the Silverlight 2 runtime, which can't be had here: the members that the code and its
// XAML use, with the XAML reader. It draws nothing.
using System.Collections;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }
    public class RoutedEventArgs : EventArgs;
    public class StartupEventArgs : EventArgs;
    public class ApplicationUnhandledExceptionEventArgs(Exception exception) : EventArgs
    {
        public Exception ExceptionObject => exception;
        public bool Handled { get; set; }
    }
    public class DependencyProperty(string name) { public string Name => name; }
    public class Deployment
    {
        public static Deployment Current { get; } = new();
        public Deployment Dispatcher => this;
        /// <summary>
        /// In this stub the action runs at once on the calling thread, before BeginInvoke returns,
        /// unlike Silverlight, which queues it to run later on the UI thread.
        /// </summary>
        public void BeginInvoke(Action action) => action();
    }
    /// <summary>
    /// In this stub the text is written to the console and Show returns nothing, unlike
    /// Silverlight, which opens a modal dialog and returns a MessageBoxResult.
    /// </summary>
    public static class MessageBox { public static void Show(string text) => Console.WriteLine("MessageBox: " + text); }

    public class FrameworkElement
    {
        object dataContext;
        public FrameworkElement Parent { get; private set; }
        public List<FrameworkElement> Children { get; } = [];
        public object DataContext { get => dataContext ?? Parent?.DataContext; set => dataContext = value; }
        public void Add(FrameworkElement child) { child.Parent = this; Children.Add(child); }
        /// <summary>
        /// In this stub the value is copied once, when SetBinding is called, and a null DataContext
        /// throws; a Silverlight binding keeps tracking its source and leaves a null source unset
        /// without throwing.
        /// </summary>
        public void SetBinding(DependencyProperty property, Data.Binding binding) =>
            GetType().GetProperty(property.Name).SetValue(this, DataContext.GetType().GetProperty(binding.Path).GetValue(DataContext));
    }

    public class DataTemplate(XElement content, object root)
    {
        public FrameworkElement LoadContent() => (FrameworkElement)XamlReader.Create(content, root);
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public FrameworkElement RootVisual { get; set; }
        protected void InitializeComponent() => XamlReader.Load(this);
        public void RaiseStartup() => Startup?.Invoke(this, new());
        public void RaiseExit() => Exit?.Invoke(this, EventArgs.Empty);
        public bool RaiseUnhandledException(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    // Loads an object from its embedded <ClassName>.xaml, as InitializeComponent does.
    static class XamlReader
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public static void Load(object root) =>
            Fill(root, XElement.Load(root.GetType().Assembly.GetManifestResourceStream(root.GetType().Name + ".xaml")), root);

        public static object Create(XElement element, object root)
        {
            var xmlns = element.Name.NamespaceName;
            string[] namespaces = xmlns.StartsWith("clr-namespace:") ? [xmlns[14..].Split(';')[0]] : ["System.Windows.Controls", "System.Windows.Controls.Primitives"];
            var obj = Activator.CreateInstance(namespaces.Select(n => Type.GetType(n + "." + element.Name.LocalName)).First(t => t != null));
            Fill(obj, element, root);
            return obj;
        }

        static void Fill(object obj, XElement element, object root)
        {
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
                if (attribute.Name == X + "Name")
                    root.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(root, obj);
                else if (attribute.Name.Namespace == XNamespace.None)
                {
                    // An attribute that names no event is set from its raw string, with none of
                    // the type conversion real XAML applies, so this stub can only set string or
                    // object properties.
                    var eventInfo = obj.GetType().GetEvent(attribute.Name.LocalName);
                    if (eventInfo != null) eventInfo.AddEventHandler(obj, Delegate.CreateDelegate(eventInfo.EventHandlerType, root, attribute.Value));
                    else obj.GetType().GetProperty(attribute.Name.LocalName).SetValue(obj, attribute.Value);
                }
            foreach (var child in element.Elements())
                if (!child.Name.LocalName.Contains('.')) ((FrameworkElement)obj).Add((FrameworkElement)Create(child, root));
                else foreach (var value in child.Elements())
                {
                    var property = obj.GetType().GetProperty(child.Name.LocalName.Split('.')[1]);
                    if (value.Name.LocalName == "DataTemplate") property.SetValue(obj, new DataTemplate(value.Elements().Single(), root));
                    else ((IList)property.GetValue(obj)).Add(Create(value, root));
                }
        }
    }
}

namespace System.Windows.Data
{
    public class Binding(string path) { public string Path => path; }
}

namespace System.Windows.Browser
{
    public static class HtmlPage { public static HtmlWindow Window { get; } = new(); }
    /// <summary>
    /// In this stub the script is only printed and Eval returns nothing, unlike Silverlight, which
    /// runs it in the page and returns its result.
    /// </summary>
    public class HtmlWindow { public void Eval(string code) => Console.WriteLine("Eval: " + code); }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement { protected void InitializeComponent() => XamlReader.Load(this); }
    public class Grid : FrameworkElement;
}

namespace System.Windows.Controls.Primitives
{
    public class ToggleButton : FrameworkElement
    {
        public object Content { get; set; }
        public bool? IsChecked { get; set; } = false;
        public event EventHandler<RoutedEventArgs> Click;
        public void OnClick() { IsChecked = !IsChecked; Click?.Invoke(this, new()); }
    }
}

namespace HierarchyWithRowDetails
{
    // Generated by the Silverlight build from the x:Name in Page.xaml that the code uses.
    public partial class Page { internal Telerik.Windows.Controls.RadGridView MasterGridView = null; }
}

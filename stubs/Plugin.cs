// Stand-in for the Silverlight plug-in in a browser page: it starts App, prints the page as text
// and clicks the button whose number is typed.
using System.Windows;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

var app = new HierarchyWithRowDetails.App();
app.RaiseStartup();
var buttons = new List<ToggleButton>();
for (var line = ""; line != null; line = Console.ReadLine())
{
    if (int.TryParse(line, out var number) && number > 0 && number <= buttons.Count)
        try { buttons[number - 1].OnClick(); }
        catch (Exception exception) when (app.RaiseUnhandledException(exception)) { }
    buttons.Clear();
    Print(app.RootVisual, "");
}
app.RaiseExit();

void Print(FrameworkElement element, string indent)
{
    (element as RadGridView)?.Show();
    if (element is ToggleButton button)
    {
        buttons.Add(button);
        Console.WriteLine($"{indent}[{buttons.Count}] {button.Content}");
    }
    if (element is GridViewRow row)
    {
        Console.WriteLine(indent + row.Values);
        indent += "    ";
    }
    foreach (var child in element.Children) Print(child, indent);
}

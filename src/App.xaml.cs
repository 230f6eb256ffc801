using System.Windows;

namespace Calculator
{
    public partial class App : Application
    {
    }
}

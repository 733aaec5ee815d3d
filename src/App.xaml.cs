using System.Windows;

namespace Test
{
    public partial class App : Application 
    {
    }
}

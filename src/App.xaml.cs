using System.Windows;

namespace WelsaZa
{
    /// <summary>
    /// App.xaml 的交互逻辑，由 Program.Mains 创建并运行
    /// </summary>
    public partial class App : Application
    {
    }
}

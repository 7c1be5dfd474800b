/*
 * Window that loads the given path in a WebBrowser control added to the XAML grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WelsaZa.MainMenuInfo.PicRender
{
    /// <summary>
    /// PanoList.xaml 的交互逻辑
    /// </summary>
    public partial class PanoList : Window
    {
        public PanoList(String serverPath)
        {
            // Must run first so gridSample exists before the browser is added to it.
            InitializeComponent();

            WebBrowser webbrowser = new WebBrowser();
            webbrowser.Navigate(serverPath);
           gridSample.Children.Add(webbrowser);
        }



    }


}

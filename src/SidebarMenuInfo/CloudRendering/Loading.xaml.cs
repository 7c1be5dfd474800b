/*
 * Overlay control with no logic beyond loading its XAML.
 */
using System.Windows.Controls;

namespace WelsaZa.SidebarMenuInfo.CloudRendering
{
    /// <summary>
    /// 列表加载时的遮罩
    /// </summary>
    public partial class Loading : UserControl
    {
        public Loading()
        {
            InitializeComponent();
        }
    }
}

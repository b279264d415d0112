/*
 * Code-behind for the override tab that only loads its XAML content.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Override
{
   public partial class TabOverrideView : UserControl
   {
      public TabOverrideView()
      {
         InitializeComponent();
      }
   }
}
